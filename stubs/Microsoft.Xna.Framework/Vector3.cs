// Stands in for XNA's Microsoft.Xna.Framework.Vector3: only what the sound code uses
// (the constructor, for listener and emitter positions).
namespace Microsoft.Xna.Framework
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
