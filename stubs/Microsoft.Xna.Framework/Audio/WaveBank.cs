// Stands in for XNA's Microsoft.Xna.Framework.Audio.WaveBank (in-memory and streaming). Opens its
// file, so a missing wave bank fails as in XNA; decodes nothing.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Audio
{
    public class WaveBank
    {
        public WaveBank(AudioEngine audioEngine, string nonStreamingWaveBankFilename)
        {
            Open(audioEngine, nonStreamingWaveBankFilename);
        }

        public WaveBank(AudioEngine audioEngine, string streamingWaveBankFilename, int offset, short packetsize)
        {
            Open(audioEngine, streamingWaveBankFilename);
        }

        private static void Open(AudioEngine audioEngine, string fileName)
        {
            if (audioEngine == null)
                throw new ArgumentNullException("audioEngine");
            using (File.OpenRead(fileName)) { }
        }
    }
}
