/*
 * Builds colored cloud regions around star systems of a galaxy and answers whether a position lies
 * on one. CreateNebulae picks random systems as centers, rejects any inside an existing cloud's
 * bounding box or closer to it than twice MinRadius, and sizes each accepted cloud from its
 * distance to the nearest box. The first constructor runs a random walk from the center that drops
 * colored points, groups them into square cells one StepSize wide keyed by rounded coordinates,
 * merges each cell into one point, then computes the bounding box. Contains reuses that cell key,
 * so lookups depend on the pointRadius fixed at construction. The static options, NebulaQuality
 * included, are shared by every instance and read during generation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Microsoft.DirectX;

namespace Oblato.GalaxyGeneration
{
    /// <summary>
    /// One cloud: a center, a dictionary of merged points keyed by cell, and a bounding box that
    /// covers them. Instances are built either by generation or from an existing point list.
    /// </summary>
    public class NebulaGeography
    {
        #region Options

        /// <summary>
        /// Read through StepSize each time a cloud is generated, so a change affects later clouds
        /// only. Clouds already built keep the cell size captured in their pointRadius.
        /// </summary>
        public static Quality NebulaQuality = Quality.Medium;

        public static int MinNebulae = 2;
        public static int MaxNebulae = 6;

        /// <summary>
        /// Bounds on the full width of the square a cloud's random walk may cover, in the same
        /// units as system positions. MinRadius also sets the spacing rule in CreateNebulae.
        /// </summary>
        public static int MinRadius = 2000;
        public static int MaxRadius = 15000;

        /// <summary>
        /// Inclusive range for the number of colors per cloud; PickColors adds one to the upper
        /// bound because Random.Next excludes it.
        /// </summary>
        private const int MinNumColors = 2;
        private const int MaxNumColors = 5;

        #endregion

        #region Settings

        /// <summary>
        /// Cell width and maximum walk step for the current quality; finer quality gives smaller
        /// cells, so more blobs and more points per cloud. Any value outside the enum falls back to
        /// 300.
        /// </summary>
        private int StepSize
        {
            get
            {
                switch (NebulaQuality)
                {
                    case Quality.VeryHigh:
                        return 150;
                    case Quality.High:
                        return 200;
                    case Quality.Medium:
                        return 250;
                    case Quality.Low:
                        return 300;
                    case Quality.VeryLow:
                        return 350;
                    default:
                        return 300;
                }
            }
        }

        #endregion

        #region Public members

        /// <summary>
        /// Fills the collection with at most numNebulae clouds and returns how many were placed,
        /// which is lower when candidates run out. maximumRadius caps each cloud's size, and with
        /// an empty system list the result is 0.
        /// </summary>
        public static int CreateNebulae(ICollection<NebulaGeography> nebulae, Galaxy galaxy, int numNebulae, float maximumRadius, Random random)
        {
            nebulae.Clear();

            // A copy of the systems is taken so the swap-removal below does not change the
            // galaxy's own list.
            GalaxySystem[] systems = galaxy.systems.ToArray();
            int remindex = 0;
            // Each candidate is tried once, so the loop ends after at most systems.Length passes
            // even when many are rejected.
            while ((nebulae.Count < numNebulae) && (remindex < systems.Length))
            {
                // Picks among the not-yet-used front part; the used pick is then overwritten by
                // the last unused element, so no system is drawn twice.
                int index = random.Next(systems.Length - remindex);
                GalaxySystem center = systems[index];
                systems[index] = systems[systems.Length - remindex - 1]; // remove the used element
                remindex++;

                // This is a plain distance, not a square: 2 * 2000 = 4000 units from a cloud's
                // bounding box.
                float targetSystemDist_SQ = 2f * MinRadius;
                float minDistance = float.MaxValue;
                bool rejected = false;

                // minDistance ends as the distance to the nearest existing box only when no box
                // rejects the candidate, because a rejection breaks out early.
                foreach (NebulaGeography nebula in nebulae)
                {
                    if (nebula.BoundingArea.Contains(center.Position.X, center.Position.Y))
                    {
                        // reject - it contains this candidate center
                        rejected = true;
                        break;
                    }

                    // otherwise, compute distance from center to nebula area
                    Vector2 TL;
                    // The nearest corner is picked first; a center level with a side is then
                    // measured straight to that side.
                    if (center.Position.X < nebula.BoundingArea.Left)
                    {
                        // left
                        if (center.Position.Y < nebula.BoundingArea.Top)
                        {
                            TL = new Vector2(nebula.BoundingArea.Left, nebula.BoundingArea.Top);
                            // top-left corner
                        }
                        else
                        {
                            TL = new Vector2(nebula.BoundingArea.Left, nebula.BoundingArea.Bottom);
                            // bottom-left corner
                        }
                    }
                    else
                    {
                        // right
                        if (center.Position.Y < nebula.BoundingArea.Top)
                        {
                            TL = new Vector2(nebula.BoundingArea.Right, nebula.BoundingArea.Top);
                            // top-right corner
                        }
                        else
                        {
                            TL = new Vector2(nebula.BoundingArea.Right, nebula.BoundingArea.Bottom);
                            // bottom-right corner
                        }
                    }
                    if (center.Position.X >= nebula.BoundingArea.Left && center.Position.X <= nebula.BoundingArea.Right)
                        TL.X = center.Position.X;
                    if (center.Position.Y >= nebula.BoundingArea.Top && center.Position.Y <= nebula.BoundingArea.Bottom)
                        TL.Y = center.Position.Y;
                    // determine distance
                    float dist = (center.Position - TL).Length();
                    // Tracked before the spacing test so an accepted candidate has the true
                    // nearest-box distance.
                    if (dist < minDistance)
                    {
                        minDistance = dist;
                    }
                    if (dist < targetSystemDist_SQ)
                    {
                        // reject - it's too close
                        rejected = true;
                        break;
                    }
                }

                // Dividing by sqrt 2 keeps the new cloud's square well clear of the neighbor that
                // set minDistance.
                if (!rejected)
                {
                    // With no cloud yet, minDistance stays float.MaxValue, so the radius is
                    // maximumRadius. Otherwise half the nearest box distance is divided by sqrt
                    // 2; for example, 8000 gives 8000 * 0.5 / 1.414, about 2828.
                    nebulae.Add(new NebulaGeography(center.Position, Math.Min(maximumRadius, minDistance * 0.5f / (float)Math.Sqrt(2.0)), random));
                }

            }

            // Equals numNebulae unless every system was tried first.
            return nebulae.Count;
        }

        /// <summary>
        /// A live view of the merged points; order follows the dictionary, not the walk.
        /// </summary>
        public IEnumerable<Point> Points
        {
            get
            {
                return points.Values;
            }
        }
        public int NumPoints
        {
            get
            {
                return points.Count;
            }
        }
        public Vector2 Center
        {
            get
            {
                return center;
            }
        }
        /// <summary>
        /// X spans left to right and Y spans top to bottom in the same plane as Center; the 3D
        /// overload of Contains compares Z with the Y range.
        /// </summary>
        public RectangleF BoundingArea
        {
            get
            {
                return boundingArea;
            }
        }
        /// <summary>
        /// First a cheap box test, then a dictionary lookup of the cell key built with diameter 2 *
        /// pointRadius, the same cell size the stored points used. A position in the box but in an
        /// empty cell returns false.
        /// </summary>
        public bool Contains(Vector3 pos)
        {
            if (pos.X >= boundingArea.Left && pos.X <= boundingArea.Right &&
                pos.Z >= boundingArea.Top && pos.Z <= boundingArea.Bottom)
            {
                string hash = Point.GetHashKey(pos.X, pos.Z, 2 * pointRadius);
                if (points.ContainsKey(hash))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same test as the Vector3 overload, with z given directly.
        /// </summary>
        public bool Contains(float x,float z)
        {
            if (x >= boundingArea.Left && x <= boundingArea.Right &&
                z >= boundingArea.Top && z <= boundingArea.Bottom)
            {
                string hash = Point.GetHashKey(x, z, 2 * pointRadius);
                if (points.ContainsKey(hash))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Point class

        /// <summary>
        /// One blob of color; Radius is half the cell width, so Diameter equals the StepSize used
        /// when the cloud was built.
        /// </summary>
        public struct Point
        {
            public Vector2 Location;
            public Color Color;
            public float Radius;
            public Point(float x, float y, Color c, float radius)
            {
                Location = new Vector2(x, y);
                Color = c;
                Radius = radius;
            }
            public float Diameter
            {
                get
                {
                    return 2 * Radius;
                }
            }
            /// <summary>
            /// Divides each coordinate by the diameter and rounds with "F0" under the invariant
            /// culture, so cells are centered on multiples of the diameter. For example, with
            /// diameter 250, (1100, 1200) gives 4.4 and 4.8, so key "4-5".
            /// </summary>
            public string HashKey
            {
                get
                {
                    return string.Format(
                        "{0}-{1}",
                        ((1f * Location.X) / Diameter).ToString("F0", CultureInfo.InvariantCulture),
                        ((1f * Location.Y) / Diameter).ToString("F0", CultureInfo.InvariantCulture));
                }
            }

            /// <summary>
            /// Must give the same string as HashKey for a point of that diameter; Contains relies
            /// on the two matching.
            /// </summary>
            internal static string GetHashKey(float x, float y, float diameter)
            {
                return string.Format(
                        "{0}-{1}",
                        ((1f * x) / diameter).ToString("F0", CultureInfo.InvariantCulture),
                        ((1f * y) / diameter).ToString("F0", CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Captures half of the current StepSize as pointRadius before Generate, since the walk,
        /// cell keys and Contains all use it.
        /// </summary>
        public NebulaGeography(Vector2 centerSystem, float maximumRadius, Random random)
        {
            center = centerSystem;
            // For example, Medium gives StepSize 250 and pointRadius 125.
            pointRadius = StepSize * 0.5f;
            Generate(maximumRadius, random);
        }

        /// <summary>
        /// Rebuilds a cloud from given points without generating. Points sharing a cell key
        /// overwrite earlier ones.
        /// </summary>
        public NebulaGeography(Vector2 centerSystem, IEnumerable<Point> ppoints)
        {
            center = centerSystem;
            points = new Dictionary<string, Point>();
            foreach (Point p in ppoints)
            {
                points[p.HashKey] = p;
                // Taken from the last point, so all points are expected to share one radius; with
                // no points it stays 0 and the box collapses to the center.
                this.pointRadius = p.Radius;
            }
            // Must run after points is filled, since the box is built from them.
            CalculateRegion();
        }

        #endregion

        #region Private fields

        private Vector2 center;
        private RectangleF boundingArea;
        /// <summary>
        /// Cell key to merged point; at most one point per cell.
        /// </summary>
        private Dictionary<string, Point> points;
        /// <summary>
        /// Half the cell width; doubled wherever a key or box padding is computed.
        /// </summary>
        private float pointRadius;

        #endregion

        #region Private helper methods

        /// <summary>
        /// Returns 2 to 5 colors whose channels lie in 60 to 159, except locked channels, which lie
        /// in 0 to 59. The order of the random draws fixes which colors a given seed yields.
        /// </summary>
        private Color[] PickColors(Random random)
        {
            // always pick 2-5 colors
            int nc = random.Next(MinNumColors, MaxNumColors + 1);
            Color[] colors = new Color[nc];
            int r;
            int g;
            int b;

            // base limit for a color
            int topa = 160; // r
            // Random.Next excludes these upper limits, so the highest value drawn is 159.
            int topb = 160; // g
            int topc = 160; // b
            int bota = 60; // r
            int botb = 60; // g
            int botc = 60; // b

            // lock one color channel at random
            int lockedIndex = random.Next(3);
            // The locked channel drops to 0 to 59, tinting the cloud toward the other two.
            switch (lockedIndex)
            {
                case 0:
                    topa = 60;
                    bota = 0;
                    break;
                case 1:
                    topb = 60;
                    botb = 0;
                    break;
                case 2:
                    topc = 60;
                    botc = 0;
                    break;
            }

            // 3/8 chance to lock another color channel
            if (random.NextDouble() < 0.375)
            {
                // May pick the channel already locked, in which case only one channel stays
                // locked.
                switch (random.Next(3))
                {
                    case 0:
                        topa = 60;
                        bota = 0;
                        break;
                    case 1:
                        topb = 60;
                        botb = 0;
                        break;
                    case 2:
                        topc = 60;
                        botc = 0;
                        break;
                }
            }

            for (int ri = 0; ri < nc; ri++)
            {
                // Redraws until some channel reaches 100, rejecting dull grays. At least one
                // channel is never locked, and its range reaches 159, so the loop can end.
                do
                {
                    b = random.Next(botc, topc);
                    r = random.Next(bota, topa);
                    g = random.Next(botb, topb);
                } while (r < 100 && g < 100 && b < 100);
                colors[ri] = Color.FromArgb(r, g, b);
            }

            return colors;
        }

        /// <summary>
        /// Starts the box at the center, so the center is always inside it even when every point
        /// lies to one side.
        /// </summary>
        private void CalculateRegion()
        {
            float minX = center.X;
            float maxX = center.X;
            float minY = center.Y;
            float maxY = center.Y;

            // else-if is enough because minX never exceeds maxX, so one value cannot be both a new
            // minimum and a new maximum.
            foreach (Point loc in Points)
            {
                // update bounding area
                if (loc.Location.X < minX)
                {
                    minX = loc.Location.X;
                }
                else if (loc.Location.X > maxX)
                {
                    maxX = loc.Location.X;
                }
                if (loc.Location.Y < minY)
                {
                    minY = loc.Location.Y;
                }
                else if (loc.Location.Y > maxY)
                {
                    maxY = loc.Location.Y;
                }
            }

            // calculate the last dimensions to pad an
            // extra stepsize for the position and
            // add a stepsize for the point's size
            maxX = maxX + 2 * pointRadius;
            maxY = maxY + 2 * pointRadius;

            // For example, with points spanning X -800 to 900 and pointRadius 125, the width is
            // 900 + 250 - (-800) = 1950.
            boundingArea = new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Brightens the first color by 15%, then scales all channels down together if the
        /// brightest passes 190, keeping the hue. For example, (170, 100, 50) becomes 195.5, 115
        /// and 57.5; the factor 190 / 195.5 gives (190, 112, 56).
        /// </summary>
        private Color Mix(Color first, Color second)
        {
            // brighten the first color
            float r = first.R * 1.15f;
            // Results can exceed 255 before scaling; the cap below brings them back into byte
            // range.
            float g = first.G * 1.15f;
            float b = first.B * 1.15f;
            float megaifier = 1.00f;
            // preventative lightening
            float highest = r;
            if (g > highest) highest = g;
            if (b > highest) highest = b;
            // Scaling by one factor instead of clamping each channel keeps the channel ratios.
            if(highest > 190)
            {
                megaifier = 190 / highest;
            }
            return Color.FromArgb((int)Math.Round(r * megaifier,0), (int)Math.Round(g * megaifier,0), (int)Math.Round(b * megaifier,0));
        }
        #endregion

        /// <summary>
        /// Builds the raw walk map, collapses each cell to one point, then sets the box;
        /// CalculateRegion needs points filled by ReducePoints.
        /// </summary>
        private void Generate(float maximumRadius, Random random)
        {
            // generate a quick-and-dirty map
            Dictionary<string, List<Point>> pointMap = GenerateDensePointMap(maximumRadius, random);

            // merge the points that share a cell
            ReducePoints(maximumRadius, pointMap);

            // determine region
            CalculateRegion();
        }

        /// <summary>
        /// Replaces points with one merged point per cell of the raw map.
        /// </summary>
        private void ReducePoints(float maximumRadius, Dictionary<string, List<Point>> pointMap)
        {
            @points = new Dictionary<string, Point>(pointMap.Count);

            // obtain the points
            foreach (List<Point> groupedPoints in pointMap.Values)
            {
                // Safe to index 0 because lists are created only when a point is added to them.
                Point p1 = groupedPoints[0];

                for (int i = 1; i < groupedPoints.Count; i++)
                {
                    // mix the points into the first point
                    Point p2 = groupedPoints[i];
                    // Running mean: after folding in point i, p1 holds the mean of the first i + 1
                    // locations. For example, X values 0, 30, 60 give 15 and then (15 * 2 + 60) /
                    // 3 = 45.
                    p1.Location = new Vector2((p1.Location.X * i + p2.Location.X) / (i + 1), (p1.Location.Y * i + p2.Location.Y) / (i + 1));
                    p1.Color = Mix(p1.Color, p2.Color);
                }
                
                // Caps each channel at 190, including a single point whose color was never mixed.
                p1.Color = Color.FromArgb(Math.Min(p1.Color.R, (byte)190), Math.Min(p1.Color.G, (byte)190), Math.Min(p1.Color.B, (byte)190));
                
                // Keyed from the averaged location, so an entry sharing the key of an earlier one
                // replaces it.
                points[p1.HashKey] = p1;
            }
        }

        /// <summary>
        /// Random walk from the center; every step drops one point, grouped by cell key. The walk
        /// stays in a square whose width is a random value between MinRadius and the caller's
        /// limit.
        /// </summary>
        private Dictionary<string, List<Point>> GenerateDensePointMap(float maximumRadius, Random random)
        {
            Dictionary<string, List<Point>> pointMap = new Dictionary<string, List<Point>>();

            Color[] colors = PickColors(random);
            // The caller's radius can only lower MaxRadius; values at or below MinRadius fall back
            // to MinRadius.
            int maximumPixelRadius = MaxRadius;
            if (maximumRadius < maximumPixelRadius)
                maximumPixelRadius = (int)maximumRadius;
            float distance;
            if (maximumPixelRadius <= MinRadius)
                distance = MinRadius;
            else
                distance = random.Next(MinRadius, maximumPixelRadius + 1);
            // Half the width, the limit for each offset from the center. For example, with a draw
            // of 2400 the walk stays within 1200.
            distance /= 2.0f;
            float maximumY = distance;

            // get the region's area in cells
            int minimumBlobCount = (int)(30 * distance / StepSize);
            // Blob count grows with the half-width over StepSize; with 1200 at Medium the minimum
            // is 30 * 1200 / 250 = 144 and the maximum 1152.
            int maximumBlobCount = minimumBlobCount * 8;
            int blobCount = random.Next(minimumBlobCount, maximumBlobCount + 1);

            // determine how many pixels still to get this color for
            int cycleCount = (int)(distance / StepSize);
            int colorIndex = 0;
            // With 1200 and StepSize 250, cycleCount is 4. The counter starts at 4 and a color
            // changes once it has gone below 0, so each run covers cycleCount + 1 = 5 points
            // unless the walk leaves the square first.
            int pixelsToGoWithThisColor = cycleCount;

            float curX = 0, curY = 0;
            // Each pass moves the walker by up to StepSize on each axis and always records one
            // point.
            for (int index = 0; index < blobCount; index++)
            {
                double nextMoveX = random.NextDouble() * StepSize;
                double nextMoveY = random.NextDouble() * StepSize;

                if (random.NextDouble() < 0.5) nextMoveX = -nextMoveX;
                if (random.NextDouble() < 0.5) nextMoveY = -nextMoveY;
                curX += (float)nextMoveX;
                // Offsets are kept relative to the center and added only when the point is made.
                curY += (float)nextMoveY;

                if (Math.Abs(curX) > distance ||
                    Math.Abs(curY) > maximumY)
                {
                    // outside glow area, go back to the start
                    curX = (float)nextMoveX;
                    // Restarts next to the center at this step's offset, which stays inside
                    // because the half-width is at least 1000 and a step is at most 350. Leaving
                    // the square also moves to the next color.
                    curY = (float)nextMoveY;
                    colorIndex++;
                    if (colorIndex >= colors.Length)
                        colorIndex = 0;
                    pixelsToGoWithThisColor = cycleCount;
                }
                else if (pixelsToGoWithThisColor < 0)
                {
                    // Wraps around the palette, so colors repeat in order.
                    colorIndex++;
                    if (colorIndex >= colors.Length)
                        colorIndex = 0;
                    pixelsToGoWithThisColor = cycleCount;
                }
                // reduce pixels we have to go with this color by one
                --pixelsToGoWithThisColor;

                List<Point> value;
                // Each point takes the current pointRadius, so its key uses the same cell size as
                // Contains.
                Point p = new Point(center.X + curX, center.Y + curY, colors[colorIndex], pointRadius);
                string key = p.HashKey;
                if (!pointMap.TryGetValue(key, out value))
                {
                    value = new List<Point>();
                    pointMap[key] = value;
                }
                value.Add(p);
            }
            return pointMap;
        }

        #region Quality enum

        /// <summary>
        /// Ordered from coarsest to finest; StepSize maps each value to a cell width.
        /// </summary>
        public enum Quality
        {
            VeryLow,
            Low,
            Medium,
            High,
            VeryHigh
        }

        #endregion
    }

}
