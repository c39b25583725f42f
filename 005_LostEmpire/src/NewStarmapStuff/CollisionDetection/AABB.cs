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

        /// <summary>
        /// Squared distance from the sphere centre to the closest point of the box. Each axis adds
        /// only the part that lies outside the box.
        /// </summary>
        public OverlapResult Overlaps(BoundingSphere sphere)
        {
			float num = 0f;
			float num2 = sphere.Center.X;
			if (num2 < this.min.X)
			{
				num += ((this.min.X - num2) * (this.min.X - num2));
			}
			if (num2 > this.max.X)
			{
				num += ((num2 - this.max.X) * (num2 - this.max.X));
			}
			num2 = sphere.Center.Y;
			if (num2 < this.min.Y)
			{
				num += ((this.min.Y - num2) * (this.min.Y - num2));
			}
			if (num2 > this.max.Y)
			{
				num += ((num2 - this.max.Y) * (num2 - this.max.Y));
			}
			num2 = sphere.Center.Z;
			if (num2 < this.min.Z)
			{
				num += ((this.min.Z - num2) * (this.min.Z - num2));
			}
			if (num2 > this.max.Z)
			{
				num += ((num2 - this.max.Z) * (num2 - this.max.Z));
			}
			if (num <= sphere.Radius * sphere.Radius)
			{
				// The containment check looks only at X and Z; Y is ignored. A sphere that touches
				// or crosses a side on those axes counts as Intersects.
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
        /// This is a separating-axis test on the three axes. The boxes are disjoint as soon as one
        /// axis shows a gap, and touching faces still count as overlapping.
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
			// Containment is judged on X and Z only, with strict inequalities. A shared face
			// therefore gives Intersects.
			if (this.max.X > bbox.max.X && this.min.X < bbox.min.X && this.max.Z > bbox.max.Z && this.min.Z < bbox.min.Z)
			{
				return OverlapResult.Contains;
			}
			return OverlapResult.Intersects;
        }
    }
}
