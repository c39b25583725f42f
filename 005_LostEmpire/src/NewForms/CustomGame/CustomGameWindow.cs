/*
 * Sets up a custom single-player game. The window looks up its gadgets by name, fills their text
 * from two language sheets and builds nine opponent rows by cloning a hidden template row. A
 * galaxy is generated from a parameter file when the window is built and again in ShowFromMenu.
 * SetGalaxy can replace that galaxy once ChooseGalaxy has been raised, and each path refreshes the
 * universe labels and the player rows. Every time the window is shown, initWindow builds a fresh
 * GameStartSetup; race images, checkboxes and name boxes then write into it. The Start button
 * gathers the visible, non-closed rows into a SinglePlayerGameCreationInfo and passes it to
 * GameCreation, while NewColorChosen keeps the colour drop-downs apart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LostEmpire.GameLogic;
using LostEmpire.NewForms.StartNewGame;
using GameUI;
using ExcelLoader;
using Pollux.MDXEngine;
using Oblato.GalaxyGeneration;

namespace LostEmpire.NewForms.CustomGame
{
    /// <summary>
    /// Every gadget field below is filled from the inherited controls collection by ReadControls,
    /// and most methods assume that has already happened.
    /// </summary>
    class CustomGameWindow : Window
    {
        /// <summary>
        /// The handler receives the galaxy and parameters the window currently holds, so a chooser
        /// can start from the present selection.
        /// </summary>
        public delegate void ChooseGalaxyHandler(Galaxy currentGalaxy, GenerationParameters param);
        /// <summary>
        /// Raised when btnChooseGalaxy is released; SetGalaxy is the public way to hand a new
        /// galaxy and parameter pair back to this window.
        /// </summary>
        public event ChooseGalaxyHandler ChooseGalaxy;

        /// <summary>
        /// Rolling default race for the opponent rows: SetupEvents starts it at 1 and wraps it to 0
        /// after 5, so rows 0 to 8 default to races 1,2,3,4,5,0,1,2,3.
        /// </summary>
        private int raceIndex = 1;
        private int colorIndex = 0;

        /// <summary>
        /// Fallback name for the human player, used when txtName is left empty; it is loaded from
        /// the PlayerTypes language section.
        /// </summary>
        private string playerText = "";
        /// <summary>
        /// Prefix for generated opponent names, used when a row's name box is empty.
        /// </summary>
        private string aiText = "";

        private Panel panel;
        private Button btnStartNewGame;
        private Label lblHeadline;
        private Button btnClose;
        private Frame frmVictoryConditions;
        private Label lblVictoryConditions;
        private Frame frmVictoryCondition_1;
        private Label lblVictoryCondition1;
        private Label lblVictoryCondition2;
        private Label lblVictoryCondition3;
        private CheckBox chkVictoryCondition1;
        private CheckBox chkVictoryCondition2;
        private CheckBox chkVictoryCondition3;
        private Label lblVictoryCondition4;
        private CheckBox chkVictoryCondition4;
        private Frame frmVictoryCondition_2;
        private Label lblVictoryCondition5;
        private CheckBox chkVictoryCondition5;
        private Frame frmUniverse;
        private Label lblUniverse;
        private Button btnChooseGalaxy;
        private Label lblGalaxyType;
        private Label lblGalaxyName;
        private Label lblNumberOfSystems;
        private Label lblNumberOfSystemsVal;
        private Label lblMinorRaces;
        private Label lblMinorRacesVal;
        private Label lblDistanceVal;
        private Label lblDistance;
        private Frame frmRaceSelect;
        private Label lblSelectRace;
        private GameUI.Image imgRace1;
        private GameUI.Image imgRace2;
        private GameUI.Image imgRace3;
        private GameUI.Image imgRace4;
        private GameUI.Image imgRace5;
        private GameUI.Image imgRace0;
        private Frame raceSelectionFrame;
        private Frame frmRaceBonuses;
        private Label lblRace;
        private ListBox lstRaceBonuses;
        private Label lblRaceDesc;
        private Frame frameRaceDescription;
        private ListBox listBox;
        private Label lblRaceBonusDescription;
        private Frame frame;
        private TextBox txtName;
        private Label lblName;
        private DropDown ddColor;
        private Label lblColor;
        private Frame frmPlayers;
        private Label lblPlayers;
        private ListBox lstPlayers;
        private Label lblName1;
        private Label lblPlayerType;
        private Label lblRace1;
        private GameUI.Image imgPlayerListElement;
        private TextBox txtPlayerListElement_Name1;
        private DropDown ddPlayerListElement_Difficulty;
        private DropDown ddPlayerListElement_Race;
        private DropDown ddPlayerColor;
        private GameUI.Image colorImage;
  
        /// <summary>
        /// Strings specific to this window, keyed LANG_CUSTOMGAME in the sheet dictionary.
        /// </summary>
        private ExcelLoader.Sheet LanguageSheet              = null;
        /// <summary>
        /// Strings shared with the new-game screen, such as the universe and victory sections,
        /// keyed LANG_NEWGAMESHARED.
        /// </summary>
        private ExcelLoader.Sheet LanguageCommon             = null;

        /// <summary>
        /// Stays null until initWindow runs on WindowShown; the victory checkbox handlers,
        /// selectRace and updatePlayerList all write to or read from it, so they need the window to
        /// have been shown once.
        /// </summary>
        private GameStartSetup gameSetup = null;

        /// <summary>
        /// The galaxy and the parameters it was generated from are always replaced together, by
        /// InitGalaxy or SetGalaxy.
        /// </summary>
        private Galaxy currentGalaxy = null;
        private GenerationParameters currentGalaxyParameters = null;

        private GalaxyGenerator generator = null;
        private Framework framework = null;

        /// <summary>
        /// Display text for each PlayerStartupInfo.PlayerType, indexed by the enum's integer value;
        /// CustomGameWindow_loadLanguage fills one slot per enum value, so the enum must not have
        /// more than nine values.
        /// </summary>
        private String[] playerTypeStrings = new string[9];

        /// <summary>
        /// Constructor
        /// </summary>
        public CustomGameWindow(LostEmpire.GameLogic.Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData, Framework framework)
            : base(player, gui, fileMenu)
        {
            // ReadControls must run first, because setupControls and every later step dereference
            // the gadget fields it assigns.
            ReadControls();
            setupControls();

            // The dictionary indexer throws KeyNotFoundException if either sheet is absent from
            // sheetData.
            LanguageSheet = sheetData["LANG_CUSTOMGAME"];
            LanguageCommon = sheetData["LANG_NEWGAMESHARED"];

            // Loads the labels and fills playerTypeStrings, which updateGadgetsDependingOnGameMode
            // later uses to build the difficulty drop-downs.
            CustomGameWindow_loadLanguage(GameData.Language);

            btnChooseGalaxy.Released += new Gadget.Event(btnChooseGalaxy_Released);

            // Kept only so startGame can pass it to GameCreation.StartSinglePlayer.
            this.framework = framework;
            
            // The bonus description label becomes the single item of listBox;
            // lstRaceBonuses_Changed clears the list and adds it again after each text change.
            listBox.AddItem(lblRaceBonusDescription);

            lstRaceBonuses.ItemsShowed = 0;

            // The galaxy parameters must exist before the window is shown, because initWindow
            // calls updatePlayerList, which reads playerParameters from them.
            InitGalaxy();

            // Builds the nine cloned player rows; initWindow, NewColorChosen and
            // CreateSinglePlayerGameSetup all index lstPlayers.Items 0 to 8 and depend on them.
            SetupEvents();

            setupNetworkInit();
        }

        private void btnChooseGalaxy_Released(Gadget source, float x, float y)
        {
            // Passes the current pair so the listener can offer it as the starting choice.
            ChooseGalaxy(currentGalaxy, currentGalaxyParameters);
        }
    
        /// <summary>
        /// Loads galaxy parameters from the Configuration/Galaxies folder, relative to the working
        /// directory, and generates a galaxy from them. The loop ends after its first pass, so only
        /// the first file returned is read; with no files, the galaxy and parameters keep their
        /// previous values.
        /// </summary>
        public void InitGalaxy()
        {
            //Load Startup Values
            string[] galaxies = System.IO.Directory.GetFiles("Configuration/Galaxies");

            foreach (string s in galaxies)
            {
                GenerationParameters param = GenerationParameters.LoadFromXML(s);
                // Parameters are taken when the file allows more than five players or none are held
                // yet. Otherwise the previously held parameters are used for generation.
                if (param.playerParameters[0].numberOfPlayers > 5 || currentGalaxyParameters == null)
                {
                    currentGalaxyParameters = param;
                }

                // A new generator is created on each call and kept in the generator field.
                generator = new GalaxyGenerator();

                bool successfullyGenerated = false;

                // Generate is called again with the same parameters until the result reports
                // success; there is no attempt limit, so the loop ends only on a success.
                while (!successfullyGenerated)
                {
                    currentGalaxy = generator.Generate(currentGalaxyParameters, true);
                    successfullyGenerated = currentGalaxy.SuccessfullyGenerated;
                }
                break;
            }
        }
        
        /// <summary>
        /// Takes a galaxy chosen elsewhere and refreshes the universe labels and player rows to
        /// match; gameSetup must already exist, because updatePlayerList reads its player list.
        /// </summary>
        public void SetGalaxy(Galaxy galaxy, GenerationParameters param)
        {
            currentGalaxy = galaxy;
            currentGalaxyParameters = param;

            chosenGalaxyChanged();
        }

        /// <summary>
        /// Regenerates the default galaxy, refreshes the labels and rows and picks Human.
        /// selectRace writes gameSetup.chosenRace, so this relies on initWindow having created
        /// gameSetup during an earlier show.
        /// </summary>
        public void ShowFromMenu()
        {
            InitGalaxy();
            chosenGalaxyChanged();
            selectRace(Race.Human);
        }

        public override string GadgetAdressPrefix
        {
            get { return "CustomGame"; }
        }

        private void setupNetworkInit() { }


        /// <summary>
        /// The template row is hidden because it serves only as the source that SetupEvents clones
        /// into lstPlayers.
        /// </summary>
        private void setupControls()
        {
            imgPlayerListElement.Visible = false;

            btnStartNewGame.Released += new Gadget.Event(btnStartNewGame_Released);
        }

        private void SetupEvents()
        {
            // Both counters are reset so each call assigns default races and colours from the same
            // starting point.
            raceIndex = 1;
            colorIndex = 0;

            // The order of this array matches the races array below and the imgRaceN_Click
            // handlers: index 0 is Human through index 5, which is Alkith.
            GameUI.Image[] raceImages = new GameUI.Image[] { imgRace0, imgRace1, imgRace2, imgRace3, imgRace4, imgRace5 };
            foreach (GameUI.Image image in raceImages)
            {
                image.Enabled = true;
                image.Hollow = false;
            }

            Label[] victoryLabels = new Label[] { lblVictoryCondition1, lblVictoryCondition2, lblVictoryCondition3, lblVictoryCondition4, lblVictoryCondition5 };
            foreach (Label label in victoryLabels)
            {
                label.Enabled = true;
                label.Hollow = false;
            }

            imgRace0.Released += new Gadget.Event(imgRace0_Click);
            imgRace1.Released += new Gadget.Event(imgRace1_Click);
            imgRace2.Released += new Gadget.Event(imgRace2_Click);
            imgRace3.Released += new Gadget.Event(imgRace3_Click);
            imgRace4.Released += new Gadget.Event(imgRace4_Click);
            imgRace5.Released += new Gadget.Event(imgRace5_Click);

            // Each image takes a design named after the race's enum name, so imgRace3 gets the
            // design "Megalanian".
            Race[] races = new Race[] { Race.Human, Race.Triton, Race.Horde, Race.Megalanian, Race.CrystalSpirit, Race.Alkith };
            for (int i = 0; i < raceImages.Length; i++)
            {
                raceImages[i].SetDesign(races[i].ToString());
            }

            lstRaceBonuses.Changed += new Gadget.Event(lstRaceBonuses_Changed);

            lstPlayers.ItemsShowed = 0;

            ddColor.ClearItems();
            ddColor.ItemsShowed = 0;
            ddColor.ListSize = 100f;
            // Data 0 marks this drop-down as the human player's, index 0 in NewColorChosen;
            // opponent colour drop-downs carry 1 to 9.
            ddColor.Data = 0;
            ddColor.Changed += new Gadget.Event(colors_Changed);

            int colorSelection = 0;
            // One swatch is added per PlayerColors value, in enum order. selectRace and
            // NewColorChosen set SelectedIndex from a colour's integer value, which matches this
            // order only while the enum values run 0, 1, 2 and so on.
            foreach (PlayerColors playerColor in Enum.GetValues(typeof(PlayerColors)))
            {
                ddColor.AddItem(createColorImage(playerColor));
            }
            // The human defaults to colour index 0, and colorSelection moves on to 1 so the
            // opponents start at the next colours.
            ddColor.SelectedIndex = colorSelection;
            colorSelection++;

            //Build one list element per opponent
            for (int i = 0; i < 9; i++)
            {
                // Each clone's children are read by position here: 0 is the name box, 1 the
                // difficulty, 2 the race and 3 the colour. Later code finds the same children by
                // name instead.
                Gadget element = imgPlayerListElement.Clone();

                TextBox txtPlayerName = element.Children[0] as TextBox;
                txtPlayerName.LostFocus += new Gadget.Event(playerName_lostFocus);
                // i + 1 is the player's index in gameSetup.playerList, where entry 0 is the human;
                // playerName_lostFocus uses it to write the name back.
                txtPlayerName.Data = i + 1;
                element.Data = i + 1;

                DropDown ddDifficulty = element.Children[1] as DropDown;
                setPlayerListTextColors(ddDifficulty);
                ddDifficulty.ItemsShowed = 0;
                ddDifficulty.SelectedIndex = 0;
                ddDifficulty.ListSize = 75f;

                DropDown ddRace = element.Children[2] as DropDown;
                setPlayerListTextColors(ddRace);
                for (int race = 0; race < 6; race++)
                {
                    // Item Data holds the race number 0 to 5, which CreateSinglePlayerGameSetup
                    // casts back to Race.
                    ddRace.AddItem(modInitiate.RaceDesc[race].Name, "tahoma", 20f).Data = race;
                }
                ddRace.ItemsShowed = 0;
                // Example: row 0 gets race 1 and the counter becomes 2; after row 4 sets race 5,
                // the counter wraps to 0 for row 5.
                ddRace.SelectedIndex = raceIndex;
                raceIndex++;
                if (raceIndex >= 6)
                {
                    raceIndex = 0;
                }
                ddRace.ListSize = 130f;

                DropDown ddColors = element.Children[3] as DropDown;
                ddColors.ClearItems();
                ddColors.ItemsShowed = 0;
                ddColors.ListSize = 100f;
                ddColors.Changed += new Gadget.Event(colors_Changed);
                // Row index plus one, so colors_Changed reports the same player index that
                // NewColorChosen uses.
                ddColors.Data = i + 1;
                foreach (PlayerColors playerColor in Enum.GetValues(typeof(PlayerColors)))
                {
                    ddColors.AddItem(createColorImage(playerColor));
                }
                // Row i starts with colour index i + 1, so row 0 gets 1 and row 8 gets 9. With the
                // human on 0, all ten start distinct, provided PlayerColors has at least ten
                // values.
                ddColors.SelectedIndex = colorSelection;
                colorSelection++;
                colorIndex++;

                // The swatch template stays hidden; only its clones inside the drop-downs are
                // shown.
                colorImage.Visible = false;
                element.Visible = true;
                lstPlayers.AddItem(element);
            }

            // initWindow runs on every show, so earlier setup choices are discarded each time the
            // window opens.
            WindowShown += new Window.WindowEventWithSender(CustomGameWindow_WindowShown);
            btnClose.Released += new Gadget.Event(btnClose_Released);
            chkVictoryCondition1.Changed += new Gadget.Event(chkVictoryCondition1_Changed);
            chkVictoryCondition2.Changed += new Gadget.Event(chkVictoryCondition2_Changed);
            chkVictoryCondition3.Changed += new Gadget.Event(chkVictoryCondition3_Changed);
            chkVictoryCondition4.Changed += new Gadget.Event(chkVictoryCondition4_Changed);
            chkVictoryCondition5.Changed += new Gadget.Event(chkVictoryCondition5_Changed);
        }

        /// <summary>
        /// Clones the hidden swatch template and tints it with the colour's RGB; Data stores the
        /// PlayerColors value so readers can cast SelectedItem.Data straight back to a colour.
        /// </summary>
        private GameUI.Image createColorImage(PlayerColors playerColor)
        {
            GameUI.Image image = (GameUI.Image)colorImage.Clone();
            image.Enabled = true;
            image.Hollow = false;
            image.Data = playerColor;
            image.Color = modBattleVars.dxResources.GetRGBFromPlayerColor(playerColor);
            image.Visible = true;
            return image;
        }

        private void setPlayerListTextColors(DropDown dropDown)
        {
            // Every row drop-down gets the same four text colours, one for each of its text
            // states.
            dropDown.SetTextStateColors(new GameUI.Color(255, 255, 255), new GameUI.Color(86, 182, 255), new GameUI.Color(76, 147, 255), new GameUI.Color(127, 127, 127));
        }

        private void colors_Changed(Gadget source, float x, float y)
        {
            // source.Data is the player index (0 for ddColor, 1 to 9 for rows), and the selected
            // swatch's Data is the new colour.
            NewColorChosen((int)source.Data, (PlayerColors)(source as DropDown).SelectedItem.Data);
        }

        /// <summary>
        /// Joins the '|'-separated pieces of a tooltip, replacing every piece that starts with '*'
        /// by the number 60. Example: "Reach |*x| points" splits into "Reach ", "*x" and " points",
        /// giving "Reach 60 points"; an empty string gives "".
        /// </summary>
        public string SubstituteVictoryText(string str)
        {
            string substitute = "";

            List<string> tokens = ExtractBody(str);

            foreach (string s in tokens)
            {
                if (s.StartsWith("*"))
                {
                    substitute += "" + 60;
                }
                else
                {
                    substitute += s;
                }
            }


            return substitute;
        }

        protected List<string> ExtractBody(string body)
        {
            // RemoveEmptyEntries drops empty pieces, so "a||b" yields only "a" and "b".
            return new List<string>(body.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
        }

        private void CustomGameWindow_loadLanguage(string language)
        {
            // Every lookup below uses a Dictionary indexer, which throws KeyNotFoundException if a
            // section or key is missing from the sheet for this language.
            Dictionary<string, SheetSectionLanguage> section = SheetSectionLanguage.LoadAllSectionsLanguage(LanguageSheet, language);

            Dictionary<string, string> outlookList = section["Headlines"].LanguageList;
            
            lblVictoryConditions.Text = outlookList["VictoryConditions"];
            lblHeadline.Text = outlookList["WindowTitle"];
            lblPlayers.Text = outlookList["Players"];
            lblName.Text = outlookList["Name"];
            lblName1.Text = outlookList["Name"];
            lblPlayerType.Text = outlookList["PlayerType"];
            lblRace1.Text = outlookList["Race"];
            lblSelectRace.Text = outlookList["SelectRace"];
            lblRaceDesc.Text = outlookList["BonusDescription"];
            lblColor.Text = outlookList["Color"];
            lblRace.Text = lblRace.Text = outlookList["RaceBonuses"];

            outlookList = section["Buttons"].LanguageList;
            btnClose.Text = outlookList["Close"];
            btnStartNewGame.Text = outlookList["StartGame"];

            Dictionary<string, SheetSectionLanguage> section2 = SheetSectionLanguage.LoadAllSectionsLanguage(LanguageCommon, language);

            outlookList = section2["Universe"].LanguageList;
            btnChooseGalaxy.Text = outlookList["ChooseGalaxy"];
            lblUniverse.Text = outlookList["Heading"];
            lblGalaxyType.Text = outlookList["GalaxyType"];
            lblMinorRaces.Text = outlookList["NumberOfMinor"];
            lblDistance.Text = outlookList["StartDistance"];

            outlookList = section2["Victory"].LanguageList;
            lblVictoryCondition1.Text = outlookList["Score"];
            lblVictoryCondition2.Text = outlookList["Conquest"];
            lblVictoryCondition3.Text = outlookList["Economic"];
            lblVictoryCondition4.Text = outlookList["Science"];
            lblVictoryCondition5.Text = outlookList["HomeworldKing"];

            outlookList = section2["VictoryToolTips"].LanguageList;
            // Only the Score, Economic and Science tooltips go through SubstituteVictoryText;
            // Conquest and HomeworldKing are used as written.
            lblVictoryCondition1.ToolTip = SubstituteVictoryText(outlookList["Score"]);
            lblVictoryCondition2.ToolTip = outlookList["Conquest"];
            lblVictoryCondition3.ToolTip = SubstituteVictoryText(outlookList["Economic"]);
            lblVictoryCondition4.ToolTip = SubstituteVictoryText(outlookList["Science"]);
            lblVictoryCondition5.ToolTip = outlookList["HomeworldKing"];

            // The player type strings come from this window's own sheet, not the shared one.
            outlookList = section["PlayerTypes"].LanguageList;

            playerText = outlookList["Player"];
            aiText = outlookList["AI"];

            // Walks the PlayerType values by integer, so it assumes they run 0 to n-1. Values
            // below Player are shown as the AI text, " - " and the difficulty name for the same
            // integer cast to DifficultyText. Player and the values above it use the key that
            // equals the enum name.
            for (int i = 0; i < Enum.GetValues(typeof(PlayerStartupInfo.PlayerType)).Length; i++)
            {
                if (i < (int)PlayerStartupInfo.PlayerType.Player)
                {
                    playerTypeStrings[i] = outlookList["AI"] + " - " + LanguageData.GetDifficultyName((LanguageData.DifficultyText)i);
                }
                else
                {
                    playerTypeStrings[i] = outlookList[((PlayerStartupInfo.PlayerType)i).ToString()];
                }
                
            }
        }

        /// <summary>
        /// Each cast fails if the layout's gadget of that name has a different type, so the names
        /// and types here must match the window layout.
        /// </summary>
        private void ReadControls()
        {
            panel = (Panel)controls["Panel"];
            btnStartNewGame = (Button)controls["btnStartNewGame"];
            lblHeadline = (Label)controls["lblHeadline"];
            btnClose = (Button)controls["btnClose"];
            frmVictoryConditions = (Frame)controls["frmVictoryConditions"];
            lblVictoryConditions = (Label)controls["lblVictoryConditions"];
            frmVictoryCondition_1 = (Frame)controls["frmVictoryCondition_1"];
            lblVictoryCondition1 = (Label)controls["lblVictoryCondition1"];
            lblVictoryCondition2 = (Label)controls["lblVictoryCondition2"];
            lblVictoryCondition3 = (Label)controls["lblVictoryCondition3"];
            chkVictoryCondition1 = (CheckBox)controls["chkVictoryCondition1"];
            chkVictoryCondition2 = (CheckBox)controls["chkVictoryCondition2"];
            chkVictoryCondition3 = (CheckBox)controls["chkVictoryCondition3"];
            lblVictoryCondition4 = (Label)controls["lblVictoryCondition4"];
            chkVictoryCondition4 = (CheckBox)controls["chkVictoryCondition4"];
            frmVictoryCondition_2 = (Frame)controls["frmVictoryCondition_2"];
            lblVictoryCondition5 = (Label)controls["lblVictoryCondition5"];
            chkVictoryCondition5 = (CheckBox)controls["chkVictoryCondition5"];
            frmUniverse = (Frame)controls["frmUniverse"];
            lblUniverse = (Label)controls["lblUniverse"];
            btnChooseGalaxy = (Button)controls["btnChooseGalaxy"];
            lblGalaxyType = (Label)controls["lblGalaxyType"];
            lblGalaxyName = (Label)controls["lblGalaxyName"];
            lblNumberOfSystems = (Label)controls["lblNumberOfSystems"];
            lblNumberOfSystemsVal = (Label)controls["lblNumberOfSystemsVal"];
            lblMinorRaces = (Label)controls["lblMinorRaces"];
            lblMinorRacesVal = (Label)controls["lblMinorRacesVal"];
            lblDistanceVal = (Label)controls["lblDistanceVal"];
            lblDistance = (Label)controls["lblDistance"];
            frmRaceSelect = (Frame)controls["frmRaceSelect"];
            lblSelectRace = (Label)controls["lblSelectRace"];
            imgRace1 = (GameUI.Image)controls["imgRace1"];
            imgRace2 = (GameUI.Image)controls["imgRace2"];
            imgRace3 = (GameUI.Image)controls["imgRace3"];
            imgRace4 = (GameUI.Image)controls["imgRace4"];
            imgRace5 = (GameUI.Image)controls["imgRace5"];
            imgRace0 = (GameUI.Image)controls["imgRace0"];
            raceSelectionFrame = (Frame)controls["RaceSelectionFrame"];
            frmRaceBonuses = (Frame)controls["frmRaceBonuses"];
            lblRace = (Label)controls["lblRace"];
            lstRaceBonuses = (ListBox)controls["lstRaceBonuses"];
            lblRaceDesc = (Label)controls["lblRaceDesc"];
            frameRaceDescription = (Frame)controls["frameRaceDescription"];
            listBox = (ListBox)controls["ListBox"];
            lblRaceBonusDescription = (Label)controls["lblRaceBonusDescription"];
            frame = (Frame)controls["Frame"];
            txtName = (TextBox)controls["txtName"];
            lblName = (Label)controls["lblName"];
            ddColor = (DropDown)controls["ddColor"];
            lblColor = (Label)controls["lblColor"];
            frmPlayers = (Frame)controls["frmPlayers"];
            lblPlayers = (Label)controls["lblPlayers"];
            lstPlayers = (ListBox)controls["lstPlayers"];
            lblName1 = (Label)controls["lblName1"];
            lblPlayerType = (Label)controls["lblPlayerType"];
            lblRace1 = (Label)controls["lblRace1"];
            imgPlayerListElement = (GameUI.Image)controls["imgPlayerListElement"];
            txtPlayerListElement_Name1 = (TextBox)controls["txtPlayerListElement_Name1"];
            ddPlayerListElement_Difficulty = (DropDown)controls["ddPlayerListElement_Difficulty"];
            ddPlayerListElement_Race = (DropDown)controls["ddPlayerListElement_Race"];
            ddPlayerColor = (DropDown)controls["ddPlayerColor"];
            colorImage = (GameUI.Image)controls["ColorImage"];
        }

        /// <summary>
        /// Builds parallel lists for the game: colors holds the human's colour first and then one
        /// colour per included opponent, so colors[k + 1] belongs to races[k] and playerNames[k].
        /// </summary>
        private SinglePlayerGameCreationInfo CreateSinglePlayerGameSetup()
        {
            // The race comes from gameSetup, set by selectRace, not from any gadget.
            Race playerRace = gameSetup.chosenRace;

            string playerName = txtName.Text;
            if (playerName == "")
            {
                // An empty name box falls back to the localised player text.
                playerName = playerText;
            }

            List<Race> races = new List<Race>();
            List<string> playerNames = new List<string>();
            List<Difficulties> aiDifficulties = new List<Difficulties>();
            List<PlayerColors> colors = new List<PlayerColors>();
            colors.Add((PlayerColors)ddColor.SelectedItem.Data);
            //Loop through gadgetList
            for (int i = 0; i < 9; i++)
            {
                //Skip if invisible
                Gadget g = lstPlayers.Items[i];
                if (!g.Visible)
                    continue;

                // Finds the difficulty drop-down by name; if no child has that name, it stays null
                // and the cast on the next statement throws.
                DropDown ddDifficulty = null;
                foreach (Gadget c in g.Children)
                {
                    if (c.Name == "ddPlayerListElement_Difficulty")
                    {
                        ddDifficulty = c as DropDown;
                    }
                }

                PlayerStartupInfo.PlayerType type = (PlayerStartupInfo.PlayerType)ddDifficulty.SelectedItem.Data;

                // Closed rows add nothing to any list, so opponents are counted only from visible,
                // non-closed rows.
                if(type == PlayerStartupInfo.PlayerType.Closed)continue;

                DropDown ddRace = GetChild(g, "ddPlayerListElement_Race") as DropDown;
                // Data holds the 0 to 5 race number set when the row was built.
                Race race = (Race)ddRace.SelectedItem.Data;

                races.Add(race);

                TextBox txtName = GetChild(g, "txtPlayerListElement_Name1") as TextBox;

                string name = txtName.Text;

                if (name == "")
                {
                    // Example: with an aiText of "AI", row index 2 and a Horde race, the name is
                    // "AI 2 " followed by the Horde description's name; the index is the
                    // zero-based row, not the player slot.
                    name = aiText + " " + i + " " + modInitiate.RaceDesc[race].Name;
                }

                playerNames.Add(name);

                DropDown ddColors = GetChild(g, "ddPlayerColor") as DropDown;
                // The colour is appended in the same iteration as the race and name, which keeps
                // the lists aligned.
                colors.Add((PlayerColors)ddColors.SelectedItem.Data);

                Gadget ai = GetChild(g, "ddPlayerListElement_Difficulty");

                // Types without a case add no entry, so aiDifficulties lines up with races only
                // while every included row has an AI type. The single-player difficulty lists
                // built in updateGadgetsDependingOnGameMode offer only AI levels and Closed.
                switch ((PlayerStartupInfo.PlayerType)((ai as DropDown).SelectedItem.Data))
                {
                    case PlayerStartupInfo.PlayerType.AIVeryEasy:
                        aiDifficulties.Add(Difficulties.VeryEasy);
                        break;
                    case PlayerStartupInfo.PlayerType.AIEasy:
                        aiDifficulties.Add(Difficulties.Easy);
                        break;
                    case PlayerStartupInfo.PlayerType.AINormal:
                        aiDifficulties.Add(Difficulties.Normal);
                        break;
                    case PlayerStartupInfo.PlayerType.AIHard:
                        aiDifficulties.Add(Difficulties.Hard);
                        break;
                    case PlayerStartupInfo.PlayerType.AIVeryHard:
                        aiDifficulties.Add(Difficulties.VeryHard);
                        break;
                }
            }
            
            Dictionary<VictoryCondition, bool> victoryConditions = new Dictionary<VictoryCondition, bool>();
            // Transcendence is always off here; the other five flags come from the checkbox
            // handlers through gameSetup.
            victoryConditions[VictoryCondition.Transcendence] = false;
            victoryConditions[VictoryCondition.Domination] = gameSetup.domination_Mode;
            victoryConditions[VictoryCondition.Elimination] = gameSetup.elimination_Mode;
            victoryConditions[VictoryCondition.Economy] = gameSetup.economic_Mode;
            victoryConditions[VictoryCondition.Research] = gameSetup.science_Mode;
            victoryConditions[VictoryCondition.CapitalDefeat] = gameSetup.capitalDefeat_Mode;
            

            SinglePlayerGameCreationInfo ci = new SinglePlayerGameCreationInfo(playerRace,
                playerName,
                races,
                playerNames,
                aiDifficulties,
                colors,
                currentGalaxyParameters,
                currentGalaxy,
                victoryConditions,
                false);
            return ci;
        }

        
        
        /// <summary>
        /// Runs on every show. It rebuilds the difficulty items for the current game mode, creates
        /// a fresh GameStartSetup and syncs the checkboxes to its flags. The difficulty items must
        /// be rebuilt before updatePlayerList, which selects items by their Data.
        /// </summary>
        private void initWindow()
        {
            updateGadgetsDependingOnGameMode();
            
            //Reset Setup, depending on GameMode
            switch (GameData.GameMode)
            {
                case GameModes.network:
                    #region
                    // Network mode fills ten Open slots and selects Human straight away.
                    gameSetup = new GameStartSetup();
                    for (int i = 0; i < 10; i++)
                    {
                        gameSetup.playerList.Add(new PlayerStartupInfo(PlayerStartupInfo.PlayerType.Open));
                    }
                    
                    updatePlayerList();
                    selectRace(Race.Human);
                    break;
                #endregion
                case GameModes.singlePlayer:
                    #region
                    // Single-player mode puts the human in entry 0, AINormal in entries 1 to 5 and
                    // Closed in entries 6 to 9: ten entries in all, matching updatePlayerList's
                    // reads of entries 1 to 9.
                    gameSetup = new GameStartSetup();

                    gameSetup.playerList.Add(new PlayerStartupInfo(PlayerStartupInfo.PlayerType.Player));

                    for (int i = 0; i < 5; i++)
                    {
                        gameSetup.playerList.Add(new PlayerStartupInfo(PlayerStartupInfo.PlayerType.AINormal));
                    }

                    for (int i = 5; i < 9; i++)
                    {
                        gameSetup.playerList.Add(new PlayerStartupInfo(PlayerStartupInfo.PlayerType.Closed));
                    }

                    updatePlayerList();
                    break;
                #endregion
            }

            // The checkboxes show whatever flags a new GameStartSetup starts with; their Changed
            // handlers then keep gameSetup in step with later clicks.
            chkVictoryCondition1.Checked = gameSetup.domination_Mode;
            chkVictoryCondition2.Checked = gameSetup.elimination_Mode;
            chkVictoryCondition3.Checked = gameSetup.economic_Mode;
            chkVictoryCondition4.Checked = gameSetup.science_Mode;
            chkVictoryCondition5.Checked = gameSetup.capitalDefeat_Mode;
        }

        private Race getRandomRace()
        {
            switch (modInitiate.Random.Next(5))
            {
                case 0: return Race.Human;
                case 1: return Race.Triton;
                case 2: return Race.Horde;
                case 3: return Race.Megalanian;
                case 4: return Race.CrystalSpirit;
                case 5: return Race.Alkith;
                default: return Race.Human;
            }

        }

        /// <summary>
        /// Updates the list of players to reflect the currentGalaxy's player setup
        /// </summary>
        private void updatePlayerList()
        {
            //For every player
            for (int i = 0; i < 9; i++)
            {
                // One slot goes to the human, so the galaxy's first player count minus one rows
                // are shown. Example: with 6 players, rows 0 to 4 show the types of playerList
                // entries 1 to 5, and rows 5 to 8 are closed and hidden.
                if (i < currentGalaxyParameters.playerParameters[0].numberOfPlayers - 1)
                {
                    // Row i maps to playerList entry i + 1 because entry 0 is the human.
                    PlayerStartupInfo info = gameSetup.playerList[i + 1];

                    Gadget g = lstPlayers.Items[i];

                    (g.Children[0] as TextBox).Text = info.playerName;

                    DropDown ddDifficulty = null;
                    foreach (Gadget c in g.Children)
                    {
                        if (c.Name == ((Gadget)ddPlayerListElement_Difficulty).Name)
                        {
                            ddDifficulty = c as DropDown;
                        }
                    }

                    // Selects the item whose Data equals the stored type and shows the row through
                    // the drop-down's parent. If no item matches, the selection and visibility are
                    // left as they were.
                    foreach (var item in ddDifficulty.Items)
                    {
                        PlayerStartupInfo.PlayerType type = (PlayerStartupInfo.PlayerType)item.Data;
                        if (type == info.playerType)
                        {
                            ddDifficulty.SelectedItem = item;
                            ddDifficulty.Parent.Visible = true;
                            break;
                        }
                    }
                }
                else
                {
                    PlayerStartupInfo info = gameSetup.playerList[i + 1];

                    Gadget g = lstPlayers.Items[i];

                    DropDown ddDifficulty = null;
                    foreach (Gadget c in g.Children)
                    {
                        if (c.Name == ((Gadget)ddPlayerListElement_Difficulty).Name)
                        {
                            ddDifficulty = c as DropDown;
                        }
                    }

                    foreach (var item in ddDifficulty.Items)
                    {
                        // Rows beyond the galaxy's player count are forced to Closed and hidden,
                        // whatever the setup entry says; CreateSinglePlayerGameSetup skips rows
                        // that are either invisible or Closed.
                        if ((PlayerStartupInfo.PlayerType)item.Data == PlayerStartupInfo.PlayerType.Closed)
                        {
                            ddDifficulty.SelectedItem = item;
                            ddDifficulty.Parent.Visible = false;
                            break;
                        }
                    }
                }
            }
        }

        private void updateDifficultyList(PlayerStartupInfo playerInfo, Gadget gadget)
        {
            for (int i = (int)PlayerStartupInfo.PlayerType.AIEasy; i < (int)PlayerStartupInfo.PlayerType.Player; i++)
            {
                
            }
        }

        private void updateRaceList(PlayerStartupInfo playerInfo, Gadget gadget)
        {
            for (int i = 0; i <= 6; i++)
            {
            }
        }

        /// <summary>
        /// Caps the human name at 20 characters and, in single-player mode, refills each row's
        /// difficulty list. Other modes leave the lists empty after ClearItems.
        /// </summary>
        private void updateGadgetsDependingOnGameMode()
        {
            string font = "tahoma";
            float fontSize = 20;

            txtName.MaxCharacters = 20;

            // i counts 1 to 9, so row i - 1 is the one edited here.
            for (int i = 1; i <= 9; i++)
            {
                Gadget g = lstPlayers.Items[i - 1];

                DropDown ddDifficulty = null;

                Gadget child2 = GetChild(g, "ddPlayerListElement_Difficulty");

                ddDifficulty = child2 as DropDown;

                ddDifficulty.ClearItems();

                switch (GameData.GameMode)
                {
                    case GameModes.singlePlayer:


                        if (i == 0)
                        {
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.Player], font, fontSize).Data = PlayerStartupInfo.PlayerType.Player;
                            (GetChild(g, "txtPlayerListElement_Name1") as TextBox).Text = "Your Name";
                        }
                        else
                        {
                            // Opponent rows get six choices: five AI levels and Closed, each
                            // labelled from playerTypeStrings, with Data holding the PlayerType
                            // that CreateSinglePlayerGameSetup reads back.
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.AIVeryEasy], font, fontSize).Data = PlayerStartupInfo.PlayerType.AIVeryEasy;
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.AIEasy], font, fontSize).Data = PlayerStartupInfo.PlayerType.AIEasy;
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.AINormal], font, fontSize).Data = PlayerStartupInfo.PlayerType.AINormal;
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.AIHard], font, fontSize).Data = PlayerStartupInfo.PlayerType.AIHard;
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.AIVeryHard], font, fontSize).Data = PlayerStartupInfo.PlayerType.AIVeryHard;
                            ddDifficulty.AddItem(playerTypeStrings[(int)PlayerStartupInfo.PlayerType.Closed], font, fontSize).Data = PlayerStartupInfo.PlayerType.Closed;
                            (GetChild(g, "txtPlayerListElement_Name1") as TextBox).Text = "AI" + i;
                        }

                        break;

                }
            }
        }

        /// <summary>
        /// Keeps colours distinct. playerIndex 0 means ddColor and 1 to 9 mean rows. If another
        /// player already holds newColor, that other player is moved to a random unused colour, and
        /// the one who just chose keeps it.
        /// </summary>
        private void NewColorChosen(int playerIndex, PlayerColors newColor)
        {
            // The guard returns while SetupEvents is still adding rows, so any Changed raised
            // before all nine rows exist is ignored.
            if (lstPlayers.Items.Count != 9)
            {
                return;
            }

            bool conflict = false;
            int conflictPlayerIndex = -1;

            // The human's colour is checked first; the row loop runs only if the human does not
            // hold the colour.
            if (playerIndex != 0 && newColor == (PlayerColors)ddColor.SelectedItem.Data)
            {
                conflict = true;
                conflictPlayerIndex = 0;
            }

            if (!conflict)
            {
                // The row that raised the change is skipped, since it already shows newColor; if
                // several rows match, the last one found is the one moved.
                for (int i = 0; i < 9; i++)
                {
                    if (i + 1 != playerIndex && (PlayerColors)(GetChild(lstPlayers.Items[i], "ddPlayerColor") as DropDown).SelectedItem.Data == newColor)
                    {
                        conflict = true;
                        conflictPlayerIndex = i + 1;
                    }
                }
            }

            if (conflict)
            {
                // The free list starts with every colour and has every colour in current use
                // removed, newColor included.
                List<PlayerColors> list = new List<PlayerColors>();
                foreach (PlayerColors r in Enum.GetValues(typeof(PlayerColors)))
                {
                    list.Add(r);
                }

                list.Remove((PlayerColors)ddColor.SelectedItem.Data);

                for (int i = 0; i < 9; i++)
                {
                    list.Remove((PlayerColors)(GetChild(lstPlayers.Items[i], "ddPlayerColor") as DropDown).SelectedItem.Data);
                }

                if (conflictPlayerIndex == 0)
                {
                    // The free colour's integer value is used as SelectedIndex, which relies on
                    // the swatches having been added in enum order.
                    ddColor.SelectedIndex = (int)list[modInitiate.Random.Next(0, list.Count)];
                }
                else
                {
                    (GetChild(lstPlayers.Items[conflictPlayerIndex - 1], "ddPlayerColor") as DropDown).SelectedIndex = (int)list[modInitiate.Random.Next(0, list.Count)];
                }
            }
        }

        /// <summary>
        /// Searches only the direct children and returns the first whose Name matches, or null if
        /// none does.
        /// </summary>
        private Gadget GetChild(Gadget gadget, string name)
        {
            foreach (Gadget child in gadget.Children)
            {
                if (child.Name == name)
                {
                    return child;
                }
            }

            return null;
        }

        private void playerName_lostFocus(Gadget source, float x, float y)
        {
            // Data is the playerList index (1 to 9). The null check covers focus changes before
            // the window has first been shown.
            int playerIndex = (int)source.Data;
            if (gameSetup == null) return;
            gameSetup.playerList[playerIndex].playerName = (source as TextBox).Text;
        }

        private void btnStartNewGame_Released(Gadget source, float x, float y)
        {
            // Only single-player mode starts a game from this button; other modes leave the button
            // without effect.
            switch (GameData.GameMode)
            {
                
                case GameModes.singlePlayer:
                    startGame(startMode.single);
                    break;
            }
        }

        private void startGame(startMode mode)
        {
            // The window is hidden first; CreateSinglePlayerGameSetup still reads the gadgets'
            // values while they are hidden.
            Visible = false;
            switch (mode)
            {
                case startMode.single:
                    GameCreation.StartSinglePlayer(CreateSinglePlayerGameSetup(), framework);
                    break;
            }
        }

        
        private void CustomGameWindow_WindowShown(Window sender)
        {
            initWindow();
        }

        private void btnClose_Released(Gadget source, float x, float y)
        {
            Visible = false;
        }

        /// <summary>
        /// Refreshes the galaxy name, system count, minor race total and start distance from
        /// currentGalaxyParameters, then reshows the player rows for its player count.
        /// </summary>
        private void chosenGalaxyChanged()
        {
            lblGalaxyName.Text = currentGalaxyParameters.GetDescription(GameData.Language).descriptionName;
            lblNumberOfSystemsVal.Text = "" + currentGalaxyParameters.numberOfSystems;
            lblMinorRacesVal.Text = "" + calcNumberOfMinorRaces();
            lblDistanceVal.Text = GalaxySelection.GetDistanceDescription(currentGalaxyParameters.CalcPlayerDistance());
            updatePlayerList();
        }

        /// <summary>
        /// Adds numberOfPlayers for every GenerationPlayerTypes value except Player, indexing
        /// playerParameters by each enum value. Example: two other types with 3 and 2 give 5.
        /// </summary>
        private int calcNumberOfMinorRaces()
        {
            int tot = 0;
            foreach (GenerationPlayerTypes g in Enum.GetValues(typeof(GenerationPlayerTypes)))
            {
                switch (g)
                {
                    case GenerationPlayerTypes.Player:
                        break;
                    default:
                        tot += (int)currentGalaxyParameters.playerParameters[(int)g].numberOfPlayers;
                        break;
                }
            }
            return tot;
        }

        private void chkVictoryCondition1_Changed(Gadget source, float x, float y)
        {
            // Each checkbox writes one flag: 1 domination, 2 elimination, 3 economic, 4 science
            // and 5 capitalDefeat; CreateSinglePlayerGameSetup copies these into the victory
            // condition dictionary.
            gameSetup.domination_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition2_Changed(Gadget source, float x, float y)
        {
            gameSetup.elimination_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition3_Changed(Gadget source, float x, float y)
        {
            gameSetup.economic_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition4_Changed(Gadget source, float x, float y)
        {
            gameSetup.science_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition5_Changed(Gadget source, float x, float y)
        {
            gameSetup.capitalDefeat_Mode = (source as CheckBox).Checked;
        }

        private void imgRace5_Click(Gadget source, float x, float y)
        {
            // Centres the selection frame over the clicked image: X = image X - (frame width -
            // image width) / 2. An image at 100 and 80 wide with a 120-wide frame gives 80.
            raceSelectionFrame.X = imgRace5.X - (raceSelectionFrame.Width - imgRace5.Width) / 2f;
            selectRace(Race.Alkith);
        }

        private void imgRace4_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace4.X - (raceSelectionFrame.Width - imgRace4.Width) / 2f;
            selectRace(Race.CrystalSpirit);
        }

        private void imgRace3_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace3.X - (raceSelectionFrame.Width - imgRace3.Width) / 2f;
            selectRace(Race.Megalanian);
        }

        private void imgRace2_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace2.X - (raceSelectionFrame.Width - imgRace2.Width) / 2f;
            selectRace(Race.Horde);
        }

        private void imgRace1_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace1.X - (raceSelectionFrame.Width - imgRace1.Width) / 2f;
            selectRace(Race.Triton);
        }

        private void imgRace0_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace0.X - (raceSelectionFrame.Width - imgRace0.Width) / 2f;
            selectRace(Race.Human);
        }

        /// <summary>
        /// Sets the human's race and moves ddColor to that race's default colour. NewColorChosen(0,
        /// ...) then pushes any opponent already on that colour to a free one, and the bonus list
        /// is rebuilt last.
        /// </summary>
        private void selectRace(Race race)
        {
            gameSetup.chosenRace = race;

            // The default colour's integer value doubles as the drop-down index, which relies on
            // the enum-order swatch list.
            int chosenIndex = (int)GameCreation.GetDefaultRaceColour(race);

            ddColor.SelectedIndex = chosenIndex;
            NewColorChosen(0, (PlayerColors)chosenIndex);

            updateRaceBonuses();
        }

        /// <summary>
        /// Rebuilds the bonus list from the chosen race's description, skipping null slots. Each
        /// item's Data holds its RaceSpecial for lstRaceBonuses_Changed, and the first bonus is
        /// selected.
        /// </summary>
        private void updateRaceBonuses()
        {
            lstRaceBonuses.ClearItems();

            foreach (RaceSpecial sp in modInitiate.RaceDesc[gameSetup.chosenRace].RaceBonuses)
            {
                if (sp != null)
                {
                    lstRaceBonuses.AddItem(sp.Name, "verdana", 20).Data = sp;
                }
            }
            lstRaceBonuses.SelectedIndex = 0;
        }

        private void lstRaceBonuses_Changed(Gadget source, float x, float y)
        {
            if (lstRaceBonuses.SelectedItem != null)
            {
                // The description label is re-added to a cleared listBox so the list holds just
                // the label with its new text; AdjustHeightToTextHeight lets the label's height
                // follow that text.
                lblRaceBonusDescription.Text = (lstRaceBonuses.SelectedItem.Data as RaceSpecial).Description;
                listBox.ClearItems();
                listBox.ItemsShowed = 0;
                listBox.AddItem(lblRaceBonusDescription);
                lblRaceBonusDescription.AdjustHeightToTextHeight = true;
            }
            else
            {
                // With no selected bonus, the description is blanked.
                lblRaceBonusDescription.Text = "";
            }
        }
    }
}
