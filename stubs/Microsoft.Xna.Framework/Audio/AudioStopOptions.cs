// Stands in for XNA's Microsoft.Xna.Framework.Audio.AudioStopOptions.
namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions
    {
        AsAuthored = 0,
        Immediate = 1,
    }
}
