using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ExcelLoader;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic.Tutorials;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.GalaxyRendering;
using LostEmpire.NewStarmapStuff.Icons;
using Oblato.GalaxyGeneration;
using Tests.LostEmpire.GamePlay;
using Xunit;

namespace Tests.LostEmpire.Data
{
    /// <summary>
    /// The game's rule and text data (005_LostEmpire/Configuration and Content) read by the game's own loaders,
    /// in the tests' output folder, where the build copies it as beside LostEmpire.exe; the test host runs there.
    /// The loaders fill the game's static state, which the other game tests set up by hand: one at a time.
    /// </summary>
    [Collection("Game")]
    public class GameDataTests
    {
        static string GameFolder
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        static readonly Lazy<Exception> startUp = new Lazy<Exception>(LoadAsTheGameStarts);

        /// <summary>
        /// Program.Main's language line, then what modStartup.Load does with the data on its own thread (its
        /// resource groups and ship properties need the graphics device and are left out).
        /// </summary>
        static Exception LoadAsTheGameStarts()
        {
            InGameFolder();
            Exception failure = null;
            Thread loader = new Thread(() =>
            {
                try
                {
                    GameData.Language = File.ReadAllLines(@"Configuration\lang.txt")[0];
                    CultureSetting.setCultureInfoOnCurrentThread();
                    GameData.LoadGameConfiguration();
                    GameData.loadLanguage();
                    // A game test before may have loaded them (the start-up adds them once).
                    MinorRace.MinorRaceInfo.Clear();
                    modInitiate.ModInitiateLoad();
                    modStartup.LoadLeaderNames();
                    modInitiate.WeaponProperties = WeaponProperties.Load(@"Content\Battleview\WeaponProperties.xml");
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            loader.Start();
            Assert.True(loader.Join(TimeSpan.FromSeconds(60)));
            return failure;
        }

        /// <summary>The loaders' paths are relative to the working directory, as the game's are.</summary>
        static void InGameFolder()
        {
            Assert.Equal(GameFolder.TrimEnd('/', '\\'), Environment.CurrentDirectory.TrimEnd('/', '\\'));
        }

        static void Loaded()
        {
            Assert.Null(startUp.Value);
        }

        [Fact]
        public void StartUpReadsTheRacesSciencesHullClassesAndGovernmentsTheGameUses()
        {
            Loaded();

            Assert.Equal("EN_UK", GameData.Language);
            Assert.Equal(Enum.GetValues(typeof(HullClasses)).Length, modInitiate.Hullclasses.Length);
            Assert.Equal(EngineSize.Gigantic, modInitiate.Hullclasses[HullClasses.Starbase].EngineSize);
            Assert.All(modInitiate.Hullclasses, h => Assert.True(h.Speed > 0 && h.Range > 0 && h.MaxHullSize >= h.MinHullSize));
            foreach (Race race in new[] { Race.Human, Race.Triton, Race.Horde, Race.Megalanian, Race.CrystalSpirit, Race.Alkith })
            {
                RaceDescription description = modInitiate.RaceDesc[race];
                Assert.False(string.IsNullOrEmpty(description.Name));
                Assert.True(description.MaxAge > description.MinAge);
                Assert.Contains(description.RaceBonuses, bonus => bonus != null);
            }
            Assert.Equal("Human", modInitiate.RaceDesc[Race.Human].Name);
            Assert.Equal(Enum.GetNames(typeof(Sci_Engines)).Length, modInitiate.Sciences.Engines.Length);
            Assert.Equal(Enum.GetNames(typeof(Sci_Systems)).Length, modInitiate.Sciences.Systems.Length);
            Assert.Equal(Enum.GetValues(typeof(Governments)).Length, Government.GovernmentTypes.Length);
            Assert.All(Government.GovernmentTypes, g => Assert.NotEmpty(g.Modifiers));
            Assert.Equal(28, MinorRace.MinorRaceInfo.Count);
            Assert.Equal(Enum.GetValues(typeof(LeaderPositions)).Length, Leader.ConfigLeaders.Positions.Length);
            // every race draws its leaders' names from its own bank
            for (int race = 0; race < 6; race++)
            {
                Assert.NotEmpty(modInitiate.LeaderNames[race].FirstNames);
                Assert.NotEmpty(modInitiate.LeaderNames[race].LastNames);
            }
            // the managers a new game builds read their workbooks too
            new TutorialManager(GameData.tutorialSheets["DATA_TUTORIALS"]);
            new MissionManager();
            new VictoryConditionManager();
        }

        static List<ScienceDescription> AllSciences()
        {
            return typeof(Sciences).GetFields()
                .SelectMany(f => ((Array)f.GetValue(modInitiate.Sciences)).Cast<ScienceDescription>())
                .ToList();
        }

        [Fact]
        public void SciencesHaveTheirOwnIdsAndEveryLockedOneIsARaceTechnology()
        {
            Loaded();
            List<ScienceDescription> sciences = AllSciences();

            // Player.AllSciences is keyed by the id
            Assert.Equal(sciences.Count, sciences.Select(s => s.ID).Distinct().Count());
            Assert.All(sciences, s => Assert.True(s.Cost > 0));

            // a race technology names (Data1) the locked science the race's story unlocks
            RaceSpecials[] unlocking = { RaceSpecials.DroneMasters, RaceSpecials.Cloaking, RaceSpecials.SingularityDrives,
                                         RaceSpecials.OneWithComputers, RaceSpecials.PlaugeBearers, RaceSpecials.LivingShips };
            var unlocked = new List<int>();
            for (int race = 0; race < 6; race++)
            {
                foreach (RaceSpecial special in modInitiate.RaceDesc[race].RaceBonuses)
                {
                    if (special != null && unlocking.Contains(special.Special))
                    {
                        unlocked.Add((int)special.Data1);
                    }
                }
            }
            Assert.Equal(sciences.Where(s => s.Locked).Select(s => s.ID).OrderBy(i => i), unlocked.OrderBy(i => i));

            // the battle view draws every weapon and electronics science with an effect it has
            Assert.All(sciences.OfType<SciEquipment>().Where(s => s is SciWeapon || s is SciPlanetaryWeapons || s is SciElectronicWarface),
                s => Assert.NotNull(modInitiate.WeaponProperties.GetWeaponEffect(s.Effect)));
        }

        [Fact]
        public void ImprovementsCostTheirCostColumnAndAreCappedByTheirBuildSpeed()
        {
            Loaded();
            SheetSection stats = GameData.GameSheets["DATA_SYSTEMS"].Sections["SystemStats"];

            Assert.Equal(int.Parse(stats["cost", "Farms"]), SystemSettings.FarmCost);
            Assert.Equal(int.Parse(stats["cost", "Biospheres"]), SystemSettings.HousingCost);
            Assert.Equal(int.Parse(stats["build speed", "Farms"]), SystemSettings.MaxFarmsPerTurn);
        }

        [Fact]
        public void ConnectionLostDialogReadsTheGeneralTexts()
        {
            Loaded();
            string headline, description;

            LanguageData.getDialogConnectionLostSwitchSinglePlayer(out headline, out description);

            Assert.Equal("Connection lost", headline);
            Assert.False(string.IsNullOrEmpty(description));
        }

        [Fact]
        public void StarMapAtlasesNameEveryIconTheRenderersLookUp()
        {
            InGameFolder();
            IconRenderer.InitializeIcons();
            new SelectionRenderer(null);
            new PlanetRingsRenderer(null);

            Assert.True(IconRenderer.shieldCoords[0].uEnd > IconRenderer.shieldCoords[0].uStart);
        }

        [Fact]
        public void EveryGalaxyPresetLoadsAndGenerates()
        {
            // the presets the game's project ships beside LostEmpire.exe
            string[] files = Directory.GetFiles(Path.Combine(RunningGame.Folder, "Configuration", "Galaxies"));
            Assert.Contains(files, f => Path.GetFileName(f) == "4spirals_large_dist");
            Assert.Contains(files, f => Path.GetFileName(f) == "tutorial");
            var presets = new List<GenerationParameters>();
            InGameFolder();
            foreach (string file in files)
            {
                GenerationParameters parameters = GenerationParameters.LoadFromXML(file);
                Galaxy galaxy = new GalaxyGenerator().Generate(parameters, false);
                Assert.True(galaxy.SuccessfullyGenerated, file);
                Assert.True(galaxy.NumberOfSystems > 0, file);
                presets.Add(parameters);
            }
            // StartNewGameWindow starts with the preset named Default, which must hold the player and five rivals
            Assert.Contains(presets, p => p.descriptionEN_UK.descriptionName == "Default" && p.playerParameters[0].numberOfPlayers > 5);
        }

        [Fact]
        public void DataSheetWithoutItsLanguageSheetFails()
        {
            Dictionary<string, Sheet> sheets = new ExcelReader().readfile(Path.Combine(GameFolder, "Configuration"), "Game.xlsx");
            sheets.Remove("LANG_SHIPS");

            Exception missing = Assert.Throws<Exception>(() => new LanguageLoader(sheets).LoadLanguage("EN_UK"));
            Assert.Equal("LanguageDataNotFound", missing.Message);
        }
    }
}
