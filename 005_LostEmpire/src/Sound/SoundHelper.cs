/*
 * Creates one SoundManager when constructed and exposes it through a property, alongside enums
 * naming music themes and button sound kinds whose integer values start at 0 in declared order.
 */
using System.Windows.Forms;

namespace LostEmpire.Sound
    {
    class SoundHelper
        {
        public enum MusicType : int
            {
            starmap,
            leader,
            research,
            build,
            design,
            fleetOrganization,
            }

        public enum ButtonSoundTypes : int
            {
            normal = 0
            }

        SoundManager soundManager;
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        public SoundHelper()
            {
            //init the sound
            soundManager = new SoundManager();
            }

        public SoundManager SoundManager
            {
            get { return soundManager; }
            }
        }
    }
