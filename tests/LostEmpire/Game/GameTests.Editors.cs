using System.Linq;
using System.Windows.Forms;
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
            game.Do(() => button.Visible = true);
            try
            {
                game.Click(button);
            }
            finally
            {
                game.Do(() => button.Visible = false);
            }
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
            game.Do(() => form.exitToolStripMenuItem.PerformClick());
            Assert.Same(menu, game.State);
            Assert.True(game.Get(() => form.IsDisposed));
        }

        [Fact]
        public void BattleEditorFromTheMenuShowsItsBattleAndClosingItsWindowGoesBackToTheMenu()
        {
            MainMenuState menu = Menu;
            BattleView view = OpenEditor<BattleView>(MenuWindow<FrontMenu>("frontMenu").BattleView);
            BattleEditorMenu form = game.Get(() => Application.OpenForms.OfType<BattleEditorMenu>().Single());
            Assert.True(game.Get(() => form.Visible && view.Battle != null));
            game.Do(() => form.Close());
            Assert.Same(menu, game.State);
        }
    }
}
