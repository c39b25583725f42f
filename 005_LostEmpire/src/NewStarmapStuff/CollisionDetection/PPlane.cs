/*
 * Plane stored as a normal and D, with in-place normalization.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    using Microsoft.DirectX;
    using System;

    internal struct PPlane
    {
        public Vector3 Normal;
        public float D;
        public PPlane(Vector3 normal, float d)
        {
            this.Normal = normal;
            this.D = d;
        }

        /// <summary>
        /// Normal is (b - a) x (c - b) and D = Normal · b, so points on the plane satisfy
        /// Dot(Normal, x) = D, the form Ray.Intersects(PPlane) solves.
        /// </summary>
        public PPlane(Vector3 a, Vector3 b, Vector3 c)
        {
            this.Normal = Vector3.Cross(b - a, c - b);
            this.D = Vector3.Dot(this.Normal, b);
            this.Normalize();
        }
        /// <summary>
        /// Scales normal and D by the same factor, leaving the plane unchanged; a zero normal, as
        /// from three collinear points, divides by zero.
        /// </summary>
        public void Normalize()
        {
            float num = (float)System.Math.Sqrt((double)(this.Normal.X * this.Normal.X + this.Normal.Y * this.Normal.Y + this.Normal.Z * this.Normal.Z));
            this.Normal.X = this.Normal.X / num;
            this.Normal.Y = this.Normal.Y / num;
            this.Normal.Z = this.Normal.Z / num;
            this.D /= num;
        }
    }
}
