// Stands in for XNA's Microsoft.Xna.Framework.Audio.AudioEngine (XACT). Plays nothing: it opens
// its settings file (a missing file fails as in XNA) and on Update finishes the cues that were
// stopped "as authored".
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    public class AudioEngine
    {
        private readonly List<Cue> stoppingCues = new List<Cue>();

        public AudioEngine(string settingsFile)
        {
            if (settingsFile == null)
                throw new ArgumentNullException("settingsFile");
            using (File.OpenRead(settingsFile)) { }
        }

        public void Update()
        {
            lock (stoppingCues)
            {
                foreach (Cue cue in stoppingCues)
                    cue.FinishStop();
                stoppingCues.Clear();
            }
        }

        public AudioCategory GetCategory(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            return new AudioCategory(name);
        }

        /// <summary>Nothing is played, so a global variable has nothing to act on.</summary>
        public void SetGlobalVariable(string name, float value)
        {
            if (name == null)
                throw new ArgumentNullException("name");
        }

        internal void AddStoppingCue(Cue cue)
        {
            lock (stoppingCues)
                stoppingCues.Add(cue);
        }
    }
}
