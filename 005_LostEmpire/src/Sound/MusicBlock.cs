/*
 * Wraps one music cue from a shared sound bank with two timers. One timer marks when the playing
 * block should make way for another (IsStopping). The other keeps the block out of rotation for a
 * while after Quarantine (IsQuarantined). Both timers clear or latch lazily when they are queried,
 * using DateTime.Now.
 */
using System;
using Microsoft.Xna.Framework.Audio;

using DateTime = System.DateTime;
using TimeSpan = System.TimeSpan;

namespace LostEmpire.Sound
{
    [Serializable()]
    public class MusicBlock
    {
        private DateTime timeToUnQuarantine;
        private DateTime timeToReplace;
        private bool quarantine;
        private bool stopping;
        /// <summary>
        /// Shared by all blocks and must be assigned before any Play call.
        /// </summary>
        public static SoundBank MusicSoundBank;
        public string CueName;
        public MusicBlockAttributeSet Attributes;
        /// <summary>
        /// Both durations are in seconds and are added to DateTime.Now.
        /// </summary>
        public float LengthBeforeReplace;
        public float QuarantineTime;
        private Cue cue;

        public MusicBlock()
        {
            this.Initialize("no cue", new MusicBlockAttributeSet());
        }

        public void Initialize(string cueName, MusicBlockAttributeSet attributes)
        {
            this.cue = null;
            this.CueName = cueName;
            this.Attributes = attributes;
        }



        public void Play(float timeStarted)
        {
            // A cue that is still playing is left alone; otherwise a fresh cue is fetched by name,
            // started, and the replace timer restarts.
            if (this.cue == null || !this.cue.IsPlaying)
            {
                this.cue = MusicSoundBank.GetCue(this.CueName);
                this.cue.Play();
                this.stopping = false;
                // With LengthBeforeReplace 90, IsStopping turns true 90 seconds after this call.
                this.timeToReplace = DateTime.Now.AddSeconds(this.LengthBeforeReplace);
            }
        }

        public bool IsStopping()
        {
            // Once true, it stays true until the next Play. Before the first Play the replace time
            // is DateTime.MinValue, so the flag turns true at once.
            if (!stopping && DateTime.Now >= timeToReplace)
            {
                stopping = true;
            }
            return stopping;
        }

        public void Stop()
        {
            if (this.cue != null && this.cue.IsPlaying)
            {
                // AsAuthored lets the cue stop the way it was authored, so IsStopped can stay
                // false for a while after this call.
                cue.Stop(AudioStopOptions.AsAuthored);
            }
            stopping = true;
        }

        public bool IsStopped()
        {
            // A block that never played counts as stopped.
            if (this.cue == null)
            {
                return true;
            }
            return !this.cue.IsPlaying;
        }

        public bool IsQuarantined()
        {
            // The flag clears on the first query after the quarantine time has passed.
            if(quarantine && DateTime.Now >= timeToUnQuarantine)
            {
                quarantine = false;
            }
            return quarantine;
        }

        public void Quarantine()
        {
            // Calling again restarts the quarantine from now.
            this.timeToUnQuarantine = DateTime.Now.AddSeconds(this.QuarantineTime);
            quarantine = true;
        }
    }
}
