/*
 * Opens the developers' ship and battle editors from the front menu by making each hidden button
 * visible for a single click. Each test checks the game state the click switches to, and checks
 * that leaving the editor returns to the very same main menu state object. The battle editor test
 * also builds one ship for each of two sides through the editor's Windows Forms controls and
 * calculates a battle from them.
 */
using System.Linq;
using System.Windows.Forms;
using LostEmpire;
using LostEmpire.Battleview;
using LostEmpire.Battleview.BattleEditor;
using LostEmpire.NewForms.MainMenu;
using Xunit;
using Button = GameUI.Button;

namespace Tests.LostEmpire.GamePlay
{
    /// <summary>The developers' ship and battle editors, from the main menu's hidden buttons.</summary>
    public partial class GameTests
    {
        // The button a developer shows in the menu (PositionMenu hides it from players), clicked.
        T OpenEditor<T>(Button button)
        {
            // The button is visible only for the click; finally hides it again even if the click
            // throws, so the menu is left as players see it.
            game.Do(() => button.Visible = true);
            try
            {
                game.Click(button);
            }
            finally
            {
                game.Do(() => button.Visible = false);
            }
            // The click must switch the game state to T. Ten frames then let the editor start
            // before it is returned.
            Assert.IsType<T>(game.State);
            game.Frames(10);
            return (T)game.State;
        }

        [Fact]
        public void ShipEditorFromTheMenuShowsAShipAndItsMenusExitClosesItBackToTheMenu()
        {
            MainMenuState menu = Menu;
            ShipEditor editor = OpenEditor<ShipEditor>(MenuWindow<FrontMenu>("frontMenu").ShipEditor);
            ShipEditorMenu form = RunningGame.Field<ShipEditorMenu>(editor, "menu");
            Assert.True(game.Get(() => form.Visible && RunningGame.Field<RenderableShip>(editor, "displayedShip") != null));
            // File > Exit, from the editor's menu bar.
            ToolStripMenuItem file = game.Get(() => form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "File"));
            // Exit is clicked on the menu item itself; afterwards the main menu must be the state
            // again and the editor's form disposed.
            game.Do(() => file.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Exit").PerformClick());
            Assert.Same(menu, game.State);
            Assert.True(game.Get(() => form.IsDisposed));
        }

        [Fact]
        public void BattleEditorFromTheMenuCalculatesABattleOfAShipAddedToEachSideAndClosingItsWindowGoesBackToTheMenu()
        {
            MainMenuState menu = Menu;
            BattleView view = OpenEditor<BattleView>(MenuWindow<FrontMenu>("frontMenu").BattleView);
            // The editor's form is found among the application's open forms; Single fails if there
            // is none or more than one.
            BattleEditorMenu form = game.Get(() => Application.OpenForms.OfType<BattleEditorMenu>().Single());
            Assert.True(game.Get(() => form.Visible && view.Battle != null));
            TabControl tabs = RunningGame.Field<TabControl>(form, "tabControl1");
            // Sides 0 and 1 each get one ship. The tab switch to 1 comes before the new hull
            // design, and the switch to 2 before the ship is added, following the editor's own
            // order.
            for (int side = 0; side < 2; side++)
                game.Do(() =>
                {
                    // The side picked, a new hull design of it, and a ship of that design added to its fleet.
                    RunningGame.Field<ComboBox>(form, "players").SelectedIndex = side;
                    tabs.SelectedIndex = 1;
                    RunningGame.Field<System.Windows.Forms.Button>(form, "hullDesignNew").PerformClick();
                    tabs.SelectedIndex = 2;
                    RunningGame.Field<System.Windows.Forms.Button>(form, "shipAdd").PerformClick();
                    RunningGame.Field<ListBox>(RunningGame.Field<HullDesignSelector>(form, "hullDesignSelector"), "hullDesignList").SelectedIndex = 0;
                });
            game.Do(() => form.CalculateBattle.PerformClick());
            // Sorted by race, the battle's ships must be exactly one Horde and one Alkith, showing
            // that each side got its ship.
            Assert.Equal(new[] { Race.Horde, Race.Alkith }, game.Get(() => view.Battle.Ships.Select(s => s.Race).OrderBy(r => r).ToArray()));
            game.Do(() => form.Close());
            Assert.Same(menu, game.State);
        }
    }
}
