/*
 * Drives the battle editor through its menu form and the BattleEditorInfo and BattleRecorder save
 * and load calls. The tests save a setup and load it back, load a two-player setup into one
 * player, run a battle from the menu, save and reload a recorded battle, and set science levels.
 * The menu is found in Application.OpenForms after BattleEditor.Start. Some of its private fields
 * are read and set by name through RunningGame.Field. Saved files go to the temp folder and are
 * deleted at the end of each test that writes one.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.Battleview.BattleEditor;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;
using Tests.LostEmpire.GamePlay;
using Xunit;

namespace Tests.LostEmpire.Battle
{
    [Collection("Game")]
    public class BattleEditorTests
    {
        /// <summary>
        /// Builds one scout design with the hull-size item and the given number of laser blasters.
        /// It adds the design to the player, then adds that many ships of it, each to the player's
        /// RandomOwnedFleet.
        /// </summary>
        static void Arm(Player player, int ships, int lasers)
        {
            HullDesign design = new HullDesign(HullClasses.Scout, player.Index);
            design.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 1;
            design.EnergyWeapons[Sci_EnergyWeapons.LaserBlaster].NumberOfItemsInstalled = lasers;
            player.HullDesigns.AddHullDesign(design);
            for (int i = 0; i < ships; i++)
                player.RandomOwnedFleet().AddShip(new Ship(design, player.Index));
        }

        [Fact]
        public void TheBattleEditorCalculatesABattleFromASetupItSaved()
        {
            BattleGame.Start();
            BattleEditor editor = new BattleEditor(BattleGame.Framework);
            editor.Start();
            // Takes the last BattleEditorMenu in Application.OpenForms.
            BattleEditorMenu menu = Application.OpenForms.OfType<BattleEditorMenu>().Last();
            Player[] players = { modInitiate.players[0], modInitiate.players[1] };
            Arm(players[0], 1, 1);
            // The setup saved is 1 scout with 1 laser for player 0 and 2 scouts with 5 lasers each
            // for player 1.
            Arm(players[1], 2, 5);
            string file = Path.Combine(Path.GetTempPath(), "BattleEditorTests.xml");
            BattleEditorInfo.Save(file, players.ToList());
            // The editor is changed after saving; loading the setup brings the saved fleets back.
            players[1].RandomOwnedFleet().RemoveAllShips();
            Arm(players[0], 3, 5);

            // Load returns true and puts the saved fleets back. The battle then counts 1 defending
            // scout and 2 attacking scouts left.
            Assert.True(BattleEditorInfo.Load(file, players.ToList()));
            // Clicking the menu's calculate button runs the battle and makes a BattleView the
            // current game state.
            menu.CalculateBattle.PerformClick();

            BattleView view = (BattleView)BattleGame.Framework.GameStateManager.GetCurrentState();
            Assert.Same(menu.Battle, view.Battle);
            Assert.Equal(BattleResult.AttackersWon, view.Battle.Result);
            Assert.Equal("Attacking Player won", menu.BattleResult);
            Assert.Equal(1, view.Battle.Defender.ShipClassInfo[(int)HullClasses.Scout].CountBeforeBattle);
            Assert.Equal(2, view.Battle.Attacker.ShipClassInfo[(int)HullClasses.Scout].CountAfterBattle);
            // The editor keeps the ships for the next run.
            Assert.Single(players[0].RandomOwnedFleet());
            menu.Close();
            File.Delete(file);
        }

        [Fact]
        public void ASetupOfTwoPlayersLoadsIntoAListOfOneAsFarAsItGoes()
        {
            BattleGame.Start();
            Fleet first = BattleGame.Scouts(BattleGame.NewPlayer(0, Race.Human, "First"), 2, 1);
            BattleGame.Scouts(BattleGame.NewPlayer(1, Race.Horde, "Second"), 1, 1);
            Player[] players = { modInitiate.players[0], modInitiate.players[1] };
            string file = Path.Combine(Path.GetTempPath(), "BattleEditorTests.Two.xml");
            BattleEditorInfo.Save(file, players.ToList());
            first.RemoveAllShips();

            // Loading into a list of only the first player still returns true and restores that
            // player's two scouts.
            Assert.True(BattleEditorInfo.Load(file, new[] { players[0] }.ToList()));
            Assert.Equal(2, first.Count());
            File.Delete(file);
        }

        [Fact]
        public void ABattleSavedByTheEditorLoadsWithItsShipsElectronicStrength()
        {
            BattleGame.Start();
            BattleRecorder battle;
            GroundBattle groundBattle;
            new BattleCalculator().CalculateBattle(7, null, BattleGame.Scouts(BattleGame.NewPlayer(0, Race.Human, "Defender"), 1, 1),
                BattleGame.Scouts(BattleGame.NewPlayer(1, Race.Horde, "Attacker"), 1, 1), false, out battle, out groundBattle);
            // The first recorded ship's ElectronicStrength is changed before saving. After
            // loading, ElectronicStrength and Range must match ship for ship.
            battle.Ships[0].ElectronicStrength = 8;
            string file = Path.Combine(Path.GetTempPath(), "BattleEditorTests.Battle");
            battle.Save(file);

            BattleRecorder loaded = BattleRecorder.Load(file);
            Assert.Equal(battle.Ships.Select(s => s.ElectronicStrength), loaded.Ships.Select(s => s.ElectronicStrength));
            Assert.Equal(battle.Ships.Select(s => s.Range), loaded.Ships.Select(s => s.Range));
            File.Delete(file);
        }

        [Fact]
        public void AScienceLevelSetAfterTheOtherPlayerIsPickedChangesNoScienceOfTheFirst()
        {
            BattleGame.Start();
            BattleEditor editor = new BattleEditor(BattleGame.Framework);
            editor.Start();
            BattleEditorMenu menu = Application.OpenForms.OfType<BattleEditorMenu>().Last();
            // Selecting the first science sets the private selectedScience. Picking player 1 and
            // then setting the level to 3 must leave that science at level 1.
            RunningGame.Field<ListBox>(menu, "sciencesList").SelectedIndex = 0;
            IScience science = RunningGame.Field<IScience>(menu, "selectedScience");
            RunningGame.Field<ComboBox>(menu, "players").SelectedIndex = 1;

            RunningGame.Field<NumericUpDown>(menu, "scienceLevel").Value = 3;

            Assert.Equal(1, science.Level);
            menu.Close();
        }
    }
}
