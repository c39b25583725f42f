/*
 * Lists the save files found in the game's save folder and lets the player save over one, save to
 * a new file, delete one or load one. Each time the window is shown the list is rebuilt: every
 * .sav file's description is read, the entries are sorted newest first, and each becomes a clone
 * of a hidden template image. Each row's Data holds the file path, which the save, delete and load
 * handlers later read from the selected row. Which buttons are enabled depends on the current
 * selection and on whether a game is running (modInitiate.GameCreated). A load hides the window
 * and passes the loaded game to handlers registered through RequestLoadGame.
 */
using System;
using System.Collections.Generic;
using GameUI;

using LostEmpire.LoadSave;
using LostEmpire.NewForms.Dialog;
using ExcelLoader;

using System.IO;
using System.Configuration;

namespace LostEmpire.NewForms
{
    class LoadMenu : Window
    {
        #region Members
        /// <summary>
        /// Backing delegate for RequestLoadGame; btnLoadGame_Released invokes it directly with the
        /// result of LoadSaveGame.Load.
        /// </summary>
        private LoadGame            requestLoadGame;

        #region Loaded Language Strings

        /// <summary>
        /// Taken from GameData.FormSheets under "LANG_LOADINGSCREEN" in the constructor;
        /// LoadMenuLanguage splits it into sections.
        /// </summary>
        private Sheet               LanguageSheet;

        #endregion
        #endregion

        #region Eventmembers
        /// <summary>
        /// The explicit add and remove only forward to the private delegate, so all subscribers are
        /// combined in requestLoadGame.
        /// </summary>
        public event LoadGame RequestLoadGame
        {
            add
            {
                requestLoadGame += value;
            }
            remove
            {
                requestLoadGame -= value;
            }
        }
        #endregion

        #region LanguageStuff

        /// <summary>
        /// Splits the language sheet into named sections for the language given by data, then
        /// copies the "labels", "buttons" and "dialog" texts onto the controls and the
        /// delete-dialog strings. ReadControls must already have filled the control fields, and
        /// every key used here must exist in its section or the dictionary lookup throws.
        /// </summary>
        private void LoadMenuLanguage(string data)
        {
            Dictionary<string, SheetSectionLanguage> sheets = SheetSectionLanguage.LoadAllSectionsLanguage(this.LanguageSheet, data);
            Dictionary<string, string> text;

            text = sheets["labels"].LanguageList;

            lblPlayerName.Text = text["PlayerName"];
            lblTurn.Text = text["Year"];
            lblRace.Text = text["Race"];
            lblGalaxyType.Text = text["GalaxyName"];
            lblDate.Text = text["Date"];

            this.windowTitle.Text = text["Title"];

            text = sheets["buttons"].LanguageList;

            btnNewSaveGame.Text = text["NewSaveGame"];
            btnSaveGame.Text = text["SaveGame"];
            btnLoadGame.Text = text["LoadGame"];
            btnDeleteGame.Text = text["DeleteGame"];
            closeButton.Text = text["Close"];

            
            text = sheets["dialog"].LanguageList;

            // These two texts are kept in fields rather than shown now, because the delete
            // confirmation dialog is built only when btnDeleteGame_Released runs.
            deleteText = text["Delete"];
            deleteConfirmationText = text["Confirmation"];
        }

        /// <summary>
        /// Title and message of the delete confirmation dialog, filled by LoadMenuLanguage.
        /// </summary>
        string deleteText, deleteConfirmationText;
        #endregion


        #region Constructor
        /// <summary>
        /// The layout comes from the LoadMenu.xml interface file, and the owner passed to the base
        /// is null.
        /// </summary>
        public LoadMenu(Gui gui)
            : base(null, gui, "Configuration\\Interface\\LoadMenu.xml")
        {

            sheetData = GameData.FormSheets;
            this.LanguageSheet = sheetData["LANG_LOADINGSCREEN"];

            // Must run before LoadMenuLanguage and the event wiring below, because both use the
            // control fields it fills.
            ReadControls();



            LoadMenuLanguage(GameData.Language);

            //Button Actions
			btnLoadGame.Released += new Gadget.Event(btnLoadGame_Released);
			btnSaveGame.Released += new Gadget.Event(btnSaveGame_Released);
			btnNewSaveGame.Released += new Gadget.Event(btnNewSaveGame_Released);
			btnDeleteGame.Released += new Gadget.Event(btnDeleteGame_Released);
            closeButton.Released += new Gadget.Event(closeButton_Released);
            //ScrollList
			lbSaveGames.Changed += new Gadget.Event(lbSaveGames_Changed);
            //Custom events
			this.WindowShown += new WindowEventWithSender(LoadMenu_WindowShown);

            // The template row stays hidden; UpdateSavedGames shows only its clones.
            image.Visible = false;

            // The two save buttons start enabled only while a game exists. Load and Delete are set
            // later by UpdateSavedGames and lbSaveGames_Changed.
            if (modInitiate.GameCreated)
            {
                this.btnNewSaveGame.Enabled = true;
                this.btnSaveGame.Enabled = true;
            }
            else
            {
                this.btnNewSaveGame.Enabled = false;
                this.btnSaveGame.Enabled = false;
            }
			lbSaveGames.ItemsShowed = 0;
        }

        #endregion


        #region Reaction on buttons

        /// <summary>
        /// Asks for confirmation only when a row is selected. A different dialog instance is used
        /// in the main menu (no game running) than in game, and the answer goes to DeleteCallback.
        /// </summary>
        void btnDeleteGame_Released(Gadget source, float x, float y)
        {
            if (this.lbSaveGames.Items.Count > 0 && this.lbSaveGames.SelectedIndex >= 0)
            {
                 if (!modInitiate.GameCreated)
                 {
                     DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow(deleteText, deleteConfirmationText, DialogWindow.dialogButtons.yesNo, DeleteCallback);
                 }
                 else
                 {
                     DialogWindow.getInstance(DialogWindow.instanceType.inGame).showDialogWindow(deleteText, deleteConfirmationText, DialogWindow.dialogButtons.yesNo, DeleteCallback);
                 }
            }
        }

        /// <summary>
        /// On yes, deletes the file whose path is stored in the selected row's Data and rebuilds
        /// the list so the row disappears; any other answer leaves the files unchanged.
        /// </summary>
        void DeleteCallback(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                File.Delete((string)this.lbSaveGames.SelectedItem.Data);
                UpdateSavedGames();
            }

        }


        void lbSaveGames_Changed(Gadget source, float x, float y)
        {
            // guckt ob was ausgewählt worden ist wenn ja werden die anderen funktionen an gemacht
            if (this.lbSaveGames.Items.Count > 0 && this.lbSaveGames.SelectedIndex >= 0)
            {
                // Save stays disabled without a running game, because there would be nothing to
                // write.
                if (modInitiate.GameCreated)
                {
                    this.btnLoadGame.Enabled = true;
                    this.btnSaveGame.Enabled = true;
                }
                else
                {
                    this.btnLoadGame.Enabled = true;
                    this.btnSaveGame.Enabled = false;
                }
                this.btnDeleteGame.Enabled = true;
            }
            else
            {
                this.btnLoadGame.Enabled = false;
                this.btnSaveGame.Enabled = false;
                this.btnDeleteGame.Enabled = false;
            }
        }

        void btnNewSaveGame_Released(Gadget source, float x, float y)
        {
            // The file name is made from the player name, race and turn. For example, player
            // "Nova" of race Human in turn 12 gives "Nova - Human - 12.sav" in the save folder, so
            // saving again in the same turn yields the same path.
            SaveGame(GameData.getApplicationSaveGameFolder() + modInitiate.CurrentPlayer.Name + " - " + modInitiate.CurrentPlayer.Race.ToString() + " - " + modInitiate.TurnNo + ".sav");
        }

        void btnSaveGame_Released(Gadget source, float x, float y)
        {
            // Writes to the path stored in the selected row; this button is enabled only with a
            // selection while a game is running.
            SaveGame((string)this.lbSaveGames.SelectedItem.Data);
        }

        /// <summary>
        /// A save that fails (a name the file system refuses, a full disk) is reported in the
        /// in-game dialog with the system's message, and the game goes on.
        /// </summary>
        void SaveGame(string file)
        {
            try
            {
                LoadSaveGame.Save(file, false);
            }
            catch (Exception ex)
            {
                DialogWindow.getInstance(DialogWindow.instanceType.inGame).showDialogWindow(btnSaveGame.Text, ex.Message, DialogWindow.dialogButtons.ok, null);
            }
            // Runs whether or not the save succeeded, so the list shows whatever files are now in
            // the folder.
            UpdateSavedGames();
        }

        void closeButton_Released(Gadget source, float x, float y)
        {
            // Only hides the window; the list is rebuilt the next time it is shown.
            Visible = false;
        }

        void LoadMenu_WindowShown(Window sender)
        {
                // Rebuilding on every show picks up files added or removed since the window was
                // last open.
                UpdateSavedGames();
        }

        /// <summary>
        /// Rebuilds the rows from the save folder and then sets the button states; it is called
        /// when the window is shown and after every save or delete.
        /// </summary>
        void UpdateSavedGames()
        {
           
                this.lbSaveGames.ClearItems();

                List<SaveGameInfo> games = new List<SaveGameInfo>();
               
                // Only files ending in .sav are listed. Each description read by
                // LoadSaveGame.LoadDescription is tagged with its path so its row can point back
                // to the file.
                foreach (string file in Directory.GetFiles( GameData.getApplicationSaveGameFolder(), "*.sav"))
                {
                    games.Add(LoadSaveGame.LoadDescription(file));
                    games[games.Count - 1].File = file;
                }
             
                // SortSaveGames compares b with a, so the list runs by Date in descending order:
                // today's save comes before yesterday's.
                games.Sort(this.SortSaveGames);
                

              
                foreach (SaveGameInfo game in games)
                {
                   
                    // Each row is a copy of the hidden template, so its child labels keep the
                    // layout from the XML file.
                    Image image = (Image) this.image.Clone();
                   
                    image.Visible = true;
                    image.SetStateColors(new GameUI.Color(28, 32, 66, 255), new GameUI.Color(53, 91, 120, 255), new GameUI.Color(53, 91, 120, 255), new GameUI.Color(0,0,0,255));
                    foreach (Gadget gadget in image.Children)
                    {
                        switch (gadget.Name)
                        {
                            case "lblElemPlayer":
                                (gadget as Label).Text =  game.PlayerName;
                                break;
                            case "lblElemTurn":
                                (gadget as Label).Text =  game.Year;
                                break;
                            case "lblElemRace":
                                (gadget as Label).Text =  game.Race;
                                break;
                            case "lblElemGalaxy":
                                (gadget as Label).Text =  game.GalaxyType;
                                break;
                            // Any child with another name, such as lblElemData, receives the save
                            // date.
                            default:
                                (gadget as Label).Text = game.Date.ToString();
                                break;
                        }
                    }

                    // The file path travels with the row; delete, save and load read it back
                    // through SelectedItem.Data.
                    image.Data = game.File;
                    this.lbSaveGames.AddItem(image);

                }

                
                // wenn eintrag in der liste ist wird der erste automatisch markiert
                if (this.lbSaveGames.Items.Count > 0  && modInitiate.GameCreated == false)
                {
                    this.lbSaveGames.SelectedIndex = 0;
                    this.btnLoadGame.Enabled = true;
                    this.btnDeleteGame.Enabled = true;

                    if (modInitiate.GameCreated)
                    {
                        this.btnSaveGame.Enabled = true;
                    }
                    else
                    {
                        this.btnSaveGame.Enabled = false;
                    }

                }
                else
                {
                    // This branch is also reached when rows exist but a game is running. In that
                    // case Load, Save and Delete stay off until the player picks a row and
                    // lbSaveGames_Changed enables them.
                    this.btnLoadGame.Enabled = false;
                    this.btnSaveGame.Enabled = false;
                    this.btnDeleteGame.Enabled = false;
                }

               
           
          

        }

        /// <summary>
        /// Comparison for List.Sort that puts the newest save first by swapping the operands.
        /// </summary>
        private int SortSaveGames(SaveGameInfo a, SaveGameInfo b)
        {
            return b.Date.CompareTo(a.Date);
        }

        void btnLoadGame_Released(Gadget source, float x, float y)
        {
            // A selection is required. The window is hidden before the load runs, and the loaded
            // game is passed to the RequestLoadGame handlers.
            if (this.lbSaveGames.SelectedIndex >= 0)
            {
                Visible = false;
                requestLoadGame(LoadSaveGame.Load((string)this.lbSaveGames.SelectedItem.Data));
            }

        }

        #endregion

        public override string GadgetAdressPrefix
        {
            get 
            {
                // Prefix used for this window's gadget addresses.
                return "LoadMenu";
            }
        }

        #region Member for the xml loading
     
        /// <summary>
        /// Fetches each control by the name given in LoadMenu.xml and casts it to its type; a
        /// missing name or a different type in the layout throws here, inside the constructor.
        /// </summary>
        private void ReadControls()
        {
            panel = (GameUI.Panel)controls["Panel"];
            frame = (GameUI.Frame)controls["Frame"];
            lbSaveGames = (GameUI.ListBox)controls["lbSaveGames"];
            image = (GameUI.Image)controls["Image"];
            lblElemPlayer = (GameUI.Label)controls["lblElemPlayer"];
            lblElemTurn = (GameUI.Label)controls["lblElemTurn"];
            lblElemRace = (GameUI.Label)controls["lblElemRace"];
            lblElemData = (GameUI.Label)controls["lblElemData"];
            lblElemGalaxy = (GameUI.Label)controls["lblElemGalaxy"];
            btnNewSaveGame = (GameUI.Button)controls["btnNewSaveGame"];
            btnLoadGame = (GameUI.Button)controls["btnLoadGame"];
            btnSaveGame = (GameUI.Button)controls["btnSaveGame"];
            lblPlayerName = (GameUI.Label)controls["lblPlayerName"];
            lblTurn = (GameUI.Label)controls["lblTurn"];
            lblRace = (GameUI.Label)controls["lblRace"];
            lblDate = (GameUI.Label)controls["lblDate"];
            lblGalaxyType = (GameUI.Label)controls["lblGalaxyType"];
            btnDeleteGame = (GameUI.Button)controls["btnDeleteGame"];
            closeButton = (GameUI.Button)controls["closeButton"];
            windowTitle = (GameUI.Label)controls["windowTitle"];
           
        }

        private GameUI.Panel            panel;
        private GameUI.Frame            frame;
        private GameUI.ListBox          lbSaveGames;
        private GameUI.Image            image;
        private GameUI.Label            lblElemPlayer;
        private GameUI.Label            lblElemTurn;
        private GameUI.Label            lblElemRace;
        private GameUI.Label            lblElemData;
        private GameUI.Label            lblElemGalaxy;
        private GameUI.Button           btnNewSaveGame;
        private GameUI.Button           btnLoadGame;
        private GameUI.Button           btnSaveGame;
        private GameUI.Label            lblPlayerName;
        private GameUI.Label            lblTurn;
        private GameUI.Label            lblRace;
        private GameUI.Label            lblDate;
        private GameUI.Label            lblGalaxyType;
        private GameUI.Button           btnDeleteGame;
        private GameUI.Button           closeButton;
        private GameUI.Label            windowTitle;


        /// <summary>
        /// Set from GameData.FormSheets in the constructor and used there only to pick the language
        /// sheet.
        /// </summary>
        private Dictionary<string, Sheet> sheetData;
        #endregion
    }
}
