// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Vector2 (D3DX math).
using System;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Two-float vector with length, in-place normalizing, a transform through a 4x4 matrix that
    /// divides by w, componentwise arithmetic and exact equality.
    /// </summary>
    [Serializable]
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float valueX, float valueY)
        {
            X = valueX;
            Y = valueY;
        }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y); }
        public static float Length(Vector2 source) { return source.Length(); }
        public float LengthSq() { return X * X + Y * Y; }

        public void Normalize()
        {
            float length = Length();
            if (length == 0f) { X = Y = 0f; return; }
            X /= length; Y /= length;
        }

        /// <summary>Transforms (x, y, 0, 1) by the matrix and projects the result back into w = 1.</summary>
        public void TransformCoordinate(Matrix sourceMatrix)
        {
            Matrix m = sourceMatrix;
            float x = X * m.M11 + Y * m.M21 + m.M41;
            float y = X * m.M12 + Y * m.M22 + m.M42;
            float w = X * m.M14 + Y * m.M24 + m.M44;
            X = x / w;
            Y = y / w;
        }

        public static Vector2 operator +(Vector2 left, Vector2 right)
        {
            return new Vector2(left.X + right.X, left.Y + right.Y);
        }

        public static Vector2 operator -(Vector2 left, Vector2 right)
        {
            return new Vector2(left.X - right.X, left.Y - right.Y);
        }

        public static Vector2 operator *(Vector2 left, float right)
        {
            return new Vector2(left.X * right, left.Y * right);
        }

        public static bool operator ==(Vector2 left, Vector2 right)
        {
            return left.X == right.X && left.Y == right.Y;
        }

        public static bool operator !=(Vector2 left, Vector2 right)
        {
            return !(left == right);
        }

        public override bool Equals(object compare)
        {
            return compare is Vector2 && this == (Vector2)compare;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }
    }
}
