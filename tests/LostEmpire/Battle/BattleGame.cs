using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LostEmpire;
using LostEmpire.GameLogic;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using Xunit;

namespace Tests.LostEmpire.Battle
{
    // The game as its start leaves it for a battle: the settings, the sound, the window and device, the resources of
    // Presentation's first load, then modStartup.Load on its own thread (workbooks, rules, resource
    // groups, ship and weapon properties), in the tests' output folder, where the game's data is
    // copied as beside LostEmpire.exe. Empires and fleets are then made as a game makes them.
    internal static class BattleGame
    {
        static Framework framework;

        public static Framework Framework
        {
            get { return framework; }
        }

        public static void Start()
        {
            GameData.gameEventsManager = GameEventsManager.Instance;
            if (framework == null)
            {
                GameSettings.LoadSettings();
                if (SoundSystem.SoundManager == null)
                    SoundSystem.init();
                framework = new Framework();
                framework.Initialize(true, 1024, 768, "Lost Empire - Immortals", null);
                Device device = framework.GraphicsManager.Device;
                modBattleVars.framework = framework;
                modBattleVars.dxResources = new DXResources(framework, AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
                modBattleVars.Device = device;
                modBattleVars.dxResources.framework_LoadContentEvent(true, device);
            }

            GameData.Language = File.ReadAllLines(@"Configuration\lang.txt")[0];
            Exception failure = null;
            Thread loader = new Thread(() =>
            {
                try { modStartup.Load(); }
                catch (Exception e) { failure = e; }
            });
            loader.Start();
            Assert.True(loader.Join(TimeSpan.FromSeconds(120)));
            Assert.Null(failure);

            modInitiate.players = new Player[modInitiate.MaxTotalPlayers];
            modInitiate.ActivePlayers = new Dictionary<int, Player>();
            modInitiate.Fleets = new Dictionary<int, Fleet>();
            modInitiate.QuadTree = null;
            modInitiate.TurnNo = 1;
        }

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
            HullDesign design = new HullDesign(HullClasses.Scout, owner.Index);
            design.Name = "Scout";
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = lasers;
            owner.HullDesigns.AddHullDesign(design);
            Fleet fleet = Fleet.CreateFleet(owner.Index);
            for (int i = 0; i < ships; i++)
                fleet.AddShip(new Ship(design, owner.Index));
            return fleet;
        }
    }
}
