using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Audio;
using LostEmpire.LoadSave.SerializationHelpers;

namespace LostEmpire.Sound
{
    /// <summary>
    /// The music blocks of one music type (star map or battle view) and how many of them may play
    /// together. Read with XmlSerializer from a MusicMetaData file: a MusicBlocks list in the
    /// SerializableList form, each item a MusicBlock element.
    /// </summary>
    [Serializable]
    public class MusicMetaData
    {
        public SerializableList<MusicBlock> MusicBlocks;
        /// <summary>
        /// The MusicManager spawns no further block while this many are playing.
        /// </summary>
        public int MaxSimultaneousMusicBlocks;
        /// <summary>
        /// Music updates (every 500 ms) between spawn attempts on average: each update spawns
        /// with a chance of 1 in this value.
        /// </summary>
        public int AverageTimeBetweenSpawnAttempts;

        public MusicMetaData()
        {
            MusicBlocks = new SerializableList<MusicBlock>();
        }

        /// <summary>
        /// A missing or malformed file throws; the music cannot start without its metadata.
        /// </summary>
        public static MusicMetaData LoadFromXML(string fileName)
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(MusicMetaData));
            using (Stream stream = File.OpenRead(fileName))
            {
                return (MusicMetaData)deserializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// Blocks fetch their cues from one shared bank, so initializing one metadata set serves
        /// every set.
        /// </summary>
        public void Initialize(SoundBank soundBank)
        {
            MusicBlock.MusicSoundBank = soundBank;
        }

        /// <summary>
        /// The blocks that may start now: none of their attributes is among the given ones (the
        /// race attributes and those of the blocks already playing), and they are not resting in
        /// quarantine after their last play.
        /// </summary>
        public List<MusicBlock> GetLegalMusicBlocks(MusicBlockAttributeSet attributes)
        {
            MusicBlockAttributeHash taken = attributes.Hash;
            List<MusicBlock> legalBlocks = new List<MusicBlock>();
            foreach (MusicBlock block in MusicBlocks)
            {
                if (block.Attributes.Hash.IsCompatibleWith(taken) && !block.IsQuarantined())
                {
                    legalBlocks.Add(block);
                }
            }
            return legalBlocks;
        }
    }
}
