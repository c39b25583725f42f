// Stands in for Managed DirectX 1.1: Microsoft.DirectX.Vector3 (D3DX math: row vectors, left-handed).
using System;
using Microsoft.DirectX.Direct3D;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Three-float row vector for left-handed Direct3D math: lengths, normalizing, dot and cross
    /// products, lerp, and transforms through a 4x4 matrix. TransformCoordinate divides by w, and
    /// TransformNormal leaves out the translation row. Project takes world * view * projection,
    /// maps the resulting -1..1 range to viewport pixels with y flipped and maps depth into
    /// MinZ..MaxZ. Unproject undoes that mapping through the inverted product.
    /// </summary>
    [Serializable]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float valueX, float valueY, float valueZ)
        {
            X = valueX;
            Y = valueY;
            Z = valueZ;
        }

        public static Vector3 Empty { get { return new Vector3(); } }

        public float Length() { return (float)Math.Sqrt(X * X + Y * Y + Z * Z); }
        public static float Length(Vector3 source) { return source.Length(); }
        public float LengthSq() { return X * X + Y * Y + Z * Z; }
        public static float LengthSq(Vector3 source) { return source.LengthSq(); }

        public void Normalize()
        {
            float length = Length();
            if (length == 0f) { X = Y = Z = 0f; return; }
            X /= length; Y /= length; Z /= length;
        }

        public static Vector3 Normalize(Vector3 source)
        {
            source.Normalize();
            return source;
        }

        public void Multiply(float s)
        {
            X *= s; Y *= s; Z *= s;
        }

        public static float Dot(Vector3 left, Vector3 right)
        {
            return left.X * right.X + left.Y * right.Y + left.Z * right.Z;
        }

        public static Vector3 Cross(Vector3 left, Vector3 right)
        {
            return new Vector3(left.Y * right.Z - left.Z * right.Y,
                               left.Z * right.X - left.X * right.Z,
                               left.X * right.Y - left.Y * right.X);
        }

        public static Vector3 Lerp(Vector3 left, Vector3 right, float interpolater)
        {
            return left + (right - left) * interpolater;
        }

        /// <summary>Transforms (x, y, z, 1) by the matrix and projects the result back into w = 1.</summary>
        public static Vector3 TransformCoordinate(Vector3 source, Matrix sourceMatrix)
        {
            Matrix m = sourceMatrix;
            float x = source.X * m.M11 + source.Y * m.M21 + source.Z * m.M31 + m.M41;
            float y = source.X * m.M12 + source.Y * m.M22 + source.Z * m.M32 + m.M42;
            float z = source.X * m.M13 + source.Y * m.M23 + source.Z * m.M33 + m.M43;
            float w = source.X * m.M14 + source.Y * m.M24 + source.Z * m.M34 + m.M44;
            return new Vector3(x / w, y / w, z / w);
        }

        public void TransformCoordinate(Matrix sourceMatrix)
        {
            this = TransformCoordinate(this, sourceMatrix);
        }

        /// <summary>Transforms (x, y, z, 0) by the matrix: rotation and scale, no translation.</summary>
        public static Vector3 TransformNormal(Vector3 source, Matrix sourceMatrix)
        {
            Matrix m = sourceMatrix;
            return new Vector3(source.X * m.M11 + source.Y * m.M21 + source.Z * m.M31,
                               source.X * m.M12 + source.Y * m.M22 + source.Z * m.M32,
                               source.X * m.M13 + source.Y * m.M23 + source.Z * m.M33);
        }

        /// <summary>Object space to screen space (viewport pixels, depth between MinZ and MaxZ).</summary>
        public static Vector3 Project(Vector3 v, object viewport, Matrix projection, Matrix view, Matrix world)
        {
            Viewport vp = (Viewport)viewport;
            Vector3 p = TransformCoordinate(v, world * view * projection);
            return new Vector3(vp.X + (1f + p.X) * vp.Width * 0.5f,
                               vp.Y + (1f - p.Y) * vp.Height * 0.5f,
                               vp.MinZ + p.Z * (vp.MaxZ - vp.MinZ));
        }

        /// <summary>Screen space back to object space: the inverse of Project.</summary>
        public static Vector3 Unproject(Vector3 v, object viewport, Matrix projection, Matrix view, Matrix world)
        {
            Viewport vp = (Viewport)viewport;
            Matrix inverse = Matrix.Invert(world * view * projection);
            Vector3 p = new Vector3((v.X - vp.X) * 2f / vp.Width - 1f,
                                    1f - (v.Y - vp.Y) * 2f / vp.Height,
                                    (v.Z - vp.MinZ) / (vp.MaxZ - vp.MinZ));
            return TransformCoordinate(p, inverse);
        }

        public static Vector3 operator +(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public static Vector3 operator -(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);
        }

        public static Vector3 operator *(Vector3 left, float right)
        {
            return new Vector3(left.X * right, left.Y * right, left.Z * right);
        }

        public static Vector3 operator *(float left, Vector3 right)
        {
            return right * left;
        }

        public static bool operator ==(Vector3 left, Vector3 right)
        {
            return left.X == right.X && left.Y == right.Y && left.Z == right.Z;
        }

        public static bool operator !=(Vector3 left, Vector3 right)
        {
            return !(left == right);
        }

        public override bool Equals(object compare)
        {
            return compare is Vector3 && this == (Vector3)compare;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        }
    }
}
