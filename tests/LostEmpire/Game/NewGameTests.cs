using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms;
using LostEmpire.NewForms.CustomGame;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.MainMenu;
using LostEmpire.NewForms.StartNewGame;
using Xunit;

namespace Tests.LostEmpire.Play
{
    // New games from the main menu, each through the galaxy selection to the starmap; the turn.
    public partial class GameTests
    {
        NewStarmap Starmap
        {
            get
            {
                game.Until(() => game.Framework.GameStateManager.GetCurrentState() is NewStarmap);
                return (NewStarmap)game.State;
            }
        }

        /// <summary>Back to the main menu from a game, by the in-game menu (Esc, exit, yes).</summary>
        void LeaveGame()
        {
            if (!(game.State is NewStarmap))
                return;
            game.Press(System.Windows.Forms.Keys.Escape);
            var menu = (global::LostEmpire.NewForms.InGameMenu.InGameMenuWindow)game.Get(() => GameData.windowManager.getWindow(WindowTypes.inGameMenu));
            game.Click(RunningGame.Field<Button>(menu, "btnExitGame"));
            var dialog = game.Get(() => global::LostEmpire.NewForms.Dialog.DialogWindow.getInstance(global::LostEmpire.NewForms.Dialog.DialogWindow.instanceType.inGame));
            game.Click(RunningGame.Field<Button>(dialog, "btnYes"));
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is MainMenuState);
        }

        /// <summary>A quick game: new game, the galaxy chosen in the galaxy selection, start.</summary>
        NewStarmap QuickGame()
        {
            LeaveGame();
            StartNewGameWindow window = MenuWindow<StartNewGameWindow>("startNewGameWindow");
            GalaxySelection selection = MenuWindow<GalaxySelection>("galaxySelectionWindow");
            game.Click(MenuWindow<FrontMenu>("frontMenu").StartNewGame);
            game.Click(RunningGame.Field<Button>(window, "btnChooseGalaxy"));
            Assert.True(game.Get(() => selection.Visible));
            game.Click(RunningGame.Field<Button>(selection, "btnAccept"));
            Assert.True(game.Get(() => window.Visible && !selection.Visible));
            game.Click(RunningGame.Field<Button>(window, "btnStart"));
            return Starmap;
        }

        [Fact]
        public void QuickGameReachesTheStarmapAndEndsATurnWithTheComputerPlayers()
        {
            QuickGame();
            Assert.True(game.Get(() => modInitiate.GameCreated));
            Assert.Equal(6, game.Get(() => modInitiate.ActivePlayers.Count));
            Assert.Equal(5, game.Get(() => modInitiate.ActivePlayers.Values.Count(p => p.Active == PlayerType.AI)));
            int turn = game.Get(() => modInitiate.TurnNo);
            Interface hud = (Interface)game.Get(() => GameData.windowManager.getWindow(WindowTypes.interfacescreen));
            game.Click(RunningGame.Field<Button>(hud, "btnTurn"));
            game.Until(() => modInitiate.TurnNo == turn + 1, 120);
            game.Until(() => !RunningGame.Field<bool>(game.State, "calculatingTurn"));
        }
    }
}
