/*
 * Tests that drive the running game's in-game windows the way a player does, by key presses, mouse
 * moves and clicks, and then check that a window appeared or that game state changed. Each test
 * starts with AtCapital, finds windows with Window<T> by their WindowTypes value, and reaches
 * private controls and lists through RunningGame.Field. Values are read through game.Get, and most
 * tests end with Close, which presses the window's own close button and asserts that the window is
 * hidden.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms;
using LostEmpire.NewForms.Build;
using LostEmpire.NewForms.InterfaceWindow;
using Xunit;
using Keys = System.Windows.Forms.Keys;
using Window = LostEmpire.NewForms.Window;

namespace Tests.LostEmpire.GamePlay
{
    // The in-game windows, opened as the player opens them, on the current game.
    public partial class GameTests
    {
        /// <summary>Closes a window with its own close button.</summary>
        void Close(Window window)
        {
            // The names are tried in order, and the first one found in the window's "controls"
            // dictionary that is a Button wins. A gadget that is not a Button becomes null through
            // "as" and is skipped. If nothing matches, First throws, which fails the calling test.
            Button close = game.Get(() => new[] { "closeButton", "btnClose", "btnCancel", "ExitButton", "Close" }
                .Select(n => RunningGame.Field<Dictionary<string, Gadget>>(window, "controls").TryGetValue(n, out Gadget g) ? g as Button : null)
                .First(b => b != null));
            game.Click(close);
            // The message carries the window's type name, so a failure shows which window stayed
            // visible.
            Assert.False(game.Get(() => window.Visible), window.GetType().Name + " stays open");
        }

        [Fact]
        public void EveryWindowOfTheInterfaceOpensFromItsButtonAndCloses()
        {
            AtCapital();
            Interface hud = Window<Interface>(WindowTypes.interfacescreen);
            // Each pair maps a HUD button field to the window type it must open. Each window is
            // closed before the next button is clicked, so the windows do not pile up.
            foreach (var (button, type) in new[] { ("btnSystem", WindowTypes.systemOverview), ("btnEmpire", WindowTypes.empirescreen),
                ("btnLeaders", WindowTypes.leaders), ("btnFleet", WindowTypes.fleetOverview), ("btnBuild", WindowTypes.build),
                ("btnScience", WindowTypes.science), ("btnDiplomacy", WindowTypes.Diplomacy), ("btnBattle", WindowTypes.battle) })
            {
                game.Click(RunningGame.Field<Button>(hud, button));
                Window window = Window<Window>(type);
                Assert.True(game.Get(() => window.Visible), button + " does not open " + type);
                Close(window);
            }
        }

        [Fact]
        public void BuildWindowOrdersAShipAtTheCapital()
        {
            // The system returned by AtCapital is the one whose build queue is counted before and
            // after the order.
            PlanetarySystem capital = AtCapital();
            game.Press(Keys.F5);
            BuildWindow build = Window<BuildWindow>(WindowTypes.build);
            Assert.True(game.Get(() => build.Visible));
            // The count is taken first, so the test holds however many items the queue already
            // had.
            int queued = game.Get(() => capital.BuildQueue.Count());
            // The colony ships' second design chosen by a click on its row.
            game.Click(RunningGame.Field<Button>(build, "btnShipClass" + (int)HullClasses.Colonyship));
            ListBox designs = RunningGame.Field<ListBox>(build, "lBoxDesigns");
            // Items[1] is the second row, so the colony ship class needs at least two designs.
            Gadget second = game.Get(() => designs.Items[1]);
            game.Click(second);
            Assert.Same(second, game.Get(() => designs.SelectedItem));
            game.Click(RunningGame.Field<Button>(build, "btnOrder"));
            Assert.Equal(queued + 1, game.Get(() => capital.BuildQueue.Count()));
            // The queued item's HullDesign must be the very object held in the clicked row's Data.
            Assert.Same(second.Data, game.Get(() => capital.BuildQueue.Last().HullDesign));
            // The ship designer opens from the build window.
            game.Click(RunningGame.Field<Button>(build, "btnDesign"));
            Window design = Window<Window>(WindowTypes.design);
            Assert.True(game.Get(() => design.Visible));
            Close(design);
        }

        [Fact]
        public void F11SavesAScreenshot()
        {
            AtCapital();
            string folder = game.Get(() => GameData.getApplicationScreenShotFolder());
            // The screenshot folder's files are counted right before and right after F11. The
            // screenshot must therefore exist by the time Press returns.
            int before = Directory.GetFiles(folder).Length;
            game.Press(Keys.F11);
            Assert.Equal(before + 1, Directory.GetFiles(folder).Length);
        }
    

        [Fact]
        public void ResearchWindowStartsTheResearchOfAScience()
        {
            AtCapital();
            game.Press(Keys.F6);
            Window science = Window<Window>(WindowTypes.science);
            // The first science button is clicked before the list is searched.
            game.Click((Button)RunningGame.Field<Dictionary<string, Gadget>>(science, "controls")["scienceButton0"]);
            // The first science that is not Active and whose AreaLevel is at most the player's
            // level in Sci_Areas.Systems is chosen. The same index is set on scienceListBox, so
            // its rows must follow scienceList's order. FindIndex gives -1 when none qualifies,
            // and that fails the next assertion.
            int pick = game.Get(() =>
            {
                var list = RunningGame.Field<List<global::LostEmpire.GameLogic.Science.IScience>>(science, "scienceList");
                int i = list.FindIndex(s => !s.Active && s.Data.AreaLevel <= modInitiate.CurrentPlayer.GetAreaLevel(Sci_Areas.Systems));
                RunningGame.Field<ListBox>(science, "scienceListBox").SelectedIndex = i;
                return i;
            });
            Assert.True(pick >= 0);
            game.Click((Button)RunningGame.Field<Dictionary<string, Gadget>>(science, "controls")["research"]);
            // Pressing "research" must turn the chosen science Active, looked up again by the same
            // index.
            Assert.True(game.Get(() => RunningGame.Field<List<global::LostEmpire.GameLogic.Science.IScience>>(science, "scienceList")[pick].Active));
            Close(science);
        }

        [Fact]
        public void NewsOfTheTurnOpenFromTheNewsStripAndLeadToTheStories()
        {
            AtCapital();
            EndTurn();
            // The frame is held as object because only its fields are read, through
            // RunningGame.Field.
            object frame = game.Get(() => RunningGame.Field<object>(Starmap, "newsFrame"));
            // The strip slides in from the left when the mouse is over its tab.
            Button tab = RunningGame.Field<Button>(frame, "btnNews");
            // Gui units are turned into pixels by multiplying by the screen height over 1000. The
            // target is 4 units inside the tab's right edge, at its vertical middle. For example,
            // a tab at GlobalX 0, width 40 on a 768-pixel-high screen gives (0 + 40 - 4) * 768 /
            // 1000 = 27.648, which truncates to 27.
            game.Mouse(System.Windows.Forms.MouseButtons.None, game.Get(() => (int)((tab.GlobalX + tab.Width - 4) * GameSettings.GFXSetting.Height / 1000f)),
                game.Get(() => (int)((tab.GlobalY + tab.Height / 2) * GameSettings.GFXSetting.Height / 1000f)));
            // The test waits until the news panel's X reaches -10, its slid-in position, before
            // the tab is clicked.
            game.Until(() => RunningGame.Field<Panel>(frame, "news").X == -10);
            game.Click(RunningGame.Field<Button>(frame, "btnNews"));
            Window news = Window<Window>(WindowTypes.news);
            Assert.True(game.Get(() => news.Visible));
            game.Click(RunningGame.Field<Button>(news, "btnStory"));
            Window stories = Window<Window>(WindowTypes.storyWindow);
            Assert.True(game.Get(() => stories.Visible));
            Close(stories);
        }

        [Fact]
        public void InGameMenuOpensWithEscapeAndResumes()
        {
            AtCapital();
            game.Press(Keys.Escape);
            Window menu = Window<Window>(WindowTypes.inGameMenu);
            Assert.True(game.Get(() => menu.Visible));
            // Resume hides the menu itself, so Close is not used here.
            game.Click(RunningGame.Field<Button>(menu, "btnResumeGame"));
            Assert.False(game.Get(() => menu.Visible));
        }
    

        [Fact]
        public void EmpireWindowChangesTheGovernment()
        {
            AtCapital();
            game.Press(Keys.F2);
            Window empire = Window<Window>(WindowTypes.empirescreen);
            Assert.True(game.Get(() => empire.Visible));
            // The first government button whose Data differs from the current government is
            // picked, so the click must cause a real change. First throws if every button shows
            // the current government.
            Button other = game.Get(() => RunningGame.Field<List<Button>>(empire, "governmentButtons")
                .First(b => (Governments)b.Data != modInitiate.CurrentPlayer.Government.currentGovernment));
            game.Click(other);
            Assert.Equal((Governments)other.Data, game.Get(() => modInitiate.CurrentPlayer.Government.currentGovernment));
            Close(empire);
        }
    

        [Fact]
        public void SystemOverviewAndLeadersWindowsListTheEmpire()
        {
            AtCapital();
            game.Press(Keys.F1);
            Window systems = Window<Window>(WindowTypes.systemOverview);
            // The planet list must have exactly one row per owned system.
            Assert.Equal(game.Get(() => modInitiate.CurrentPlayer.OwnedSystems.Count), game.Get(() => RunningGame.Field<ListBox>(systems, "planetList").Items.Count));
            Close(systems);
            game.Press(Keys.F3);
            Window leaders = Window<Window>(WindowTypes.leaders);
            // The same one-row-per-item check is made for leaders.
            Assert.Equal(game.Get(() => modInitiate.CurrentPlayer.Leaders.Count), game.Get(() => RunningGame.Field<ListBox>(leaders, "leaderListBox").Items.Count));
            Close(leaders);
        }
    }
}
