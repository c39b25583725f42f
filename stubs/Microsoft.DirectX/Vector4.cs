// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Vector4 (D3DX math).
using System;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Four-float vector with negation, scaling, and normalizing that turns a zero-length vector
    /// into zero.
    /// </summary>
    [Serializable]
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float valueX, float valueY, float valueZ, float valueW)
        {
            X = valueX;
            Y = valueY;
            Z = valueZ;
            W = valueW;
        }

        /// <summary>Scales all four components to unit length.</summary>
        public static Vector4 Normalize(Vector4 source)
        {
            float length = (float)Math.Sqrt(source.X * source.X + source.Y * source.Y + source.Z * source.Z + source.W * source.W);
            if (length == 0f) return new Vector4();
            return source * (1f / length);
        }

        public static Vector4 operator *(Vector4 left, float right)
        {
            return new Vector4(left.X * right, left.Y * right, left.Z * right, left.W * right);
        }

        public static Vector4 operator -(Vector4 vec)
        {
            return new Vector4(-vec.X, -vec.Y, -vec.Z, -vec.W);
        }
    }
}
