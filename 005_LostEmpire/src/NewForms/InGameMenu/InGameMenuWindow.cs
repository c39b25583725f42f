/*
 * Builds the in-game menu window from its layout file, fills the button captions from the language
 * sheet and wires four buttons to their actions. Resume hides the menu, options and load/save open
 * other windows through OpenNewWindow, and exit raises a back-to-main-menu request through the
 * game events manager. The frame is centered once, during construction.
 */
using System.Linq;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using ExcelLoader;
using GameUI;
using LostEmpire.GameLogic;


namespace LostEmpire.NewForms.InGameMenu
{
    class InGameMenuWindow : Window
    {
        private GameUI.Image frame;
        private GameUI.Button btnResumeGame;
        private GameUI.Button btnLoadSave;
        private GameUI.Button btnExitGame;
        private GameUI.Button btnOptions;

        /// <summary>
        /// Must run before LoadLanguage and the handler registration, since both dereference these
        /// fields.
        /// </summary>
        private void ReadControls()
        {
            frame = (GameUI.Image)controls["frame"];

            btnResumeGame = (GameUI.Button)controls["btnResumeGame"];
            btnLoadSave = (GameUI.Button)controls["btnLoadSave"];
            btnExitGame = (GameUI.Button)controls["btnExitGame"];
            btnOptions = (GameUI.Button)controls["btnOptions"];
        }

        public override string GadgetAdressPrefix
        {
            get { return "InGameMenu"; }
        }




        public InGameMenuWindow(Player player, GameUI.Gui gui)
            : base(player, gui, @"Configuration\Interface\InGameMenu.xml")
        {
            //get controls from gui to connect events.
            ReadControls();

            //load language
            LoadLanguage();

            //register for click-event
            btnResumeGame.Released += new GameUI.Gadget.Event(btnResumeGame_Released);
            btnLoadSave.Released += new GameUI.Gadget.Event(btnLoadSave_Released);
            btnOptions.Released += new GameUI.Gadget.Event(btnOptions_Released);
            btnExitGame.Released += new GameUI.Gadget.Event(btnExitGame_Released);

            //center window
            frame.X = gui.ScreenWidth / 2 - frame.Width / 2;
            // The position is computed only here; nothing else in this class moves the frame
            // afterwards.
            frame.Y = gui.ScreenHeight / 2 - frame.Height / 2;

        }


        /// <summary>
        /// loads the texts for buttons
        /// </summary>
        private void LoadLanguage()
        {
            // Captions are indexed by language and key in the sheet's Buttons section and read
            // once, so a later language change does not re-caption these buttons through this
            // class.
            Sheet sheet = GameData.FormSheets["LANG_INGAMEMENU"];
            //text on button 1 of menu 
            btnResumeGame.Text = sheet.Sections["Buttons"][GameData.Language, "ResumeGame"];

            //text on button 2 of menu 
            btnOptions.Text = sheet.Sections["Buttons"][GameData.Language, "Options"];

            //text on button 3 of menu 
            btnLoadSave.Text = sheet.Sections["Buttons"][GameData.Language, "LoadSave"];


            //text on button 4 of menu 
            btnExitGame.Text = sheet.Sections["Buttons"][GameData.Language, "ExitGame"];
        }

        void btnOptions_Released(GameUI.Gadget source, float x, float y)
        {
            OpenNewWindow(WindowTypes.optionsWindow,null);
        }



        void btnExitGame_Released(GameUI.Gadget source, float x, float y)
        {
            // Exit does not close this window; it raises the request with a null argument and
            // leaves the handling to the event's listeners.
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_backToMainMenu, null);
        }

        void btnLoadSave_Released(GameUI.Gadget source, float x, float y)
        {
            OpenNewWindow(WindowTypes.loadSaveWindow,null);
        }

        
        void btnResumeGame_Released(GameUI.Gadget source, float x, float y)
        {
            // Only hides the window; the window object and its handlers stay in place, so it can
            // be shown again.
            Visible = false;
        }
    }
}
