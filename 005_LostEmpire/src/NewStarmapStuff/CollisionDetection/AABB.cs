/*
 * Axis-aligned box given by min and max corners, with overlap tests against a sphere and another
 * box that report Disjoint, Intersects or Contains.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    using Microsoft.DirectX;

    internal struct AABB
    {
        public Vector3 Min
        {
            get
            {
                return this.min;
            }
        }

        public Vector3 Max
        {
            get
            {
                return this.max;
            }
        }

        public OverlapResult Overlaps(BoundingSphere sphere)
        {
			// Sums the squared gaps between the sphere centre and the box on each axis, which is
			// the squared distance to the nearest box point and is zero when the centre is inside.
			float squaredDistance = 0f;
			float centre = sphere.Center.X;
			if (centre < this.min.X)
			{
				squaredDistance += ((this.min.X - centre) * (this.min.X - centre));
			}
			if (centre > this.max.X)
			{
				squaredDistance += ((centre - this.max.X) * (centre - this.max.X));
			}
			centre = sphere.Center.Y;
			if (centre < this.min.Y)
			{
				squaredDistance += ((this.min.Y - centre) * (this.min.Y - centre));
			}
			if (centre > this.max.Y)
			{
				squaredDistance += ((centre - this.max.Y) * (centre - this.max.Y));
			}
			centre = sphere.Center.Z;
			if (centre < this.min.Z)
			{
				squaredDistance += ((this.min.Z - centre) * (this.min.Z - centre));
			}
			if (centre > this.max.Z)
			{
				squaredDistance += ((centre - this.max.Z) * (centre - this.max.Z));
			}
			// For a touching sphere, Contains needs its X and Z extent strictly inside the box;
			// the Y extent is not checked. A box from 0 to 10 with centre (5,5,5) and radius 2
			// gives Contains; centre (12,5,5) with radius 3 has a squared gap of 4, under 9, so it
			// Intersects.
			if (squaredDistance <= sphere.Radius * sphere.Radius)
			{
				if (sphere.Center.X - sphere.Radius <= this.min.X || sphere.Center.X + sphere.Radius >= this.max.X || sphere.Center.Z - sphere.Radius <= this.min.Z || sphere.Center.Z + sphere.Radius >= this.max.Z)
				{
					return OverlapResult.Intersects;
				}
				return OverlapResult.Contains;
			}
			return OverlapResult.Disjoint;
        }
        private Vector3 min;
        private Vector3 max;
        public AABB(Vector3 min, Vector3 max)
        {
            this.min = min;
            this.max = max;
        }
        /// <summary>
        /// Disjoint as soon as one axis separates the boxes; Contains when this box strictly
        /// encloses bbox on X and Z, with Y again left out.
        /// </summary>
        public OverlapResult Overlaps(AABB bbox)
        {
			if (this.max.X < bbox.min.X || this.min.X > bbox.max.X)
			{
				return OverlapResult.Disjoint;
			}
			if (this.max.Z < bbox.min.Z || this.min.Z > bbox.max.Z)
			{
				return OverlapResult.Disjoint;
			}
			if (this.max.Y < bbox.min.Y || this.min.Y > bbox.max.Y)
			{
				return OverlapResult.Disjoint;
			}
			if (this.max.X > bbox.max.X && this.min.X < bbox.min.X && this.max.Z > bbox.max.Z && this.min.Z < bbox.min.Z)
			{
				return OverlapResult.Contains;
			}
			return OverlapResult.Intersects;
        }
    }
}
