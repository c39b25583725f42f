// Stands in for XNA's Microsoft.Xna.Framework.Audio.SoundBank. Opens its file, so a missing sound
// bank fails as in XNA; hands out cues that play nothing but keep their state.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    public class SoundBank
    {
        private readonly AudioEngine audioEngine;

        public SoundBank(AudioEngine audioEngine, string filename)
        {
            if (audioEngine == null)
                throw new ArgumentNullException("audioEngine");
            using (File.OpenRead(filename)) { }
            this.audioEngine = audioEngine;
        }

        public Cue GetCue(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            return new Cue(audioEngine, name);
        }

        public void PlayCue(string name)
        {
            GetCue(name).Play();
        }
    }
}
