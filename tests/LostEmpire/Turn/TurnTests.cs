using System;
using System.Collections.Generic;
using System.IO;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.LoadSave;
using LostEmpire.NewForms.StartNewGame;
using Oblato.GalaxyGeneration;
using Xunit;
using SystemTypes = LostEmpire.GameLogic.SystemTypes;

namespace Tests.LostEmpire.Turn
{
    /// <summary>
    /// New game, turn and load through GameCreation and modTurnCalc, on the game's data beside the
    /// tests, loaded as modStartup.Load does after the copy-protection check.
    /// </summary>
    [Collection("Game")]
    public class TurnTests
    {
        static bool loaded;

        static void LoadRules()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            if (loaded)
                return;
            GameData.InitializeLogSystem();
            CultureSetting.setCultureInfoOnCurrentThread();
            GameData.LoadGameConfiguration();
            GameData.loadLanguage();
            modInitiate.ModInitiateLoad();
            modStartup.LoadLeaderNames();
            loaded = true;
        }

        /// <summary>
        /// The quick game StartNewGameWindow.CreateGameInfo makes: a human and the five other races
        /// at Normal, default colours, the window's first galaxy, all victory conditions.
        /// </summary>
        static void NewQuickGame()
        {
            LoadRules();
            global::Oblato.GalaxyGeneration.GalaxyGenerator generator = new global::Oblato.GalaxyGeneration.GalaxyGenerator();
            Galaxy galaxy = null;
            GenerationParameters param = null;
            StartNewGameWindow.GetInitGalaxy(ref generator, ref galaxy, ref param);
            List<Race> races = new List<Race>();
            List<string> names = new List<string>();
            List<Difficulties> difficulties = new List<Difficulties>();
            List<PlayerColors> colors = new List<PlayerColors> { GameCreation.GetDefaultRaceColour(Race.Human) };
            for (int r = 1; r < 6; r++)
            {
                races.Add((Race)r);
                names.Add(modInitiate.RaceDesc[(Race)r].Name);
                difficulties.Add(Difficulties.Normal);
                colors.Add(GameCreation.GetDefaultRaceColour((Race)r));
            }
            Dictionary<VictoryCondition, bool> victories = new Dictionary<VictoryCondition, bool>();
            foreach (VictoryCondition v in Enum.GetValues(typeof(VictoryCondition)))
                victories[v] = true;
            GameCreation.CreateSinglePlayerGame(new SinglePlayerGameCreationInfo(Race.Human, "Tester", races, names, difficulties, colors, param, galaxy, victories, false));
        }

        [Fact]
        public void QuickGameHasEmpiresWithCapitalsAndFleets()
        {
            NewQuickGame();

            Assert.True(modInitiate.GameCreated);
            Assert.Equal(6, modInitiate.ActivePlayers.Count);
            Assert.Equal(PlayerType.Human, modInitiate.CurrentPlayer.Active);
            Assert.Equal("Tester", modInitiate.CurrentPlayer.Name);
            foreach (Player empire in modInitiate.ActivePlayers.Values)
            {
                Assert.Same(empire, empire.Capital.Owner);
                Assert.Equal(SystemTypes.Capital, empire.Capital.SystemType);
                Assert.True(empire.Capital.Population > 0);
                Assert.Equal(3, empire.OwnedFleets.Count);
                foreach (Fleet fleet in empire.OwnedFleets.Values)
                    Assert.Same(fleet, modInitiate.Fleets[fleet.Index]);
            }
            Assert.Equal(Race.Enais, modInitiate.EnaisPlayer.Race);
            Assert.Equal(Race.Bythos, modInitiate.BythosPlayer.Race);
        }

        [Fact]
        public void OneTurnAdvancesTheYearChangesStocksAndMovesAFleetAlongItsWaypoint()
        {
            NewQuickGame();
            Player me = modInitiate.CurrentPlayer;
            Fleet fleet = new List<Fleet>(me.OwnedFleets.Values)[0];
            PlanetarySystem goal = null;
            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                if (star != me.Capital && (goal == null || (star.Position - me.Capital.Position).Length() < (goal.Position - me.Capital.Position).Length()))
                    goal = star;
            }
            fleet.SetWayPoint(goal.Position, true, true);
            float before = (goal.Position - fleet.Position).Length();
            int[] stocks = { me.FoodStock, me.MineralStock, me.CreditsStock };

            modTurnCalc.TurnCalc();

            Assert.Equal(1, modInitiate.TurnNo);
            Assert.True((goal.Position - fleet.Position).Length() < before);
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
                Assert.Contains(new List<Fleet>(empire.OwnedFleets.Values), f => f.AICommand != null);
            }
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

            GameCreation.DestroyGameData();
            Assert.Empty(modInitiate.Fleets);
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
