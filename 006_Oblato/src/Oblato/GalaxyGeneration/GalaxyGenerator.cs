/*
 * Builds a Galaxy of star systems from GenerationParameters: a disc- or bitmap-shaped core,
 * logarithmic spiral arms, player and immortal start systems, an attraction pass, optional link
 * chains and a cap of 5000 systems. Generate runs these steps in a fixed order and passes one
 * Galaxy and one QuadTree through all of them. AddSystemToGalaxy puts each accepted system into
 * both, and the distance checks query the tree. The width and height fields, set by Generate,
 * bound placed points to a rectangle centred on the origin. A single Random instance supplies
 * every random draw. A random galaxy is first resolved to a stored configuration file, and the
 * galaxy is generated from that file instead.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.DirectX;
using System.Drawing;
using System.Drawing.Imaging;

namespace Oblato.GalaxyGeneration
{
    public class GalaxyGenerator
    {
        /// <summary>
        /// Every method draws from this one instance, so all random values of a generation come
        /// from a single sequence.
        /// </summary>
        private Random random = new Random();
        /// <summary>
        /// Galaxy height and width, copied from the parameters by Generate before any system is
        /// placed. AddSystemToGalaxy, the spiral stop test and the bitmap sampling area read them,
        /// so they must be set first.
        /// </summary>
        private uint height;
        /// <summary>
        /// Distance, in galaxy units, that CreateLinksToEnsureTravelDistance treats as reachable
        /// between neighbours and that CreateLink uses as the spacing between stops.
        /// </summary>
        private const float travelDistance = 600;
        private uint width;

        /// <summary>
        /// Opens a bitmap from the galaxyBitmaps folder, relative to the current directory; the
        /// caller owns and disposes it.
        /// </summary>
        private Bitmap LoadBitmap(string bitmapName)
        {
            string path = Path.Combine("galaxyBitmaps", bitmapName);
            return new Bitmap(path, true);
        }

        /// <summary>
        /// Returns the bitmap's brightness, 0 to 1, at a galaxy point by bilinear interpolation of
        /// four neighbouring pixels, mapping a width-by-height area centred on the origin onto the
        /// whole image. Example: a 200-pixel-wide bitmap over width 1000 gives normalX 0.2; point.X
        /// 12.5 maps to byteX 102.5, so columns 102 and 103 are blended half and half.
        /// </summary>
        private double GetBitmapFraction(uint width, uint height, Bitmap b, Vector2 point)
        {
            float normalX = ((float)b.Width) / width;
            float normalY = ((float)b.Height) / height;
            float byteX = normalX * (point.X + width / 2);
            float byteY = normalY * (point.Y + height / 2);
            int byteXInt = (int)byteX;
            int byteYInt = (int)byteY;

            // factorX and factorY are the weights of the lower-index pixel: 1 exactly on it,
            // falling toward 0 near the next one.
            float factorX = 1 - (byteX - byteXInt);
            float factorY = 1 - (byteY - byteYInt);

            // Points outside the image are clamped to the edge pixel pair, with all weight on the
            // edge pixel, so the four reads stay in range; this needs a bitmap at least 2 pixels
            // wide and high.
            if (byteXInt < 0)
            {
                byteXInt = 0;
                factorX = 1;
            }
            else if (byteXInt >= b.Width - 1)
            {
                byteXInt = b.Width - 2;
                factorX = 0;
            }

            if (byteYInt < 0)
            {
                byteYInt = 0;
                factorY = 1;
            }
            else if (byteYInt >= b.Height - 1)
            {
                byteYInt = b.Height - 2;
                factorY = 0;
            }


            // Rows are read as Height - y - 1, so bitmap row 0, the top, corresponds to the
            // largest galaxy Y.
            Color c00 = b.GetPixel(byteXInt, b.Height - byteYInt - 1);
            Color c01 = b.GetPixel(byteXInt, b.Height - (byteYInt + 1) - 1);
            Color c10 = b.GetPixel(byteXInt + 1, b.Height - byteYInt - 1);
            Color c11 = b.GetPixel(byteXInt + 1, b.Height - (byteYInt + 1) - 1);
            // Each colour becomes a brightness using the common 0.3/0.59/0.11 luma weights,
            // divided by 255 to give 0 to 1.
            double p00 = (c00.R * 0.3 + c00.G * 0.59 + c00.B * 0.11) / 255;
            double p01 = (c01.R * 0.3 + c01.G * 0.59 + c01.B * 0.11) / 255;
            double p10 = (c10.R * 0.3 + c10.G * 0.59 + c10.B * 0.11) / 255;
            double p11 = (c11.R * 0.3 + c11.G * 0.59 + c11.B * 0.11) / 255;
            return p00 * factorX * factorY +
                    p01 * factorX * (1 - factorY) +
                    p10 * (1 - factorX) * factorY +
                    p11 * (1 - factorX) * (1 - factorY);

        }

        /// <summary>
        /// Picks a stored, non-random galaxy configuration whose system count lies within
        /// minStars..maxStars, and records the pick on gp so that later calls can reuse it. Returns
        /// null when no file matches. A returned configuration is then given an Immortal group that
        /// has players.
        /// </summary>
        private GenerationParameters Find(int minStars, int maxStars, GenerationParameters gp, bool createLinks)
        {
            int nbFound = 0;
            GenerationParameters ret = null;
            string retFn = null;

            // With createLinks the directory is always scanned below; this step only resets the
            // counter and the remembered file once more than one pick has been counted.
            if (createLinks && gp.randomGenCount > 1)
            {
                gp.randomGenCount = 0;
                gp.randomGPChosenLast = "";
            }

            // Without createLinks, a file picked by an earlier call is reloaded, so the same
            // configuration is used again.
            if (!createLinks && gp.randomGPChosenLast != null && gp.randomGPChosenLast != "")
            {
                retFn = gp.randomGPChosenLast;
                ret = GenerationParameters.LoadFromXML(retFn);
            }
            else
            {
                // Lists every file in Configuration/Galaxies. A missing folder or an unreadable
                // file throws, and Generate catches the exception.
                string[] allFiles = System.IO.Directory.GetFiles(Path.Combine("Configuration", "Galaxies"), "*", SearchOption.TopDirectoryOnly);
                foreach (string fn in allFiles)
                {
                    GenerationParameters gp2 = GenerationParameters.LoadFromXML(fn);
                    if (!gp2.IsRandomGalaxy && gp2.numberOfSystems >= minStars && gp2.numberOfSystems <= maxStars)
                    {
                        nbFound++;

                        // Reservoir sampling: the k-th matching file replaces the current pick
                        // with probability 1/k, so each of n matches ends up chosen with
                        // probability 1/n in one pass. Example: with three matches the third wins
                        // with 1/3, and the second survives with 1/2 × 2/3 = 1/3.
                        if (ret == null ||
                            random.Next(nbFound) == 0)
                        {
                            ret = gp2;
                            retFn = fn;
                        }
                    }
                }
            }

            if (ret != null)
            {
                gp.randomGPChosenLast = retFn;
                gp.randomGenCount++;

                // An Immortal group that already has players leaves the configuration unchanged.
                foreach (PlayerPositioningParameters ppp in ret.playerParameters)
                {
                    if (ppp.playerType == GenerationPlayerTypes.Immortal && ppp.numberOfPlayers > 0)
                    {
                        return ret;
                    }
                }

                // Default Immortal group for a configuration without a populated one: two players
                // at least 500 apart, each jittered by up to 100 per axis.
                PlayerPositioningParameters iPPP = new PlayerPositioningParameters();
                iPPP.numberOfPlayers = 2;
                iPPP.playerCentered = false;
                iPPP.minimumPlayerDistance = 500;
                iPPP.playerRandomDistance = 100;
                iPPP.playerType = GenerationPlayerTypes.Immortal;
                iPPP.playerCircleRadius = 99999;
    
                // An existing Immortal group with zero players is overwritten in place with these
                // defaults.
                foreach (PlayerPositioningParameters ppp in ret.playerParameters)
                {
                    if (ppp.playerType == iPPP.playerType)
                    {
                        ppp.minimumPlayerDistance = iPPP.minimumPlayerDistance;
                        ppp.numberOfPlayers = iPPP.numberOfPlayers;
                        ppp.playerCentered = iPPP.playerCentered;
                        ppp.playerCircleRadius = iPPP.playerCircleRadius;
                        ppp.playerDistanceFromCenter = iPPP.playerDistanceFromCenter;
                        ppp.playerRandomDistance = iPPP.playerRandomDistance;
                        return ret;
                    }
                }

                // Otherwise the default group is appended, and the array grows by one.
                PlayerPositioningParameters[] nppp = new PlayerPositioningParameters[ret.playerParameters.Length + 1];
                ret.playerParameters.CopyTo(nppp, 0);
                nppp[nppp.Length - 1] = iPPP;
                ret.playerParameters = nppp;
            }

            return ret;
        }

        /// <summary>
        /// Logs the configured colour bitmap name and leaves the galaxy with no colour bitmap.
        /// </summary>
        private void SetupColorBitmapInfo(GenerationParameters parameters, Galaxy galaxy)
        {
            System.Console.WriteLine("SeupColorBitmapInfo({0})", parameters.colorBitmapFile);

            galaxy.colorBitmap = null;
            galaxy.colorBitmapFile = null;
        }

        /// <summary>
        /// Places numStars systems by rejection sampling: a uniform point in a w-by-h area is kept
        /// with a probability equal to the bitmap brightness there, so bright regions receive more
        /// systems.
        /// </summary>
        private void AddBitmapSystems(GenerationParameters parameters, Galaxy galaxy, QuadTree tree, uint numStars)
        {
            using (Bitmap b = LoadBitmap(parameters.bitmapFile))
            {
                // The sampled area is the smaller of the galaxy size and the configured bitmap
                // size, and falls back to the galaxy size when that value is under 100.
                uint w = Math.Min(width, parameters.bitmapWidth);
                uint h = Math.Min(height, parameters.bitmapHeight);

                if (w < 100) w = width;
                if (h < 100) h = height;
                uint numCreated = 0;
                // Counts failed insertions of accepted points. After 30 failures in a row the star
                // is counted as created anyway, so the loop can finish in crowded space; each
                // success resets the count.
                uint numTries = 30;
                while (numCreated < numStars)
                {
                    // Next(w) - w/2 spans -w/2 to w - w/2 - 1, which centres the area on the
                    // origin.
                    Vector2 point = new Vector2(random.Next((int) w) - w / 2, random.Next((int) h) - h / 2);
                    double pointFraction = GetBitmapFraction(w, h, b, point);
                    // Brightness 1 always accepts and brightness 0 never does, since NextDouble
                    // lies in [0, 1).
                    if (random.NextDouble() < pointFraction)
                    {
                        point = AddRandomTranslation(point, parameters.randomSystemDistance);
                        // shift shears X by Y; a Y scale of 1 leaves Y as it is.
                        point = ShearPoint(point, parameters.shift, 0);
                        point = YScalePoint(point, 1);
                        bool added = AddSystemToGalaxy(galaxy, tree, point, parameters.minimumSystemDistance);
                        if (!added && --numTries != 0)
                        {
                            continue;
                        }
                        numCreated++;
                        numTries = 30;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the core with numberOfSystems × fractionInCenter systems (truncated). It uses the
        /// bitmap when one is configured, or else spreads them evenly over a disc of radius
        /// spiralA.
        /// </summary>
        private void AddCenterSystems(GenerationParameters parameters, Galaxy galaxy, QuadTree tree)
        {
            float a = parameters.spiralA;
            uint centerSystems = (uint)(parameters.numberOfSystems * parameters.fractionInCenter);
            if (centerSystems > 0)
            {
                // Any exception from the bitmap path, such as a missing file, is swallowed, and
                // the disc fill below runs instead.
                try
                {
                    if (parameters.bitmapFile != null)
                    {
                        AddBitmapSystems(parameters, galaxy, tree, centerSystems);
                        return;
                    }
                }
                catch (Exception)
                {
                }

                // Splits the disc into centerSystems horizontal rows, from y = -a upward in steps
                // of 2a/n, and records each row's chord length 2√(a² − y²). Example: a = 100 and n
                // = 4 give rows at -100, -50, 0 and 50 with chords 0, 173.2, 200 and 173.2, a
                // total of 546.4, so rowDist is 136.6.
                float[] yPos = new float[centerSystems];
                float[] xLen = new float[centerSystems];
                int i1 = 0;

                float len = 0;
                float y = -a;
                for (; i1 < centerSystems; i1++)
                {
                    yPos[i1] = y;
                    float x_len = 2 * (float)Math.Sqrt(a * a - y * y);
                    xLen[i1] = x_len;
                    len += x_len;
                    y += 2 * a / centerSystems;
                }
                float rowDist = len / centerSystems;

                // Walks along the rows laid end to end, one rowDist per step. xLen1 is what
                // remains of the current row, and a longer step carries over into the next row. In
                // the example, the first step skips the empty row and ends with 36.6 left in row
                // -50, at x = -86.6 + 36.6 = -50.
                uint i = 0;
                i1 = 0;
                float xLen1 = 0;
                // Runs centerSystems - 1 times and places one system per step.
                for (; i < centerSystems - 1; i++)
                {
                    float justDist = rowDist;
                    while (justDist > 0)
                    {
                        if (justDist > xLen1)
                        {
                            justDist -= xLen1;
                            i1++;
                            xLen1 = xLen[i1];
                        }
                        else
                        {
                            xLen1 -= justDist;
                            justDist = 0;
                        }
                    }

                    bool added = false;
                    // Each system gets two jittered tries and is skipped if both collide.
                    for (uint j = 0; !added && j < 2; j++)
                    {
                        Vector2 point = new Vector2(-xLen[i1] / 2 + xLen1, yPos[i1]);
                        point = AddRandomTranslation(point, parameters.randomSystemDistance);
                        point = ShearPoint(point, parameters.shift, 0);
                        point = YScalePoint(point, 1);
                        if (AddSystemToGalaxy(galaxy, tree, point, parameters.minimumSystemDistance))
                        {
                            added = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The difference of two uniform draws gives an offset in (-distance, distance) on each
        /// axis, most likely near zero (a triangular distribution).
        /// </summary>
        private Vector2 AddRandomTranslation(Vector2 point, float distance)
        {
            point.X += (float)((random.NextDouble() - random.NextDouble()) * distance);
            point.Y += (float)((random.NextDouble() - random.NextDouble()) * distance);
            return point;
        }

        /// <summary>
        /// Adds systems along numberOfSpirals logarithmic arms until the galaxy, core included,
        /// holds numberOfSystems. Each pass of the outer loop puts one system on every arm at the
        /// same spiral angle, with arm j rotated by j × 2π/arms, and then advances the angle.
        /// </summary>
        private void AddSprialSystems(GenerationParameters parameters, Galaxy galaxy, QuadTree tree)
        {
            // Angle step per pass, reduced by rotationAmount after every pass. Example:
            // spiralRotation 20, 1000 systems and 4 arms give 0.08 radians for the first pass.
            float baseRotationAmount = parameters.spiralRotation / parameters.numberOfSystems * parameters.numberOfSpirals;
            float rotationAmount = baseRotationAmount * parameters.densityNarrowing / parameters.numberOfSystems;
            float distanceAtStart = parameters.randomSystemDistance;
            // The jitter shrinks linearly from randomSystemDistance by this amount per arm step,
            // reaching randomSystemDistance × distanceNarrowing after numberOfSystems steps.
            float distanceNarrowing = parameters.randomSystemDistance * (1 - parameters.distanceNarrowing) / parameters.numberOfSystems;
            float currentRotation = 0;

            while (galaxy.NumberOfSystems < parameters.numberOfSystems)
            {
                float alpha = 0;
                for (int j = 0; j < parameters.numberOfSpirals; j++)
                {
                    // Checked on every arm, so a pass ends as soon as the target count is reached.
                    if (galaxy.NumberOfSystems == parameters.numberOfSystems)
                    {
                        return;
                    }

                    uint i = 0;
                    bool addedSystem = false;
                    while (!addedSystem && i < 2)
                    {
                        Vector2 point = SpiralPoint(currentRotation, parameters.spiralA, parameters.spiralB);

                        point = AddRandomTranslation(point, distanceAtStart);

                        point = RotatePoint(point, alpha);
                        point = ShearPoint(point, parameters.shift, 0);
                        point = YScalePoint(point, 1);

                        if (AddSystemToGalaxy(galaxy, tree, point, parameters.minimumSystemDistance))
                        {
                            addedSystem = true;
                        }
                        i++;

                        // Arms grow outward, so once a point lies beyond half the width the method
                        // stops adding spiral systems altogether.
                        if (-point.X > width / 2 || point.X > width / 2) return;
                    }
                    distanceAtStart -= distanceNarrowing;
                    alpha += 6.283185f / parameters.numberOfSpirals;
                }
                currentRotation += baseRotationAmount;
                baseRotationAmount -= rotationAmount;
            }
        }

        private void AddStarsToRoute(Galaxy galaxy, QuadTree tree, List<GalaxySystem> route)
        {
        }

        /// <summary>
        /// Accepts a position only inside the centred width-by-height rectangle, edges included,
        /// and no closer than minSysDist to any system the tree returns. Half sizes use integer
        /// division, so width 1001 allows X up to 500. An accepted system goes into both the galaxy
        /// list and the tree.
        /// </summary>
        private bool AddSystemToGalaxy(Galaxy galaxy, QuadTree tree, Vector2 systemPos, float minSysDist)
        {
            GalaxySystem newSystem = new GalaxySystem(systemPos);

            if (-systemPos.X <= width / 2 && systemPos.X <= width / 2 && -systemPos.Y <= height / 2 && systemPos.Y <= height / 2)
            {
                if (!smartDistanceCheck(galaxy, tree, systemPos, minSysDist))
                    return false;
            }
            else
            {
                return false;
            }
            galaxy.AddSystem(newSystem);
            tree.AddToTree(newSystem);

            return true;
        }

        /// <summary>
        /// Chains link systems from g1 toward g2: floor(dist/600) stops sit at even fractions of
        /// the segment, each shifted by up to 350 in positive X and Y. Example: dist 1500 gives two
        /// stops, at 1/3 and 2/3 of the way. Each stop gets 20 tries, and the result is false if
        /// any stop could not be placed.
        /// </summary>
        private bool CreateLink(Galaxy galaxy, GenerationParameters parameters, QuadTree tree, GalaxySystem g1, GalaxySystem g2)
        {
            float dist = (g1.Position - g2.Position).Length();

            bool retVal = true;

            for (int d = 0; d < (int)(dist / travelDistance); d++)
            {
                bool somethingCreated = false;
                for (int t = 0; !somethingCreated && t < 20; t++)
                {
                    Vector2 point = g1.Position + ((g2.Position - g1.Position)) * (1f / ((int)(dist / travelDistance) + 1)) * (d + 1);
                    point += new Vector2((float)(random.NextDouble()) * 350, (float)(random.NextDouble()) * 350);
                    GalaxySystem tmpSystem = new GalaxySystem(point);
                    if (RespectsMinimumSystemDistances(tmpSystem, parameters, galaxy, tree))
                    {
                        tmpSystem.IsLinkSystem = true;
                        galaxy.AddSystem(tmpSystem);
                        somethingCreated = true;
                    }
                }
                if (!somethingCreated)
                {
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Finds systems, out to the outermost player or immortal, that have no neighbour nearer
        /// the origin within travelDistance. Each of them is linked inward to its nearest system
        /// closer to the origin. Always returns true.
        /// </summary>
        private bool CreateLinksToEnsureTravelDistance(Galaxy galaxy, GenerationParameters parameters, QuadTree tree)
        {
            // Squared distance from the origin of the outermost owned Player or Immortal system.
            // It stays float.MinValue when there is none, and then no system passes the filter
            // below.
            float maxNormSize = float.MinValue;
            List<GalaxySystem> systemsToConsider = new List<GalaxySystem>();

            foreach (GalaxySystem s in galaxy.systems)
            {
                if (s.Type == SystemTypes.Owned)
                {
                    if (s.OwnerType == GenerationPlayerTypes.Immortal || s.OwnerType == GenerationPlayerTypes.Player)
                    {
                        if (s.Position.LengthSq() > maxNormSize)
                        {
                            maxNormSize = s.Position.LengthSq();
                        }
                    }
                }
            }

            int nbPlayerSystems = 0;
            foreach (GalaxySystem s in galaxy.systems)
            {
                // Keeps systems inside that squared radius plus 500². The margin is added to the
                // square, so a player at 3000 gives a cutoff of about 3041, not 3500.
                if (s.Position.LengthSq() < maxNormSize + 500 * 500)
                {
                    if (s.Type == SystemTypes.Owned)
                    {
                        nbPlayerSystems++;
                    }
                    systemsToConsider.Add(s);
                }
            }
            System.Console.WriteLine("number of player systems to consider: " + nbPlayerSystems);

            List<GalaxySystem> systemsInteresting = new List<GalaxySystem>();

            //sort the systems by distance from origin and find the systems that have no other remaining system within travel distance of them

            systemsToConsider.Sort(new Comparison<GalaxySystem>(distanceSortFunc));
            // distanceSortFunc puts the farthest systems first. Every galaxy system starts marked
            // as removed, and only the considered ones are unmarked, so the lookups below find a
            // key for each galaxy system.
            Dictionary<GalaxySystem, bool> removedFromConsideration = new Dictionary<GalaxySystem, bool>();

            foreach (GalaxySystem s in galaxy.systems)
            {
                removedFromConsideration[s] = true;
            }
            foreach (GalaxySystem s in systemsToConsider)
            {
                removedFromConsideration[s] = false;
            }

            nbPlayerSystems = 0;
            // Going from the outside in, each system removes itself before the check, so only
            // systems nearer the origin still count. It is isolated when none of those lies within
            // travelDistance; the tree query uses 4/3 of that radius, and the exact test follows.
            foreach (GalaxySystem g1 in systemsToConsider)
            {
                removedFromConsideration[g1] = true;

                bool allPointsFar = true;
                foreach (GalaxySystem g2 in tree.FindSystemToDistanceCheck(g1.Position, travelDistance * 4 / 3))
                {
                    if (!removedFromConsideration[g2])
                    {
                        Vector2 diff = g1.Position - g2.Position;
                        if (diff.LengthSq() <= travelDistance * travelDistance)
                        {
                            allPointsFar = false;
                            break;
                        }
                    }
                }

                if (allPointsFar)
                {
                    systemsInteresting.Add(g1);
                    if (g1.Type == SystemTypes.Owned)
                    {
                        nbPlayerSystems++;
                    }
                }
            }
            System.Console.WriteLine("number of isolated player systems: " + nbPlayerSystems);

            nbPlayerSystems = 0;

            //for each of those systems, find the nearest system that is closer to the origin and create a link

            foreach (GalaxySystem g in systemsInteresting)
            {
                // Systems within 200 of the origin are not linked.
                if (g.Position.LengthSq() <= 200*200)
                {
                    continue;
                }
                // Null when nothing closer to the origin lies within the search radius, and then
                // no link is made.
                GalaxySystem g2 = FindClosestSystemCloserToOrigin(g, tree, systemsToConsider);
                if (g2 != null)
                {
                    CreateLink(galaxy, parameters, tree, g, g2);
                    if (g.Type == SystemTypes.Owned)
                    {
                        nbPlayerSystems++;
                    }
                }
            }
            System.Console.WriteLine("number of player systems that created links: " + nbPlayerSystems);

            return true;
        }

        /// <summary>
        /// Tries ten times to place every start system without forcing, resetting each non-neutral
        /// system's Type to Neutral after a failed try (OwnerType is left as it is). A final forced
        /// attempt follows, and its result is returned.
        /// </summary>
        private bool CreatePlayerStartSystems(GenerationParameters parameters, Galaxy galaxy, QuadTree tree)
        {
            const int unforcedAttempts = 10;
            for (int x = 0; x < unforcedAttempts; x++)
            {
                bool retVal = CreatePlayerStartSystemsInternal(parameters, galaxy, tree, false);
                if (retVal) 
                {
                    return true;
                }
                foreach (GalaxySystem s in galaxy.systems)
                {
                    if (s.Type != SystemTypes.Neutral)
                    {
                        s.Type = SystemTypes.Neutral;
                    }
                }
            }

            return CreatePlayerStartSystemsInternal(parameters, galaxy, tree, true);
        }

        /// <summary>
        /// Places each group's players around a circle at angles 2π/numberOfPlayers apart, starting
        /// from a random angle, by claiming a nearby neutral system that keeps the minimum player
        /// distances. Groups are handled in array order. A playerCentered group circles around
        /// Player positions that earlier groups have already recorded. Returns false as soon as one
        /// player cannot be placed.
        /// </summary>
        private bool CreatePlayerStartSystemsInternal(GenerationParameters parameters, Galaxy galaxy, QuadTree tree, bool forceIt)
        {
            int plyrCenterX = 0;
            List<Vector2> playerVerticies = new List<Vector2>();
            foreach (PlayerPositioningParameters pp in parameters.playerParameters)
            {
                float plyrStart = (float)random.NextDouble() * 3.141593f * 2;
                int plyrCircle = 0;
                int placeCircle = 0;
                Vector2 center = new Vector2(0, 0);
                float alpha = 6.283185f / pp.numberOfPlayers;
                float plyrStartCF = plyrStart;
                for (uint plyrNum = 0; plyrNum < pp.numberOfPlayers; plyrNum++)
                {
                    bool placedHim = false;
                    // Centred players cycle through the recorded Player positions, as many as the
                    // first group's player count. The circle grows each time either counter wraps.
                    if (pp.playerCentered)
                    {
                        center = playerVerticies[plyrCenterX];
                        plyrCenterX++;
                        placeCircle++;
                        if (plyrCenterX >= parameters.playerParameters[0].numberOfPlayers)
                        {
                            plyrCenterX = 0;
                            plyrCircle++;
                        }
                        if (placeCircle >= parameters.playerParameters[0].numberOfPlayers)
                        {
                            placeCircle = 0;
                            plyrCircle++;
                        }
                    }

                    Vector2 position = new Vector2();
                    float minDist = parameters.minimumSystemDistance;
                    float rotationCurrentAmount = plyrStartCF;
                    // Example: radius 1000 is used as 1000, 1500 and 2000 for circles 0, 1 and 2.
                    float usePlayerCircleRadius = pp.playerCircleRadius * (1 + plyrCircle * 0.5f);

                    while (!placedHim)
                    {
                        // Target point on the circle, plus a triangular jitter of up to
                        // playerRandomDistance on each axis.
                        position.X = (float)(center.X + Math.Cos(rotationCurrentAmount) * usePlayerCircleRadius + (random.NextDouble() - random.NextDouble()) * pp.playerRandomDistance);
                        position.Y = (float)(center.Y + Math.Sin(rotationCurrentAmount) * usePlayerCircleRadius + (random.NextDouble() - random.NextDouble()) * pp.playerRandomDistance);
                        List<QuadTreeNode> nodes = tree.FindNodes(position, minDist * 4);
                        List<GalaxySystem> possibleSystems = new List<GalaxySystem>();
                        foreach (QuadTreeNode n in nodes)
                        {
                            foreach (GalaxySystem s in n.systems)
                            {
                                if (s.Type == SystemTypes.Neutral)
                                {
                                    possibleSystems.Add(s);
                                }
                            }
                        }

                        foreach (GalaxySystem g in possibleSystems)
                        {
                            // Only neutral systems within √1.5 × minDist of the target are
                            // candidates.
                            if (g.Type != SystemTypes.Neutral || (g.Position - position).LengthSq() >= minDist * minDist * 1.5f)
                            {
                                continue;
                            }
                            // OwnerType is set before the check because
                            // RespectsMinimumPlayerDistances looks up the distance by this
                            // system's owner type.
                            g.OwnerType = pp.playerType;

                            if (RespectsMinimumPlayerDistances(g, parameters, galaxy, tree))
                            {
                                if (pp.playerType == GenerationPlayerTypes.Player)
                                {
                                    playerVerticies.Add(g.Position);
                                }
                                g.Type = SystemTypes.Owned;
                                g.OwnerType = pp.playerType;
                                placedHim = true;
                                break;
                            }
                        }
                        if (!placedHim)
                        {
                            // On failure the angle moves forward by 1/100 of the spacing, giving
                            // up once it has gone a full turn past the group's start angle.
                            // Example: four players give alpha = π/2 and steps of π/200.
                            rotationCurrentAmount += alpha / 100;
                            if (rotationCurrentAmount >= plyrStart + pp.numberOfPlayers * alpha)
                            {
                                break;
                            }
                        }
                    }
                    if (!placedHim)
                    {
                        if (forceIt)
                        {
                            // Forced placement visits systems in random order, first requiring the
                            // player distances and then, if that found nothing, ignoring them.
                            bool notRespectMinDist = true;
                            while (!placedHim)
                            {
                                int ct = galaxy.NumberOfSystems;
                                while (ct > 0)
                                {
                                    // Moves a random one of the first ct systems to the end of the
                                    // list, so each system is visited once per sweep in random
                                    // order; this reorders the galaxy's own list.
                                    int remove = random.Next(ct);
                                    GalaxySystem l = galaxy.systems[remove];
                                    galaxy.systems.RemoveAt(remove);
                                    galaxy.systems.Add(l);
                                    ct--;
                                    if (l.Type == SystemTypes.Neutral)
                                    {
                                        l.OwnerType = pp.playerType;
                                        if (!notRespectMinDist || RespectsMinimumPlayerDistances(l, parameters, galaxy, tree))
                                        {
                                            if (pp.playerType == GenerationPlayerTypes.Player)
                                            {
                                                playerVerticies.Add(l.Position);
                                            }
                                            l.Type = SystemTypes.Owned;
                                            l.OwnerType = pp.playerType;
                                            placedHim = true;
                                            ct = 0;
                                        }
                                    }
                                }
                                if (!notRespectMinDist)
                                {
                                    break;
                                }
                                notRespectMinDist = false;
                            }
                        }
                    }
                    if (!placedHim)
                    {
                        return false;
                    }
                    plyrStartCF += alpha;
                }
            }
            return true;
        }

        /// <summary>
        /// Comparison for List.Sort that orders systems by squared distance from the origin,
        /// largest first.
        /// </summary>
        int distanceSortFunc(GalaxySystem g1, GalaxySystem g2)
        {
            if (g1 == g2)
                return 0;
            else
            {
                float len = g1.Position.LengthSq(),
                    len2 = g2.Position.LengthSq();
                if (len < len2)
                    return 1;
                else if (len == len2)
                    return 0;
                else
                    return -1;
            }
        }

        /// <summary>
        /// Returns the system nearest to the given one among those strictly closer to the origin.
        /// It searches the tree within 4 × travelDistance (2400) and, if nothing is found, once
        /// more within 5 × travelDistance (3000). Returns null if both searches fail.
        /// </summary>
        GalaxySystem FindClosestSystemCloserToOrigin(GalaxySystem system, QuadTree tree, List<GalaxySystem> sortedSystemList)
        {
            GalaxySystem ret = null;
            int counter = 4;
            float lengthOfSystem = system.Position.LengthSq();

            bool foundSomething = false;
            Dictionary<GalaxySystem, bool> done = new Dictionary<GalaxySystem, bool>();
            foreach (GalaxySystem g in sortedSystemList)
            {
                done[g] = false;
            }

            while (!foundSomething)
            {
                List<GalaxySystem> systemsToConsider = tree.FindSystemToDistanceCheck(system.Position, travelDistance*counter);
                float currentBest = float.MaxValue;
                foreach (GalaxySystem g in systemsToConsider)
                {
                    if (g.Position.LengthSq() < lengthOfSystem)
                    {
                        done[g] = true;
                        float lenCheck = (g.Position - system.Position).LengthSq();
                        if (lenCheck < currentBest)
                        {
                            currentBest = lenCheck;
                            ret = g;
                        }
                    }
                }
                if (ret != null)
                {
                    foundSomething = true;
                }
                else
                {
                    counter++;
                    if (counter > 5)
                    {
                        return ret;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds a galaxy from the parameters. A random-galaxy setting is first replaced by a
        /// stored configuration from Find and generated recursively; if that throws or finds
        /// nothing, generation continues with the given parameters. Core and spiral systems must
        /// exist before start systems can claim them, and the attraction and link steps use the
        /// owned systems. If start placement fails, the partly built galaxy is returned with
        /// SuccessfullyGenerated set to false.
        /// </summary>
        public Galaxy Generate(GenerationParameters parameters, bool createLinks)
        {
            try
            {
                if (parameters.IsRandomGalaxy)
                {
                    Point paramMinMax = parameters.GetRandomStarLimits();
                    GenerationParameters found = Find(paramMinMax.X, paramMinMax.Y, parameters, createLinks);
                    if (found != null) return Generate(found, createLinks);
                }
            }
            catch (Exception)
            {
            }

            height = parameters.height;
            width = parameters.width;


            Galaxy galaxy = new Galaxy(width, height);
            galaxy.SuccessfullyGenerated = true;
            // The tree bounds match the centred rectangle that AddSystemToGalaxy accepts.
            QuadTree tree = new QuadTree(new Vector2(-width / 2, -height / 2), new Vector2(width / 2, height / 2), 10, parameters.minimumSystemDistance * 4);
            AddCenterSystems(parameters, galaxy, tree);
            AddSprialSystems(parameters, galaxy, tree);

            if (!CreatePlayerStartSystems(parameters, galaxy, tree))
            {
                galaxy.SuccessfullyGenerated = false;
                return galaxy;
            }
            
            PerformAttraction(parameters, galaxy, tree);

            if (createLinks)
            {
                CreateLinksToEnsureTravelDistance(galaxy, parameters, tree);
            }

            // A galaxy with more than 5000 systems is trimmed from the outside in.
            if (galaxy.NumberOfSystems > 5000)
            {
                RemoveTheSystemsTooMany(galaxy);
            }

            SetupColorBitmapInfo(parameters, galaxy);

            return galaxy;
        }
       
        /// <summary>
        /// Pulls nearby systems toward owned systems: Player and Immortal systems first, at full
        /// range, then MinorRaceLvl1–4 systems at half range; MinorRaceLvl0 systems pull nothing.
        /// The pull falls linearly from attractionAmountAtZeroDistance at the owner to 0 at the
        /// edge of the range.
        /// </summary>
        private void PerformAttraction(GenerationParameters parameters, Galaxy galaxy, QuadTree tree)
        {
            float attractionMaxDistance = parameters.attractionMaxDistance;
            const float attractionAmountAtMaxDistance = 0;
            float mult = parameters.attractionAmountAtZeroDistance;

            foreach (GalaxySystem s in galaxy.systems)
            {
                if (s.Type == SystemTypes.Owned )
                {
                    if ((s.OwnerType == GenerationPlayerTypes.Immortal || s.OwnerType == GenerationPlayerTypes.Player))
                    {
                        PerformSingleAttraction(parameters, tree, attractionMaxDistance, attractionAmountAtMaxDistance, mult, s);
                    }
                }
            }

            foreach (GalaxySystem s in galaxy.systems)
            {
                if (s.Type == SystemTypes.Owned &&
                    (s.OwnerType != GenerationPlayerTypes.Immortal &&
                    s.OwnerType != GenerationPlayerTypes.Player &&
                    s.OwnerType != GenerationPlayerTypes.MinorRaceLvl0))
                {
                    PerformSingleAttraction(parameters, tree, attractionMaxDistance/2, attractionAmountAtMaxDistance, mult, s);
                }
            }
        }

        /// <summary>
        /// Moves each system within range a fraction of the way toward the given system, but only
        /// when the new position keeps its minimum distance from every other system. Example:
        /// amount 0.5 at zero distance and a range of 1000 give a system 400 away the fraction 0.5
        /// × 0.6 = 0.3, so it ends 280 away.
        /// </summary>
        private static void PerformSingleAttraction(GenerationParameters parameters, QuadTree tree, float attractionMaxDistance, float attractionAmountAtMaxDistance, float attractionAmountAtZeroDistance, GalaxySystem system)
        {
            List<QuadTreeNode> nodesWithinAttraction = tree.FindNodes(system.Position, attractionMaxDistance);
            List<GalaxySystem> systemsWithinAttraction = new List<GalaxySystem>();

            foreach (QuadTreeNode node in nodesWithinAttraction)
            {
                foreach (GalaxySystem s in node.systems)
                {
                    if (s != system && (s.Position - system.Position).Length() < attractionMaxDistance)
                    {
                        systemsWithinAttraction.Add(s);
                    }
                }
            }
            foreach (GalaxySystem s in systemsWithinAttraction)
            {
                float distance = (s.Position - system.Position).Length() / attractionMaxDistance;
                float attractAt = attractionAmountAtMaxDistance * distance + attractionAmountAtZeroDistance * (1 - distance);
                Vector2 newPosition = s.Position + (system.Position - s.Position) * attractAt;
                // An owned system keeps its group's minimum player distance, found by using its
                // numeric owner type as an index into playerParameters.
                float minDistanceTo = parameters.minimumSystemDistance;
                if (s.Type == SystemTypes.Owned)
                {
                    minDistanceTo = parameters.playerParameters[(int)s.OwnerType].minimumPlayerDistance;
                }
                List<GalaxySystem> otherSystems = tree.FindSystemToDistanceCheck(newPosition, minDistanceTo * 2);
                // This stays true only while no other system lies within minDistanceTo of the new
                // position; only then does the system move.
                bool somethingTooCloseToNewPosition = true;
                foreach (GalaxySystem g in otherSystems)
                {
                    if (g == s) continue;
                    float newMinDist = parameters.minimumSystemDistance;
                    if(g.Type == SystemTypes.Owned)
                    {
                        newMinDist = minDistanceTo;
                        if(parameters.playerParameters[(int)g.OwnerType].minimumPlayerDistance < newMinDist)
                            newMinDist = parameters.playerParameters[(int)g.OwnerType].minimumPlayerDistance;
                    }
                    if ((g.Position - newPosition).LengthSq() < minDistanceTo * minDistanceTo)
                    {
                        somethingTooCloseToNewPosition = false;
                        break;
                    }
                }
                if (somethingTooCloseToNewPosition)
                {
                    // The system is removed and re-added so that the tree files it under its new
                    // position.
                    tree.RemoveFromTree(s);
                    s.Position = newPosition;
                    tree.AddToTree(s);
                }
            }
        }

        /// <summary>
        /// Deletes the farthest non-owned systems until 5000 remain. Owned systems are dropped from
        /// the working list but kept in the galaxy.
        /// </summary>
        private void RemoveTheSystemsTooMany(Galaxy galaxy)
        {
            List<GalaxySystem> systemsInDistOrdr = new List<GalaxySystem>(galaxy.systems);
            systemsInDistOrdr.Sort(new Comparison<GalaxySystem>(distanceSortFunc));

            while (galaxy.NumberOfSystems > 5000)
            {
                if (systemsInDistOrdr[0].Type != SystemTypes.Owned)
                {
                    galaxy.RemoveSystem(systemsInDistOrdr[0]);
                    systemsInDistOrdr.Remove(systemsInDistOrdr[0]);
                }
                else
                {
                    systemsInDistOrdr.Remove(systemsInDistOrdr[0]);
                }
            }
        }

        /// <summary>
        /// Checks a prospective owned system against each owned system in tree nodes within twice
        /// its group's minimum player distance. Each pair must be farther apart than the smaller of
        /// the two groups' distances. Example: a Player group with 500 and an Immortal group with
        /// 300 must be more than 300 apart. Groups are indexed by numeric owner type.
        /// </summary>
        private bool RespectsMinimumPlayerDistances(GalaxySystem newPlayerSystem, GenerationParameters parameters, Galaxy galaxy, QuadTree tree)
        {
            List<QuadTreeNode> playerSearch = tree.FindNodes(newPlayerSystem.Position, parameters.playerParameters[(int)newPlayerSystem.OwnerType].minimumPlayerDistance * 2);
            List<GalaxySystem> possibleTooCloseSystems = new List<GalaxySystem>();

            foreach (QuadTreeNode n in playerSearch)
            {
                foreach (GalaxySystem s in n.systems)
                {
                   possibleTooCloseSystems.Add(s);
                }
            }

            foreach (GalaxySystem other in possibleTooCloseSystems)
            {
                if (other == newPlayerSystem)
                    continue;
                if (other.Type != SystemTypes.Owned)
                    continue;
                float minDist = parameters.playerParameters[(int)newPlayerSystem.OwnerType].minimumPlayerDistance;
                if (parameters.playerParameters[(int)other.OwnerType].minimumPlayerDistance < minDist)
                {
                    minDist = parameters.playerParameters[(int)other.OwnerType].minimumPlayerDistance;
                }
                if ((other.Position - newPlayerSystem.Position).LengthSq() <= minDist * minDist)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when no system returned by the tree lies strictly closer than minimumSystemDistance
        /// to the new system.
        /// </summary>
        private bool RespectsMinimumSystemDistances(GalaxySystem newSystem, GenerationParameters parameters, Galaxy galaxy, QuadTree tree)
        {
            List<GalaxySystem> inRange = tree.FindSystemToDistanceCheck(newSystem.Position, parameters.minimumSystemDistance);
            foreach (GalaxySystem other in inRange)
            {
                Vector2 distVec = newSystem.Position - other.Position;
                if (distVec.LengthSq() < parameters.minimumSystemDistance * parameters.minimumSystemDistance)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Rotates counterclockwise about the origin by angle radians.
        /// </summary>
        private Vector2 RotatePoint(Vector2 point, float angle)
        {
            return new Vector2((float)(point.X * Math.Cos(angle) - point.Y * Math.Sin(angle)),
                (float)(point.X * Math.Sin(angle) + point.Y * Math.Cos(angle)));
        }

        /// <summary>
        /// The Y step uses the already sheared X. Example: (10, 20) with shearAmountX 0.5 becomes
        /// (20, 20).
        /// </summary>
        private Vector2 ShearPoint(Vector2 point, float shearAmountX, float shearAmountY)
        {
            point.X += point.Y * shearAmountX;
            point.Y += point.X * shearAmountY;
            return point;
        }

        /// <summary>
        /// The same test as RespectsMinimumSystemDistances with an explicit distance: it checks
        /// tree candidates only, with a strict less-than.
        /// </summary>
        private bool smartDistanceCheck(Galaxy galaxy, QuadTree tree, Vector2 systemPos, float minSysDist)
        {
            List<GalaxySystem> inRange = tree.FindSystemToDistanceCheck(systemPos, minSysDist);
            foreach (GalaxySystem other in inRange)
            {
                Vector2 distVec = systemPos - other.Position;
                if (distVec.LengthSq() < minSysDist * minSysDist)
                {
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Point on a logarithmic spiral whose radius is a·e^(b·angle). Example: a = 100, b = 0.2
        /// and angle π give a radius of about 187.
        /// </summary>
        private Vector2 SpiralPoint(float angle, float a, float b)
        {
            return new Vector2((float)(a * Math.Cos(angle) * Math.Pow((float)Math.E, b * angle)), (float)(a * Math.Sin(angle) * Math.Pow((float)Math.E, b * angle)));
        }

        /// <summary>
        /// Checks the position against every system in the galaxy list without using the tree,
        /// skipping any system at exactly the same position.
        /// </summary>
        private bool stupidDistanceCheck(Galaxy galaxy, Vector2 systemPos, float minSysDist)
        {
            foreach (GalaxySystem system in galaxy.systems)
            {
                if (system.Position != systemPos)
                {
                    Vector2 distVec = system.Position - systemPos;
                    if (distVec.LengthSq() < minSysDist * minSysDist)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// For each player group, adds distance from centre, random distance and circle radius into
        /// the farthest reach and compares it with half the galaxy width and height.
        /// </summary>
        private void ValidateParameters(GenerationParameters parameters)
        {
            for (int i = 0; i < parameters.playerParameters.Length; i++)
            {
                float distanceFromCenter = parameters.playerParameters[i].playerDistanceFromCenter;
                float randomDistance = parameters.playerParameters[i].playerRandomDistance;
                float circleRadius = parameters.playerParameters[i].playerCircleRadius;
                float reach = distanceFromCenter + randomDistance+circleRadius;
                if (reach > parameters.width / 2)
                {
                }
                if (reach > parameters.height / 2)
                {
                }
            }
        }

        /// <summary>
        /// Scales Y only and keeps X.
        /// </summary>
        private Vector2 YScalePoint(Vector2 point, float scale)
        {
            return new Vector2(point.X, point.Y * scale);
        }
    }
}
