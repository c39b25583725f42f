/*
 * The tests drive the game as a player would. Start sets up the framework, sound, graphics
 * resources and rules once per process and leaves the main menu with no game. Click presses a menu
 * gadget through the menu's gui, and Field reads private fields by reflection. Each test makes a
 * game through the quick, custom or tutorial windows and then runs turns with
 * modTurnCalc.TurnCalc, or checks AI ship design, path finding, leaders, the network host's stored
 * turn or a save round trip. The static state is shared by these tests and by MultiplayerTests'
 * sides, which call Start too, and Start must run before any Click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using GameUI;
using LostEmpire;
using LostEmpire.AI;
using LostEmpire.AI.Pathfinder;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.GameLogic.News;
using LostEmpire.LoadSave;
using LostEmpire.Network;
using LostEmpire.NewForms.CustomGame;
using LostEmpire.NewForms.MainMenu;
using LostEmpire.NewForms.StartNewGame;
using Pollux.MDXEngine;
using Xunit;
using SystemTypes = LostEmpire.GameLogic.SystemTypes;

namespace Tests.LostEmpire.Turn
{
    /// <summary>
    /// Games made by the new-game windows through GameCreation.StartSinglePlayer on the game's shipped data (copied
    /// beside the tests), their turns through modTurnCalc and their saves through LoadSaveGame and GameCreation.
    /// </summary>
    [Collection("Game")]
    public class TurnTests
    {
        /// <summary>
        /// Created on the first Start and kept for the whole process; null means nothing has been
        /// set up yet.
        /// </summary>
        static Framework framework;
        /// <summary>
        /// The main menu pushed on the first Start; later calls reuse it, so the
        /// request_pushGameState handler swap below happens only once.
        /// </summary>
        static MainMenuState menu;
        /// <summary>
        /// rules is the modInitiate.Sciences object loaded last, compared by reference; handedOver
        /// is the state carried by the last request_pushGameState.
        /// </summary>
        static object rules, handedOver;

        /// <summary>The game state the last game was handed to (without the starmap pushed).</summary>
        internal static object HandedOver => handedOver;

        /// <summary>
        /// What Program.Main, Presentation's first LoadGraphicsContent and modStartup.Load do after the copy-protection
        /// check and the main menu pushed, once; the rules again when another test has put its own in; back at the
        /// menu with no game. The menu pushes the starmap of a game only when asked to.
        /// </summary>
        internal static MainMenuState Start(bool starmap = false)
        {
            // The data paths read below, such as Configuration\lang.txt, are relative, so the
            // working directory must be the folder the game data is copied to.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Logging, language, version, network manager, cursor, settings and sound are
            // process-wide, so they are set up only once and before the device exists.
            if (framework == null)
            {
                GameData.InitializeLogSystem();
                // The first line of lang.txt is taken as the game's language.
                GameData.Language = File.ReadAllLines(@"Configuration\lang.txt")[0];
                Program.programVersion = typeof(Program).Assembly.GetName().Version;
                Program.programAssemblyName = typeof(Program).Assembly.GetName().Name;
                GameData.networkManager = new NetworkManager();
                framework = new Framework();
                Program.cursorHandler = new CursorHandler(framework);
                GameSettings.LoadSettings();
                // Windows.Languages may already have started sound with the same check, so init
                // runs at most once.
                if (SoundSystem.SoundManager == null)
                    SoundSystem.init();
                // A windowed 1024x768 device, the same screen Windows.NewGui makes.
                framework.Initialize(true, 1024, 768, "Lost Empire - Immortals", null);
            }
            // Reassigned on every call because Windows.NewGui points these globals at its own
            // framework and resources.
            modBattleVars.framework = framework;
            modBattleVars.Device = framework.GraphicsManager.Device;
            // Rules are reloaded on the first run or when another test has replaced
            // modInitiate.Sciences; the minor race list is emptied first so modStartup.Load starts
            // from nothing.
            if (rules != modInitiate.Sciences || rules == null)
            {
                modBattleVars.dxResources = new DXResources(framework, AppDomain.CurrentDomain.BaseDirectory);
                modBattleVars.dxResources.framework_LoadContentEvent(true, modBattleVars.Device);
                MinorRace.MinorRaceInfo.Clear();
                modStartup.Load();
                // Kept by reference for the check above.
                rules = modInitiate.Sciences;
            }
            if (menu == null)
            {
                menu = new MainMenuState(framework);
                framework.GameStateManager.PushState(menu);
                // The multiplayer sides keep the menu's own handler, so a started game's starmap
                // is really pushed; this early return also skips clearing the game, which does not
                // exist yet on a first call.
                if (starmap)
                    return menu;
                // The starmap is what the game's windows and views make of a game: here the game is handed over
                // (request_pushGameState) but the starmap not pushed.
                GameEventsManager.Instance.UnRegisterNoReset(GameEvents.request_pushGameState,
                    (GameEvent)Delegate.CreateDelegate(typeof(GameEvent), menu, "gameEventsManager_requestPushGameState"));
                // Replaces the menu's handler: the state is only stored, so tests can inspect the
                // NewStarmap without it running.
                GameEventsManager.Instance.RegisterNoReset(GameEvents.request_pushGameState, (e, state) => handedOver = state);
            }
            // Each later call drops the last game, so a test always begins at the menu with no
            // game data.
            handedOver = null;
            GameCreation.DestroyGameData();
            return menu;
        }

        /// <summary>
        /// Finds only fields declared on the object's runtime type; a missing name makes GetField
        /// return null and GetValue throw, and a wrong T throws an InvalidCastException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>A click on a menu gadget as the player makes it.</summary>
        internal static void Click(Gadget gadget)
        {
            // The menu's gui serves every gadget, so this works only for gadgets inside the menu
            // and only after Start has created it.
            Gui gui = Field<Gui>(menu, "gui");
            // The gadgets take their places on the screen in a frame.
            gui.Update(new MouseState(), 0.02f);
            gui.Render();
            // Aims 3 units inside the top-left corner, scaled to input coordinates; a gadget at
            // 200,100 with scales of 1.25 is pressed at (int)(203/1.25)=162, (int)(103/1.25)=82.
            int x = (int)((gadget.GlobalX + 3) / gui.InputScales[0]), y = (int)((gadget.GlobalY + 3) / gui.InputScales[1]);
            // Move, press and release in three frames, so the gui sees the button go down and up
            // over the gadget.
            foreach (bool down in new[] { false, true, false })
            {
                gui.Update(new MouseState(down, false, false, x, y, 0), 0.02f);
                gui.Render();
            }
        }

        /// <summary>The quick game: the front menu's New Game opens the window, its Start starts the game.</summary>
        internal static void NewQuickGame()
        {
            Start();
            // The front menu's New Game opens the start-new-game window.
            Click(Field<FrontMenu>(menu, "frontMenu").StartNewGame);
            // The game is made within the click's frames, since the asserts follow without any
            // further ticking.
            Click(Field<Gadget>(Field<StartNewGameWindow>(menu, "startNewGameWindow"), "btnStart"));
            Assert.True(modInitiate.GameCreated);
            // The replaced handler stored the starmap instead of pushing it.
            Assert.IsType<NewStarmap>(handedOver);
        }

        [Fact]
        public void QuickGameHasEmpiresWithCapitalsAndFleets()
        {
            NewQuickGame();

            // Six empires: the human and, as the difficulty test counts, five computer players.
            Assert.Equal(6, modInitiate.ActivePlayers.Count);
            Assert.Equal(PlayerType.Human, modInitiate.CurrentPlayer.Active);
            Assert.Equal(Race.Human, modInitiate.CurrentPlayer.Race);
            foreach (Player empire in modInitiate.ActivePlayers.Values)
            {
                // Each capital belongs to its empire, and each fleet in an empire's list is the
                // same object the global table holds under its index.
                Assert.Same(empire, empire.Capital.Owner);
                Assert.Equal(SystemTypes.Capital, empire.Capital.SystemType);
                Assert.True(empire.Capital.Population > 0);
                Assert.NotEmpty(empire.OwnedFleets);
                foreach (Fleet fleet in empire.OwnedFleets.Values)
                    Assert.Same(fleet, modInitiate.Fleets[fleet.Index]);
            }
            Assert.Equal(Race.Enais, modInitiate.EnaisPlayer.Race);
            Assert.Equal(Race.Bythos, modInitiate.BythosPlayer.Race);
            Assert.NotEmpty(modInitiate.MinorRaces);
        }

        [Fact]
        public void OneTurnAdvancesTheYearChangesStocksAndMovesAFleetAlongItsWaypoint()
        {
            NewQuickGame();
            Player me = modInitiate.CurrentPlayer;
            // The first fleet in the dictionary's enumeration order.
            Fleet fleet = new List<Fleet>(me.OwnedFleets.Values)[0];
            PlanetarySystem goal = null;
            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                // Nearest other star by straight distance; a tie keeps the earlier star, since the
                // comparison is strict.
                if (star != me.Capital && (goal == null || (star.Position - me.Capital.Position).Length() < (goal.Position - me.Capital.Position).Length()))
                    goal = star;
            }
            fleet.SetWayPoint(goal.Position, true, true);
            float before = (goal.Position - fleet.Position).Length();
            // The stocks are ints, so the array holds their values from before the turn.
            int[] stocks = { me.FoodStock, me.MineralStock, me.CreditsStock };

            modTurnCalc.TurnCalc();

            Assert.Equal(1, modInitiate.TurnNo);
            Assert.True((goal.Position - fleet.Position).Length() < before);
            // Array comparison is element by element, so a change in any one of food, minerals or
            // credits passes.
            Assert.NotEqual(stocks, new[] { me.FoodStock, me.MineralStock, me.CreditsStock });
        }

        [Fact]
        public void ComputerPlayersGiveTheirFleetsOrdersInTheirTurn()
        {
            NewQuickGame();

            modTurnCalc.TurnCalc();

            foreach (Player empire in modInitiate.ActivePlayers.Values)
            {
                if (empire.Active != PlayerType.AI)
                    continue;
                // Every computer empire needs at least one fleet with an AI command; the human is
                // skipped.
                Assert.Contains(new List<Fleet>(empire.OwnedFleets.Values), f => f.AICommand != null);
            }
        }

        /// <summary>
        /// Puts the current player's first fleet beside a minor race's fleet, with a waypoint onto it; returns the
        /// player's fleet.
        /// </summary>
        static Fleet SendAFleetToAMinorRacesFleet(out Fleet enemy)
        {
            // Minor races are at war with everyone; their fleets move in their own turn, after the battles.
            enemy = null;
            // The last minor race fleet with ships in enumeration order is taken; with none, enemy
            // stays null and the next lines throw.
            foreach (Fleet f in modInitiate.Fleets.Values)
                if (f.Owner is MinorRace && f.ShipCount > 0)
                    enemy = f;
            Fleet fleet = new List<Fleet>(modInitiate.CurrentPlayer.OwnedFleets.Values)[0];
            // 5 map units along X from the enemy.
            fleet.Position = enemy.Position + new Microsoft.DirectX.Vector3(5, 0, 0);
            fleet.SetWayPoint(enemy.Position, true, true);
            return fleet;
        }

        [Fact]
        public void AFleetThatMeetsAnEnemyFleetFightsItThroughTheBattleCalculator()
        {
            NewQuickGame();
            Fleet fleet = SendAFleetToAMinorRacesFleet(out Fleet enemy);

            modTurnCalc.TurnCalc();

            // Exactly one battle must have been recorded.
            BattleRecorder battle = Assert.Single(modInitiate.Battles);
            // The current player attacks and the minor race's owner defends.
            Assert.Equal(new[] { modInitiate.CurrentPlayerID, enemy.ownerID }, new[] { battle.Attacker.ID, battle.Defender.ID });
            Assert.NotEmpty(modInitiate.battlesThisTurn);
            // The scout has no weapons: it is lost and its fleet leaves the map.
            Assert.Equal(0, fleet.ShipCount);
            Assert.False(modInitiate.Fleets.ContainsKey(fleet.Index));
        }

        [Fact]
        public void AComputerShipDesignGetsShieldsBesideItsArmour()
        {
            NewQuickGame();
            Player empire = modInitiate.ActivePlayers[1];
            ShipDesignerAI designer = ShipDesignerAI.GetInstance();
            // The armour count of the base patrol design is recorded before the upgrade.
            HullDesign design = designer.CreateBaseShip(empire, HullClasses.Patrol, FleetType.Defend);
            int armour = design.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled;
            int shieldCost = 0;
            // The highest mineral cost among all shield kinds.
            foreach (Sci_Shields shield in Enum.GetValues(typeof(Sci_Shields)))
                shieldCost = Math.Max(shieldCost, empire.SciShields[shield].Data.MineralCost);

            // 7 of the 10 slots take armour; what is left pays for two or three shields of any kind.
            designer.UpgradeArmor(empire, design, 7 * empire.SciHullEquip[Sci_HullEquipment.ReactiveArmor].Data.MineralCost + 2 * shieldCost, 10);

            // The budget buys exactly seven more armour; e.g. armour at 10 and the dearest shield
            // at 30 give 70+60=130, leaving 60 for shields.
            Assert.Equal(armour + 7, design.HullEquipment[Sci_HullEquipment.ReactiveArmor].NumberOfItemsInstalled);
            int shields = 0;
            foreach (Sci_Shields shield in Enum.GetValues(typeof(Sci_Shields)))
                shields += design.Shields[shield].NumberOfItemsInstalled;
            // Two shields at the highest price always fit; cheaper kinds may let a third in.
            Assert.InRange(shields, 2, 3);
        }

        [Fact]
        public void AFleetsRouteIsFoundThroughAChainOfSystems()
        {
            NewQuickGame();
            Player empire = modInitiate.ActivePlayers[1];
            Fleet fleet = new List<Fleet>(empire.OwnedFleets.Values)[0];
            // Three free systems in a row far from the others, each one hop from the next but the last two
            // hops from the first.
            List<PlanetarySystem> free = new List<PlanetarySystem>();
            // The first three free systems in enumeration order; with fewer than three, free[2]
            // throws.
            foreach (PlanetarySystem star in modInitiate.Stars)
                if (!star.IsColonized && star.Owner == null && free.Count < 3)
                    free.Add(star);
            // 95% of the fleet's reach from the first system's fuel modifier.
            float hop = free[0].FuelRangeModifier * fleet.Range * 0.95f;
            for (int i = 0; i < 3; i++)
                free[i].Position = new Microsoft.DirectX.Vector3(100000 + i * hop * 0.75f, 0, 100000);

            PathCalculator path = new PathCalculator();

            // The route has to pass through the middle system.
            Assert.True(path.CalcPath(free[0], free[2], empire, fleet));
            Assert.True(path.isPathComplete);
        }

        /// <summary>
        /// The custom game as the window starts it (the human and the computer players it lists), and the tutorial
        /// as the front menu's Tutorial starts it; each plays a turn.
        /// </summary>
        [Fact]
        public void CustomGameAndTutorialStartAndPlayATurn()
        {
            Start();
            Click(Field<FrontMenu>(menu, "frontMenu").CustomGame);
            Click(Field<Gadget>(Field<CustomGameWindow>(menu, "customGame"), "btnStartNewGame"));
            Assert.True(modInitiate.GameCreated);
            Assert.True(modInitiate.ActivePlayers.Count > 1);
            modTurnCalc.TurnCalc();
            Assert.Equal(1, modInitiate.TurnNo);

            // Start again destroys the custom game before the tutorial.
            Start();
            // The tutorial starts on this click, with no further window.
            Click(Field<FrontMenu>(menu, "frontMenu").Tutorial);
            Assert.Equal(2, modInitiate.ActivePlayers.Count);
            Assert.Equal(Race.Horde, modInitiate.ActivePlayers[1].Race);
            modTurnCalc.TurnCalc();
            Assert.Equal(1, modInitiate.TurnNo);
        }

        [Fact]
        public void AnEmpireGainsLeadersByChanceUpToAsManyAsItCanKeep()
        {
            NewQuickGame();
            Player me = modInitiate.CurrentPlayer;
            // The smaller of the administration's and the configuration's leader limits.
            int keep = Math.Min(me.Administration.MaxLeaders, Leader.ConfigLeaders.MaxLeaders);
            Assert.Equal(Leader.ConfigLeaders.StartLeaders, me.Leaders.Count);
            // Only the player's own update runs, at most 100 times, stopping once the limit is
            // reached.
            for (int turn = 0; turn < 100 && me.Leaders.Count < keep; turn++)
                me.TurnUpdate();
            Assert.Equal(keep, me.Leaders.Count);
            // A gained leader leaves a news item for the empire.
            Assert.Contains(modInitiate.News, n => n.Player == me.Index && (n.NewsType == NewsType.LeaderNew || n.NewsType == NewsType.LeaderNewGreat));
            // Thirty more updates must never exceed the limit.
            for (int turn = 0; turn < 30; turn++)
            {
                me.TurnUpdate();
                Assert.True(me.Leaders.Count <= keep);
            }
        }

        [Fact]
        public void ALeaderWhoDiedInTheHostsTurnLeavesTheEmpireOnTheClient()
        {
            NewQuickGame();
            Player empire = modInitiate.players[0];
            Leader leader = System.Linq.Enumerable.First(empire.Leaders.Values);
            // The host's turn: the leader dies; the client has him until the host's game comes.
            leader.Kill();
            StoredGameDataNetworkHost turn = new StoredGameDataNetworkHost();
            // The snapshot is taken after the death.
            turn.readDataFromGame();
            // Putting him back imitates the client, which still has him.
            empire.Leaders.Add(leader.id, leader);
            turn.restoreDataToGame();
            Assert.DoesNotContain(leader.id, empire.Leaders.Keys);
            // Only the killed leader is gone.
            Assert.Equal(Leader.ConfigLeaders.StartLeaders - 1, empire.Leaders.Count);
        }

        [Fact]
        public void AHostsTurnWithABattleOfAFleetTheClientNoLongerKnowsRestoresOnTheClient()
        {
            NewQuickGame();
            Fleet fleet = SendAFleetToAMinorRacesFleet(out Fleet enemy);
            modTurnCalc.TurnCalc();
            // The host's turn holds the battle; its attacking fleet was lost in it.
            StoredGameDataNetworkHost turn = new StoredGameDataNetworkHost();
            // The snapshot holds the turn with its battle.
            turn.readDataFromGame();
            Assert.False(modInitiate.Fleets.ContainsKey(fleet.Index));

            // Restored into a game that no longer has the attacking fleet.
            turn.restoreDataToGame();

            Assert.Single(modInitiate.Battles);
            // The enemy fleet is still the same object after the restore.
            Assert.Same(enemy, modInitiate.Fleets[enemy.Index]);
        }

        [Fact]
        public void QuickGameStartsTheComputerPlayersAtTheDifficultyChosenInItsWindow()
        {
            Start();
            Click(Field<FrontMenu>(menu, "frontMenu").StartNewGame);
            DropDown difficulty = Field<DropDown>(Field<StartNewGameWindow>(menu, "startNewGameWindow"), "ddDifficulty");
            // Index 2 is Hard, as the next line checks.
            difficulty.SelectedIndex = 2;
            Assert.Equal(Difficulties.Hard, difficulty.SelectedItem.Data);
            try
            {
                Click(Field<Gadget>(Field<StartNewGameWindow>(menu, "startNewGameWindow"), "btnStart"));
                // All five computer empires take the chosen difficulty.
                Assert.Equal(5, System.Linq.Enumerable.Count(modInitiate.ActivePlayers.Values, p => p.Active == PlayerType.AI && p.Difficulty == Difficulties.Hard));
            }
            finally
            {
                // The window lives on with the shared menu, so it is set back to index 1;
                // otherwise later quick games would start at Hard.
                difficulty.SelectedIndex = 1;
            }
        }

        [Fact]
        public void SaveToAFolderThatDoesNotExistFails()
        {
            NewQuickGame();
            // A random folder under the temp path that is never created.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "game.sav");
            // ThrowsAny also accepts subclasses such as DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => LoadSaveGame.Save(file, false));
        }

        [Fact]
        public void SavedGameLoadsWithTheSameTurnPlayersAndFleets()
        {
            NewQuickGame();
            modTurnCalc.TurnCalc();
            int turn = modInitiate.TurnNo;
            List<string> players = new List<string>();
            foreach (Player p in modInitiate.players)
                players.Add(p == null ? null : p.Name + "/" + p.Active);
            Dictionary<int, string> fleets = new Dictionary<int, string>();
            foreach (Fleet f in modInitiate.Fleets.Values)
                fleets[f.Index] = f.ownerID + "@" + (int)f.Position.X + "," + (int)f.Position.Z + "x" + f.ShipCount;
            // A save keeps whole map units (FleetData.X/Y are ints).
            MemoryStream saved = new MemoryStream();
            LoadSaveGame.Save(saved, false, false);

            // The fleets must be gone, so the load has to bring them back.
            GameCreation.DestroyGameData();
            Assert.Empty(modInitiate.Fleets);
            // Loaded from a copy of the saved bytes.
            GameCreation.LoadGame(LoadSaveGame.Load(new MemoryStream(saved.ToArray())));

            Assert.Equal(turn, modInitiate.TurnNo);
            List<string> loadedPlayers = new List<string>();
            foreach (Player p in modInitiate.players)
                loadedPlayers.Add(p == null ? null : p.Name + "/" + p.Active);
            Assert.Equal(players, loadedPlayers);
            Assert.Equal(6, modInitiate.ActivePlayers.Count);
            Assert.Equal(fleets.Count, modInitiate.Fleets.Count);
            foreach (Fleet f in modInitiate.Fleets.Values)
                Assert.Equal(fleets[f.Index], f.ownerID + "@" + (int)f.Position.X + "," + (int)f.Position.Z + "x" + f.ShipCount);
        }
    }
}
