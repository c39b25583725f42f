/*
 * Builds the main-menu window from a layout file, binds its named controls, labels the buttons
 * from a language sheet and centres the button panel on screen. The constructor runs these steps
 * in order. ReadControls must come before the language step and PositionMenu, because both write
 * to the button fields it fills. The buttons are exposed through read-only properties so other
 * code can attach handlers. The ship editor and battle view buttons are kept hidden.
 */
using System.Collections.Generic;
using GameUI;
using ExcelLoader;

using Microsoft.DirectX.Direct3D;


namespace LostEmpire.NewForms.MainMenu
{
    class FrontMenu : Window
    {
        Image image;
        Panel panel;
        Button btnNewGame;
        Button btnMultiplayer;
        Button btnLoadGame;
        Button btnCustomGame;
        Button btnGameOptions;
        Button btnIntro;
        Button btnExitGame;
        Button btnBattleView;
        Button btnShipEditor;
        Button btnTutorial;
        Button btnCredits;

        /// <summary>
        /// Sheet holding the translated texts; FrontMenu_loadLanguage reads from it.
        /// </summary>
        Sheet languageSheet;

        /// <summary>
        /// Casts each entry of the window's controls collection, looked up by name. A missing key
        /// or a control of another type fails here, so these names must match the layout file.
        /// </summary>
        private void ReadControls()
        {
            image = (Image)controls["Image"];
            panel = (Panel)controls["Panel"];
            btnNewGame = (Button)controls["btnNewGame"];
            btnMultiplayer = (Button)controls["btnMultiplayer"];
            btnLoadGame = (Button)controls["btnLoadGame"];
            btnCustomGame = (Button)controls["btnCustomGame"];
            btnGameOptions = (Button)controls["btnGameOptions"];
            btnIntro = (Button)controls["btnIntro"];
            btnExitGame = (Button)controls["btnExitGame"];
            btnBattleView = (Button)controls["btnBattleView"];
            btnShipEditor = (Button)controls["btnShipEditor"];
            btnTutorial = (Button)controls["btnTutorial"];
            btnCredits = (Button)controls["btnCredits"];
        }

        /// <summary>
        /// Captions come from the "buttons" section and tooltips from the "Tooltips" section, using
        /// the same key for each button, e.g. StartNewGame. Every key must exist in the sheet for
        /// the given language or the lookup throws. The ship editor and battle view buttons get
        /// neither caption nor tooltip.
        /// </summary>
        void FrontMenu_loadLanguage(string data)
        {
            Dictionary<string, SheetSectionLanguage> sectionListLanguage = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);

            Dictionary<string, string> guiList = sectionListLanguage["buttons"].LanguageList;

            
            btnNewGame.Text = guiList["StartNewGame"];
            btnTutorial.Text = guiList["Tutorial"];
            btnMultiplayer.Text = guiList["Multiplayer"];
            btnLoadGame.Text = guiList["LoadGame"];
            btnCustomGame.Text = guiList["CustomGame"];
            btnGameOptions.Text = guiList["GameOptions"];
            btnIntro.Text = guiList["Intro"];
            btnExitGame.Text = guiList["ExitGame"];
            btnCredits.Text = guiList["Credits"];

            guiList = sectionListLanguage["Tooltips"].LanguageList;


            btnNewGame.ToolTip = guiList["StartNewGame"];
            btnTutorial.ToolTip = guiList["Tutorial"];
            btnMultiplayer.ToolTip = guiList["Multiplayer"];
            btnLoadGame.ToolTip = guiList["LoadGame"];
            btnCustomGame.ToolTip = guiList["CustomGame"];
            btnGameOptions.ToolTip = guiList["GameOptions"];
            btnIntro.ToolTip = guiList["Intro"];
            btnCredits.ToolTip = guiList["Credits"];
            btnExitGame.ToolTip = guiList["ExitGame"];
        }

        public FrontMenu(Gui gui, string fileMenu, Sheet languageSheet)
            : base(null,gui, fileMenu)
        {
            this.languageSheet = languageSheet;
            ReadControls();
            // Uses whatever language GameData.Language holds at construction time.
            FrontMenu_loadLanguage(GameData.Language);
            PositionMenu();
            Visible = false;
        }

        public void SetBackground(Texture texture)
        {
            image.SetDesign(texture);
        }

        public Button StartNewGame
        {
            get { return btnNewGame; }
        }

        public Button Credits
        {
            get { return btnCredits; }
        }

        public Button Tutorial
        {
            get { return btnTutorial; }
        }

        public Button MultiPlayer
        {
            get { return btnMultiplayer; }
        }

        public Button LoadGame
        {
            get { return btnLoadGame; }
        }

        public Button CustomGame
        {
            get { return btnCustomGame; }
        }

        public Button GameOptions
        {
            get { return btnGameOptions; }
        }

        public Button Intro
        {
            get { return btnIntro; }
        }

        public Button Exit
        {
            get { return btnExitGame; }
        }

        public Button ShipEditor
        {
            get { return btnShipEditor; }
        }

        public Button BattleView
        {
            get { return btnBattleView; }
        }

        /// <summary>
        /// Centres the panel on screen. For example, on a 1920×1080 screen a 400×300 panel goes to
        /// X = 960 − 200 = 760 and Y = 540 − 150 = 390. The background image is stretched to the
        /// full screen size.
        /// </summary>
        public void PositionMenu()
        {
            panel.X = gui.ScreenWidth / 2f - panel.Width / 2f;
            panel.Y = gui.ScreenHeight / 2f - panel.Height / 2f;

            image.Width = gui.ScreenWidth;
            image.Height = gui.ScreenHeight;

            // These two buttons are hidden again on every call, so repositioning never makes them
            // visible.
            btnShipEditor.Visible = false;
            btnBattleView.Visible = false;
        }

        public override string GadgetAdressPrefix
        {
            get { return "FrontMenu"; }
        } 
    }
}
