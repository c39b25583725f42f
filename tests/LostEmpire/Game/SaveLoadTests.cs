/*
 * Saves games from the in-game menu, loads them there and from the main menu's load window, and
 * deletes them there, checking both the files on disk and the rows of the save list.
 * SaveFromTheInGameMenu builds the file name the game is expected to use from the save folder, the
 * player's name and race and the turn number. It deletes any old file of that name, saves, and
 * returns the path. The tests then load that path back through Pick and btnLoadGame and delete it
 * at their end. EndTurn waits both for the turn number to rise and for the starmap's
 * calculatingTurn flag to clear, so a test can play on after it.
 */
using System.IO;
using System.Linq;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic.Contact;
using LostEmpire.GameLogic.Missions;
using LostEmpire.NewForms;
using LostEmpire.NewForms.Contact;
using LostEmpire.NewForms.Dialog;
using LostEmpire.NewForms.InGameMenu;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.MainMenu;
using Xunit;

namespace Tests.LostEmpire.GamePlay
{
    // Saving a game from the in-game menu; loading it there and from the main menu; deleting it.
    public partial class GameTests
    {
        /// <summary>Saves the running game as a new save from the in-game menu; gives back its file.</summary>
        string SaveFromTheInGameMenu()
        {
            // Press holds Escape down for a frame, then waits two frames after letting it go.
            game.Press(System.Windows.Forms.Keys.Escape);
            InGameMenuWindow menu = (InGameMenuWindow)game.Get(() => GameData.windowManager.getWindow(WindowTypes.inGameMenu));
            Assert.True(game.Get(() => menu.Visible), "the in-game menu is not open");
            game.Click(RunningGame.Field<Button>(menu, "btnLoadSave"));
            LoadMenu saves = (LoadMenu)game.Get(() => GameData.windowManager.getWindow(WindowTypes.loadSaveWindow));
            Assert.True(game.Get(() => saves.Visible), "the save menu is not open");
            // For a player named Tester4242 playing Human at turn 1 the name is the save folder
            // followed by "Tester4242 - Human - 1.sav"; the folder string is joined to it with no
            // separator added.
            string file = game.Get(() => GameData.getApplicationSaveGameFolder() + modInitiate.CurrentPlayer.Name + " - " + modInitiate.CurrentPlayer.Race + " - " + modInitiate.TurnNo + ".sav");
            // Deleting it first means File.Exists below can only hold if this save wrote the file,
            // not an earlier run's save of the same turn.
            File.Delete(file);
            game.Click(RunningGame.Field<Button>(saves, "btnNewSaveGame"));
            Assert.True(File.Exists(file), file);
            // Each row of the save list carries its file path as Data, which Pick also matches on.
            Assert.Contains(file, game.Get(() => RunningGame.Field<ListBox>(saves, "lbSaveGames").Items.Select(i => (string)i.Data).ToList()));
            game.Click(RunningGame.Field<Button>(saves, "closeButton"));
            return file;
        }

        /// <summary>Picks a save in a load menu's list by a click on its row.</summary>
        void Pick(LoadMenu saves, string file)
        {
            ListBox list = RunningGame.Field<ListBox>(saves, "lbSaveGames");
            // First throws if no row carries the file, and the test fails there.
            Gadget row = game.Get(() => list.Items.First(i => (string)i.Data == file));
            game.Click(row);
            Assert.Same(row, game.Get(() => list.SelectedItem));
        }

        void EndTurn()
        {
            int turn = game.Get(() => modInitiate.TurnNo);
            game.Click(RunningGame.Field<Button>(game.Get(() => GameData.windowManager.getWindow(WindowTypes.interfacescreen)), "btnTurn"));
            // Both conditions must hold in the same check, so the turn's calculation has finished
            // as well as the number having risen; 120 seconds is twice Until's default.
            game.Until(() => modInitiate.TurnNo == turn + 1 && !RunningGame.Field<bool>(game.Framework.GameStateManager.GetCurrentState(), "calculatingTurn"), 120);
        }

        /// <summary>Leaves the game for the main menu and loads a save from its load window.</summary>
        void LoadFromTheMainMenu(string file)
        {
            LoadMenu saves = MenuWindow<LoadMenu>("loadMenu");
            game.Click(MenuWindow<FrontMenu>("frontMenu").LoadGame);
            Assert.True(game.Get(() => saves.Visible));
            Pick(saves, file);
            game.Click(RunningGame.Field<Button>(saves, "btnLoadGame"));
            // Read only to wait until the loaded game's starmap is current.
            Starmap.ToString();
        }

        [Fact]
        public void SavedGameWithAnImmortalsOfferLoadsInANewGameOfTheProcessAndPlaysOn()
        {
            QuickGame();
            ContactWindow contact = MissionOffer();
            // The mission id is read from the private message fields of the contact window, so the
            // offer can be looked up again after the load.
            int id = game.Get(() => RunningGame.Field<int>(RunningGame.Field<ContactMessage>(contact, "currentMessage"), "mission"));
            string file = SaveFromTheInGameMenu();
            LoadFromTheMainMenu(file);
            // The offer is the saved one, found by its id, and the turn goes through.
            Assert.Equal(QuestStatus.BeingPresented, game.Get(() => modInitiate.MissionManager.GetMission(id, modInitiate.CurrentPlayer).Status));
            EndTurn();
            File.Delete(file);
        }

        [Fact]
        public void FleetOfALoadedGameIsSelectedByAClickOnTheMapBeforeAnyTurn()
        {
            QuickGame();
            string file = SaveFromTheInGameMenu();
            LoadFromTheMainMenu(file);
            // The capital's first fleet of the loaded game is selected by map clicks before any
            // turn has been ended.
            SelectFleet(FleetsAt(AtCapital())[0]);
            File.Delete(file);
        }

        [Fact]
        public void SavedGameLoadsFromTheInGameMenu()
        {
            QuickGame();
            int turn = game.Get(() => modInitiate.TurnNo);
            int fleets = game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Count);
            string file = SaveFromTheInGameMenu();
            EndTurn();

            // The current starmap is kept, so that the wait below needs a different NewStarmap
            // instance, the loaded one.
            NewStarmap before = Starmap;
            game.Press(System.Windows.Forms.Keys.Escape);
            game.Click(RunningGame.Field<Button>(game.Get(() => GameData.windowManager.getWindow(WindowTypes.inGameMenu)), "btnLoadSave"));
            LoadMenu saves = (LoadMenu)game.Get(() => GameData.windowManager.getWindow(WindowTypes.loadSaveWindow));
            Pick(saves, file);
            game.Click(RunningGame.Field<Button>(saves, "btnLoadGame"));
            game.Until(() => game.Framework.GameStateManager.GetCurrentState() is NewStarmap && game.Framework.GameStateManager.GetCurrentState() != before);
            // The saved turn and fleet count are expected back, even though a turn was ended after
            // saving.
            Assert.Equal(turn, game.Get(() => modInitiate.TurnNo));
            Assert.Equal(fleets, game.Get(() => modInitiate.CurrentPlayer.OwnedFleets.Count));
            File.Delete(file);
        }

        [Fact]
        public void SaveThatCannotBeWrittenIsReportedAndTheGamePlaysOn()
        {
            QuickGame();
            // A name with a slash: the save's file would lie in a folder that does not exist.
            game.Do(() => modInitiate.CurrentPlayer.Name = "Tester/" + System.Diagnostics.Process.GetCurrentProcess().Id);
            game.Press(System.Windows.Forms.Keys.Escape);
            game.Click(RunningGame.Field<Button>(game.Get(() => GameData.windowManager.getWindow(WindowTypes.inGameMenu)), "btnLoadSave"));
            LoadMenu saves = (LoadMenu)game.Get(() => GameData.windowManager.getWindow(WindowTypes.loadSaveWindow));
            game.Click(RunningGame.Field<Button>(saves, "btnNewSaveGame"));
            // The failed save is expected to show the in-game instance of the dialog; OK closes it
            // before the save window is closed.
            DialogWindow dialog = game.Get(() => DialogWindow.getInstance(DialogWindow.instanceType.inGame));
            Assert.True(game.Get(() => dialog.Visible));
            game.Click(RunningGame.Field<Button>(dialog, "btnOK"));
            game.Click(RunningGame.Field<Button>(saves, "closeButton"));
            // A normal turn after the failed save checks that the game still plays on.
            EndTurn();
        }

        [Fact]
        public void SavedGameLoadsFromTheMainMenuAndIsDeletedThere()
        {
            QuickGame();
            EndTurn();
            string file = SaveFromTheInGameMenu();
            // The turn is read after the save, so it is the turn that follows the first EndTurn.
            int turn = game.Get(() => modInitiate.TurnNo);

            LoadFromTheMainMenu(file);
            Assert.Equal(turn, game.Get(() => modInitiate.TurnNo));

            // A second visit to the main menu's load window: the save is picked again there, and
            // deleting it asks for confirmation in the main menu's dialog.
            LoadMenu saves = MenuWindow<LoadMenu>("loadMenu");
            game.Click(MenuWindow<FrontMenu>("frontMenu").LoadGame);
            Pick(saves, file);
            game.Click(RunningGame.Field<Button>(saves, "btnDeleteGame"));
            DialogWindow dialog = game.Get(() => DialogWindow.getInstance(DialogWindow.instanceType.mainmenu));
            game.Click(RunningGame.Field<Button>(dialog, "btnYes"));
            // After Yes, the file must be gone both from disk and from the rows of the list.
            Assert.False(File.Exists(file));
            Assert.DoesNotContain(file, game.Get(() => RunningGame.Field<ListBox>(saves, "lbSaveGames").Items.Select(i => (string)i.Data).ToList()));
            // Closed again: the next test clicks the front menu under it.
            game.Click(RunningGame.Field<Button>(saves, "closeButton"));
            Assert.False(game.Get(() => saves.Visible));
        }
    }
}
