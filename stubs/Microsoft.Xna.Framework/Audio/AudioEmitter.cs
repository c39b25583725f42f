// Stands in for XNA's Microsoft.Xna.Framework.Audio.AudioEmitter: the position the game sets.
namespace Microsoft.Xna.Framework.Audio
{
    public class AudioEmitter
    {
        private Vector3 position;

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }
    }
}
