using System.IO;
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.NewForms;
using LostEmpire.NewForms.Dialog;
using LostEmpire.NewForms.InGameMenu;
using LostEmpire.NewForms.MainMenu;
using Xunit;
using Keys = System.Windows.Forms.Keys;

namespace Tests.LostEmpire.Play
{
    // The starmap's own windows: the in-game menu, diplomacy and contact, missions, news and stories,
    // tutorials and help, cheats, the screenshot.
    public partial class GameTests
    {
        T Window<T>(WindowTypes type) where T : global::LostEmpire.NewForms.Window
        {
            return (T)game.Get(() => GameData.windowManager.getWindow(type));
        }

        bool Shown(WindowTypes type)
        {
            return game.Get(() => GameData.windowManager.getWindow(type).Visible);
        }

        [Fact]
        public void InGameMenuResumesOpensTheOptionsAndExitsToTheMainMenu()
        {
            QuickGame();
            InGameMenuWindow menu = Window<InGameMenuWindow>(WindowTypes.inGameMenu);
            game.Press(Keys.Escape);
            Assert.True(Shown(WindowTypes.inGameMenu));
            game.Click(RunningGame.Field<Button>(menu, "btnResumeGame"));
            Assert.False(Shown(WindowTypes.inGameMenu));

            game.Press(Keys.Escape);
            game.Click(RunningGame.Field<Button>(menu, "btnOptions"));
            Assert.True(Shown(WindowTypes.optionsWindow));
            Assert.False(Shown(WindowTypes.inGameMenu));
            game.Click(RunningGame.Field<Button>(Window<OptionsMenu>(WindowTypes.optionsWindow), "btnClose"));
            Assert.False(Shown(WindowTypes.optionsWindow));

            game.Press(Keys.Escape);
            game.Click(RunningGame.Field<Button>(menu, "btnExitGame"));
            DialogWindow dialog = game.Get(() => DialogWindow.getInstance(DialogWindow.instanceType.inGame));
            Assert.True(game.Get(() => dialog.Visible));
            game.Click(RunningGame.Field<Button>(dialog, "btnYes"));
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is MainMenuState);
        }

        [Fact]
        public void F11OnTheStarmapSavesAScreenshot()
        {
            QuickGame();
            string folder = game.Get(() => GameData.getApplicationScreenShotFolder());
            int before = Directory.GetFiles(folder).Length;
            game.Press(Keys.F11);
            string shot = Path.Combine(folder, "Screen" + (before + 1) + ".png");
            Assert.True(File.Exists(shot), shot);
            File.Delete(shot);
        }
    }
}
