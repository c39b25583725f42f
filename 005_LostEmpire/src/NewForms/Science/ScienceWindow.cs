/*
 * Science research screen: the player picks one of twelve area buttons or the overview, and
 * UpdateListBox rebuilds a list box of cloned row images. Alongside it, scienceList holds the
 * sciences in the same order as the rows. Selecting a row goes through scienceListBox_Changed to
 * SelectScience, which stores selectedScience, decides whether research or pause is shown, and
 * calls DisplayScienceData to draw label rows with that science's stats. Research and pause flip
 * IScience.Active, then rebuild the list and recompute the total points still needed by all active
 * sciences. Hovering a row opens a popup with the levels of known opponents. currentSciArea,
 * showOverview and selectedScience are the shared state that the rebuild and the research and
 * pause handlers read.
 */
using System;
using System.Collections.Generic;
using GameUI;
using LostEmpire.GameLogic.Science;
using LostEmpire.GameLogic;
using ExcelLoader;
using LostEmpire.GameLogic.Tutorials;


namespace LostEmpire.NewForms.Science
{
    /// <summary>
    /// Window whose controls come from a loaded layout; ReadControls fetches each one by name from
    /// the base class's controls collection, so these names must match the layout for the casts in
    /// the constructor to succeed.
    /// </summary>
    class ScienceWindow : Window
    {
        /// <summary>
        /// Sciences currently listed, in the same order as the list box rows;
        /// scienceListBox_Changed uses the list box's SelectedIndex directly as an index into this
        /// list.
        /// </summary>
        private List<IScience> scienceList;
        /// <summary>
        /// Area whose button was last clicked; it starts as Systems and decides which groups
        /// UpdateListBox lists and which area level gates research and pause.
        /// </summary>
        Sci_Areas currentSciArea;

        private Panel sciencePanel;
        private Button closeButton;
        private Label windowTitle;
        /// <summary>
        /// Twelve area buttons; ScienceButtonClicked maps button i to (Sci_Areas)i, and the
        /// constructor and that handler reach them by the name "scienceButton" plus index rather
        /// than through these fields.
        /// </summary>
        private Button scienceButton0;
        private Button scienceButton1;
        private Button scienceButton2;
        private Button scienceButton3;
        private Button scienceButton4;
        private Button scienceButton5;
        private Button scienceButton6;
        private Button scienceButton7;
        private Button scienceButton8;
        private Button scienceButton9;
        private Button scienceButton10;
        private Button scienceButton11;
        private Frame frame;
        private Button overview;
        private Button pause;
        private Button research;
        private Label scienceListName;
        private Label scienceListLevel;
        private Label scienceListProgress;
        private Frame frame1;
        private ListBox scienceListBox;
        /// <summary>
        /// Template row that CreateScienceItem clones for every list entry.
        /// </summary>
        private Image item;
        private Label itemName;
        private Label itemLevel;
        private ProgressBar itemProgress;
        private Label itemProgressText;
        /// <summary>
        /// Hover popup; lblOpponent and lblOpponentLevel are templates that are cloned once per
        /// known player, and the templates themselves stay hidden.
        /// </summary>
        private Frame frameOpponentResearch;
        private Label lblOpponentLevelHeading;
        private Label lblOpponent;
        private Label lblOpponentLevel;
        private Label showAllSciencesText;
        private CheckBox showAllSciences;
        private Frame scienceDetailsGroup;
        private Label scienceDetailsText;
        private Label researchPerTurnText;
        private Label researchPerTurn;
        private Label neededNextTurnText;
        private Label neededNextTurn;
        private Label bonusText;
        private Label researchBonus;
        private Frame scienceAreaGroup;
        private Label scienceAreaName;
        private Label scienceAreaLevelText;
        private Label scienceAreaLevel;
        private ProgressBar scienceProgress;
        private Label scienceAreaText;
        private Label scienceProgressText;
        private Frame scienceDataGroup;
        private Label scienceDescription;
        private Label scienceDataName;
        private Panel dataPanel;
        private Label scienceDataText;
        private Button closeHelp;

        /// <summary>
        /// Casts each named control to its concrete type; it must run before the constructor
        /// attaches handlers or sets properties on these fields.
        /// </summary>
        private void ReadControls()
        {
            sciencePanel = (Panel)controls["SciencePanel"];
            closeButton = (Button)controls["closeButton"];
            windowTitle = (Label)controls["windowTitle"];
            scienceButton0 = (Button)controls["scienceButton0"];
            scienceButton1 = (Button)controls["scienceButton1"];
            scienceButton2 = (Button)controls["scienceButton2"];
            scienceButton3 = (Button)controls["scienceButton3"];
            scienceButton4 = (Button)controls["scienceButton4"];
            scienceButton5 = (Button)controls["scienceButton5"];
            scienceButton6 = (Button)controls["scienceButton6"];
            scienceButton7 = (Button)controls["scienceButton7"];
            scienceButton8 = (Button)controls["scienceButton8"];
            scienceButton9 = (Button)controls["scienceButton9"];
            scienceButton10 = (Button)controls["scienceButton10"];
            scienceButton11 = (Button)controls["scienceButton11"];
            frame = (Frame)controls["Frame"];
            overview = (Button)controls["overview"];
            pause = (Button)controls["pause"];
            research = (Button)controls["research"];
            scienceListName = (Label)controls["scienceListName"];
            scienceListLevel = (Label)controls["scienceListLevel"];
            scienceListProgress = (Label)controls["scienceListProgress"];
            frame1 = (Frame)controls["Frame1"];
            scienceListBox = (ListBox)controls["scienceListBox"];
            item = (Image)controls["item"];
            itemName = (Label)controls["itemName"];
            itemLevel = (Label)controls["itemLevel"];
            itemProgress = (ProgressBar)controls["itemProgress"];
            itemProgressText = (Label)controls["itemProgressText"];
            frameOpponentResearch = (Frame)controls["frameOpponentResearch"];
            lblOpponentLevelHeading = (Label)controls["lblOpponentLevelHeading"];
            lblOpponent = (Label)controls["lblOpponent"];
            lblOpponentLevel = (Label)controls["lblOpponentLevel"];
            showAllSciencesText = (Label)controls["showAllSciencesText"];
            showAllSciences = (CheckBox)controls["showAllSciences"];
            scienceDetailsGroup = (Frame)controls["scienceDetailsGroup"];
            scienceDetailsText = (Label)controls["scienceDetailsText"];
            researchPerTurnText = (Label)controls["researchPerTurnText"];
            researchPerTurn = (Label)controls["researchPerTurn"];
            neededNextTurnText = (Label)controls["neededNextTurnText"];
            neededNextTurn = (Label)controls["neededNextTurn"];
            bonusText = (Label)controls["bonusText"];
            researchBonus = (Label)controls["researchBonus"];
            scienceAreaGroup = (Frame)controls["scienceAreaGroup"];
            scienceAreaName = (Label)controls["scienceAreaName"];
            scienceAreaLevelText = (Label)controls["scienceAreaLevelText"];
            scienceAreaLevel = (Label)controls["scienceAreaLevel"];
            scienceProgress = (ProgressBar)controls["scienceProgress"];
            scienceAreaText = (Label)controls["scienceAreaText"];
            scienceProgressText = (Label)controls["scienceProgressText"];
            scienceDataGroup = (Frame)controls["scienceDataGroup"];
            scienceDescription = (Label)controls["scienceDescription"];
            scienceDataName = (Label)controls["scienceDataName"];
            dataPanel = (Panel)controls["DataPanel"];
            scienceDataText = (Label)controls["scienceDataText"];
            closeHelp = (Button)controls["closeHelp"];
     }


        /// <summary>
        /// Caption (column 0) and value (column 1) labels for the rows drawn by DisplayScienceData;
        /// a null entry in column 0 marks a free row that CreateScienceDataInfo can fill.
        /// </summary>
        private Label[,] dataLabel = new Label[ScienceDataInfoCount,2];

        /// <summary>
        /// The language sheet is taken from sheetData before SetupControls registers the handler
        /// that reads it; a missing "LANG_SCIENCEWINDOW" key makes the Dictionary indexer throw
        /// here.
        /// </summary>
        public ScienceWindow(Player player, Gui gui, string fileMenu, Dictionary<string,Sheet> sheetData) : base(player, gui, fileMenu)
        {
            languageSheet = sheetData["LANG_SCIENCEWINDOW"];

            ReadControls();
            SetupControls();

            scienceList = new List<IScience>();

            scienceListBox.ItemsShowed = 0;

            // Close hides the window, while selection changes and double-clicks in the list drive
            // the details panel and the research toggle.
            closeButton.Released += new Gadget.Event(ScienceWindow_Released);
            scienceListBox.Changed += new Gadget.Event(scienceListBox_Changed);
            scienceListBox.DblClickedItem += scienceListBox_DblClickedItem;
            // Hooks all twelve area buttons by name to the same click handler and gives each one
            // white tooltip text.
            for (int a = 0; a < 12; a++)
            {
                controls["scienceButton" + a].Released += new Gadget.Event(ScienceButtonClicked);
                controls["scienceButton" + a].ToolTipFontColor = new Color(255, 255, 255, 255);

            }
            scienceAreaGroup.Hollow = false;
            scienceAreaGroup.Enabled = true;
            showAllSciences.Changed += new Gadget.Event(showAllSciences_Changed);
            // The opponent popup and its row templates start hidden; item_Enter shows the popup
            // only while a row is hovered.
            lblOpponent.Visible = false;
            lblOpponentLevel.Visible = false;
            frameOpponentResearch.Visible = false;
            // Pause is moved onto research's X position, so whichever of the two buttons is shown
            // appears in the same spot.
            pause.X = research.X;
            
            overview.Released += new Gadget.Event(OverviewClicked);
            research.Released += new Gadget.Event(ResearchClicked);
            pause.Released += new Gadget.Event(PauseClicked);

            // Default area before any button is clicked; showOverview starts false, so the first
            // showing lists Systems sciences.
            currentSciArea = Sci_Areas.Systems;

            // The list is rebuilt on every showing, so levels and progress match the current turn
            // whenever the window is opened.
            WindowShown += new WindowEventWithSender(ScienceWindow_WindowShown);

            closeHelp.Released += closeHelp_Released;
        }

        /// <summary>
        /// Opens the tutorial help page for the science window through the shared tutorial manager.
        /// </summary>
        void closeHelp_Released(Gadget source, float x, float y)
        {
            GameData.tutorialManager.ShowHelp(TutorialWindows.science);
        }

        /// <summary>
        /// Close only hides the window; currentSciArea, showOverview and selectedScience keep their
        /// values until the next showing.
        /// </summary>
        void ScienceWindow_Released(Gadget source, float x, float y)
        {
            Visible = false;
        }

        void scienceListBox_DblClickedItem(Gadget source, float x, float y)
        {
            
            // do what research or pause button does
            
            
            if (selectedScience != null)
            {
                // An active science is paused and an inactive one is started; reusing the button
                // handlers means their area-level checks apply to double-clicks as well.
                if (selectedScience.Active)
                {
                    PauseClicked(null, 0, 0);
                }
                else
                {
                    ResearchClicked(null, 0, 0);
                }
            }
        }

        /// <summary>
        /// Runs each time the window is shown: it rebuilds the list for the remembered area or
        /// overview, then refreshes the per-turn totals and switches to the research music.
        /// </summary>
        void ScienceWindow_WindowShown(Window sender)
        {
            UpdateListBox();

            // Forces selection of the first row even when UpdateListBox kept an earlier selection
            // at another index.
            if (scienceListBox.Items.Count > 0)
            {
                scienceListBox.SelectedIndex = 0;
            }
            else
            {
                scienceListBox.SelectedIndex = -1;
            }

            // Output and bonus are read straight from the player; the needed value is summed over
            // the active sciences by CalcNeededNextTurn.
            researchPerTurn.Text = player.TotalScienceOutput.ToString();
            (controls["researchBonus"] as Label).Text = player.ScienceTurnBonus.ToString();
            UpdateNeededNextTurn();
            changeMusic(Sound.MusicType.research);
        }

        void UpdateNeededNextTurn()
        {
            neededNextTurn.Text = CalcNeededNextTurn().ToString();
        }

        /// <summary>
        /// Adds up, for every active science of the player in any area, the points still missing to
        /// its next level. For example, active sciences at 40 of 100 and 10 of 50 give 60 + 40 =
        /// 100. Paused sciences add nothing, so the value falls when research is paused.
        /// </summary>
        int CalcNeededNextTurn()
        {
            int res = 0;
            foreach (IScience science in player.AllSciences.Values)
            {
                if (science.Active)
                {
                    res += science.NextLevelCosts() - science.Progress;
                }
            }
            return res;
        }


        /// <summary>
        /// Pauses the selected science if its required area level is reached in currentSciArea, or
        /// in any case in overview mode, where currentSciArea can differ from the science's own
        /// area. In overview mode the paused science drops out of the rebuilt list, because that
        /// list holds only active sciences, and the first remaining row gets selected.
        /// </summary>
        void PauseClicked(Gadget source, float x, float y)
        {
            if (selectedScience != null)
            {
                if (selectedScience.Data.AreaLevel <= player.GetAreaLevel(currentSciArea) || showOverview)
                {
                    selectedScience.Active = false;
                    UpdateListBox();
                    UpdateNeededNextTurn();
                    
                }
            }
        }

        /// <summary>
        /// Starts the selected science only if its required area level is met in currentSciArea;
        /// unlike pause, this has no overview exception. After the rebuild it hides research and,
        /// outside overview, shows pause directly.
        /// </summary>
        void ResearchClicked(Gadget source, float x, float y)
        {
            if (selectedScience != null)
            {
                if (selectedScience.Data.AreaLevel <= player.GetAreaLevel(currentSciArea))
                {
                    selectedScience.Active = true;
                    UpdateListBox();
                    if (!showOverview)
                    {
                        pause.Visible = true;
                    }
                    research.Visible = false;
                    UpdateNeededNextTurn();
                }
            }
        }

        /// <summary>
        /// Switches to the cross-area list of active sciences and hides the per-area header, level,
        /// progress bar and show-all checkbox, which describe a single area only.
        /// </summary>
        private void OverviewClicked(Gadget source, float x, float y)
        {
            showOverview = true;
            HideAreaLevelData();
            UpdateListBox();
        }

        /// <summary>
        /// Counterpart of ShowAreaLeveData; the two toggle the same eight controls.
        /// </summary>
        void HideAreaLevelData()
        {
            scienceAreaName.Visible = false;
            scienceAreaText.Visible = false;
            scienceAreaLevel.Visible= false;
            scienceAreaLevelText.Visible = false;
            scienceProgressText.Visible = false;
            scienceProgress.Visible = false;
            showAllSciences.Visible = false;
            showAllSciencesText.Visible = false;
        }

        void ShowAreaLeveData()
        {
            scienceAreaName.Visible = true;
            scienceAreaText.Visible = true;
            scienceAreaLevel.Visible = true;
            scienceAreaLevelText.Visible = true;
            scienceProgressText.Visible = true;
            scienceProgress.Visible = true;
            showAllSciences.Visible = true;
            showAllSciencesText.Visible = true;
        }

    
        /// <summary>
        /// Toggling the checkbox rebuilds the list, which adds or removes the greyed rows above the
        /// area level.
        /// </summary>
        void showAllSciences_Changed(Gadget source, float x, float y)
        {
            UpdateListBox();
        }

        /// <summary>
        /// Set while UpdateListBox rebuilds scienceList and the list box, so that
        /// scienceListBox_Changed ignores selection events raised while the two are out of step.
        /// </summary>
        bool fillingListBox = false;

        /// <summary>
        /// Maps the selected row to scienceList by index and shows its data. The description label
        /// is placed at the Y returned by SelectScience, below the last data row. A selection of -1
        /// clears the data rows and hides both buttons.
        /// </summary>
        void scienceListBox_Changed(Gadget source, float x, float y)
        {
            if (fillingListBox)
            {
                return;
            }
            int i = scienceListBox.SelectedIndex;
            if (i > -1)
            {
                float y2 = SelectScience(scienceList[i]);
                (controls["scienceDescription"] as Label).Text = scienceList[i].Data.Description;
                (controls["scienceDescription"] as Label).Y = y2;
                (controls["scienceDataName"] as Label).Text = scienceList[i].Data.Name;
            }
            else
            {
                SelectScience(null);
            }
        }


        /// <summary>
        /// Rebuilds the area header and the list from scratch, and keeps the previous selection if
        /// that science is still listed.
        /// </summary>
        public void UpdateListBox()
        {
            fillingListBox = true;
            int areaLevel = player.GetAreaLevel(currentSciArea);
            // The area name is looked up in the area_name section of the LANG_SciAreas sheet, by
            // current language and the enum member's name.
            string areaName = GameData.GameSheets["LANG_SciAreas"].Sections["area_name"][GameData.Language, currentSciArea.ToString()];

            (controls["scienceAreaName"] as Label).Text = areaName;
            (controls["scienceAreaLevel"] as Label).Text = areaLevel.ToString();
            (controls["scienceProgress"] as ProgressBar).Progress = player.GetAreaLevelProgress(currentSciArea);
            // Read before the rebuild; the second pass below adds higher-level sciences only while
            // the box is checked.
            bool showSciencesHigher = showAllSciences.Checked;
            scienceList.Clear();
            // Unhooks the hover handlers from the old rows before they are cleared, so discarded
            // rows do not keep this window's handlers attached.
            foreach (Gadget g in scienceListBox.Items)
            {
                g.Enter -= new Gadget.Event(item_Enter);
                g.Exit -= new Gadget.Event(item_Exit);
            }
            this.scienceListBox.ClearItems();
            
            // newIndex records the new row of the previously selected science, and i2 counts the
            // rows added so far, which equals scienceList's count.
            int newIndex = -1;

            int i2 = 0;
            if (!showOverview)
            {
                // First pass: unlocked sciences of the current area whose required area level has
                // been reached; these rows get the normal colours.
                foreach (ISciGroup scienceGroup in player.AllSciGroups)
                {
                    if (scienceGroup.ScienceArea == currentSciArea)
                    {
                        foreach (IScience science in scienceGroup)
                        {
                            if (science.Data.AreaLevel <= areaLevel && !science.Locked)
                            {
                                scienceList.Add(science);
                                scienceListBox.AddItem(CreateScienceItem(science,
                                                                 science.Progress, science.NextLevelCosts(),
                                                                 false, science.Active));
                                if (selectedScience == science)
                                {
                                    newIndex = i2;
                                }
                                i2++;
                            }
                        }
                    }
                }

                // Second pass, only with show-all checked: unlocked sciences above the area level,
                // appended after the reachable ones and drawn greyed. Example: at area level 2,
                // sciences requiring level 0 to 2 come first, then those requiring 3 or more.
                if (showSciencesHigher)
                {
                    foreach (ISciGroup scienceGroup in player.AllSciGroups)
                    {
                        if (scienceGroup.ScienceArea == currentSciArea)
                        {
                            foreach (IScience science in scienceGroup)
                            {
                                if (science.Data.AreaLevel > areaLevel && !science.Locked)
                                {
                                    scienceList.Add(science);
                                    scienceListBox.AddItem(CreateScienceItem(science,
                                                                     science.Progress, science.NextLevelCosts(),
                                                                     true, science.Active));
                                    if (selectedScience == science)
                                    {
                                        newIndex = i2;
                                    }
                                    i2++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Overview: every active science from all areas, in the order of
                // player.AllSciences, whatever its area level.
                foreach (IScience science in player.AllSciences.Values)
                {
                    if (science.Active)
                    {
                        scienceList.Add(science);
                        scienceListBox.AddItem(CreateScienceItem(science,
                                                             science.Progress, science.NextLevelCosts(),
                                                             false, science.Active));
                        if (selectedScience == science)
                        {
                            newIndex = i2;
                        }
                        i2++;
                    }
                }
            }
            // The flag is cleared before SelectedIndex is set, so a Changed event from this
            // assignment reaches scienceListBox_Changed and refreshes the details for the kept
            // selection.
            fillingListBox = false;
            scienceListBox.SelectedIndex = newIndex;

            // The previous selection is gone but rows exist, so the first row is selected; the
            // SelectScience call at the end sets the final research and pause visibility from that
            // row's state.
            if (scienceListBox.Items.Count > 0 && newIndex == -1)
            {
                scienceListBox.SelectedIndex = 0;

                if ((scienceListBox.Items[0].Data as IScience).Active)
                {
                    pause.Visible = false;
                    research.Visible = true;
                }
                else
                {
                    pause.Visible = true;
                    research.Visible = false;
                }
                SelectScience(scienceListBox.SelectedItem.Data as IScience);
            }
            else if (newIndex == -1)
            {
                // Empty list: nothing is selected, pause is hidden and research is left visible.
                scienceListBox.SelectedIndex = -1;
                pause.Visible = false;
                research.Visible = true;
            }
        }

        /// <summary>
        /// Builds one list row by cloning the template image and filling its four children: 0 name,
        /// 1 level, 2 progress bar, 3 "progress/cost" text. The colours encode state: green when
        /// active, dark blue when inactive, and translucent grey for sciences above the area level
        /// (notAffordable).
        /// </summary>
        private Image CreateScienceItem(IScience science, int progress, int progressLimit,
                                            bool notAffordable, bool active)
        {
            Image item = (Image)controls["item"];
            item.X = -10000;
            Image clone = (Image)item.Clone();
            clone.SetDesign("science");
            clone.Visible = true;
            if (!notAffordable)
            {
                if (active)
                {
                    clone.SetStateColors(new Color(13, 83, 24, 255),
                    new Color(27, 134, 55, 255),
                    new Color(27, 134, 55, 255),
                    new Color(0, 0, 0, 255));
                    clone.Color = new Color(13, 83, 24, 255);
                }
                else
                {
                    clone.SetStateColors(new Color(28, 32, 66, 255),
                    new Color(53, 91, 120, 255),
                    new Color(53, 91, 120, 255),
                    new Color(0, 0, 0, 255));
                    clone.Color = new Color(28, 32, 66, 255);
                }
            }
            else
            {
                clone.SetStateColors(new Color(100, 100, 100, 64),
                new Color(100, 100, 100, 90),
                new Color(100, 100, 100, 120),
                new Color(0, 0, 0, 255));
                clone.Color = new Color(100, 100, 100, 64);
            }
            clone.Hollow = false;
            clone.Enabled = true;
            // Data carries the science so that the hover handlers and UpdateListBox can recover it
            // from the row.
            clone.Data = science;
            clone.Enter += new Gadget.Event(item_Enter);
            clone.Exit += new Gadget.Event(item_Exit);
            (clone.Children[0] as Label).Text = science.Data.Name;
            (clone.Children[1] as Label).Text = science.Level.ToString();
            (clone.Children[3] as Label).Text = progress.ToString() + "/" + progressLimit.ToString();
            (clone.Children[2] as ProgressBar).Progress = (float)progress / (float)progressLimit;
            clone.Children[0].Hollow = true;
            clone.Children[1].Hollow = true;
            clone.Children[2].Hollow = true;
            clone.Children[3].Hollow = true;
            return clone;
        }

        /// <summary>
        /// Hovering a row opens the opponents popup for that row's science, placed under the row.
        /// </summary>
        void item_Enter(Gadget source, float x, float y)
        {
            ShowOpponentsLevel(source, source.Data as IScience);
        }

        /// <summary>
        /// Leaving a row hides the popup again.
        /// </summary>
        void item_Exit(Gadget source, float x, float y)
        {
            frameOpponentResearch.Visible = false;

        }



        /// <summary>
        /// Science shown in the details panel; it is set only in SelectScience and read by the
        /// research, pause and double-click handlers, and by UpdateListBox to keep the selection
        /// across rebuilds.
        /// </summary>
        IScience selectedScience;
        /// <summary>
        /// Language sheet taken from sheetData in the constructor and read by
        /// ScienceWindow_loadLanguage.
        /// </summary>
        Sheet languageSheet;

        private float SelectScience(IScience science)
        {
            selectedScience = science;
            // Both buttons hide when nothing is selected, or when the science's required area
            // level exceeds the current area's level outside overview, which are the greyed
            // show-all rows. Otherwise exactly one shows: pause for an active science, research
            // for an inactive one.
            if (selectedScience == null || (selectedScience != null && selectedScience.Data.AreaLevel > player.GetAreaLevel(currentSciArea) && !showOverview))
            {
                research.Visible = false;
                pause.Visible = false;
            }
            else if (selectedScience.Active)
            {
                research.Visible = false;
                pause.Visible = true;
            }
            else
            {
                research.Visible = true;
                pause.Visible = false;
            }
            // Returns the Y just below the drawn data rows, or 0 for null, and the caller uses it
            // to place the description.
            return DisplayScienceData(selectedScience);
        }

        private void ScienceButtonClicked(Gadget source, float x, float y)
        {

            // Resets all twelve buttons to their default state and drops the source_Exit hook, so
            // that only the newly clicked button stays pressed.
            for (int i = 0; i < 12; i++)
            {
                controls["scienceButton" + i].Exit -= source_Exit;
                controls["scienceButton" + i].SetState(0);
            }
            for (int i = 0; i < 12; i++)
            {
                if (source == controls["scienceButton" + i])
                {
                    // The button index is cast straight to the enum, so button i must correspond
                    // to Sci_Areas value i; picking an area also leaves overview mode.
                    currentSciArea = (Sci_Areas)i;
                    showOverview = false;
                    UpdateListBox();
                    // After the rebuild the first row is selected, as when the window is shown.
                    if (scienceListBox.Items.Count > 0)
                    {
                        scienceListBox.SelectedIndex = 0;
                    }
                    else
                    {
                        scienceListBox.SelectedIndex = -1;
                    }

                    // source_Exit applies the pressed state again whenever the mouse leaves this
                    // button, so the chosen area stays marked.
                    source.Exit += source_Exit;
                    source.SetState(Gadget.DesignState.MouseDown);

                }                
            }
            // Restores the area header that OverviewClicked hid.
            ShowAreaLeveData();
        }

        void source_Exit(Gadget source, float x, float y)
        {
            source.SetState(Gadget.DesignState.MouseDown);
        }

        /// <summary>
        /// Zeigt die Daten einer Forschung im rechten Fenster an
        /// </summary>
        /// <param name="science">Forschung deren Daten angezeigt werden</param>
        private float DisplayScienceData(IScience science)
        {
            // Removes every label from the previous display and frees its slot, so that
            // CreateScienceDataInfo fills slots again from index 0.
            for (int i = 0; i < ScienceDataInfoCount; i++)
            {
                if (dataLabel[i, 0] != null)
                {
                    dataLabel[i, 0].Remove();
                    dataLabel[i, 0] = null;
                }
                if (dataLabel[i, 1] != null)
                {
                    dataLabel[i, 1].Remove();
                    dataLabel[i, 1] = null;
                }
            }
            if (science != null)
            {
                scienceDataText.Text = "";
                // Layout: a 20 px side margin, the first row at y 40, and each row one seventh of
                // dataPanel's height; for example, a 280 px panel gives 40 px rows.
                float x = 20;
                float y = 40;
                float width = scienceDataGroup.Width - 2 * x;
                float height = dataPanel.Height / (float)ScienceDataInfoCount;

                CreateScienceDataInfo(x, y, width, height,
                                      LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Level),
                                      science.Level.ToString());
                y += height;

                // Each branch casts science to the Scienc type that matches its Data class to read
                // the current effect, and reads the per-level increments from Data. The next-level
                // row follows its main row after only 0.75 of a row height.
                if (science.Data is SciWeapon)
                {
                    SciWeapon weapon = science.Data as SciWeapon;
                    CreateScienceDataInfo(x, y, width, height,
                                    LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.AttackPower),
                                    (science as Scienc<SciWeapon, EffectivenessWeapon>).Effect.Damage.ToString());
                    y += height * 0.75f;
                    CreateScienceDataInfo(x, y, width, height,
                                    "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                    weapon.DamageInc.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.ReloadTime),
                                          weapon.ReloadTime.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Range),
                                          weapon.Range.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.SlotType),
                                          LanguageData.getSlotTypeName(weapon.SlotType));
                    y += height;
                }
                else if (science.Data is SciEngine)
                {
                    SciEngine engine = science.Data as SciEngine;
                    CreateScienceDataInfo(x, y, width, height,
                        LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Speed),
                        (science as Scienc<SciEngine, EffectivenessEngine>).Effect.Speed.ToString());
                    y += height * 0.75f;
                    CreateScienceDataInfo(x, y, width, height,
                                    "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                    "+" + engine.SpeedInc.ToString());
                    y += height;
                    // RangeMod is shown scaled to percent; for example, 1.5 displays "150%".
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Range),
                                          (engine.RangeMod * 100).ToString() + "%");
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.EngineSize),
                                          LanguageData.getEngineSizeName(engine.EngineSize));
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.SlotType),
                                          LanguageData.getSlotTypeName(engine.SlotType));
                    y += height;
                }
                else if (science.Data is SciGeneric)
                {
                    SciGeneric generic = science.Data as SciGeneric;
                    Scienc<SciGeneric, EffectivenessGeneric> s = science as Scienc<SciGeneric, EffectivenessGeneric>;
                    if (generic.IsPercentage)
                    {
                        // The "#0.#%" format multiplies by 100 and shows at most one decimal, so
                        // 0.125 becomes "12.5%" and 0.5 becomes "50%".
                        CreateScienceDataInfo(x, y, width, height, generic.StateName + ":", (s.Effect.EffectivenessDisplayed).ToString("#0.#%"));
                        y += height * 0.75f;
                        CreateScienceDataInfo(x, y, width, height,
                                        "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                        "+" + generic.EffectivenessInc.ToString("#0.#%"));
                        y += height;
                    }
                    else
                    {
                        // Here the current effect uses "0.#%", which also scales by 100 (0.5 shows
                        // "50%"), while the increment uses "#0.#", which does not scale (2 shows
                        // "2").
                        CreateScienceDataInfo(x, y, width, height, generic.StateName + ":", (s.Effect.EffectivenessDisplayed).ToString("0.#%"));
                        y += height * 0.75f;
                        CreateScienceDataInfo(x, y, width, height,
                                        "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                        "+" + generic.EffectivenessInc.ToString("#0.#"));
                        y += height;
                    }
                }
                else if (science.Data is SciElectronicWarface)
                {
                    Scienc<SciElectronicWarface, EffectivenessElectronicWarfare> scienceEW = science as Scienc<SciElectronicWarface, EffectivenessElectronicWarfare>;
                    CreateScienceDataInfo(x, y, width, height,
                                    LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Effectiveness),
                                    scienceEW.Effect.Effectiveness.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height,
                                    "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                    "+" + scienceEW.Data.EffectivenessInc.ToString());
                    y += height;
                    // The max-targets and range rows appear only when their values are positive,
                    // so electronic warfare entries take five to seven rows.
                    if (scienceEW.Effect.MaxTargets > 0)
                    {
                        CreateScienceDataInfo(x, y, width, height,
                                        LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.MaxTargets),
                                        scienceEW.Effect.MaxTargets.ToString());
                        y += height;
                    }
                    if (scienceEW.Effect.Range > 0)
                    {
                        CreateScienceDataInfo(x, y, width, height,
                                        LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Range),
                                        scienceEW.Effect.Range.ToString());
                        y += height;
                    }
                    CreateScienceDataInfo(x, y, width, height,
                                    LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.SlotType),
                                    LanguageData.getSlotTypeName(scienceEW.Data.SlotType));
                    y += height;

                }
                else if (science.Data is SciPlanetaryWeapons)
                {
                    SciPlanetaryWeapons weapon = science.Data as SciPlanetaryWeapons;
                    CreateScienceDataInfo(x, y, width, height,
                                    LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.AttackPower),
                                    (science as Scienc<SciPlanetaryWeapons, EffectivenessPlanetaryWeapon>).Effect.Damage.ToString());
                    y += height * 0.75f;
                    CreateScienceDataInfo(x, y, width, height,
                                    "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                    "+" + weapon.DamageInc.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width,height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.ReloadTime),
                                          weapon.ReloadTime.ToString());
                    y += height;
                    // CivilianDamage is likewise scaled to percent; for example, 0.25 shows "25%".
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.CivilianDamage),
                                          (weapon.CivilianDamage * 100).ToString() + "%");
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.SlotType),
                                          LanguageData.getSlotTypeName(weapon.SlotType));
                    y += height;
                }
                else if (science.Data is SciGenericEquip)
                {
                    SciGenericEquip sge = science.Data as SciGenericEquip;
                    if (sge.IsPercentage)
                    {
                        CreateScienceDataInfo(x, y, width, height, sge.StateName + ":",
                         (science as Scienc<SciGenericEquip, EffectivenessEquipment>).Effect.Effectiveness.ToString("#0.#%"));
                        y += height * 0.75f;
                        CreateScienceDataInfo(x, y, width, height,
                                        "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                        "+" + sge.EffectivenessInc.ToString("#0.#%"));
                        y += height;
                    }
                    else
                    {
                        CreateScienceDataInfo(x, y, width, height, sge.StateName + ":",
                                            (science as Scienc<SciGenericEquip, EffectivenessEquipment>).Effect.Effectiveness.ToString());
                        y += height * 0.75f;
                        CreateScienceDataInfo(x, y, width, height,
                                        "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                        "+" + sge.EffectivenessInc.ToString());
                        y += height;
                    }
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.SlotType),
                                          LanguageData.getSlotTypeName(sge.SlotType));
                    y += height;
                }
                else if (science.Data is SciShield)
                {
                     Scienc<SciShield, EffectivenessShield> s = science as Scienc<SciShield, EffectivenessShield>;
                    CreateScienceDataInfo(x, y, width, height,
                                    LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.ShieldStrength),
                                    s.Effect.ShieldStrength.ToString());
                    y += height * 0.75f;
                    CreateScienceDataInfo(x, y, width, height,
                                    "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                    "+" + s.Data.ShieldStrengthInc.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height,
                                    LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.DamageReduction),
                                    s.Effect.DamageReduction.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height,
                                    "   " + LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.NextLevel),
                                    "+" + s.Data.DamageReductionInc.ToString());
                    y += height;
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.SlotType),
                                          LanguageData.getSlotTypeName(s.Data.SlotType));
                    y += height;
                }
                else
                {
                    // Any other data type is read as a generic science's plain effectiveness,
                    // which gives three rows in total with the level and the required area level.
                    CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.Effectiveness),
                                          (science as Scienc<SciGeneric, EffectivenessGeneric>).Effect.Effectiveness.ToString());
                }
                // The required area level is always the last row, drawn at the current y without
                // advancing it; the return value adds two row heights past that y.
                CreateScienceDataInfo(x, y, width, height, LanguageData.GetSciencePropertyName(LanguageData.ScienceProperty.RequiredAreaLevel),
                                      science.Data.AreaLevel.ToString());
                // Weapon example with 40 px rows: level at 40, attack 80, next level 110, reload
                // 150, range 190, slot 230, required level 270, and the return value is 350.
                return y + height * 2f;
            }
            return 0;
        }

        /// <summary>
        /// Fills the first free dataLabel slot with a caption label using 70% of the width and a
        /// right-aligned value label in the remaining 30%. For example, a width of 260 gives 182
        /// and 78, with the value starting at x + 182. Both labels are children of scienceDataGroup
        /// and are vertically centred in the row height.
        /// </summary>
        void CreateScienceDataInfo(float x,
                                    float y,
                                    float width,
                                    float height,
                                    string text,
                                    string info)
        {
            int index = 0;
            for (int i = 0; i < ScienceDataInfoCount; i++)
            {
                if (dataLabel[i, 0] == null)
                {
                    index = i;
                    break;
                }
            }
            float width1 = width * 0.7f;
            float width2 = width * 0.3f;
            dataLabel[index, 0] = new Label((Gadget)scienceDataGroup, "font", 22, text, x, y);
            dataLabel[index, 0].VAlign = Label.VAlignment.Center;
            dataLabel[index, 0].Width = width1;
            dataLabel[index, 0].Height = height;
            dataLabel[index, 1] = new Label((Gadget)scienceDataGroup, "font", 22, info, x + width1, y);
            dataLabel[index, 1].Width = width2;
            dataLabel[index, 1].Height = height;
            dataLabel[index, 1].HAlign = Label.HAlignment.Right;
            dataLabel[index, 1].VAlign = Label.VAlignment.Center;

        }

        public override string GadgetAdressPrefix
        {
            get
            {
                return "Science";
            }
        }

        /// <summary>
        /// Positions the hover popup under the given row and fills it with every other active
        /// player whose science information for this science's area is known, one name and level
        /// per line.
        /// </summary>
        void ShowOpponentsLevel(Gadget parent, IScience science)
        {
            frameOpponentResearch.Hollow = true;
            frameOpponentResearch.Visible = true;
            lblOpponentLevelHeading.Visible = true;

            frameOpponentResearch.Y = parent.Y + parent.Height;

            // Every child except the three templates is a per-player label from an earlier hover;
            // these are gathered first and removed in a separate loop rather than while Children
            // is being enumerated.
            List<Gadget> dellList = new List<Gadget>();
            foreach (Gadget g in frameOpponentResearch.Children)
            {
                if (g != lblOpponent
                    && g != lblOpponentLevel
                    && g != lblOpponentLevelHeading)
                {
                    dellList.Add(g);
                }
            }
            foreach (Gadget g in dellList)
            {
                g.Remove();
            }


            // Spieler die ich kenne und die schon Erforschung ab diesem Gebiet betrieben haben
            List<Player> knownPlayers = new List<Player>();
            // Known players are active players other than this one for whom
            // Diplomacy.ScienceInformation is true in the science's area.
            foreach (Player p in modInitiate.ActivePlayers.Values)
            {
                if (p != player && player.Diplomacy.ScienceInformation[p][science.Data.ScienceArea])
                {
                    knownPlayers.Add(p);
                }
            }

            // Each player row clones the hidden template labels, and the level comes from that
            // player's own science with the same ID. Rows start 5 px below the heading and are 1.2
            // label heights apart, so 20 px labels sit at offsets 5, 29 and 53.
            for (int i = 0; i < knownPlayers.Count; i++)
            {
                Label labelPlayer = (Label)lblOpponent.Clone();
                labelPlayer.Text = knownPlayers[i].Name;
                labelPlayer.Y = lblOpponentLevelHeading.Y
                                + lblOpponentLevelHeading.Height
                                + 5
                                + labelPlayer.Height * 1.2f * i;
                labelPlayer.Visible = true;

                Label labelLevel = (Label)lblOpponentLevel.Clone();
                labelLevel.Text = knownPlayers[i].AllSciences[science.Data.ID].Level.ToString();
                labelLevel.Y = labelPlayer.Y;
                labelLevel.Visible = true;
            }
            // With no known players the popup stays hidden.
            if (knownPlayers.Count == 0)
            {
                frameOpponentResearch.Visible = false;
            }
            // The height is 30 plus one heading height per player; for example, two players with a
            // 20 px heading give 70.
            frameOpponentResearch.Height = 30 + knownPlayers.Count * lblOpponentLevelHeading.Height * 1.0f;
        }

        /// <summary>
        /// Row capacity of dataLabel and divisor of the row height; the weapon, engine, planetary
        /// weapon and shield branches, and electronic warfare with both optional rows, use exactly
        /// seven rows.
        /// </summary>
        const int ScienceDataInfoCount = 7;






        /// <summary>
        /// Only registers the language handler; the captions get their text when loadLanguage is
        /// raised with the language data.
        /// </summary>
        public void SetupControls()
        {
            loadLanguage += new WindowEventString(ScienceWindow_loadLanguage);
            
        }

        /// <summary>
        /// Reads the "Window" section of the language sheet for the given language and sets every
        /// static caption; close and help use the shared common button names instead.
        /// </summary>
        void ScienceWindow_loadLanguage(string data)
        {
            Dictionary<string, SheetSectionLanguage> sectionsLanguage = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);
            Dictionary<string, string> section = sectionsLanguage["Window"].LanguageList;
            windowTitle.Text = section["windowTitle"];
            scienceListName.Text = section["scienceListName"];
            scienceListLevel.Text = section["scienceListLevel"];
            scienceListProgress.Text = section["scienceListProgress"];
            scienceDetailsText.Text = section["scienceDetailsText"];
            researchPerTurnText.Text = section["researchPerTurnText"];
            neededNextTurnText.Text = section["neededNextTurnText"];
            bonusText.Text = section["bonusText"];
            scienceAreaText.Text = section["scienceAreaText"];
            scienceAreaLevelText.Text = section["scienceAreaLevelText"];
            scienceProgressText.Text = section["scienceProgressText"];
            showAllSciencesText.Text = section["showAllSciencesText"];
            scienceDataText.Text = section["scienceDataText"];
            research.Text = section["research"];
            pause.Text = section["pause"];
            overview.Text = section["overview"];
            closeButton.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            closeHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);
            lblOpponentLevelHeading.Text = section["OpponentsLevel"];
            // One tooltip per Sci_Areas member, using the enum value as the button index, so each
            // member i names button i.
            for(int i =0; i < Enum.GetNames(typeof(Sci_Areas)).Length; i++)
            {
                controls["scienceButton"+i].ToolTip = LanguageData.getScienceAreaName((Sci_Areas)i, GameData.Language);
            }

        }


        /// <summary>
        /// True after Overview is clicked and false after any area button; it switches
        /// UpdateListBox to the active-sciences list and relaxes the area-level check in
        /// PauseClicked and SelectScience.
        /// </summary>
        bool showOverview;
    }
}
