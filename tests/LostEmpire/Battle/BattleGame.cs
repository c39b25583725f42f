/*
 * Restores the game's static state for a battle test on every call, and pays for the costly setup
 * only on the first. Start uses framework being null as its "not yet loaded" mark. Its first pass
 * builds the device and resources and runs the loaders on a worker thread, keeping what they
 * produce in static fields. Every pass then writes those cached values back into modBattleVars and
 * GameData and rebuilds modInitiate's tables from the cached sheets. NewPlayer and Ships read
 * modInitiate.Sciences, RaceDesc and Hullclasses, so Start must run before either of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ExcelLoader;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using Xunit;

namespace Tests.LostEmpire.Battle
{
    // The game as its start leaves it for a battle, in the tests' output folder, where the game's
    // data is copied as beside LostEmpire.exe. Once: the settings, the sound, the window and
    // device, the resources of Presentation's first load, then on a thread what modStartup.Load
    // reads (workbooks, resource groups, ship and weapon properties). For every test: the rules
    // the battle reads from those workbooks, as modInitiate.ModInitiateLoad makes them (other tests
    // of the collection make their own), and no empires yet.
    internal static class BattleGame
    {
        /// <summary>
        /// Null until the first Start has run; once set, later Start calls skip the whole one-time
        /// block.
        /// </summary>
        static Framework framework;
        static DXResources resources;
        /// <summary>
        /// These are cached so that every Start can write the same sheet dictionaries back into
        /// GameData, whatever has been assigned there since.
        /// </summary>
        static Dictionary<string, Sheet> gameSheets, formSheets, diplomacySheets;
        static ShipProperties shipProperties;
        static WeaponProperties weaponProperties;

        public static Framework Framework
        {
            get { return framework; }
        }

        public static void Start()
        {
            // This is set on every call, outside the one-time block, so each test starts from the
            // same event manager.
            GameData.gameEventsManager = GameEventsManager.Instance;
            if (framework == null)
            {
                GameSettings.LoadSettings();
                // The sound system is initialized only when no SoundManager exists yet.
                if (SoundSystem.SoundManager == null)
                    SoundSystem.init();
                framework = new Framework();
                framework.Initialize(true, 1024, 768, "Lost Empire - Immortals", null);
                // Trailing slashes and backslashes are trimmed, so the resources get the base
                // directory with no separator at its end.
                resources = new DXResources(framework, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
                resources.framework_LoadContentEvent(true, framework.GraphicsManager.Device);
                modBattleVars.dxResources = resources;
                // The lambda below assigns this variable, so an error on the loader thread can
                // reach the test thread; an exception left unhandled on a worker thread would end
                // the test process instead of failing the test.
                Exception failure = null;
                Thread loader = new Thread(() =>
                {
                    try
                    {
                        // Only the first line of lang.txt is used; an empty file throws there and
                        // is caught into failure.
                        GameData.Language = File.ReadAllLines(@"Configuration\lang.txt")[0];
                        // Culture is per thread, so it has to be set on the loader thread that
                        // does the parsing.
                        CultureSetting.setCultureInfoOnCurrentThread();
                        GameData.LoadGameConfiguration();
                        GameData.loadLanguage();
                        // Every value of the ResourceGroup enum is loaded, one group after
                        // another, on the same device.
                        foreach (ResourceGroup group in Enum.GetValues(typeof(ResourceGroup)))
                            resources.LoadResources(group, framework.GraphicsManager.Device);
                        shipProperties = ShipProperties.Load(@"Content\Battleview\ShipProperties.xml", @"Content\Battleview\Scales.txt");
                        weaponProperties = WeaponProperties.Load(@"Content\Battleview\WeaponProperties.xml");
                    }
                    catch (Exception e) { failure = e; }
                });
                loader.Start();
                // Join waits at most 120 seconds; a loader still running at that point fails the
                // test here.
                Assert.True(loader.Join(TimeSpan.FromSeconds(120)));
                // The ternary builds the message only when failure is not null, so ToString is
                // never called on a null reference.
                Assert.True(failure == null, failure == null ? "" : failure.ToString());
                // These are read only after the join, once the loader thread has filled GameData.
                gameSheets = GameData.GameSheets;
                formSheets = GameData.FormSheets;
                diplomacySheets = GameData.DiplomacySheets;
            }
            // This runs on every call, not only the first, so modBattleVars points at the cached
            // framework, device and resources again.
            modBattleVars.framework = framework;
            modBattleVars.Device = framework.GraphicsManager.Device;
            modBattleVars.dxResources = resources;
            GameData.GameSheets = gameSheets;
            GameData.FormSheets = formSheets;
            GameData.DiplomacySheets = diplomacySheets;

            // Each call creates a new Sciences object, so nothing held in the previous one carries
            // over.
            modInitiate.Sciences = new global::LostEmpire.GameLogic.Science.Sciences(GameData.Language);
            HullClassInfo[] hulls = HullClassInfo.LoadHullClasses(gameSheets["DATA_SHIPS"]);
            // The array is sized to the number of loaded hull classes and filled by position, in
            // the order LoadHullClasses returned them.
            modInitiate.Hullclasses = new ConfigArray<HullClassInfo, HullClassesIndexer, HullClasses>(hulls.Length);
            for (int i = 0; i < hulls.Length; i++)
                modInitiate.Hullclasses[i] = hulls[i];
            HullClassInfo.LoadWeaponSlotsInfo(gameSheets["DATA_SHIPS"]);
            Government.InitializeGovernments(gameSheets["DATA_ADMIN"]);
            // The array holds MaxTotalPlayers entries, but only indices 0 to 5 are filled, by
            // casting each index to Race.
            modInitiate.RaceDesc = new ConfigArray<RaceDescription, RaceIndexer, Race>(modInitiate.MaxTotalPlayers);
            for (int i = 0; i < 6; i++)
                modInitiate.RaceDesc[i] = new RaceDescription((Race)i, gameSheets["DATA_RACES"], gameSheets["DATA_RaceBonus"], diplomacySheets["DATA_RaceText"]);
            modInitiate.ShipProperties = shipProperties;
            modInitiate.WeaponProperties = weaponProperties;

            // The players array starts with every slot null; only NewPlayer fills a slot.
            modInitiate.players = new Player[modInitiate.MaxTotalPlayers];
            modInitiate.ActivePlayers = new Dictionary<int, Player>();
            modInitiate.Fleets = new Dictionary<int, Fleet>();
            modInitiate.QuadTree = null;
            modInitiate.TurnNo = 1;
        }

        /// <summary>
        /// The index is used both as the slot in players and as the key in ActivePlayers, so
        /// reusing an index replaces the earlier player in both. The race must be one of the six
        /// descriptions Start filled.
        /// </summary>
        public static Player NewPlayer(int index, Race race, string name)
        {
            Player player = new Player(index, modInitiate.Sciences, modInitiate.RaceDesc[race]);
            player.Name = name;
            modInitiate.players[index] = player;
            modInitiate.ActivePlayers[index] = player;
            return player;
        }

        // A fleet of scouts of one hull size, each with this many laser blasters.
        public static Fleet Scouts(Player owner, int ships, int lasers)
        {
            return Ships(owner, HullClasses.Scout, ships, lasers);
        }

        // A fleet of ships of one hull class at its smallest hull size, each with this many laser blasters.
        public static Fleet Ships(Player owner, HullClasses hull, int ships, int lasers)
        {
            // Each call adds a new design to the owner, so two calls for the same hull add two
            // designs with the same name.
            HullDesign design = new HullDesign(hull, owner.Index);
            design.Name = hull.ToString();
            // The smallest hull size comes from the hull classes Start loaded.
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = modInitiate.Hullclasses[hull].MinHullSize;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = lasers;
            owner.HullDesigns.AddHullDesign(design);
            // With ships at zero, the fleet is returned empty.
            Fleet fleet = Fleet.CreateFleet(owner.Index);
            for (int i = 0; i < ships; i++)
                fleet.AddShip(new Ship(design, owner.Index));
            return fleet;
        }
    }
}
