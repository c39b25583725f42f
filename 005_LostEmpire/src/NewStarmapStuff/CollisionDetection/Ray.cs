/*
 * Ray with an origin and direction, tested against boxes, spheres and planes; the box and sphere
 * tests return the distance along the ray to the first hit, or null for a miss.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    using Microsoft.DirectX;
    using System;

    internal struct Ray
    {
        public Vector3 Position
        {
            get
            {
                return this.position;
            }
        }

        public Vector3 Direction
        {
            get
            {
                return this.direction;
            }
        }
        private Vector3 position;
        private Vector3 direction;
        public Ray(Vector3 position, Vector3 direction)
        {
            this.position = position;
            this.direction = direction;
        }
        /// <summary>
        /// Slab method: each axis narrows the range of t between entryDistance and exitDistance,
        /// and the ray misses once that range is empty. Starting entry at 0 ignores hits behind the
        /// origin and returns 0 when the origin is inside; an axis with direction below epsilon
        /// only needs the origin inside that slab. From (0,0,0) along (1,0,0), a box spanning x 2
        /// to 4 and y, z -1 to 1 returns 2.
        /// </summary>
        public float? Intersects(AABB aabb)
        {
			float entryDistance = 0f;
			float exitDistance = 1E+08f;
			float epsilon = 0.00001f;
			if (System.Math.Abs(direction.X) < epsilon)
			{
				if (position.X < aabb.Min.X || position.X > aabb.Max.X)
				{
					return null;
				}
			}
			else
			{
				float inverseDirection = 1f / direction.X;
				float slabEntry = (aabb.Min.X - position.X) * inverseDirection;
				float slabExit = (aabb.Max.X - position.X) * inverseDirection;
				if (slabEntry > slabExit)
				{
					float swap = slabEntry;
					slabEntry = slabExit;
					slabExit = swap;
				}
				if (slabEntry > entryDistance)
				{
					entryDistance = slabEntry;
				}
				if (slabExit < exitDistance)
				{
					exitDistance = slabExit;
				}
				if (entryDistance > exitDistance)
				{
					return null;
				}
			}
			if (System.Math.Abs(direction.Y) < epsilon)
			{
				if (position.Y < aabb.Min.Y || position.Y > aabb.Max.Y)
				{
					return null;
				}
			}
			else
			{
				float inverseDirection = 1f / direction.Y;
				float slabEntry = (aabb.Min.Y - position.Y) * inverseDirection;
				float slabExit = (aabb.Max.Y - position.Y) * inverseDirection;
				if (slabEntry > slabExit)
				{
					float swap = slabEntry;
					slabEntry = slabExit;
					slabExit = swap;
				}
				if (slabEntry > entryDistance)
				{
					entryDistance = slabEntry;
				}
				if (slabExit < exitDistance)
				{
					exitDistance = slabExit;
				}
				if (entryDistance > exitDistance)
				{
					return null;
				}
			}
			if (System.Math.Abs(direction.Z) < epsilon)
			{
				if (position.Z < aabb.Min.Z || position.Z > aabb.Max.Z)
				{
					return null;
				}
			}
			else
			{
				float inverseDirection = 1f / direction.Z;
				float slabEntry = (aabb.Min.Z - position.Z) * inverseDirection;
				float slabExit = (aabb.Max.Z - position.Z) * inverseDirection;
				if (slabEntry > slabExit)
				{
					float swap = slabEntry;
					slabEntry = slabExit;
					slabExit = swap;
				}
				if (slabEntry > entryDistance)
				{
					entryDistance = slabEntry;
				}
				if (slabExit < exitDistance)
				{
					exitDistance = slabExit;
				}
				if (entryDistance > exitDistance)
				{
					return null;
				}
			}
			return new float?(entryDistance);
        }
        /// <summary>
        /// Solves |m + t d|^2 = r^2 with m the offset from the centre, assuming d has unit length.
        /// An origin outside and facing away is rejected early, and a negative discriminant misses;
        /// from (0,0,-5) along (0,0,1) to a unit sphere at the origin, b = -5, c = 24 and t = 5 - 1
        /// = 4. An origin inside gives a negative t.
        /// </summary>
        public float? Intersects(BoundingSphere sphere)
        {
            Vector3 value = position - sphere.Center;
            float value2 = Vector3.Dot(value, direction);
            float value3 = Vector3.Dot(value, value) - sphere.Radius * sphere.Radius;
            if (value3 > 0f && value2 > 0f)
            {
                return null;
            }
            float value4 = value2 * value2 - value3;
            if (value4 < 0f)
            {
                return null;
            }
            return new float?(-value2 - (float)System.Math.Sqrt(value4));
        }
        /// <summary>
        /// Tests the segment out to 999999 direction lengths against a plane with Dot(Normal, x) =
        /// D, returning the hit point only when t lies in 0 to 1; a direction parallel to the plane
        /// gives a non-finite t and so null.
        /// </summary>
        public Vector3? Intersects(PPlane plane)
        {
			Vector3 other = direction * 999999f;
			float num = (plane.D - Vector3.Dot(plane.Normal, position)) / Vector3.Dot(plane.Normal, other);
			if (num >= 0f && num <= 1f)
			{
				return new Vector3?(position + num * other);
			}
			return null;
        }
    }
}
