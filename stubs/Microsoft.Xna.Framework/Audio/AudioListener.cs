// Stands in for XNA's Microsoft.Xna.Framework.Audio.AudioListener: the positions the game sets.
namespace Microsoft.Xna.Framework.Audio
{
    public class AudioListener
    {
        private Vector3 position;
        private Vector3 forward = new Vector3(0, 0, -1);

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Vector3 Forward
        {
            get { return forward; }
            set { forward = value; }
        }
    }
}
