/*
 * Sphere with a centre and radius, plus a point inclusion test.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    using Microsoft.DirectX;

    internal struct BoundingSphere
    {
        public Vector3 Center
        {
            get
            {
                return this.center;
            }
            set
            {
                this.center = value;
            }
        }

        public float Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }
        private Vector3 center;
        private float radius;
        public BoundingSphere(Vector3 center, float radius)
        {
            this.center = center;
            this.radius = radius;
        }
        /// <summary>
        /// Compares squared distance with squared radius to avoid a square root; the test is
        /// strict, so with radius 2 at the origin the point (2,0,0) gives 4 &lt; 4, false, and is
        /// Disjoint.
        /// </summary>
        public IntersecResult Intersects(Vector3 point)
        {
            if ((point.X - this.center.X) * (point.X - this.center.X) + (point.Y - this.center.Y) * (point.Y - this.center.Y) + (point.Z - this.center.Z) * (point.Z - this.center.Z) < radius*radius) 
                return IntersecResult.Intersects;
            return IntersecResult.Disjoint;
        }
    }
}
