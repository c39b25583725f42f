/*
 * Drives one shared running game through its main menu as a player would, and checks what each
 * menu job leads to: the start-up screens, the intro video, the credits, a click pressed and
 * released within one frame, the lobby browser given another game's setup data, and the exit.
 * Every test reaches the menu through the Menu property. That property first leaves any starmap
 * game the previous test left open, then runs frames until the main menu state is current. The
 * ExitLast orderer puts tests whose names start with Exit after all the others. Once the game ends
 * its thread stops, and every later Get or Frames call throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using GameUI;
using Keys = System.Windows.Forms.Keys;
using Label = GameUI.Label;
using Image = GameUI.Image;
using LostEmpire;
using LostEmpire.NewForms;
using LostEmpire.NewForms.MainMenu;
using LostEmpire.NewStarmapStuff;
using Oblato.VideoPlayback;
using PolluxNet.Gamelevel.Lobby.Commands;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace Tests.LostEmpire.GamePlay
{
    /// <summary>The tests of the game as a player runs it: in name order, and the one that ends the game last.</summary>
    public class ExitLast : ITestCaseOrderer
    {
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            // Names starting with Exit get key 1 and all others get 0, so
            // ExitFromTheMenuEndsTheGame sorts after every other test. Within each group, tests
            // run in name order.
            return testCases.OrderBy(t => t.TestMethod.Method.Name.StartsWith("Exit") ? 1 : 0).ThenBy(t => t.TestMethod.Method.Name);
        }
    }

    /// <summary>
    /// One game, started behind the copy-protection check (RunningGame), through which every job is
    /// played from the main menu: a file per part of the game.
    /// </summary>
    [Collection("Game")]
    [TestCaseOrderer("Tests.LostEmpire.GamePlay.ExitLast", "Tests")]
    public partial class GameTests : IClassFixture<RunningGame>
    {
        /// <summary>
        /// xUnit shares this fixture among all tests of the class, so whatever state the game keeps
        /// carries over from one test to the next.
        /// </summary>
        readonly RunningGame game;

        public GameTests(RunningGame game)
        {
            this.game = game;
        }

        MainMenuState Menu
        {
            get
            {
                // Leaving the game comes first because the starmap never turns into the menu by
                // itself. Without it, the wait below would time out after its default 60 seconds.
                LeaveGame();
                game.Until(() => game.Framework.GameStateManager.GetCurrentState() is MainMenuState);
                return (MainMenuState)game.State;
            }
        }

        /// <summary>Back to the main menu from a game, by the in-game menu (Esc, exit, yes).</summary>
        void LeaveGame()
        {
            // Only the starmap opens the in-game menu. In any other state, such as the
            // presentation, nothing is done here, and the caller's wait covers the rest.
            if (!(game.State is global::LostEmpire.NewStarmap))
                return;
            game.Press(System.Windows.Forms.Keys.Escape);
            var menu = (global::LostEmpire.NewForms.InGameMenu.InGameMenuWindow)game.Get(() => GameData.windowManager.getWindow(WindowTypes.inGameMenu));
            // Field reads the private button by its name, so renaming that field in the window
            // makes this throw MissingFieldException.
            game.Click(RunningGame.Field<Button>(menu, "btnExitGame"));
            var dialog = game.Get(() => global::LostEmpire.NewForms.Dialog.DialogWindow.getInstance(global::LostEmpire.NewForms.Dialog.DialogWindow.instanceType.inGame));
            game.Click(RunningGame.Field<Button>(dialog, "btnYes"));
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is MainMenuState);
        }

        T MenuWindow<T>(string name)
        {
            return RunningGame.Field<T>(Menu, name);
        }

        [Fact]
        public void StartUpShowsTheSplashWhileLoadingThenTheIntroThenTheMenuOverTheGalaxy()
        {
            MainMenuState menu = Menu;
            List<string> seen;
            // Note fills Seen on the game's thread after every frame, so the copy is taken under
            // the same lock.
            lock (game.Seen)
                seen = game.Seen.ToList();
            // Only the first three matching entries are compared. Other screens in between, and
            // later returns to the menu, do not change the result.
            Assert.Equal(new[] { "Presentation/Loading", "Presentation/PlayingIntro", "MainMenuState" },
                seen.Where(s => s == "Presentation/Loading" || s == "Presentation/PlayingIntro" || s == "MainMenuState").Take(3));
            Assert.NotEmpty(GameData.GameSheets);
            game.Do(() =>
            {
                FrontMenu front = RunningGame.Field<FrontMenu>(menu, "frontMenu");
                Assert.True(front.Visible);
                Assert.NotNull(RunningGame.Field<GalaxyDisplayroom>(menu, "galaxyDisplayRoom").RenderedTexture);
                // Assert.Same checks that the front menu's image holds the very texture object the
                // galaxy room renders into.
                Assert.Same(RunningGame.Field<GalaxyDisplayroom>(menu, "galaxyDisplayRoom").RenderedTexture, RunningGame.Field<Image>(front, "image").Texture);
            });
        }

        [Fact]
        public void IntroFromTheMenuPlaysUntilAKeyIsPressed()
        {
            MainMenuState menu = Menu;
            game.Click(MenuWindow<FrontMenu>("frontMenu").Intro);
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is Presentation);
            // The video player's state is read only after a few frames, giving playback time to
            // begin.
            game.Frames(5);
            Assert.Equal(VideoState.Playing, game.Get(() => modBattleVars.dxResources.VideoPlayer.State));
            game.Press(Keys.Space);
            // Comparing with the menu object read before the click checks that the game returns to
            // that same state object, not to a new one.
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() == menu, 5);
        }

        [Fact]
        public void CreditsRollFromTheMenuAndEscapeStopsThem()
        {
            MainMenuState menu = Menu;
            FrontMenu front = MenuWindow<FrontMenu>("frontMenu");
            game.Click(front.Credits);
            Assert.True(game.Get(() => RunningGame.Field<bool>(menu, "creditsRolling") && !front.Visible));
            // This reads the Y of the first label key. After 10 frames it must be smaller, meaning
            // the credits have moved up the screen.
            float y = game.Get(() => RunningGame.Field<Dictionary<Label, List<Label>>>(menu, "creditsLabels").Keys.First().Y);
            game.Frames(10);
            Assert.True(game.Get(() => RunningGame.Field<Dictionary<Label, List<Label>>>(menu, "creditsLabels").Keys.First().Y) < y);
            game.Press(Keys.Escape);
            Assert.True(game.Get(() => !RunningGame.Field<bool>(menu, "creditsRolling") && front.Visible));
        }

        [Fact]
        public void AClickPressedAndLetGoWithinOneFrameStillClicks()
        {
            MainMenuState menu = Menu;
            FrontMenu front = MenuWindow<FrontMenu>("frontMenu");
            // With MouseButtons.None, the press and release only place the pointer over the
            // Credits gadget.
            game.Click(front.Credits, System.Windows.Forms.MouseButtons.None);
            game.Do(() =>
            {
                var window = (RunningGame.GameWindow)game.Framework;
                // Down and up happen in one action, so no frame runs between them. The credits
                // must start anyway.
                window.Mouse(System.Windows.Forms.MouseButtons.Left, window.InputManager.MouseX, window.InputManager.MouseY, true);
                window.Mouse(System.Windows.Forms.MouseButtons.Left, window.InputManager.MouseX, window.InputManager.MouseY, false);
            });
            game.Until(() => RunningGame.Field<bool>(menu, "creditsRolling"), 5);
            game.Press(Keys.Escape);
        }

        [Fact]
        public void GameBrowserRefusesAListedGameWhoseSetupIsOfAnotherType()
        {
            MainMenuState menu = Menu;
            // customData holds a serialized ArrayList rather than the setup type the browser
            // expects.
            MemoryStream data = new MemoryStream();
            new BinaryFormatter().Serialize(data, new System.Collections.ArrayList { "x" });
            var list = new List<ServerStatus> { new ServerStatus { Name = "other", customData = data.ToArray() } };
            // Get rethrows errors from the game's thread wrapped in a new Exception, so the
            // original error is the InnerException.
            Exception error = Assert.ThrowsAny<Exception>(() => game.Do(() => GameEventsManager.Instance.RaiseEvent(GameEvents.lobbyBrowser_serverListUpdate, list)));
            // An empty list follows the refused one, so the last update raised in the shared game
            // carries no foreign entry.
            game.Do(() => GameEventsManager.Instance.RaiseEvent(GameEvents.lobbyBrowser_serverListUpdate, new List<ServerStatus>()));
            Assert.IsType<SerializationException>(error.InnerException);
        }

        [Fact]
        public void ExitFromTheMenuEndsTheGame()
        {
            game.Click(MenuWindow<FrontMenu>("frontMenu").Exit);
            // Ends waits up to 10 seconds for the game's thread to finish, and returns false if
            // the loop stopped because of a crash.
            Assert.True(game.Ends(10));
        }
    }
}
