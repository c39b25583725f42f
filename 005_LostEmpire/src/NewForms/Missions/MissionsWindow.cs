/*
 * Shows the player's current mission in a frame that slides in from the right edge of the screen,
 * with one list row per objective. A single button either performs a donation or moves the camera
 * to the next mission target. The window listens to the mission manager: an accepted mission is
 * displayed, updates rewrite the objective texts, and completion or failure hide the window and
 * clear its rows. Objective rows are clones of a hidden template; UpdateMissionObjective looks
 * them up by objective index, so it relies on the rows having been added in objective order. The
 * slide only advances when Update is called with the elapsed time, following the State that
 * DisplayMission and clicks on the mission tab set.
 */
using System;
using System.Collections.Generic;
using GameUI;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Missions.Rewards;
using LostEmpire.NewStarmapStuff;
using Microsoft.DirectX;
using Pollux.MDXEngine;
using ExcelLoader;

namespace LostEmpire.NewForms.Missions
{
    class MissionsWindow : Window
    {
        /// <summary>
        /// Controls must be read before SetupControls subscribes handlers to them.
        /// </summary>
        public MissionsWindow(Player player, Gui gui, RTSCamera camera, string fileMenu, Dictionary<string, Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            ReadControls();
            SetupControls();

            this.camera = camera;

            // The template row is never shown itself; DisplayMission clones it for each objective.
            itemImage.Visible = false;
            listBox.ItemsShowed = 0;

            donateButton.Released += new Gadget.Event(donateButton_Released);

            mission.Label.WordWrap = true;

            // The frame starts at hiddenX, so only its left tenth is on screen. For example, a
            // screen width of 1024 and a frame width of 400 give hiddenX 984 and shownX 624.
            hiddenX = (int)(gui.ScreenWidth - this.frame.Width * 0.1f);
            frame.X = this.hiddenX;
            shownX = (int)(gui.ScreenWidth - this.frame.Width);

            InitializeButtonText();

            // Outside a network game the mission manager is told that this window exists for the
            // player.
            if (GameData.GameMode != GameModes.network)
            {
                // In a network game this call is skipped.
                modInitiate.MissionManager.MissionWindowCreated(player);
            }
        }

        /// <summary>
        /// Reads the captions from the "button_text" section of the "LANG_General" sheet in
        /// GameData.ImmortalsSheets for the current language. The donate, goto and turns-left texts
        /// are stored for later use by DisplayMission and UpdateMission.
        /// </summary>
        private void InitializeButtonText()
        {
            Dictionary<string, Sheet> sheetData = GameData.ImmortalsSheets;

            string          missionTab = sheetData["LANG_General"].Sections["button_text"][GameData.Language, "mission_tab"];
            this.turnsLeftText = sheetData["LANG_General"].Sections["button_text"][GameData.Language, "turns_left"];

            // The tab caption gets a space after every character; for example, "Mission" becomes
            // "M i s s i o n " with a trailing space.
            char[] charArray = missionTab.ToCharArray();

            string newTab = "";
            foreach (char tabChar in charArray)
            {
                newTab += tabChar.ToString();
                newTab += " ";
            }

            this.mission.Label.Text = newTab;

            this.donateButtonText = sheetData["LANG_General"].Sections["button_text"][GameData.Language, "donation_button"];
            this.gotoTargetText = sheetData["LANG_General"].Sections["button_text"][GameData.Language, "goto_button"];

            this.abortButton.Text = sheetData["LANG_General"].Sections["button_text"][GameData.Language, "abort_button"];
        }

        /// <summary>
        /// The same button serves both kinds of mission: for a donation mission it asks the mission
        /// manager to perform the donation, and otherwise it steps through the mission targets, one
        /// per press.
        /// </summary>
        void donateButton_Released(Gadget source, float x, float y)
        {
            if (this.currentMission is DonationMission)
            {
                modInitiate.MissionManager.PerformDonation(player);
            }
            else
            {
                if (this.currentMission.MissionTargets.Count > 0)
                {
                    IMissionTarget target = null;

                    // The index wraps back to the first target once it passes the end, so with
                    // three targets successive presses show targets 0, 1, 2, 0 and so on. The same
                    // check also keeps the index valid if the target list has shrunk since the
                    // last press.
                    if (this.missionTargetIndex >= this.currentMission.MissionTargets.Count)
                    {
                        this.missionTargetIndex = 0;
                    }
                    target = this.currentMission.MissionTargets[(int)this.missionTargetIndex];

                    if (target != null)
                    {
                        // Only X and Z are taken from the target; the camera keeps its current
                        // height.
                        this.camera.Position = new Vector3(target.Position.X, this.camera.Position.Y, target.Position.Z);
                    }

                    this.missionTargetIndex++;
                }
            }
        }

        /// <summary>
        /// Resets the target index, starts the slide-in, and fills the mission label, the
        /// time-limit text, the button and one cloned row per objective. Old rows are cleared by
        /// FailMission and CompleteMission, not here.
        /// </summary>
        public void DisplayMission(Mission mission)
        {
            this.currentMission = mission;
            this.missionTargetIndex = 0;
            this.state = State.Showing;
            this.Visible = true;
            this.missionTextLabel.Text = mission.ShortDescription;

            if (mission.HasTimeLimit)
            {
                this.label.Visible = true;
                this.label.Text = this.turnsLeftText + " " + mission.TurnsLeft;
            }
            else
            {
                this.label.Visible = false;
            }

            // The button is hidden unless a donation can be made now or the mission has targets to
            // visit, and its caption tells which of the two it will do.
            this.donateButton.Visible = false;
            if (mission is DonationMission)
            {
                this.donateButton.Text = this.donateButtonText;
                if (((DonationMission)mission).CanPerformDonation())
                {
                    this.donateButton.Visible = true;
                }
            }
            else if (mission.MissionTargets.Count > 0)
            {
                this.donateButton.Text = this.gotoTargetText;
                this.donateButton.Visible = true;
            }

            foreach (MissionObjectiveDisplay objective in mission.Objectives)
            {
                Image	        objBullet = (Image)this.itemImage.Clone();
                objBullet.Visible = true;

                Label		    objLabel;
                Image	        objImage;
                // Finds the clone's own label and bullet image among its children, not the
                // template's.
                FindImageComponents(objBullet, out objLabel, out objImage);

                objImage.Visible = true;
                objLabel.AdjustHeightToTextHeight = true;
                objLabel.Text = objective.description;
                objLabel.Visible = true;

                // Runs after the text is set, because the label adjusts its height to the text and
                // the row height is derived from that.
                UpdateBulletImageSize(objBullet);

                listBox.AddItem(objBullet);
            }

            // Applies completion marks and the remaining turns at once, so an objective that is
            // already met shows as completed.
            this.UpdateMission(mission);

            
        }

        /// <summary>
        /// Starts Hidden to match the frame placed at hiddenX in the constructor.
        /// </summary>
        public MissionsWindow.State state = State.Hidden;
        /// <summary>
        /// These captions are replaced from the language sheet by InitializeButtonText in the
        /// constructor.
        /// </summary>
        private string turnsLeftText = "";
        private string donateButtonText = "Donate";
        private string gotoTargetText = "Show Target";

        #region Event Handlers

        private void abortButton_Click(Gadget source, float x, float y)
        {
            modInitiate.MissionManager.AbortCurrentMission(this.player);
        }

        private void mission_Click(Gadget source, float x, float y)
        {
            // Clicking the mission tab reverses the slide: a hidden or hiding window starts
            // showing, and a shown or showing one starts hiding, so a click during the animation
            // turns it around.
            if (this.state == State.Hidden || this.state == State.Hiding)
            {
                this.state = State.Showing;
            }
            else if (this.state == State.Normal || this.state == State.Showing)
            {
                this.state = State.Hiding;
            }
        }

        private void MissionManager_UpdateMissionEvent(Player player, Mission mission)
        {
            this.UpdateMission(mission);
        }

        private void MissionManager_MissionFailedEvent(Player player, Mission mission)
        {
            FailMission(mission);
        }

        private void MissionManager_DonationCompletedEvent(Player player, Mission mission)
        {
            DonationCompleted(mission);
        }

        private void MissionManager_MissionCompletedEvent(Player player, Mission mission, List<MissionReward> rewards)
        {
            // The rewards are not used here; the window only hides and clears its rows.
            CompleteMission(mission);
        }

        private void MissionManager_MissionAcceptedEvent(Player player, Mission mission)
        {
            this.DisplayMission(mission);
        }

        #endregion

        #region Setup Controls


        /// <summary>
        /// Subscribes to the five mission manager events and the two button clicks. Since the
        /// constructor already calls it, each further call would add every handler once more.
        /// </summary>
        public void SetupControls()
        {
            modInitiate.MissionManager.MissionAcceptedEvent += new MissionManager.PlayerMissionEventHandler(this.MissionManager_MissionAcceptedEvent);
            modInitiate.MissionManager.UpdateMissionEvent += new MissionManager.PlayerMissionEventHandler(this.MissionManager_UpdateMissionEvent);
            modInitiate.MissionManager.MissionCompletedEvent += new MissionManager.MissionCompletedEventHandler(this.MissionManager_MissionCompletedEvent);
            modInitiate.MissionManager.DonationCompletedEvent += new MissionManager.PlayerMissionEventHandler (this.MissionManager_DonationCompletedEvent);
            modInitiate.MissionManager.MissionFailedEvent += new MissionManager.PlayerMissionEventHandler(this.MissionManager_MissionFailedEvent);

            this.mission.Click += new Gadget.Event(this.mission_Click);
            this.abortButton.Click += new Gadget.Event(this.abortButton_Click);
        }

        #endregion


        /// <summary>
        /// Moves the frame toward its target by the remaining distance plus 15, times the elapsed
        /// time, then snaps it into place within one unit. For example, hiding from 624 toward 984
        /// with ElapsedTime 0.1 moves it by (15 + 360) * 0.1 = 37.5, to 661.5; the extra 15 keeps
        /// the steps from shrinking toward zero near the end.
        /// </summary>
        public void Update(GameTime time)
        {
            if (this.state == State.Hiding)
            {
                this.frame.X += (15 + this.hiddenX - this.frame.X) * time.ElapsedTime;
            }
            else if (this.state == State.Showing)
            {
                this.frame.X -= (this.frame.X - this.shownX + 15) * time.ElapsedTime;
            }


            // Snapping ends the transition: Hiding becomes Hidden and Showing becomes Normal, with
            // the frame set exactly to hiddenX or shownX.
            if (this.state == State.Hiding && this.frame.X + 1 > this.hiddenX)
            {
                this.state = State.Hidden;
                this.frame.X = this.hiddenX;
            }
            else if (this.state == State.Showing && this.frame.X - 1 < this.shownX)
            {
                this.state = State.Normal;
                this.frame.X = this.shownX;
            }
        }

        #region Help Functions

        /// <summary>
        /// Checks only the first two children of the row, by name; a component not found among them
        /// stays null.
        /// </summary>
        private void FindImageComponents(Image image, out Label objLabel, out Image objBullet)
        {
            objLabel = null;
            objBullet = null;

            for (int i = 0; i < 2; ++i)
            {
                if (image.Children[i].Name == "BulletImage")
                {
                    objBullet = (Image)image.Children[i];
                }
                else if (image.Children[i].Name == "BulletText")
                {
                    objLabel = (Label)image.Children[i];
                }
            }
        }

        private void UpdateBulletImageSize(Image bulletImage)
        {
            Label objLabel;
            Image objBullet;
            FindImageComponents(bulletImage, out objLabel, out objBullet);

            // The row height is the label height plus 10, so a label that has grown to two lines
            // makes the row taller.
            bulletImage.Height = objLabel.Height + 10;

            List<Gadget> gadgets = new List<Gadget>();	// store a copy of all gadgets in this list for later update of listbox
            foreach (Gadget g in this.listBox.Items)
            {
                gadgets.Add(g);
            }
            this.listBox.ClearItems();	// clears the list box, else multiple links from other items to this objects bullet images occur
            foreach (Gadget g in gadgets)
            {
                this.listBox.AddItem(g);	// adds all gadgets stored in the list to the listbox again
            }
        }

        void FailMission(Mission mission)
        {
            this.Visible = false;

            // Dropping all rows lets the next DisplayMission start from an empty list.
            this.listBox.ClearItems();
        }

        /// <summary>
        /// Handles the event when a mission has been completed.
        /// </summary>
        /// <param name="mission">The mission.</param>
        private void CompleteMission(Mission mission)
        {
            this.Visible = false;

            this.listBox.ClearItems();
        }

        /// <summary>
        /// Updates the mission window in accordance with the mission that has finished
        /// its donation elemnt.  Perhaps a bit of a kludge solution.
        /// </summary>
        /// <param name="mission">The mission.</param>
        void DonationCompleted(Mission mission)
        {
            // Marks every objective as completed, whatever its own completed flag says.
            for (uint i = 0; i < mission.Objectives.Count; i++)
            {
                this.UpdateMissionObjective(mission, i, true);
            }
        }

        /// <summary>
        /// Rewrites each objective row from its completed flag, refreshes the turns-left text for
        /// timed missions and rechecks whether a donation can be made now.
        /// </summary>
        void UpdateMission(Mission mission)
        {
            for (uint i = 0; i < mission.Objectives.Count; ++i)
            {
                this.UpdateMissionObjective(mission, i, mission.Objectives[((int)i)].completed);
            }

            if (mission.HasTimeLimit)
            {
                this.label.Text = this.turnsLeftText + " " + mission.TurnsLeft;
            }

            if (mission is DonationMission)
            {
                this.donateButton.Visible = false;
                if (((DonationMission)mission).CanPerformDonation())
                {
                    this.donateButton.Visible = true;
                }
            }
        }

        private void UpdateMissionObjective(Mission mission, uint objectiveIndex, bool status)
        {
            // Rows are taken by position, so objective i must be row i of the list box.
            Image		objBullet	= (Image)this.listBox.Items[((int)objectiveIndex)];

            Label		objLabel;
            Image		objImage;
            FindImageComponents(objBullet, out objLabel, out objImage);
            if (status)
            {
                // Completion shows as " (completed)" appended to the description; with status
                // false, the plain description is restored.
                objLabel.Text = mission.Objectives[((int)objectiveIndex)].description + " (completed)";
            }
            else
            {
                objLabel.Text = mission.Objectives[((int)objectiveIndex)].description;
            }

            // set bullet image height to fit text up to two lines
            this.UpdateBulletImageSize(objBullet);
        }

        #endregion

        /// <summary>
        /// Gets the gadget adress prefix.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get { return "Missions"; }
        }

        /// <summary>
        /// Frame X when slid away and when fully shown, computed once from the screen and frame
        /// widths.
        /// </summary>
        private readonly int		hiddenX;
        private readonly int		shownX;
        private RTSCamera			camera;
        /// <summary>
        /// Mission last passed to DisplayMission; the donate button handler reads it.
        /// </summary>
        private Mission				currentMission						= null;
        /// <summary>
        /// Next target to jump to; it is reset to 0 for each mission displayed.
        /// </summary>
        private uint				missionTargetIndex					= 0;

        #region menu xml stuff
        /// <summary>
        /// Fetches the controls by the names in the menu file given to the constructor; a missing
        /// name or a wrong type throws here.
        /// </summary>
        private void ReadControls()
        {
            this.frame						= (GameUI.Image)controls["Frame"];
            this.missionTextLabel			= (GameUI.Label)controls["MissionTextLabel"];

            this.mission					= (GameUI.Button)controls["Mission"];
            this.listBox					= (GameUI.ListBox)controls["ListBox"];
            this.itemImage					= (GameUI.Image)controls["ItemImage"];
            this.bulletImage				= (GameUI.Image)controls["BulletImage"];
            this.bulletText					= (GameUI.Label)controls["BulletText"];
            this.donateButton				= (GameUI.Button)controls["DonateButton"];
            this.abortButton				= (GameUI.Button)controls["AbortButton"];

            this.label						= (GameUI.Label)controls["Label"];
        }


        private GameUI.Image					frame;
        private GameUI.Label					missionTextLabel;
        private GameUI.Button					mission;
        private GameUI.ListBox					listBox;
        private GameUI.Image					itemImage;
        private GameUI.Image					bulletImage;
        private GameUI.Label					bulletText;
        private GameUI.Button					donateButton;
        private GameUI.Button					abortButton;
        private GameUI.Label					label;
        #endregion

        /// <summary>
        /// Hiding and Showing are the moving states that Update animates; Normal means fully shown
        /// and Hidden means fully slid away.
        /// </summary>
        public enum State
        {
            Hiding,
            Normal,
            Showing,
            Hidden
        }
    }
}
