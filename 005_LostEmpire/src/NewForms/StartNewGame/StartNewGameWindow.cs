/*
 * Drives the start-new-game setup screen for a single-player game. The constructor looks up every
 * control by name, wires the handlers, fills in localized texts from spreadsheet sheets and
 * generates a first galaxy. Clicks on six race images, the victory checkboxes and the name box
 * write the player's choices into one GameStartSetup object, which is replaced each time the
 * window is shown. Choosing a galaxy is handed to whoever subscribes to ChooseGalaxy, and the
 * result comes back through SetGalaxy. The start button packs everything, with five computer
 * opponents, into a SinglePlayerGameCreationInfo and passes it to GameCreation.StartSinglePlayer.
 */
using System;
using System.Collections.Generic;
using Oblato.GalaxyGeneration;
using Pollux.MDXEngine;
using GameUI;
using System.Runtime.CompilerServices;

namespace LostEmpire.NewForms.StartNewGame
{
    class StartNewGameWindow : Window
    {

        /// <summary>
        /// Holds the player's current choices: race, name and victory flags. initAtWindowShow
        /// replaces it with a fresh object on every show, so choices made before a close are not
        /// kept.
        /// </summary>
        GameStartSetup gameSetup = new GameStartSetup();

        /// <summary>
        /// The galaxy that is passed on when the game starts. It is set by InitGalaxy or SetGalaxy
        /// and read by CreateGameInfo and the choose-galaxy button.
        /// </summary>
        Galaxy currentGalaxy;

        /// <summary>
        /// Parameters that belong with currentGalaxy. chosenGalaxyChanged reads them for the
        /// universe labels, and CreateGameInfo passes them on with the galaxy.
        /// </summary>
        GenerationParameters currentGalaxyParameters;

        /// <summary>
        /// Filled through a ref parameter by GetInitGalaxy, which creates a new generator on each
        /// call.
        /// </summary>
        GalaxyGenerator generator = null;

        /// <summary>
        /// The base constructor runs first, so the controls dictionary that ReadControls reads from
        /// already exists when this body starts.
        /// </summary>
        public StartNewGameWindow(GameLogic.Player player, Gui gui, string fileMenu, Dictionary<string, ExcelLoader.Sheet> sheetData, Framework framework)
            : base(player, gui, fileMenu)
        {

            // Must come first, because every line below uses the control fields that this call
            // assigns.
            ReadControls();
            // Handlers are attached before the language load and the galaxy setup, so changes made
            // by later steps go through the same handlers as user input.
            SetupEvents();

            this.framework = framework;

            // Race images are made solid and enabled so they can receive clicks, which select
            // races through the Released handlers.
            imgRace0.Hollow = false;
            imgRace1.Hollow = false;
            imgRace2.Hollow = false;
            imgRace3.Hollow = false;
            imgRace4.Hollow = false;
            imgRace5.Hollow = false;

            imgRace0.Enabled = true;
            imgRace1.Enabled = true;
            imgRace2.Enabled = true;
            imgRace3.Enabled = true;
            imgRace4.Enabled = true;
            imgRace5.Enabled = true;

            // Each image gets the design named after its race enum value. The order here, Human
            // through Alkith, must match the race each imgRaceN click handler selects.
            imgRace0.SetDesign(Race.Human.ToString());
            imgRace1.SetDesign(Race.Triton.ToString());
            imgRace2.SetDesign(Race.Horde.ToString());
            imgRace3.SetDesign(Race.Megalanian.ToString());
            imgRace4.SetDesign(Race.CrystalSpirit.ToString());
            imgRace5.SetDesign(Race.Alkith.ToString());

            lstRaceBonuses.SetTextStateColors(new Color(255, 255, 255), new Color(86, 182, 255), new Color(76, 147, 255), new Color(127, 127, 127));
            lstRaceBonuses.ItemsShowed = 0;

            //Text Boxes
            txtName.FontSize = 18f;
            //Text Boxes END

            this.DataSheet = sheetData["DATA_STARTNEWGAME"];
            // Two language sheets are kept: one for this window's own texts and one shared sheet
            // for the universe and victory sections. Both must exist under these keys, or the
            // Dictionary indexer throws.
            LanguageSheet = sheetData["LANG_STARTNEWGAME"];
            LanguageCommon = sheetData["LANG_NEWGAMESHARED"];

            // Fills all texts for the current language. This also sets the default player name and
            // rebuilds the difficulty list.
            StartNewGame_loadLanguage(GameData.Language);

            lblRaceBonusDescription.AdjustHeightToTextHeight = true;
            lblRaceBonusDescription.Text = lblRaceBonusDescription.Text;

            lstBoxDescription.ItemsShowed = 0;
            // The bonus description label is shown as the only item of a list box.
            // lstRaceBonuses_Changed clears the list and adds the label again each time.
            lstBoxDescription.AddItem(lblRaceBonusDescription);


            // Generates the first galaxy. The universe labels are not filled here; ShowFromMenu
            // and SetGalaxy do that through chosenGalaxyChanged.
            InitGalaxy();
        }

        #region Load Language File

        ExcelLoader.Sheet DataSheet;


        /// <summary>
        /// Engine framework received in the constructor and passed to
        /// GameCreation.StartSinglePlayer.
        /// </summary>
        Pollux.MDXEngine.Framework framework;


        ExcelLoader.Sheet LanguageSheet;
        ExcelLoader.Sheet LanguageCommon;


        #endregion


        /// <summary>
        /// Buttons and race images react on Released, while the text box, checkboxes and bonus list
        /// react on Changed.
        /// </summary>
        private void SetupEvents()
        {
            this.btnClose.Released += new Gadget.Event(this.btnClose_Click);
            this.btnStart.Released += new Gadget.Event(this.btnStart_Click);
            this.btnChooseGalaxy.Released += new Gadget.Event(btnChooseGalaxy_Released);

            this.txtName.Changed += new Gadget.Event(this.txtName_Changed);

            this.chkVictoryCondition0.Changed += new Gadget.Event(this.chkVictoryCondition0_Changed);
            this.chkVictoryCondition1.Changed += new Gadget.Event(this.chkVictoryCondition1_Changed);
            this.chkVictoryCondition2.Changed += new Gadget.Event(this.chkVictoryCondition2_Changed);
            this.chkVictoryCondition3.Changed += new Gadget.Event(this.chkVictoryCondition3_Changed);
            this.chkVictoryCondition4.Changed += new Gadget.Event(this.chkVictoryCondition4_Changed);
            this.chkVictoryCondition5.Changed += new Gadget.Event(this.chkVictoryCondition5_Changed);

            imgRace0.Released += new Gadget.Event(imgRace0_Click);
            imgRace1.Released += new Gadget.Event(imgRace1_Click);
            imgRace2.Released += new Gadget.Event(imgRace2_Click);
            imgRace3.Released += new Gadget.Event(imgRace3_Click);
            imgRace4.Released += new Gadget.Event(imgRace4_Click);
            imgRace5.Released += new Gadget.Event(imgRace5_Click);

            lstRaceBonuses.Changed += new Gadget.Event(lstRaceBonuses_Changed);

            // A language switch raised through the base window's loadLanguage event reruns the
            // text loading with the new language string.
            loadLanguage += new Window.WindowEventString(StartNewGame_loadLanguage);
            // Every show of the window resets the setup through initAtWindowShow.
            this.WindowShown += new Window.WindowEventWithSender(StartNewGameWindow_WindowShown);

            // Each race image gets a second Released handler that plays the button sound. Both
            // handlers run on one click.
            imgRace0.Released += new Gadget.Event(SoundSystem.SoundManager.ButtonReleased);
            imgRace1.Released += new Gadget.Event(SoundSystem.SoundManager.ButtonReleased);
            imgRace2.Released += new Gadget.Event(SoundSystem.SoundManager.ButtonReleased);
            imgRace3.Released += new Gadget.Event(SoundSystem.SoundManager.ButtonReleased);
            imgRace4.Released += new Gadget.Event(SoundSystem.SoundManager.ButtonReleased);
            imgRace5.Released += new Gadget.Event(SoundSystem.SoundManager.ButtonReleased);
        }

        /// <summary>
        /// Passes the current galaxy and parameters out through the ChooseGalaxy event. A
        /// subscriber can start from them and reply through SetGalaxy.
        /// </summary>
        private void btnChooseGalaxy_Released(Gadget source, float x, float y)
        {
            chooseGalaxy(this.currentGalaxy, this.currentGalaxyParameters);
        }

        /// <summary>
        /// Fills all visible texts from the two language sheets for the given language string. Each
        /// section and key is looked up by name, so a missing one throws KeyNotFoundException. It
        /// runs from the constructor and again on each language change.
        /// </summary>
        private void StartNewGame_loadLanguage(string data)
        {
            #region CommonSheet Stuff

            // Splits the shared sheet into named sections for the given language. Each section's
            // LanguageList maps text keys to strings.
            Dictionary<string, ExcelLoader.SheetSectionLanguage> CommonSections = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(this.LanguageCommon, data);

            #region Universe
            Dictionary<string, string> commonUniverseSection = CommonSections["Universe"].LanguageList;

            commonUniverseSection = CommonSections["Universe"].LanguageList;

            lblDistance.Text = commonUniverseSection["StartDistance"];
            lblGalaxyType.Text = commonUniverseSection["GalaxyType"];
            lblMinorRaces.Text = commonUniverseSection["NumberOfMinor"];

            btnChooseGalaxy.Text = commonUniverseSection["ChooseGalaxy"];

            #endregion

            #region Victory

            Dictionary<string, string> commonVictorySection = CommonSections["Victory"].LanguageList;

            this.lblVictoryCondition0.Text = commonVictorySection["StoryMode"];
            this.lblVictoryCondition1.Text = commonVictorySection["Score"];
            this.lblVictoryCondition2.Text = commonVictorySection["Conquest"];
            this.lblVictoryCondition3.Text = commonVictorySection["Economic"];
            this.lblVictoryCondition4.Text = commonVictorySection["Science"];
            this.lblVictoryCondition5.Text = commonVictorySection["HomeworldKing"];

            // The victory labels are made solid and enabled, so they can take the mouse and show
            // the tooltips set below.
            lblVictoryCondition0.Hollow = false;
            lblVictoryCondition0.Enabled = true;

            lblVictoryCondition1.Hollow = false;
            lblVictoryCondition1.Enabled = true;

            lblVictoryCondition2.Hollow = false;
            lblVictoryCondition2.Enabled = true;

            lblVictoryCondition3.Hollow = false;
            lblVictoryCondition3.Enabled = true;

            lblVictoryCondition4.Hollow = false;
            lblVictoryCondition4.Enabled = true;

            lblVictoryCondition5.Hollow = false;
            lblVictoryCondition5.Enabled = true;

            Dictionary<string, string> commonVictoryToolTips = CommonSections["VictoryToolTips"].LanguageList;

            this.lblVictoryCondition0.ToolTip = commonVictoryToolTips["StoryMode"];
            // The Score, Economic and Science tooltips go through SubstituteVictoryText, so their
            // '|'-split pieces that start with '*' are replaced before display. The other three
            // are used as they are.
            this.lblVictoryCondition1.ToolTip = SubstituteVictoryText(commonVictoryToolTips["Score"]);
            this.lblVictoryCondition2.ToolTip = commonVictoryToolTips["Conquest"];
            this.lblVictoryCondition3.ToolTip = SubstituteVictoryText(commonVictoryToolTips["Economic"]);
            this.lblVictoryCondition4.ToolTip = SubstituteVictoryText(commonVictoryToolTips["Science"]);
            this.lblVictoryCondition5.ToolTip = commonVictoryToolTips["HomeworldKing"];

            #endregion

            #endregion

            Dictionary<string, ExcelLoader.SheetSectionLanguage> LanguageSections = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(this.LanguageSheet, data);

            #region Headlines
            Dictionary<string, string> HeadlinesSection = LanguageSections["Headlines"].LanguageList;

            this.lblHeadline.Text = HeadlinesSection["StartNewGame"];

            this.lblSelectRace.Text = HeadlinesSection["SelectRace"];
            this.lblStory.Text = HeadlinesSection["Story"];
            this.lblName.Text = HeadlinesSection["Name"];
            this.lblRace.Text = HeadlinesSection["RaceBonuses"];
            this.lblRaceDesc.Text = HeadlinesSection["BonusDescription"];
            this.lblUniverse.Text = HeadlinesSection["Universe"];
            this.lblVictoryConditions.Text = HeadlinesSection["VictoryConditions"];
            // Loading a language resets the name box to the localized default and copies it into
            // gameSetup, so a name the user typed is lost on a language switch.
            this.txtName.Text = HeadlinesSection["DefaultName"];
            this.gameSetup.playerName = this.txtName.Text;
            this.lblDifficulty.Text = HeadlinesSection["Difficulty"];
            #endregion

            #region Buttons
            Dictionary<string, string> ButtonsSection = LanguageSections["Buttons"].LanguageList;

            this.btnStart.Text = ButtonsSection["StartGame"];
            this.btnClose.Text = ButtonsSection["Close"];

            // Cleared first, so repeated language loads do not add the four entries twice.
            this.ddDifficulty.ClearItems();
            Gadget itemEasy = this.ddDifficulty.AddItem(LanguageData.GetDifficultyName(LanguageData.DifficultyText.Easy), "font", 18f);
            Gadget itemNormal = this.ddDifficulty.AddItem(LanguageData.GetDifficultyName(LanguageData.DifficultyText.Normal), "font", 18f);
            Gadget itemHard = this.ddDifficulty.AddItem(LanguageData.GetDifficultyName(LanguageData.DifficultyText.Hard), "font", 18f);
            Gadget itemVeryHard = this.ddDifficulty.AddItem(LanguageData.GetDifficultyName(LanguageData.DifficultyText.VeryHard), "font", 18f);

            // Each entry carries its Difficulties value as Data. CreateGameInfo casts
            // SelectedItem.Data back to Difficulties, so every entry must hold one.
            itemEasy.Data = Difficulties.Easy;
            itemNormal.Data = Difficulties.Normal;
            itemHard.Data = Difficulties.Hard;
            itemVeryHard.Data = Difficulties.VeryHard;

            // Index 1 is the second entry added, Normal. Every language load therefore resets the
            // difficulty to Normal.
            this.ddDifficulty.SelectedIndex = 1;
            this.ddDifficulty.ItemsShowed = 0;

            #endregion
        }

        /// <summary>
        /// Starts a fresh setup on each show: the race goes back to Human, and the checkboxes take
        /// the default flags of a new GameStartSetup.
        /// </summary>
        private void initAtWindowShow()
        {
            gameSetup = new GameStartSetup();

            // Only the race data and bonus list are reset here. raceSelectionFrame stays where the
            // last image click put it.
            this.selectRace(Race.Human);

            this.chkVictoryCondition0.Checked = gameSetup.transendance_mode;
            this.chkVictoryCondition1.Checked = gameSetup.domination_Mode;
            this.chkVictoryCondition2.Checked = gameSetup.elimination_Mode;
            this.chkVictoryCondition3.Checked = gameSetup.economic_Mode;
            this.chkVictoryCondition4.Checked = gameSetup.science_Mode;
            this.chkVictoryCondition5.Checked = gameSetup.capitalDefeat_Mode;

            this.txtName.MaxCharacters = 20;
        }

        /// <summary>
        /// Stores the race and shows its name and description from modInitiate.RaceDesc. The race
        /// must have an entry there, or the lookup fails. This overwrites the lblStory text that
        /// the language load set from the headline sheet.
        /// </summary>
        private void selectRace(Race race)
        {
            gameSetup.chosenRace = race;
            this.lblStory.Text = modInitiate.RaceDesc[race].Name;
            this.lblStoryText.Text = modInitiate.RaceDesc[race].Description;
            this.updateRaceBonuses();
        }

        /// <summary>
        /// Rebuilds the bonus list from the chosen race's RaceBonuses, skipping null entries. Each
        /// item keeps its RaceSpecial as Data, which lstRaceBonuses_Changed reads back. The first
        /// item is then selected.
        /// </summary>
        private void updateRaceBonuses()
        {
            this.lstRaceBonuses.ClearItems();

            foreach (RaceSpecial s in modInitiate.RaceDesc[gameSetup.chosenRace].RaceBonuses)
            {
                if (s != null)
                {
                    Gadget helpItem = this.lstRaceBonuses.AddItem(s.Name, "verdana", 20f);
                    helpItem.Data = s;
                }
            }

            lstRaceBonuses.SelectedIndex = 0;
        }

        private void StartNewGameWindow_WindowShown(Window sender)
        {
            initAtWindowShow();
        }

        /// <summary>
        /// Hides the setup window before handing the creation info and framework to
        /// GameCreation.StartSinglePlayer.
        /// </summary>
        private void btnStart_Click(Gadget source, float x, float y)
        {
            //Singleplayer

            List<Race> selectedRaces = new List<Race>();
            int c = 0;
            for (int i = 0; i < 5; i++)
            {
                if (gameSetup.chosenRace == (Race)i)
                {
                    c++;
                }
                selectedRaces.Add((Race)(i + c));
            }

            Visible = false;

            GameLogic.GameCreation.StartSinglePlayer(CreateGameInfo(), framework);
        }

        /// <summary>
        /// Builds the creation info: the human's race and name, five computer races with their
        /// names, difficulties and colours, the current galaxy and its parameters, and six victory
        /// flags.
        /// </summary>
        private GameLogic.SinglePlayerGameCreationInfo CreateGameInfo()
        {
            // Copies the text box into gameSetup.playerName first, because initAtWindowShow
            // replaced gameSetup with a new object after the language load set the name.
            this.txtName_Changed(null, 0, 0);

            Race chosenRace = this.gameSetup.chosenRace;
            string playerName = this.gameSetup.playerName;
            List<Race> races = new List<Race>();
            List<string> names = new List<string>();
            List<Difficulties> difficulties = new List<Difficulties>();
            List<PlayerColors> colors = new List<PlayerColors>();

            // The first colour belongs to the human player, so colors ends with six entries while
            // races, names and difficulties have five.
            colors.Add(GameLogic.GameCreation.GetDefaultRaceColour(chosenRace));

            // Fills five computer races from race values 0 upward and skips the chosen one. c
            // becomes 1 once i reaches the chosen value and stays 1. Example: with the chosen
            // value 2, i = 0..4 gives races 0, 1, 3, 4, 5. With a chosen value of 5 or more, c
            // stays 0 and the races are 0 through 4.
            int c = 0;
            for (int i = 0; i < 5; i++)
            {
                if (i == (int)chosenRace)
                {
                    c++;
                }
                races.Add((Race)(i + c));
                // races[i] is the entry just added, so each name matches its race.
                names.Add(modInitiate.RaceDesc[races[i]].Name);
                // Every computer opponent is created at the difficulty selected in the dropdown.
                difficulties.Add((Difficulties)this.ddDifficulty.SelectedItem.Data);

                colors.Add(GameLogic.GameCreation.GetDefaultRaceColour((Race)(i + c)));
            }

            // The galaxy and parameters are passed as the window holds them, whether from
            // InitGalaxy or from the last SetGalaxy call.
            GenerationParameters galaxyParam = this.currentGalaxyParameters;


            // Each of the six victory conditions is set explicitly from its gameSetup flag, so the
            // dictionary always holds all six keys.
            Dictionary<GameLogic.VictoryCondition, bool> victories = new Dictionary<GameLogic.VictoryCondition,bool>();
            victories[GameLogic.VictoryCondition.Transcendence] = this.gameSetup.transendance_mode;
            victories[GameLogic.VictoryCondition.Domination] = this.gameSetup.domination_Mode;
            victories[GameLogic.VictoryCondition.Elimination] = this.gameSetup.elimination_Mode;
            victories[GameLogic.VictoryCondition.Economy] = this.gameSetup.economic_Mode;
            victories[GameLogic.VictoryCondition.Research] = this.gameSetup.science_Mode;
            victories[GameLogic.VictoryCondition.CapitalDefeat] = this.gameSetup.capitalDefeat_Mode;

            GameLogic.SinglePlayerGameCreationInfo info = new GameLogic.SinglePlayerGameCreationInfo(
                chosenRace,
                playerName,
                races,
                names,
                difficulties,
                colors,
                galaxyParam,
                currentGalaxy,
                victories,
                false);

            return info;
        }

        /// <summary>
        /// Also called directly with a null source by CreateGameInfo, so it must not use its
        /// arguments.
        /// </summary>
        private void txtName_Changed(Gadget source, float x, float y)
        {
            gameSetup.playerName = this.txtName.Text;
        }

        /// <summary>
        /// Centres raceSelectionFrame horizontally on the clicked image, then selects that image's
        /// race. The five other image handlers follow the same pattern.
        /// </summary>
        private void imgRace5_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace5.X - (raceSelectionFrame.Width - imgRace5.Width) / 2;
            this.selectRace(Race.Alkith);
        }

        /// <summary>
        /// Shows the description of the selected bonus. The list is cleared and the label added
        /// again so the list box picks up the label's new height. With no selection, the old text
        /// stays.
        /// </summary>
        private void lstRaceBonuses_Changed(Gadget source, float x, float y)
        {
            if (this.lstRaceBonuses.SelectedItem != null)
            {
                // Each item's Data is a RaceSpecial set in updateRaceBonuses. Any other Data type
                // would make the as-cast null and throw here.
                lblRaceBonusDescription.Text = ((this.lstRaceBonuses.SelectedItem.Data) as RaceSpecial).Description;
                lblRaceBonusDescription.AdjustHeightToTextHeight = true;

                lstBoxDescription.ClearItems();
                lstBoxDescription.AddItem(lblRaceBonusDescription);
            }
        }

        private void imgRace4_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace4.X - (raceSelectionFrame.Width - imgRace4.Width) / 2;
            this.selectRace(Race.CrystalSpirit);
        }

        private void imgRace3_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace3.X - (raceSelectionFrame.Width - imgRace3.Width) / 2;
            this.selectRace(Race.Megalanian);
        }

        private void imgRace2_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace2.X - (raceSelectionFrame.Width - imgRace2.Width) / 2;
            this.selectRace(Race.Horde);
        }

        private void imgRace1_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace1.X - (raceSelectionFrame.Width - imgRace1.Width) / 2;
            this.selectRace(Race.Triton);
        }

        /// <summary>
        /// Example of the centring: with the image at X 100 and width 80, and the frame 100 wide,
        /// the frame moves to 100 - (100 - 80) / 2 = 90.
        /// </summary>
        private void imgRace0_Click(Gadget source, float x, float y)
        {
            raceSelectionFrame.X = imgRace0.X - (raceSelectionFrame.Width - imgRace0.Width) / 2;
            this.selectRace(Race.Human);
        }

       

        /// <summary>
        /// Only hides the window. The setup is rebuilt on the next show.
        /// </summary>
        private void btnClose_Click(Gadget source, float x, float y)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Refreshes the universe labels from currentGalaxyParameters: localized name, system
        /// count, a text for the computed player distance and the minor race count. It needs
        /// currentGalaxyParameters to be non-null.
        /// </summary>
        private void chosenGalaxyChanged()
        {
            this.lblGalaxyName.Text = this.currentGalaxyParameters.GetDescription(GameData.Language).descriptionName;
            this.lblNumberOfSystemsVal.Text = "" + this.currentGalaxyParameters.numberOfSystems;
            this.lblDistanceVal.Text = GalaxySelection.GetDistanceDescription(this.currentGalaxyParameters.CalcPlayerDistance());
            this.lblMinorRacesVal.Text = "" + this.calcNumberOfMinorRaces();
        }

        /// <summary>
        /// Walks every value of GenerationPlayerTypes, so a new enum value is counted as a minor
        /// race unless it is handled like Player.
        /// </summary>
        private int calcNumberOfMinorRaces()
        {
            int number = 0;
            foreach (GenerationPlayerTypes type in Enum.GetValues(typeof(GenerationPlayerTypes)))
            {
                switch (type)
                {
                    case GenerationPlayerTypes.Player:
                        break;
                    default:
                        // Player slots are indexed by the enum value. Player is left
                        // out, and every other type's player count is added up. Example: counts of
                        // 3 and 2 in two other types give 5.
                        number += (int)this.currentGalaxyParameters.playerParameters[(int)type].numberOfPlayers;
                        break;
                }
            }

            return number;
        }

        /// <summary>
        /// Reads the int stored as Data on the selected dropdown item. source must be a DropDown
        /// and Data a boxed int, or the cast fails.
        /// </summary>
        private void ddGalaxySize_Changed(Gadget source, float x, float y)
        {

            Gadget option = (source as DropDown).SelectedItem;
            this.gameSetup.galaxySize = (int)option.Data;
        }

        private void ddRessources_Changed(Gadget source, float x, float y)
        {
            Gadget option = (source as DropDown).SelectedItem;

            this.gameSetup.ressources = (int)option.Data;
        }

        private void ddDistance_Changed(Gadget source, float x, float y)
        {
            Gadget option = (source as DropDown).SelectedItem;

            this.gameSetup.distance = (int)option.Data;
        }

        /// <summary>
        /// Each checkbox handler copies its Checked state into the matching gameSetup flag. Index 0
        /// to 5 maps to transcendence, domination, elimination, economic, science and capital
        /// defeat, the same order CreateGameInfo reads.
        /// </summary>
        private void chkVictoryCondition0_Changed(Gadget source, float x, float y)
        {
            this.gameSetup.transendance_mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition1_Changed(Gadget source, float x, float y)
        {
            this.gameSetup.domination_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition2_Changed(Gadget source, float x, float y)
        {
            this.gameSetup.elimination_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition3_Changed(Gadget source, float x, float y)
        {
            this.gameSetup.economic_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition4_Changed(Gadget source, float x, float y)
        {
            this.gameSetup.science_Mode = (source as CheckBox).Checked;
        }

        private void chkVictoryCondition5_Changed(Gadget source, float x, float y)
        {
            this.gameSetup.capitalDefeat_Mode = (source as CheckBox).Checked;
        }

        /// <summary>
        /// Looks up each control in the base window's controls dictionary by its layout name and
        /// casts it. A missing name or a control of another type throws here. The race selection
        /// frame is stored under the key "RaceSelectionFrame", with a capital R.
        /// </summary>
        private void ReadControls()
        {
            this.pnlStartNewGame = (Panel)controls["pnlStartNewGame"];
            this.frmRaceSelect = (Frame)controls["frmRaceSelect"];
            this.lblSelectRace = (Label)controls["lblSelectRace"];
            this.imgRace1 = (Image)controls["imgRace1"];
            this.imgRace2 = (Image)controls["imgRace2"];
            this.imgRace3 = (Image)controls["imgRace3"];
            this.imgRace4 = (Image)controls["imgRace4"];
            this.imgRace5 = (Image)controls["imgRace5"];
            this.imgRace0 = (Image)controls["imgRace0"];
            this.raceSelectionFrame = (Frame)controls["RaceSelectionFrame"];
            this.frmStory = (Frame)controls["frmStory"];
            this.lblStoryText = (Label)controls["lblStoryText"];
            this.lblStory = (Label)controls["lblStory"];
            this.frmName = (Frame)controls["frmName"];
            this.lblName = (Label)controls["lblName"];
            this.txtName = (TextBox)controls["txtName"];
            this.lblDifficulty = (Label)controls["lblDifficulty"];
            this.ddDifficulty = (DropDown)controls["ddDifficulty"];
            this.frmUniverse = (Frame)controls["frmUniverse"];
            this.lblUniverse = (Label)controls["lblUniverse"];
            this.btnChooseGalaxy = (Button)controls["btnChooseGalaxy"];
            this.lblNumberOfSystemsVal = (Label)controls["lblNumberOfSystemsVal"];
            this.lblMinorRacesVal = (Label)controls["lblMinorRacesVal"];
            this.lblDistanceVal = (Label)controls["lblDistanceVal"];
            this.frmVictoryConditions = (Frame)controls["frmVictoryConditions"];
            this.frmVictoryCondition3 = (Frame)controls["frmVictoryCondition3"];
            this.lblVictoryCondition0 = (Label)controls["lblVictoryCondition0"];
            this.chkVictoryCondition0 = (CheckBox)controls["chkVictoryCondition0"];
            this.lblVictoryConditions = (Label)controls["lblVictoryConditions"];
            this.frmVictoryCondition_1 = (Frame)controls["frmVictoryCondition_1"];
            this.lblVictoryCondition1 = (Label)controls["lblVictoryCondition1"];
            this.lblVictoryCondition2 = (Label)controls["lblVictoryCondition2"];
            this.lblVictoryCondition3 = (Label)controls["lblVictoryCondition3"];
            this.chkVictoryCondition1 = (CheckBox)controls["chkVictoryCondition1"];
            this.chkVictoryCondition2 = (CheckBox)controls["chkVictoryCondition2"];
            this.chkVictoryCondition3 = (CheckBox)controls["chkVictoryCondition3"];
            this.lblVictoryCondition4 = (Label)controls["lblVictoryCondition4"];
            this.chkVictoryCondition4 = (CheckBox)controls["chkVictoryCondition4"];
            this.frmVictoryCondition_2 = (Frame)controls["frmVictoryCondition_2"];
            this.lblVictoryCondition5 = (Label)controls["lblVictoryCondition5"];
            this.chkVictoryCondition5 = (CheckBox)controls["chkVictoryCondition5"];
            this.btnStart = (Button)controls["btnStart"];
            this.btnClose = (Button)controls["btnClose"];
            this.lblHeadline = (Label)controls["lblHeadline"];
            this.frmRaceBonuses = (Frame)controls["frmRaceBonuses"];
            this.lblRace = (Label)controls["lblRace"];
            this.lstRaceBonuses = (ListBox)controls["lstRaceBonuses"];
            this.lblRaceDesc = (Label)controls["lblRaceDesc"];

            this.frameRaceDescription = (Frame)controls["frameRaceDescription"];
            this.lstBoxDescription = (ListBox)controls["lstBoxDescription"];
            this.lblRaceBonusDescription= (Label)controls["lblRaceBonusDescription"];

            lblDistance = (Label)this.controls["lblDistance"];
            lblNumberOfSystems = (Label)this.controls["lblNumberOfSystems"];
            lblGalaxyType = (Label)this.controls["lblGalaxyType"];
            lblMinorRaces = (Label)this.controls["lblMinorRaces"];
            lblGalaxyName = (Label)this.controls["lblGalaxyName"];
        }

        private Panel pnlStartNewGame;
        private Frame frmRaceSelect;
        private Label lblSelectRace;
        private Image imgRace1;
        private Image imgRace2;
        private Image imgRace3;
        private Image imgRace4;
        private Image imgRace5;
        private Image imgRace0;
        private Frame raceSelectionFrame;
        private Frame frmStory;
        private Label lblStoryText;
        private Label lblStory;
        private Frame frmName;
        private Label lblName;
        private TextBox txtName;
        private Label lblDifficulty;
        private DropDown ddDifficulty;
        private Frame frmUniverse;
        private Label lblUniverse;
        private Button btnChooseGalaxy;
        private Label lblNumberOfSystemsVal;
        private Label lblMinorRacesVal;
        private Label lblDistanceVal;
        private Frame frmVictoryConditions;
        private Frame frmVictoryCondition3;
        private Label lblVictoryCondition0;
        private CheckBox chkVictoryCondition0;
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
        private Button btnStart;
        private Button btnClose;
        private Label lblHeadline;
        private Frame frmRaceBonuses;
        private Label lblRace;
        private ListBox lstRaceBonuses;
        private Label lblRaceDesc;
        private Frame frameRaceDescription;
        private ListBox lstBoxDescription;
        private Label lblRaceBonusDescription;

        private Label lblDistance;
        private Label lblNumberOfSystems;
        private Label lblGalaxyType;
        private Label lblMinorRaces;
        private Label lblGalaxyName;

        #region ChooseGalaxy Handler

        /// <summary>
        /// Signature of the galaxy-choice handler: it gets the current galaxy and its parameters.
        /// </summary>
        public delegate void ChooseGalaxyHandler(Galaxy currentGalaxy, GenerationParameters param);

        /// <summary>
        /// Backing delegate for ChooseGalaxy, invoked directly by btnChooseGalaxy_Released.
        /// </summary>
        private ChooseGalaxyHandler chooseGalaxy;


        public event ChooseGalaxyHandler ChooseGalaxy
        {
            // Synchronized accessors lock the window instance while a handler is added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                chooseGalaxy += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                chooseGalaxy -= value;
            }
        }
        #endregion

        public override string GadgetAdressPrefix
        {
            get
            {
                return "StartNewGame";
            }
        }

        /// <summary>
        /// Picks initial galaxy parameters from the XML files in Configuration/Galaxies and
        /// generates a galaxy from them. It writes the generator, galaxy and parameters back
        /// through the ref arguments.
        /// </summary>
        public static void GetInitGalaxy(ref GalaxyGenerator generator, ref Galaxy currentGalaxy, ref GenerationParameters currentGalaxyParameters)
        {
            string[] files = System.IO.Directory.GetFiles("Configuration/Galaxies");
            // Used when no file is named "Default": the file whose system count is closest to 500
            // wins, and on a tie the earlier file stays. Example: counts 450 and 600 give
            // distances 50 and 100, so 450 is chosen.
            int optimalNumberOfSystems = 500;
            int numberOfSystemsDiff = int.MaxValue;
            GenerationParameters initParams = null;
            foreach (string file in files)
            {
                GenerationParameters param = GenerationParameters.LoadFromXML(file);

                // Only files with more than five players in slot 0 are considered.
                if (param.playerParameters[0].numberOfPlayers > 5)
                {
                    // A file named "Default" in either the English or German description is taken
                    // at once and ends the search.
                    if (param.descriptionEN_UK.descriptionName == "Default" || param.descriptionDE.descriptionName == "Default")
                    {
                        initParams = param;
                        break;
                    }
                    else
                    {
                        // Math.Abs gives the distance from 500 whichever side the count is on.
                        int t = (int)Math.Abs(param.numberOfSystems - optimalNumberOfSystems);
                        if (t < numberOfSystemsDiff)
                        {
                            numberOfSystemsDiff = t;
                            initParams = param;
                        }
                    }
                }
            }

            // If no file met the player condition, initParams is still null here and is passed to
            // the generator as it is.
            currentGalaxyParameters = initParams;
            generator = new GalaxyGenerator();

            // Generation repeats with the same parameters until the galaxy reports
            // SuccessfullyGenerated. The second argument to Generate is true on every try.
            do
            {
                currentGalaxy = generator.Generate(currentGalaxyParameters, true);
            }
            while (!currentGalaxy.SuccessfullyGenerated);
        }

        /// <summary>
        /// Fills this window's generator, galaxy and parameter fields through the static picker.
        /// </summary>
        private void InitGalaxy()
        {
            GetInitGalaxy(ref generator, ref currentGalaxy, ref currentGalaxyParameters);
        }

        /// <summary>
        /// Receives a galaxy chosen elsewhere, stores it with its parameters and refreshes the
        /// universe labels.
        /// </summary>
        public void SetGalaxy(Galaxy galaxy, GenerationParameters param)
        {
            currentGalaxy = galaxy;
            currentGalaxyParameters = param;

            this.chosenGalaxyChanged();
        }

        /// <summary>
        /// Generates a new default galaxy and shows its details. Any galaxy set earlier through
        /// SetGalaxy is replaced.
        /// </summary>
        public void ShowFromMenu()
        {
            InitGalaxy();
            this.chosenGalaxyChanged();
        }
        private void setupControls()
        {
            this.chkVictoryCondition0.Checked = true;
            this.chkVictoryCondition1.Checked = true;
            this.chkVictoryCondition2.Checked = true;
            this.chkVictoryCondition3.Checked = false;
            this.chkVictoryCondition4.Checked = false;
            this.chkVictoryCondition5.Checked = true;
        }

        /// <summary>
        /// Splits the text on '|' and joins the pieces again with no separator. A piece that starts
        /// with '*' is replaced by the number 60 as text. Example: "Reach |*x| points" gives "Reach
        /// 60 points".
        /// </summary>
        public string SubstituteVictoryText(string str)
        {
            string output = "";
            List<string> list = this.ExtractBody(str);
            foreach (string s in list)
            {
                if (s.StartsWith("*"))
                {
                    output += 60;
                }
                else
                {
                    output += s;
                }
            }
            return output;
        }

        /// <summary>
        /// Splits on '|' and drops empty pieces, so "a||b" yields two pieces and a text of only '|'
        /// yields none.
        /// </summary>
        protected List<string> ExtractBody(string body)
        {
            return
                new List<string>(
                    body.Split(
                        new char[] { '|' },
                        StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
