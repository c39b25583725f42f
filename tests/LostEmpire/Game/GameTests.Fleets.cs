/*
 * Plays the fleet, designer, battle and score windows from the starmap of a quick game. Each test
 * opens windows by hotkey or button, clicks gadgets found by field name, and asserts on the model
 * objects behind them. Model state a player would reach only over many turns is set directly
 * through game.Do before the windows are used: research levels, troops, an extra ship, fallen
 * players. OverviewOnFirstFleet opens the fleet overview with F4 and selects its first row.
 * EndTurn with game.Until carries the battle and victory tests across a turn.
 */
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.MinorRaces;
using LostEmpire.NewForms;
using LostEmpire.NewForms.Battle;
using LostEmpire.NewForms.Build;
using LostEmpire.NewForms.Design;
using LostEmpire.NewForms.Dialog;
using LostEmpire.NewForms.FleetOrganization;
using LostEmpire.NewForms.FleetOverview;
using LostEmpire.NewForms.FleetPanelForm;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.MainMenu;
using LostEmpire.NewForms.Scores;
using LostEmpire.NewForms.TransferWindow;
using LostEmpire.NewForms.Victory;
using Xunit;
using Keys = System.Windows.Forms.Keys;

namespace Tests.LostEmpire.GamePlay
{
    // The fleets, the ship designer, the battles and the scores, each from the starmap of a quick game.
    public partial class GameTests
    {
        /// <summary>
        /// Typed lookup of a gadget by field name on any window object.
        /// </summary>
        static T Gadget<T>(object window, string name) where T : Gadget
        {
            return RunningGame.Field<T>(window, name);
        }

        Interface Hud
        {
            // The interface window is fetched afresh at each use rather than stored.
            get { return Window<Interface>(WindowTypes.interfacescreen); }
        }

        /// <summary>The fleet overview (F4) with its first row, the player's first fleet by name, clicked.</summary>
        FleetOverviewWindow OverviewOnFirstFleet(out Fleet fleet)
        {
            FleetOverviewWindow overview = Window<FleetOverviewWindow>(WindowTypes.fleetOverview);
            game.Press(Keys.F4);
            ListBox rows = Gadget<ListBox>(overview, "lstFleetList");
            // The overview must list one row per non-empty fleet the player owns, so empty fleets
            // are not shown.
            Assert.Equal(game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Values.Count(f => !f.IsEmpty)), game.Get(() => rows.Items.Count));
            game.Click(game.Get(() => rows.Items[0]));
            // The fleet is read from the selected row's Data after the click, so it is whichever
            // fleet the list puts first.
            fleet = game.Get(() => (Fleet)rows.SelectedItem.Data);
            return overview;
        }

        [Fact]
        public void FleetOverviewGoesToAFleetWhosePanelTransfersTroopsFromItsSystem()
        {
            NewStarmap map = QuickGame();
            FleetOverviewWindow overview = OverviewOnFirstFleet(out Fleet fleet);
            game.Click(Gadget<Button>(overview, "btnGotoFleet"));
            Assert.False(game.Get(() => overview.Visible));
            Assert.Same(fleet, game.Get(() => modInitiate.CurrentFleet));

            // Marines researched and fitted to the fleet's ships, four troops in its home system.
            PlanetarySystem home = game.Get(() => fleet.AtPlanetarySystem);
            // Level 1 of the marine research and two marine modules on the largest ship's design
            // give the fleet room for troops. Exactly 4 troops in the home system make the amounts
            // moved below predictable.
            game.Do(() =>
            {
                fleet.Owner.SciHullEquip[Sci_HullEquipment.MarineAssaultModule].InitializeLevel(1);
                fleet.LargestShip.HullDesign.HullEquipment[Sci_HullEquipment.MarineAssaultModule].NumberOfItemsInstalled = 2;
                home.PlanetaryDefense.DefendingArmy.Size = 4;
            });
            // getMaxArmy is the fleet's troop capacity. It must be above zero, and the transfer
            // window must show it as "0/room".
            int room = game.Get(() => fleet.getMaxArmy());
            Assert.True(room > 0);

            FleetPanel panel = game.Get(() => RunningGame.Field<FleetPanel>(map, "fleetPanel"));
            game.Click(Gadget<Button>(Hud, "btnFleetToggle"));
            Assert.True(game.Get(() => panel.Visible));
            Assert.Equal(fleet.Name, game.Get(() => Gadget<TextBox>(panel, "fleetName").Text));

            TransferTroops troops = game.Get(() => RunningGame.Field<TransferTroops>(map, "transferTroops"));
            game.Click(Gadget<Button>(panel, "button"));
            Assert.True(game.Get(() => troops.Visible));
            Assert.Equal("0/" + room, game.Get(() => Gadget<Label>(troops, "lblTroopsFleet").Text));
            game.Click(Gadget<Button>(troops, "btnAssignFleet"));
            // A quarter of the troops of both sides goes over (4 / 4 = 1).
            Assert.Equal(1, game.Get(() => fleet.army.Size));
            // The system keeps 4 - 1 = 3 troops, and the fleet panel's armies label shows the
            // fleet's new count of 1.
            Assert.Equal(3, game.Get(() => home.PlanetaryDefense.DefendingArmy.Size));
            Assert.Equal("1", game.Get(() => Gadget<Label>(panel, "armiesCount").Text));
            game.Click(Gadget<Button>(troops, "btnClose"));
            Assert.False(game.Get(() => troops.Visible));
        }

        [Fact]
        public void FleetOrganizationOpensFromTheOverviewOnTheChosenFleet()
        {
            QuickGame();
            FleetOverviewWindow overview = OverviewOnFirstFleet(out Fleet fleet);
            FleetOrganizationWindow organization = Window<FleetOrganizationWindow>(WindowTypes.fleetOrganization);
            game.Click(Gadget<Button>(overview, "btnFleetOrganization"));
            // The organization window opens as the overview closes, and its ship list has one row
            // per ship of the chosen fleet.
            Assert.True(game.Get(() => organization.Visible && !overview.Visible));
            Assert.Equal(fleet.ShipCount, game.Get(() => Gadget<ListBox>(organization, "lstShips").Items.Count));
            game.Click(Gadget<Button>(organization, "btnClose"));
            Assert.False(game.Get(() => organization.Visible));
        }

        [Fact]
        public void FleetPanelOpensTheOrganizationWhoseSplitMovesShipsByTheirRowsAndMergesThemBack()
        {
            NewStarmap map = QuickGame();
            game.Click(Gadget<Button>(Hud, "btnFleetToggle"));
            Fleet fleet = game.Get(() => modInitiate.CurrentFleet);
            // With this ship added the fleet holds two, which the counts below require: one on
            // each side after a single move.
            game.Do(() => fleet.AddShip(new Ship(fleet.LargestShip.HullDesign, fleet.ownerID)));
            FleetPanel panel = game.Get(() => RunningGame.Field<FleetPanel>(map, "fleetPanel"));
            FleetOrganizationWindow organization = Window<FleetOrganizationWindow>(WindowTypes.fleetOrganization);
            game.Click(Gadget<Button>(panel, "fleetGoto"));
            Assert.True(game.Get(() => organization.Visible));

            TransferShipsWindow transfer = Window<TransferShipsWindow>(WindowTypes.transferShips);
            game.Click(Gadget<Button>(organization, "btnSplitFleet"));
            Assert.True(game.Get(() => transfer.Visible && !organization.Visible));
            Assert.Same(fleet, game.Get(() => RunningGame.Field<Fleet>(transfer, "fleetA")));
            // fleetB is a new, empty fleet of the same owner, which receives the ships split off.
            Fleet split = game.Get(() => RunningGame.Field<Fleet>(transfer, "fleetB"));
            Assert.True(game.Get(() => split.IsEmpty && split.Owner == fleet.Owner));

            // A ship's row in one list moves it to the other fleet.
            ListBox shipsA = Gadget<ListBox>(transfer, "lbShipsA"), shipsB = Gadget<ListBox>(transfer, "lbShipsB");
            game.Click(game.Get(() => shipsA.Items[0]));
            // Clicking a row in A moves that ship to B, so both fleets and both lists hold one
            // each.
            Assert.Equal(new[] { 1, 1, 1, 1 }, game.Get(() => new[] { fleet.ShipCount, split.ShipCount, shipsA.Items.Count, shipsB.Items.Count }));
            game.Click(game.Get(() => shipsB.Items[0]));
            // Clicking B's row moves the ship back, leaving 2 and 0.
            Assert.Equal(new[] { 2, 0 }, game.Get(() => new[] { fleet.ShipCount, split.ShipCount }));
            game.Click(game.Get(() => shipsA.Items[1]));

            // Whatever row clicks came before, closing with Button must leave both ships in the
            // first fleet. The split fleet must then be gone from both the player's and the game's
            // fleet lists.
            game.Click(Gadget<Button>(transfer, "Button"));
            Assert.False(game.Get(() => transfer.Visible));
            Assert.Equal(2, game.Get(() => fleet.ShipCount));
            Assert.False(game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.ContainsValue(split) || modInitiate.Fleets.ContainsValue(split)));
        }

        [Fact]
        public void ShipDesignerFromTheBuildWindowMakesAndActivatesANewScoutDesign()
        {
            QuickGame();
            Player player = game.Get(() => modInitiate.CurrentPlayer);
            // The first engine and the scouts' hull size researched.
            game.Do(() =>
            {
                // The fission engine and the scout hull's full size are researched, so the new
                // scout design can take both.
                player.SciEngines[Sci_Engines.FissionEngine].InitializeLevel(1);
                player.SciHullEquip[Sci_HullEquipment.HullSize].InitializeLevel(modInitiate.Hullclasses[HullClasses.Scout].MaxHullSize);
            });
            BuildWindow build = Window<BuildWindow>(WindowTypes.build);
            DesignWindow designer = Window<DesignWindow>(WindowTypes.design);
            // F5 opens the build window, whose btnDesign hides it and opens the designer.
            game.Press(Keys.F5);
            game.Click(Gadget<Button>(build, "btnDesign"));
            Assert.True(game.Get(() => designer.Visible && !build.Visible));

            // New designs are appended: with n scout designs before, the new one is at index n.
            int designs = game.Get(() => player.HullDesigns[HullClasses.Scout].Count);
            game.Click(Gadget<Button>(designer, "btnNewDesign"));
            HullDesign design = game.Get(() => player.HullDesigns[HullClasses.Scout, designs]);
            ListBox equipment = Gadget<ListBox>(designer, "lstEquipment");
            // Equipment groups 1 and 4 are opened in turn and the first listed item of each is
            // installed. The asserts below expect a fission engine and one hull size from these.
            foreach (string group in new[] { "btnEquipGroup1", "btnEquipGroup4" })
            {
                game.Click(Gadget<Button>(designer, group));
                game.Click(game.Get(() => equipment.Items[0]));
            }
            game.Click(Gadget<Button>(designer, "btnActivate"));

            Assert.Equal(1, game.Get(() => design.Engines[Sci_Engines.FissionEngine].NumberOfItemsInstalled));
            Assert.Equal(1, game.Get(() => design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled));
            // The activated design must pass ApproveDesign with ok.
            Assert.Equal(global::LostEmpire.GameLogic.HullDesigner.HullDesigner.ApproveAnswer.ok, game.Get(() => design.ApproveDesign()));
            game.Click(Gadget<Button>(designer, "btnClose"));
            Assert.False(game.Get(() => designer.Visible));
        }

        [Fact]
        public void AfterATurnWithABattleTheBattlesListShowsItAndItsViewClosesBackToTheStarmap()
        {
            NewStarmap map = QuickGame();
            // A scout sent onto a minor race's fleet.
            game.Do(() =>
            {
                // The player's first fleet is placed 5 units along X from the first minor-race
                // fleet with ships, then sent to its position, so the two meet during the turn.
                Fleet enemy = modInitiate.Fleets.Values.First(f => f.Owner is MinorRace && f.ShipCount > 0);
                Fleet fleet = modInitiate.CurrentPlayer.OwnedFleets.Values.First();
                fleet.Position = enemy.Position + new Microsoft.DirectX.Vector3(5, 0, 0);
                fleet.SetWayPoint(enemy.Position, true, true);
            });
            EndTurn();

            BattleWindow battles = Window<BattleWindow>(WindowTypes.battle);
            game.Press(Keys.F8);
            Assert.True(game.Get(() => battles.Visible));
            ListBox list = Gadget<ListBox>(battles, "battlesList");
            // Exactly one battle must be recorded, and it must be both the list's single row and
            // the selected battle.
            BattleRecorder battle = game.Get(() => modInitiate.Battles.Single());
            Assert.Same(battle, game.Get(() => list.Items.Single().Data));
            Assert.Same(battle, game.Get(() => battles.SelectedBattle));

            game.Click(Gadget<Button>(battles, "viewBattle"));
            // viewBattle must switch the game state to a BattleView. The menu's Close then returns
            // to the same starmap object.
            BattleView view = Assert.IsType<BattleView>(game.State);
            game.Frames(10);
            game.Click(game.Get(() => RunningGame.Field<BattleMenu>(view, "menu").Close));
            Assert.Same(map, game.State);
            game.Click(Gadget<Button>(battles, "closeButton"));
            Assert.False(game.Get(() => battles.Visible));
        }

        [Fact]
        public void ScoresRankTheEmpiresAndTheLastEmpireStandingWins()
        {
            QuickGame();
            ScoreWindow scores = Window<ScoreWindow>(WindowTypes.scores);
            ScorePanel panel = Window<ScorePanel>(WindowTypes.scoresPanel);
            Assert.True(game.Get(() => scores.Visible));
            var ranked = game.Get(() => modInitiate.VictoryConditionManager.GetSortedPlayerScores().ToList());
            // Six empires are ranked, and the order must already be by descending score.
            Assert.Equal(6, ranked.Count);
            Assert.Equal(ranked.OrderByDescending(s => s.score), ranked);
            Label firstRow = Gadget<Label>(scores, "player1");
            Assert.Equal(ranked[0].player.Name, game.Get(() => firstRow.Text));
            // The pointer on a name shows that empire's scores.
            game.Click(firstRow);
            Assert.True(game.Get(() => panel.Visible));
            // The score panel's total is the top score's string form.
            Assert.Equal(ranked[0].score.ToString(), game.Get(() => Gadget<Label>(panel, "totalScore").Text));

            // The other empires fall; at the end of the turn the player has won.
            game.Do(() =>
            {
                // ToList copies the rivals first, so ActivePlayers is not enumerated while players
                // are being killed.
                foreach (Player rival in modInitiate.ActivePlayers.Values.Where(p => p != modInitiate.CurrentPlayer).ToList())
                    rival.KillPlayer();
            });
            VictoryWindow victory = Window<VictoryWindow>(WindowTypes.victory);
            EndTurn();
            // game.Until waits for the victory window after the turn, with a limit of 10.
            game.Until(() => victory.Visible, 10);
            game.Click(Gadget<Button>(victory, "continueButton"));
            // Continue closes the victory window and clears the model's flag for it.
            Assert.False(game.Get(() => victory.Visible || modInitiate.VictoryScreenIsVisible));
        }

        [Fact]
        public void WhenTheEmpireFallsAndOneRivalIsLeftTheDefeatEndsTheGame()
        {
            QuickGame();
            // The last active player is the one spared; every other player, the current player
            // included, is killed.
            Player rival = game.Get(() => modInitiate.ActivePlayers.Values.Last());
            game.Do(() =>
            {
                foreach (Player other in modInitiate.ActivePlayers.Values.Where(p => p != rival).ToList())
                    other.KillPlayer();
            });
            VictoryWindow defeat = Window<VictoryWindow>(WindowTypes.victory);
            EndTurn();
            game.Until(() => defeat.Visible, 10);
            // After a defeat, continue is disabled.
            Assert.False(game.Get(() => Gadget<Button>(defeat, "continueButton").Enabled));
            // The game can only be left.
            game.Click(Gadget<Button>(defeat, "endGameButton"));
            // Leaving asks for confirmation in the in-game dialog. Answering yes must bring the
            // game back to a main menu state with no victory screen showing.
            game.Click(Gadget<Button>(game.Get(() => DialogWindow.getInstance(DialogWindow.instanceType.inGame)), "btnYes"));
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is MainMenuState);
            Assert.False(game.Get(() => modInitiate.VictoryScreenIsVisible));
        }
    }
}
