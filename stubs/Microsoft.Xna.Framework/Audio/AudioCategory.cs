// Stands in for XNA's Microsoft.Xna.Framework.Audio.AudioCategory: a named category of sounds.
// Nothing is played, so its volume has nothing to act on.
namespace Microsoft.Xna.Framework.Audio
{
    public struct AudioCategory
    {
        private readonly string name;

        internal AudioCategory(string name)
        {
            this.name = name;
        }

        public void SetVolume(float volume)
        {
        }
    }
}
