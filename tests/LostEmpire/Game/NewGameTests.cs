/*
 * Drives new games from the main menu as a player would, and then checks the game's state. Each
 * step is sent to the game's thread through game's Click, Do, Get and Until, so the game's data is
 * only read between two frames. QuickGame and the Starmap property are shared with the other
 * GameTests methods: QuickGame clicks through the new-game window and the galaxy selection, and
 * returns once the starmap state is current. The custom-game test sorts the galaxy list and sets
 * each opponent row's type before it starts; the tutorial test needs one front-menu click.
 */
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

namespace Tests.LostEmpire.GamePlay
{
    // New games from the main menu, each through the galaxy selection to the starmap; the turn.
    public partial class GameTests
    {
        /// <summary>
        /// Reading this property also waits, one frame per check and up to Until's 60-second
        /// default, for the starmap state to be current; tests call Starmap.ToString() only for
        /// that wait.
        /// </summary>
        NewStarmap Starmap
        {
            get
            {
                game.Until(() => game.Framework.GameStateManager.GetCurrentState() is NewStarmap);
                return (NewStarmap)game.State;
            }
        }

        /// <summary>A quick game: new game, the galaxy chosen in the galaxy selection, start.</summary>
        NewStarmap QuickGame()
        {
            StartNewGameWindow window = MenuWindow<StartNewGameWindow>("startNewGameWindow");
            GalaxySelection selection = MenuWindow<GalaxySelection>("galaxySelectionWindow");
            game.Click(MenuWindow<FrontMenu>("frontMenu").StartNewGame);
            // A name of this run's own: its saves are its own in the user's folder.
            game.Do(() => RunningGame.Field<TextBox>(window, "txtName").Text = "Tester" + System.Diagnostics.Process.GetCurrentProcess().Id);
            game.Click(RunningGame.Field<Button>(window, "btnChooseGalaxy"));
            // Each Click first waits up to 10 seconds for the gadget and all its parents to be
            // visible, then sends a move, a press and a release two frames apart; the asserts
            // check which window shows afterwards.
            Assert.True(game.Get(() => selection.Visible));
            game.Click(RunningGame.Field<Button>(selection, "btnAccept"));
            // Accept must hide the selection and leave the new-game window showing, or btnStart
            // below could not be clicked.
            Assert.True(game.Get(() => window.Visible && !selection.Visible));
            game.Click(RunningGame.Field<Button>(window, "btnStart"));
            return Starmap;
        }

        [Fact]
        public void QuickGameReachesTheStarmapAndEndsATurnWithTheComputerPlayers()
        {
            QuickGame();
            Assert.True(game.Get(() => modInitiate.GameCreated));
            // The quick game expects six active players, five of them AI, which leaves one player
            // who is not AI.
            Assert.Equal(6, game.Get(() => modInitiate.ActivePlayers.Count));
            Assert.Equal(5, game.Get(() => modInitiate.ActivePlayers.Values.Count(p => p.Active == PlayerType.AI)));
            Assert.True(game.Get(() => GameData.windowManager.getWindow(WindowTypes.scores).Visible));
            int turn = game.Get(() => modInitiate.TurnNo);
            Interface hud = (Interface)game.Get(() => GameData.windowManager.getWindow(WindowTypes.interfacescreen));
            game.Click(RunningGame.Field<Button>(hud, "btnTurn"));
            // TurnNo is given 120 seconds, twice Until's default; calculatingTurn is awaited after
            // it, so the test ends only when the turn's calculation has finished.
            game.Until(() => modInitiate.TurnNo == turn + 1, 120);
            game.Until(() => !RunningGame.Field<bool>(game.State, "calculatingTurn"));
        }
    

        [Fact]
        public void CustomGameStartsWithTheChosenOpponentsAndVictoryConditions()
        {
            CustomGameWindow window = MenuWindow<CustomGameWindow>("customGame");
            GalaxySelection selection = MenuWindow<GalaxySelection>("galaxySelectionWindow");
            game.Click(MenuWindow<FrontMenu>("frontMenu").CustomGame);
            game.Click(RunningGame.Field<Button>(window, "btnChooseGalaxy"));
            // The galaxies sorted by name, and the first, the crowded one (nine opponents), chosen by a click on its row.
            game.Click(RunningGame.Field<Button>(selection, "buttonName"));
            ListBox galaxies = RunningGame.Field<ListBox>(selection, "listBox");
            // Items[0] is read after the sort, inside Get, so the row is taken on the game's
            // thread.
            Gadget crowded = game.Get(() => galaxies.Items[0]);
            game.Click(crowded);
            // The click must select the row, so that the accept below uses this galaxy.
            Assert.Same(crowded, game.Get(() => galaxies.SelectedItem));
            game.Click(RunningGame.Field<Button>(selection, "btnAccept"));
            Assert.True(game.Get(() => window.Visible));
            // Domination off; the first opponent hard, the second slot closed, the last four (closed at first) easy,
            // set with the list scrolled to its end as a player scrolls to them.
            game.Click(RunningGame.Field<CheckBox>(window, "chkVictoryCondition1"));
            ListBox players = RunningGame.Field<ListBox>(window, "lstPlayers");
            // Scroll = 1 moves the list to its end; two frames pass before the rows are set.
            game.Do(() => players.Scroll = 1);
            game.Frames(2);
            game.Do(() =>
            {
                // Rows are taken by index from Items, not by their place on screen: row 0 hard,
                // row 1 closed, rows 5 to 8 easy, and rows 2 to 4 keep their default.
                Pick(players.Items[0], PlayerStartupInfo.PlayerType.AIHard);
                Pick(players.Items[1], PlayerStartupInfo.PlayerType.Closed);
                for (int i = 5; i < 9; i++)
                    Pick(players.Items[i], PlayerStartupInfo.PlayerType.AIEasy);
            });
            game.Click(RunningGame.Field<Button>(window, "btnStartNewGame"));
            Starmap.ToString();
            // Nine opponent rows with one closed leave eight AI players, and the four rows set
            // easy give the four easy ones.
            Assert.Equal(8, game.Get(() => modInitiate.ActivePlayers.Values.Count(p => p.Active == PlayerType.AI)));
            Assert.Equal(4, game.Get(() => modInitiate.ActivePlayers.Values.Count(p => p.Active == PlayerType.AI && p.Difficulty == Difficulties.Easy)));
            // players[1] is expected to be the opponent of row 0, the one set hard.
            Assert.Equal(Difficulties.Hard, game.Get(() => modInitiate.players[1].Difficulty));
            // The click on chkVictoryCondition1 turned Domination off; Elimination is expected to
            // have stayed on.
            Assert.False(game.Get(() => modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Domination]));
            Assert.True(game.Get(() => modInitiate.VictoryConditionManager.GetVictoryConditions()[VictoryCondition.Elimination]));
        }

        /// <summary>Chooses an opponent row's player type in its drop-down.</summary>
        static void Pick(Gadget row, PlayerStartupInfo.PlayerType type)
        {
            // First throws if the row has no drop-down of that name, or if no item carries the
            // type.
            DropDown dropDown = (DropDown)row.Children.First(c => c.Name == "ddPlayerListElement_Difficulty");
            // SelectedItem is set directly, without clicks, so Pick must run on the game's thread,
            // inside game.Do.
            dropDown.SelectedItem = dropDown.Items.First(i => (PlayerStartupInfo.PlayerType)i.Data == type);
        }

        [Fact]
        public void TutorialGameStartsAgainstTheHordeWithTheTutorialOn()
        {
            game.Click(MenuWindow<FrontMenu>("frontMenu").Tutorial);
            // Read only for the wait until the starmap is current.
            Starmap.ToString();
            // The array is compared in order: the human player first, then the Horde, as
            // ActivePlayers.Values enumerates them.
            Assert.Equal(new[] { Race.Human, Race.Horde }, game.Get(() => modInitiate.ActivePlayers.Values.Select(p => p.Race).ToArray()));
            Assert.True(game.Get(() => GameData.tutorialManager.TutorialMode));
            Assert.True(game.Get(() => GameData.windowManager.getWindow(WindowTypes.tutorial).Visible));
        }
    }
}
