/*
 * Shows the tutorial text panel and steps through tutorials supplied by the shared
 * TutorialManager. The constructor fetches the controls, loads language texts, subscribes to
 * manager and pointer events and, in tutorial mode for a new game, starts the sequence at once.
 * startNextTutorial attaches the window to the current Tutorial's end and update events; updates
 * fill the panel or switch to the floating try-it label, Next clicks and gadget responses report
 * conditions to the manager, and each ended tutorial pulls the next one until none remains, which
 * closes the window.
 */
using System;
using System.Windows.Forms;

using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Tutorials;
using LostEmpire.NewForms.WindowManagment;
using ExcelLoader;
using GameUI;
using System.Collections.Generic;


namespace LostEmpire.NewForms.Tutorials
    {
    class TutorialWindow : Window
        {
        #region Variables

        //Graphic Controls
        GameUI.Panel panel;
        GameUI.Frame tutorial_frame;
        GameUI.Button btnQuit;
        GameUI.Frame frmTutorialTitle;
        GameUI.Label lblTutorialTitle;
        GameUI.Label lblHeadline;
        GameUI.ListBox listBox;
        GameUI.Label lblMainText;
        GameUI.Button btnNext;
        GameUI.Label lblSecondaryText;


        //language
        Sheet LanguageSheet;

        // The Tutoiral Manager
        TutorialManager tutorialManager;
        /// <summary>
        /// Delegates kept as fields so the same instances can be removed from one tutorial and
        /// added to another.
        /// </summary>
        Tutorial.status endOfTutorial;
        Tutorial.newTutorialData updateTutorial;

        //gadget
        IGadgetAdressingAccesor gadgetAdressingAccesor;
        Gadget.Event requestGadgetCallback;
        Gadget requstGadget;

        //Button names for next Button, .. Button, Quit Button
        string nextButtonText;
        string tryItButtonText;
        string closeButtonText;

        /// <summary>
        /// True while the shown tutorial came from a window-specific request rather than the main
        /// sequence; only then does a window-hide event close it.
        /// </summary>
        bool isWindowTutorial;
        /// <summary>
        /// Clone of lblSecondaryText placed outside the panel, shown while the player tries a step.
        /// </summary>
        GameUI.Label tryItLabel;

        /// <summary>
        /// Panel Y after centering, the position the panel returns to when the pointer moves away.
        /// </summary>
        float baseYCoord;

        Tutorial currentTorial;


        #endregion

       #region Data from Excel

        // This method loads the Texts from the excel sheet
        private void StoryWindow_loadLanguage(string data)
            {
            // Texts come from the language sheet for the current GameData.Language; a missing
            // section or key makes the dictionary lookups throw.
            Dictionary<string, SheetSectionLanguage> allLanguages = SheetSectionLanguage.LoadAllSectionsLanguage(this.LanguageSheet, data);
            Dictionary<string, string> section;

            section = allLanguages["Headline"].LanguageList;
            this.lblHeadline.Text = section["Title"];

            section = allLanguages["Buttons"].LanguageList;
            this.nextButtonText = section["Next"];
            this.tryItButtonText = section["TryIt"];
            this.closeButtonText = section["Close"];
            }

        /// <summary>
        /// read control
        /// </summary>
        void ReadControls()
            {
            //Add your control or method after this line
            this.panel = (GameUI.Panel)this.controls["Panel"];
            // Each control is looked up by its name in the window layout, and the casts assume
            // those names exist with these types.
            this.tutorial_frame = (GameUI.Frame)this.controls["tutorial_frame"];
            this.btnQuit = (GameUI.Button)this.controls["btnQuit"];
            this.frmTutorialTitle = (GameUI.Frame)this.controls["frmTutorialTitle"];
            this.lblTutorialTitle = (GameUI.Label)this.controls["lblTutorialTitle"];
            this.lblHeadline = (GameUI.Label)this.controls["lblHeadline"];
            this.listBox = (GameUI.ListBox)this.controls["ListBox"];
            this.lblMainText = (GameUI.Label)this.controls["lblMainText"];
            this.btnNext = (GameUI.Button)this.controls["btnNext"];
            this.lblSecondaryText = (GameUI.Label)this.controls["lblSecondaryText"];            
            //Add your control or method before this line   
            }

        #endregion

        #region EventHandling

        private void btnNext_Click(GameUI.Gadget source, float x, float y)
            {
            // Create the Tutorial Event, with the Condition "pressed next Button"
            createTutorialEvent(TutorialNextConditions.nextbutton);
            }

        private void btnQuit_Click(GameUI.Gadget source, float x, float y)
            {
            closeTutorial();
            }

        private void TutorialWindow_WindowShown(Window sender)
            {
            this.startTutorial();
            }

        private void requstGadget_Click(GameUI.Gadget source, float x, float y)
            {
            this.responseFromRequestGadget();
            }

        private void btnSkip_Click(GameUI.Gadget source, float x, float y)
            {
            this.startNextTutorial(this.tutorialManager.nextTutorial());
            }

        // Setting EventHandlings for Close Buttons etc
        private void SetupEvents()
            {
            btnQuit.Released += new Gadget.Event(btnQuit_Click);
            btnNext.Released += new Gadget.Event(btnNext_Click);
            }
        #endregion

        #region Tutorial Window Konstruktor

        public TutorialWindow(Player player, GameUI.Gui gui, String fileMenu, Dictionary<string, Sheet> sheetData) :
            base(player, gui, fileMenu)
            {
            // Kept on top so the tutorial panel is not covered by other windows.
            this.ViewMode = ViewModes.alwaysOnTop;

            // Readout the Controls, Events and load the Language
            ReadControls();
            SetupEvents();
            this.LanguageSheet = sheetData["LANG_TUTORIALWINDOW"];
            // Runs after ReadControls because it writes lblHeadline.
            this.StoryWindow_loadLanguage(GameData.Language);
            
            //Tutorial Events and Stuff
            tutorialManager = GameData.tutorialManager;
            endOfTutorial = new Tutorial.status(this.currentTorial_endOfTutorial);
            updateTutorial = new Tutorial.newTutorialData(this.currentTorial_updateTutorial);
            this.gadgetAdressingAccesor = GameData.windowManager.getGadgetAdressingAccesor();
            this.requestGadgetCallback = new Gadget.Event(this.requstGadget_Click);
            

            // Manager events open and close window-specific tutorials; pointer events move the
            // panel out of the pointer's way.
            GameData.tutorialManager.WindowTutorialShow += new TutorialManager.WindowTutorialEventHandler(tutorialManager_WindowTutorialShow);
            GameData.tutorialManager.WindowTutorialHide += new TutorialManager.WindowTutorialEventHandler(tutorialManager_WindowTutorialHidden);
            GameData.gameEventsManager.Register(GameEvents.guiPointerActivated, new GameEvent(this.guiPointer_activated));
            GameData.gameEventsManager.Register(GameEvents.guiPointerDeactivated, new GameEvent(this.guiPointer_deactivated));

            // The clone is re-parented to the panel's parent so hiding the panel in try mode
            // leaves the label on screen; the original label stays hidden and only serves as the
            // position source.
            this.tryItLabel = (GameUI.Label)this.lblSecondaryText.Clone();
            this.lblSecondaryText.Visible = false;
            this.tryItLabel.Parent = this.panel.Parent;
            this.tryItLabel.Visible = false;
            this.tryItLabel.Text = "";

            // Only a new game in tutorial mode starts the main sequence from the constructor.
            if( tutorialManager.TutorialMode && !tutorialManager.GameLoaded )
                {
                this.Visible = true;
                this.panel.Visible = true;
                tutorialManager.startTheTutorial();
                this.startNextTutorial(tutorialManager.nextTutorial());
                this.isWindowTutorial = false;
                }            

            this.centerWindow();
            // Captured after centering and before any pointer event moves the panel.
            this.baseYCoord = this.panel.Y;
            this.listBox.ItemsShowed = 0;
            this.btnQuit.Text = this.closeButtonText;
            }
        #endregion


        //------------------------------------------
        // Tutorial  Help - trying controls
        //------------------------------------------

        private void guiPointer_activated(GameEvents gameEvent, object data)
            {
            PointerEventData param = (PointerEventData)data;

            // The threshold is 5/12 of the screen height: at 1200 pixels a pointer above y 500
            // moves the panel down to 1200 minus five times baseYCoord minus its height, e.g. 800
            // for baseYCoord 20 and height 300.
            if (param.position.Y < this.gui.ScreenHeight / 3f + this.gui.ScreenHeight / 12f)
                this.panel.Y = this.gui.ScreenHeight - this.baseYCoord * 5 - this.panel.Height;
            else            
                this.panel.Y = this.baseYCoord;
            }

        private void guiPointer_deactivated(GameEvents gameEvent, object data)
            {
            this.panel.Y = this.baseYCoord;
            }

        #region WindowHandling

        //------------------------------
        // Window neu aufbauen
        //------------------------------
        private void centerWindow()
            {
            // Centers horizontally only; Y is left to baseYCoord and the pointer handlers.
            this.panel.X = (this.gui.ScreenWidth - this.panel.Width) / 2f;
            }

        #endregion

        //---------------------------------------------
        // Tutorial im Fenster
        //---------------------------------------------
        void tutorialManager_WindowTutorialShow(TutorialWindows windowType)
            {
            this.toFront();
            // A window tutorial starts only while the window is hidden, so an open tutorial is not
            // replaced; the window is brought to front either way.
            if (windowType != TutorialWindows.none && !this.Visible)
                {
                this.Visible = true;
                this.panel.Visible = true;
                this.startNextTutorial(this.tutorialManager.GetWindowTutorial(windowType));
                this.isWindowTutorial = true;
                }
            this.toFront();
            }

        void tutorialManager_WindowTutorialHidden(TutorialWindows windowType)
            {
            // Closes only tutorials opened by a window request, leaving the main sequence running.
            if (windowType != TutorialWindows.none && this.isWindowTutorial)
                this.closeTutorial();
            }
        //---------------------------------------------
        // Pointers
        //---------------------------------------------
        public override string GadgetAdressPrefix
            {
            get { return "Tutorial"; }
            }
        #region Tutorial Handling

        // Tutorial is opened and started
        private void startTutorial()
            {
            // Tutorial is starting
            this.tutorialManager.startTheTutorial();
            // The next tutorial is shown
            this.startNextTutorial(this.tutorialManager.nextTutorial());
            }

        private void currentTorial_updateTutorial(TutorialData data, bool isTrying)
            {
            // A normal step refills the panel with title, main and secondary text and labels the
            // Next button Next or TryIt depending on how the step advances.
            if (isTrying == false)
                {
                this.btnQuit.Text = this.closeButtonText;
                this.panel.Visible = true;
                this.lblMainText.AdjustHeightToTextHeight = true;
                this.lblMainText.Text = data.mainText;
                this.listBox.ClearItems();
                this.listBox.AddItem(this.lblMainText);
                this.lblSecondaryText.Text = data.secodaryText;
                this.lblTutorialTitle.Text = this.currentTorial.Title;
                this.btnNext.Visible = true;
                this.tryItLabel.Visible = false;
                if (data.nextCondition == TutorialNextConditions.nextbutton)
                    {
                    this.btnNext.Text = this.nextButtonText;
                    }
                else
                    {
                    this.btnNext.Text = this.tryItButtonText;
                    }
                }
            else
                {
                // In try mode the panel is hidden so the player can use the game, and the
                // secondary text appears at the same screen spot through the clone.
                this.panel.Visible = false;

                this.tryItLabel.X = this.lblSecondaryText.GlobalX;
                this.tryItLabel.Y = this.lblSecondaryText.GlobalY;
                this.tryItLabel.Visible = true;
                this.tryItLabel.Text = data.secodaryText;
                }
            }

        // Response from the Gadget requested
        private void responseFromRequestGadget()
            {
            // Set back
            this.requstGadget.Click -= this.requestGadgetCallback;
            this.requstGadget = null;
            // The gadget was unhooked just above so later clicks on it report nothing; this click
            // counts as the button condition.
            this.createTutorialEvent(TutorialNextConditions.button);
            }

        // Next Tutorial
        private void currentTorial_endOfTutorial()
            {
            // Fires when the current tutorial ends and chains straight into the next one.
            this.startNextTutorial(this.tutorialManager.nextTutorial());
            }

        private void startNextTutorial(Tutorial nextTutorial)
            {
            this.currentTorial = nextTutorial;
            if (this.currentTorial != null)
                {
                // Removing first keeps the handlers from being attached twice when the same
                // tutorial object is started again.
                this.currentTorial.endOfTutorial -= this.endOfTutorial;
                this.currentTorial.updateTutorial -= this.updateTutorial;                
                }

            if (this.currentTorial != null)
                {
                // Tutorial Events
                this.currentTorial.endOfTutorial += this.endOfTutorial;
                this.currentTorial.updateTutorial += this.updateTutorial;

                this.currentTorial.startTutorial();
                }
            else
                {
                // A null tutorial means the sequence is exhausted, so the window closes.
                this.closeTutorial();
                }
            }

        private void closeTutorial()
            {
            // Hide the Window
            this.Visible = false;
            // Hides window and panel, raises guiPointerDeactivate, then has the manager close the
            // current tutorial; reached from Quit, from a hidden window tutorial and when no
            // tutorial remains.
            this.panel.Visible = false;
            GameData.gameEventsManager.RaiseEvent(GameEvents.guiPointerDeactivate, null);
            this.tutorialManager.CloseCurrentTutorial();
            }

        // create an EventArg for the Trigger
        private void createTutorialEvent(TutorialNextConditions nextCondition)
            {
            this.tutorialManager.newNextCondition(nextCondition);
            }
        #endregion
        }
    }
