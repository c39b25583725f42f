/*
 * Extracts the six view-volume planes from a view-projection matrix and uses them to cull spheres
 * and boxes and to build rays along the frustum's edges. Planes are stored in Sides order, so
 * (int)side selects a plane. Each is normalized with its normal pointing inward, which makes
 * Dot(Normal, point) + D a signed distance that is positive inside.
 */
namespace LostEmpire.NewStarmapStuff.CollisionDetection
{
    using Microsoft.DirectX;
    using System;

    internal struct Frustum
    {
        public enum Corner
        {
            TopLeft,
            TopRight,
            BottomRight,
            BottomLeft
        }

        public enum Sides
        {
            Left,
            Right,
            Top,
            Bottom,
            Near,
            Far
        }
        private PPlane[] planes;

        /// <summary>
        /// Returns the line where two planes meet: its direction is the cross product of the
        /// normals, and its point solves both plane equations as ((D2 N1 - D1 N2) x dir) / |dir|^2.
        /// For planes x = 1 and y = 2 it yields direction (0,0,1) through (1,2,0). Parallel planes,
        /// such as Near and Far, give a zero direction and a division by zero.
        /// </summary>
        public Ray CalculateRay(Sides sideOne, Sides sideTwo)
        {
            PPlane pp = this.planes[(int)sideOne];
            PPlane pp2 = this.planes[(int)sideTwo];
            Vector3 direction = Vector3.Cross(pp.Normal, pp2.Normal);
            float num = Vector3.Dot(direction, direction);
            Vector3 left = Vector3.Cross(pp2.D * pp.Normal - pp.D * pp2.Normal, direction);
            left.Multiply(1f / num);
            return new Ray(left, direction);
        }
        /// <summary>
        /// Unprojects the screen corner at depth -1 through the inverted view-projection to get the
        /// ray origin, and takes the direction from the cross product of the two side planes
        /// meeting at that corner; the direction is not normalized.
        /// </summary>
        public Ray CalcCornerRay(Matrix viewProjection, Corner corner)
        {
            Vector3 screen = new Vector3(0f, 0f, 0f);
            Vector3 direction = new Vector3(0f, 0f, 0f);
            switch (corner)
            {
                case Corner.TopLeft:
                    screen = new Vector3(-1f, 1f, -1f);
                    direction = Vector3.Cross(this.planes[2].Normal, this.planes[0].Normal);
                    break;
                case Corner.TopRight:
                    screen = new Vector3(1f, 1f, -1f);
                    direction = Vector3.Cross(this.planes[1].Normal, this.planes[2].Normal);
                    break;
                case Corner.BottomRight:
                    screen = new Vector3(1f, -1f, -1f);
                    direction = Vector3.Cross(this.planes[3].Normal, this.planes[1].Normal);
                    break;
                case Corner.BottomLeft:
                    screen = new Vector3(-1f, -1f, -1f);
                    direction = Vector3.Cross(this.planes[0].Normal, this.planes[3].Normal);
                    break;
            }
            Matrix matrix = viewProjection;
            matrix.Invert();
            Vector3 position = Vector3.TransformCoordinate(screen, matrix);
            return new Ray(position, direction);
        }
        /// <summary>
        /// Each plane is the fourth matrix column plus or minus another column, as for a row-vector
        /// matrix with depth from 0 to 1: Left and Right use column 1, Top and Bottom column 2,
        /// Near is column 3 alone and Far is column 4 minus column 3.
        /// </summary>
        public Frustum(Matrix viewProjection)
        {
            this.planes = new PPlane[6];
            this.planes[0].Normal.X = viewProjection.M14 + viewProjection.M11;
            this.planes[0].Normal.Y = viewProjection.M24 + viewProjection.M21;
            this.planes[0].Normal.Z = viewProjection.M34 + viewProjection.M31;
            this.planes[0].D = viewProjection.M44 + viewProjection.M41;
            this.planes[1].Normal.X = viewProjection.M14 - viewProjection.M11;
            this.planes[1].Normal.Y = viewProjection.M24 - viewProjection.M21;
            this.planes[1].Normal.Z = viewProjection.M34 - viewProjection.M31;
            this.planes[1].D = viewProjection.M44 - viewProjection.M41;
            this.planes[2].Normal.X = viewProjection.M14 - viewProjection.M12;
            this.planes[2].Normal.Y = viewProjection.M24 - viewProjection.M22;
            this.planes[2].Normal.Z = viewProjection.M34 - viewProjection.M32;
            this.planes[2].D = viewProjection.M44 - viewProjection.M42;
            this.planes[3].Normal.X = viewProjection.M14 + viewProjection.M12;
            this.planes[3].Normal.Y = viewProjection.M24 + viewProjection.M22;
            this.planes[3].Normal.Z = viewProjection.M34 + viewProjection.M32;
            this.planes[3].D = viewProjection.M44 + viewProjection.M42;
            this.planes[4].Normal.X = viewProjection.M13;
            this.planes[4].Normal.Y = viewProjection.M23;
            this.planes[4].Normal.Z = viewProjection.M33;
            this.planes[4].D = viewProjection.M43;
            this.planes[5].Normal.X = viewProjection.M14 - viewProjection.M13;
            this.planes[5].Normal.Y = viewProjection.M24 - viewProjection.M23;
            this.planes[5].Normal.Z = viewProjection.M34 - viewProjection.M33;
            this.planes[5].D = viewProjection.M44 - viewProjection.M43;
            // Normalizing is what lets the culling tests compare plane distances with a radius in
            // world units.
            for (int i = 0; i < this.planes.Length; i++)
            {
                this.planes[i].Normalize();
            }
        }
        /// <summary>
        /// The loop returns Disjoint on the first plane that the sphere lies fully behind. A
        /// sphere behind none of the six planes, crossing some or inside all, Intersects.
        /// </summary>
        public IntersecResult Intersects(BoundingSphere sphere)
        {
            for (int i = 0; i < 6; i++)
            {
                // Signed distance of the centre from plane i; with radius 2, a distance of -3
                // means the sphere lies wholly outside, while -1 means it still crosses the plane.
                float num = Vector3.Dot(this.planes[i].Normal, sphere.Center) + this.planes[i].D;
                if (num < -sphere.Radius)
                {
                    return IntersecResult.Disjoint;
                }
            }
            return IntersecResult.Intersects;
        }
        public OverlapResult Overlaps(AABB box)
        {
            // For each plane, n is the box corner farthest along the normal and p the nearest. If
            // even n is on or behind the plane, the box is Disjoint; if p is on or in front, the
            // box is fully inside that plane, and being so for all six gives Contains.
            int num = 0;
            Vector3 p = new Vector3();
            Vector3 n = new Vector3();
            for (int i = 0; i < 6; i++)
            {
                if (this.planes[i].Normal.X >= 0f)
                {
                    p.X = box.Min.X;
                    n.X = box.Max.X;
                }
                else
                {
                    p.X = box.Max.X;
                    n.X = box.Min.X;
                }
                if (this.planes[i].Normal.Y >= 0f)
                {
                    p.Y = box.Min.Y;
                    n.Y = box.Max.Y;
                }
                else
                {
                    p.Y = box.Max.Y;
                    n.Y = box.Min.Y;
                }
                if (this.planes[i].Normal.Z >= 0f)
                {
                    p.Z = box.Min.Z;
                    n.Z = box.Max.Z;
                }
                else
                {
                    p.Z = box.Max.Z;
                    n.Z = box.Min.Z;
                }
                if (Vector3.Dot(this.planes[i].Normal, n) + this.planes[i].D <= 0f)
                {
                    return OverlapResult.Disjoint;
                }
                if (Vector3.Dot(this.planes[i].Normal, p) + this.planes[i].D >= 0f)
                {
                    num++;
                }
            }
            if (num == 6)
            {
                return OverlapResult.Contains;
            }
            return OverlapResult.Intersects;
        }
    }
}
