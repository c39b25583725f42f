/*
 * Exercises the galaxy generation library end to end: FormDefaults builds the generator window's
 * parameters, Generate turns them into a Galaxy, and the tests check system counts, spacing, home
 * ownership and link systems. GenerateSeeded reaches a private Random by reflection so two runs
 * differ only in a chosen parameter, and the QuadTree test reaches an internal type the same way.
 * The XML tests write real files, either temporary ones or one in Configuration\Galaxies under the
 * working directory, and delete them in finally blocks. ToBitmap and GetNebulaColor are checked on
 * small galaxies built by hand, with pixel positions traced from the galaxy's coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.DirectX;
using Oblato.GalaxyGeneration;
using Xunit;

namespace Tests.Oblato
{
    /// <summary>
    /// The galaxy generation library as the generator program and the game use it: parameters made
    /// as Form1 makes them (the 20-argument constructor, one player entry per GenerationPlayerTypes
    /// value in enum order), GalaxyGenerator.Generate, Galaxy.ToBitmap, SaveToXML/LoadFromXML.
    /// </summary>
    public class GalaxyGenerationTests
    {
        /// <summary>The generator window's defaults: 4 arms, 1000 systems, 4 players, 5 minor races, 2 immortals.</summary>
        static GenerationParameters FormDefaults(float attraction = 0.3f)
        {
            // Sized seven and indexed by each GenerationPlayerTypes value's integer, so each type
            // fills its own slot, as the summary's "enum order" requires.
            PlayerPositioningParameters[] players = new PlayerPositioningParameters[7];
            foreach (GenerationPlayerTypes type in Enum.GetValues(typeof(GenerationPlayerTypes)))
            {
                PlayerPositioningParameters pp = new PlayerPositioningParameters();
                pp.playerType = type;
                // Player gets 4 homes and Immortal 2; every other type gets 1.
                pp.numberOfPlayers = type == GenerationPlayerTypes.Player ? 4u : type == GenerationPlayerTypes.Immortal ? 2u : 1u;
                pp.playerCircleRadius = type == GenerationPlayerTypes.Player ? 3000 : type == GenerationPlayerTypes.Immortal ? 4000 : 2000;
                pp.playerRandomDistance = 300;
                pp.minimumPlayerDistance = type == GenerationPlayerTypes.Player || type == GenerationPlayerTypes.Immortal ? 1500 : 1000;
                players[(int)type] = pp;
            }
            // Attraction is the only argument callers can vary, so FormDefaults(0f) and
            // FormDefaults(0.3f) differ in that one value.
            return new GenerationParameters(10000, 10000, 4, 500, 0.2f, 0, 0.2f, 0.5f, 10, 1000, 0.2f, 80, 400,
                players, 600, attraction, new GalaxyDescription(), "", 0, 0);
        }

        /// <summary>
        /// Counts home systems, meaning systems of type Owned with the given owner type; it is 0
        /// when that type has none.
        /// </summary>
        static int Owned(Galaxy galaxy, GenerationPlayerTypes type)
        {
            return galaxy.systems.Count(s => s.Type == SystemTypes.Owned && s.OwnerType == type);
        }

        [Fact]
        public void Generate_FollowsItsParameters()
        {
            GenerationParameters p = FormDefaults();
            // The false argument goes with the check below that no link system appears; only the
            // link test passes true.
            Galaxy galaxy = new GalaxyGenerator().Generate(p, false);

            Assert.True(galaxy.SuccessfullyGenerated);
            Assert.Equal(1000, galaxy.NumberOfSystems);
            // Every pair of systems must be at least the parameters' minimumSystemDistance apart.
            Assert.True(galaxy.VerifyMinimumDistance(p.minimumSystemDistance));
            foreach (PlayerPositioningParameters pp in p.playerParameters)
            {
                // Each player entry's count must equal the homes of its type, e.g. 4 Player and 2
                // Immortal homes under the form defaults.
                Assert.Equal((int)pp.numberOfPlayers, Owned(galaxy, pp.playerType));
            }
            Assert.DoesNotContain(galaxy.systems, s => s.IsLinkSystem);
        }

        [Fact]
        public void Generate_WithLinks_BridgesTheGapsOfASparseArm()
        {
            // One long arm of 60 systems: beyond r = 1800 neighbours are more than 600 apart.
            PlayerPositioningParameters[] players = new PlayerPositioningParameters[7];
            // All seven entries get a type and a 500 minimum distance, but only entry 0 is given a
            // player count and circle radius below.
            for (int i = 0; i < players.Length; i++)
            {
                players[i] = new PlayerPositioningParameters();
                players[i].playerType = (GenerationPlayerTypes)i;
                players[i].minimumPlayerDistance = 500;
            }
            players[0].numberOfPlayers = 1;
            players[0].playerCircleRadius = 3000;
            GenerationParameters p = new GenerationParameters(20000, 20000, 1, 1000, 0.1f, 0, 1, 0, 20, 60, 0, 100, 0,
                players, 600, 0, new GalaxyDescription(), "", 0, 0);

            // True is what lets link systems appear, to fill the gaps the arm leaves.
            Galaxy galaxy = new GalaxyGenerator().Generate(p, true);

            Assert.True(galaxy.SuccessfullyGenerated);
            // Link systems come on top of the 60 requested systems, which must all still be there.
            Assert.Equal(60, galaxy.systems.Count(s => !s.IsLinkSystem));
            Assert.Contains(galaxy.systems, s => s.IsLinkSystem);
        }

        [Fact]
        public void Generate_AttractionPullsSystemsTowardsTheHomes()
        {
            // The same seed gives the same galaxy up to the attraction step; without links nothing
            // random follows it. So any difference between the two galaxies is attraction's doing.
            Galaxy without = GenerateSeeded(FormDefaults(0f), 7);
            // Seed 7 for both runs, so the galaxies match up to the attraction step.
            Galaxy with = GenerateSeeded(FormDefaults(0.3f), 7);

            Assert.Equal(without.NumberOfSystems, with.NumberOfSystems);
            int moved = 0;
            // Compares systems by index, which relies on both runs listing their systems in the
            // same order.
            for (int i = 0; i < with.NumberOfSystems; i++)
            {
                if (with.systems[i].Position != without.systems[i].Position)
                {
                    moved++;
                }
            }
            Assert.True(moved > 0, "no system was moved by attraction");
            // Attraction may move systems, but not closer together than 80.
            Assert.True(with.VerifyMinimumDistance(80));
        }

        [Fact]
        public void QuadTree_FindSystemToDistanceCheck_LeavesOutFarQuarters()
        {
            // A 6 x 6 tree holding one system a leaf: (0, 0) and (5, 5) lie in opposite quarters.
            Type quadTree = typeof(GalaxySystem).Assembly.GetType("Oblato.GalaxyGeneration.QuadTree");
            // QuadTree is reached by name and reflection, so renaming the type or its methods
            // fails this test at run time rather than at compile time.
            object tree = Activator.CreateInstance(quadTree, new object[] { new Vector2(0, 0), new Vector2(6, 6), 1u, 1f });
            GalaxySystem near = new GalaxySystem(new Vector2(0, 0));
            GalaxySystem far = new GalaxySystem(new Vector2(5, 5));
            quadTree.GetMethod("AddToTree").Invoke(tree, new object[] { near });
            quadTree.GetMethod("AddToTree").Invoke(tree, new object[] { far });

            // The search is around (0, 0) with distance 1; far lies about 7.07 away, in the
            // opposite quarter.
            List<GalaxySystem> found = (List<GalaxySystem>)quadTree.GetMethod("FindSystemToDistanceCheck").Invoke(tree, new object[] { new Vector2(0, 0), 1f });

            Assert.Contains(near, found);
            Assert.DoesNotContain(far, found);
        }

        static Galaxy GenerateSeeded(GenerationParameters p, int seed)
        {
            GalaxyGenerator generator = new GalaxyGenerator();
            // Replaces the generator's private random field with a Random seeded by the caller, so
            // two calls with the same seed draw the same numbers.
            typeof(GalaxyGenerator).GetField("random", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(generator, new Random(seed));
            return generator.Generate(p, false);
        }

        [Fact]
        public void Generate_RandomGalaxy_UsesAStoredPresetOfThatSize()
        {
            // Find reads every file in Configuration\Galaxies (relative to the working directory)
            // and takes a non-random one whose system count lies in the name's range.
            string folder = Path.Combine("Configuration", "Galaxies");
            // Has no effect if the folder already exists; only the file is removed afterwards, the
            // folder stays.
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "oblato-test-preset");
            try
            {
                GenerationParameters stored = FormDefaults();
                // These values differ from the form defaults, so the asserts below can tell
                // whether the preset was used.
                stored.width = stored.height = 12000;
                stored.numberOfSystems = 901;
                stored.playerParameters[(int)GenerationPlayerTypes.Immortal].numberOfPlayers = 0;
                stored.SaveToXML(file);

                GenerationParameters random = FormDefaults();
                // The range 901-902 in the name admits the stored preset with 901 systems.
                random.descriptionEN_UK.descriptionName = "Random Galaxy (901-902 stars)";
                Galaxy galaxy = new GalaxyGenerator().Generate(random, false);

                // 12000 comes from the preset; the random parameters themselves say 10000.
                Assert.Equal(12000f, galaxy.width);
                Assert.Equal(901, galaxy.NumberOfSystems);
                // The random parameters record the path of the preset they drew from.
                Assert.Equal(file, random.randomGPChosenLast);
                // A preset without immortals gets two.
                Assert.Equal(2, Owned(galaxy, GenerationPlayerTypes.Immortal));
            }
            finally
            {
                // Runs even when an assert fails, so the preset does not linger for other runs of
                // Find.
                File.Delete(file);
            }
        }

        [Fact]
        public void SaveToXML_LoadFromXML_RoundTrip()
        {
            // Values that differ from the defaults, so a field that fails to save or load shows up
            // as a mismatch.
            GenerationParameters p = FormDefaults();
            p.descriptionEN_UK.descriptionName = "Four arms";
            p.descriptionEN_UK.description = "A test galaxy";
            p.bitmapFile = "spiral.png";
            p.colorBitmapFile = "colors.png";
            p.playerParameters[3].playerCentered = true;
            p.playerParameters[3].playerDistanceFromCenter = 123.5f;
            // GetTempFileName creates an empty file, which SaveToXML then writes over.
            string file = Path.GetTempFileName();
            try
            {
                p.SaveToXML(file);
                GenerationParameters q = GenerationParameters.LoadFromXML(file);

                // Only value-type and string fields are compared here; playerParameters and the
                // descriptions are reference fields and are checked separately below.
                foreach (FieldInfo f in typeof(GenerationParameters).GetFields())
                {
                    if (f.FieldType.IsValueType || f.FieldType == typeof(string))
                    {
                        // These two fields are left out of the comparison, so they need not
                        // survive a round trip.
                        if (f.Name != "randomGPChosenLast" && f.Name != "randomGenCount")
                        {
                            Assert.Equal(f.GetValue(p), f.GetValue(q));
                        }
                    }
                }
                Assert.Equal("Four arms", q.GetDescription("EN_UK").descriptionName);
                // The DE description was never set, yet after loading it must carry the text given
                // in EN_UK.
                Assert.Equal("A test galaxy", q.GetDescription("DE").description);
                Assert.Equal(7, q.playerParameters.Length);
                for (int i = 0; i < 7; i++)
                {
                    foreach (FieldInfo f in typeof(PlayerPositioningParameters).GetFields())
                    {
                        // Assert.Equal on the boxed field values compares them with Equals, so
                        // equal numbers in separate boxes still pass.
                        Assert.Equal(f.GetValue(p.playerParameters[i]), f.GetValue(q.playerParameters[i]));
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LoadFromXML_HandWrittenPreset_IgnoresUnknownAndFillsDescriptions()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Holds an unknown attribute (oldSetting), an unknown element (retired) and only
                // one player entry, whose type is not the first enum value.
                File.WriteAllText(file,
                    "<?xml version=\"1.0\"?>\n<GenerationParameters width=\"5000\" numberOfSystems=\"300\" oldSetting=\"1\">\n" +
                    "  <retired>x</retired>\n  <playerParameters><PlayerPositioningParameters><numberOfPlayers>3</numberOfPlayers>" +
                    "<playerType>Immortal</playerType></PlayerPositioningParameters></playerParameters>\n</GenerationParameters>\n");

                GenerationParameters q = GenerationParameters.LoadFromXML(file);

                // Attribute text is read into the uint fields: "5000" becomes 5000u.
                Assert.Equal(5000u, q.width);
                Assert.Equal(300u, q.numberOfSystems);
                // The single entry lands in slot 0 whatever its playerType.
                Assert.Equal(GenerationPlayerTypes.Immortal, q.playerParameters[0].playerType);
                Assert.Equal(3u, q.playerParameters[0].numberOfPlayers);
                // No description appears in the file, yet all four must be non-null after loading.
                Assert.NotNull(q.descriptionDE);
                Assert.NotNull(q.descriptionEN_UK);
                Assert.NotNull(q.descriptionIT);
                Assert.NotNull(q.descriptionES);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ToBitmap_DrawsTheSystemsInTheirColours()
        {
            // 1200 wide: scale 0.5, x = 0 at pixel 300, y flipped (y = 0 at row 299).
            Galaxy galaxy = new Galaxy(1200, 1200);
            galaxy.AddSystem(new GalaxySystem(new Vector2(0, 0)));
            galaxy.AddSystem(Home(new Vector2(-400, 400), GenerationPlayerTypes.Player));
            galaxy.AddSystem(Home(new Vector2(400, 400), GenerationPlayerTypes.Immortal));
            galaxy.AddSystem(Home(new Vector2(400, -400), GenerationPlayerTypes.MinorRaceLvl2));
            GalaxySystem link = new GalaxySystem(new Vector2(-400, -400));
            link.IsLinkSystem = true;
            galaxy.AddSystem(link);

            using (Bitmap b = galaxy.ToBitmap())
            {
                Assert.Equal(600, b.Width);
                Assert.Equal(600, b.Height);
                Assert.True(Drawn(b, 300, 299, Color.White));
                Assert.True(Drawn(b, 100, 99, Color.Red));
                Assert.True(Drawn(b, 500, 99, Color.Blue));
                Assert.True(Drawn(b, 500, 499, Color.Lime));
                Assert.True(Drawn(b, 100, 499, Color.Yellow));
                // Pixel (200, 200) is galaxy point (-200, 198), where no system lies.
                Assert.False(Drawn(b, 200, 200, Color.White));
            }
        }

        /// <summary>Whether the colour lies within 3 pixels of (x, y).</summary>
        static bool Drawn(Bitmap b, int x, int y, Color c)
        {
            // Scans a 7 x 7 window; GetPixel throws outside the bitmap, so every (x, y) passed in
            // stays at least 3 pixels from the edges.
            for (int i = x - 3; i <= x + 3; i++)
            {
                for (int j = y - 3; j <= y + 3; j++)
                {
                    if (b.GetPixel(i, j).ToArgb() == c.ToArgb())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Makes a home: a system of type Owned held by the given owner type, as Owned counts them.
        /// </summary>
        static GalaxySystem Home(Vector2 position, GenerationPlayerTypes owner)
        {
            GalaxySystem s = new GalaxySystem(position);
            s.Type = SystemTypes.Owned;
            s.OwnerType = owner;
            return s;
        }

        [Fact]
        public void GetNebulaColor_MapsYOverTheColourMapHeight()
        {
            // A 2x4 colour map over a 100x200 galaxy; bitmap rows are read from the bottom, so the
            // galaxy's upper half lies in the map's upper (red) rows.
            Galaxy galaxy = new Galaxy(100, 200);
            // Rows 0 and 1 are red and rows 2 and 3 are blue, in both columns.
            galaxy.colorBitmap = new Bitmap(2, 4);
            for (int x = 0; x < 2; x++)
            {
                galaxy.colorBitmap.SetPixel(x, 0, Color.Red);
                galaxy.colorBitmap.SetPixel(x, 1, Color.Red);
                galaxy.colorBitmap.SetPixel(x, 2, Color.Blue);
                galaxy.colorBitmap.SetPixel(x, 3, Color.Blue);
            }
            // The colour map is stretched over the whole 100 x 200 galaxy.
            galaxy.colorBitmapWidth = 100;
            galaxy.colorBitmapHeight = 200;

            // y = -60 lies 20% up the galaxy: in the map's lower (blue) half.
            Color low = galaxy.GetNebulaColor(0, -60);
            // y = 60 lies (60 + 100) / 200 = 80% up, which, reading rows from the bottom, falls in
            // rows 0 to 1: red.
            Color high = galaxy.GetNebulaColor(0, 60);

            // Thresholds accept any strongly blue or red colour rather than exactly Color.Blue or
            // Color.Red.
            Assert.True(low.B > 200 && low.R < 50, "y = -60 gave " + low);
            Assert.True(high.R > 200 && high.B < 50, "y = 60 gave " + high);
        }
    }
}
