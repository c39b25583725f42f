/*
 * A window that lists the player's leaders, lets each one be moved to another post and shows the
 * selected leader's bonuses, stats and spy or diplomat target. The constructor finds the controls
 * by name and hooks up events, and the language handler fills the fixed texts and keeps the label
 * prefixes used later. Each time the window is shown, UpdateListBox rebuilds the rows from
 * player.Leaders and the earlier selection is restored. Rows are clones of a template image, each
 * with a post drop-down. leadersList stays parallel to the list box items, so handlers turn a row
 * index into a leader. DisplayLeaderInfo fills the right-hand panel either for the leader's real
 * post or, while a post entry is hovered, as a preview of another post.
 */
using System;
using System.Collections.Generic;


using GameUI;
using ExcelLoader;
using LostEmpire.GameLogic;
using Color = GameUI.Color;
using Gadget = GameUI.Gadget;
using static LostEmpire.SoundSystem;

namespace LostEmpire.NewForms.Leaders
{
    /// <summary>
    /// Holds one selected leader in selectedLeader. Every path that shows details runs through
    /// DisplayLeaderInfo, which finishes by rebuilding the stat grid in DisplayLeadersData.
    /// </summary>
    class LeadersWindow : Window
    {
        #region GUI variabler
        Panel leadersPanel;
        Button closeButton;
        Label windowTitle;

        // Left side
        Frame leaderInfoBox;

        Label leadersInEmpire;
        Label leaderInfoName;
        Label leaderInfoAge;
        Label leaderInfoAssignment;
        ListBox leaderListBox;

        Label lblChanceOfNewLeader;
        Label lblChanceOfGreatLeader;
        Label lblChanceOfNewLeaderValue;
        Label lblChanceOfGreatLeaderValue;

        // Right side
        Frame frmLeaderAssignmentInfoBox;

        Frame frmLeaderBasicInfo;
        Label leaderName;
        Label lblleaderBonus1;
        Label lblleaderBonus2;
        Label leaderAge;
        Image picLeaderAssignment;
        Label lblleaderBonus1Value;
        Label lblleaderBonus2Value;

        Frame frmLeaderSkillBox;

        Image leaderSkillInfo;
        Label leaderSkill;
        Label leaderCurrentLevel;
        Label leaderAffinity;
        Label leaderMax;
        /// <summary>
        /// Labels created at runtime under leaderSkillInfo. Each row holds one stat, and its four
        /// columns are the name, the current level, the affinity as a percentage and the max level.
        /// Only the first five rows are filled, and DisplayLeadersData removes and nulls rows 0 to
        /// 6 before each refill.
        /// </summary>
        Label[,] dataLabel = new Label[10, 4];
        Frame frame;

        Label leaderDescription;
        Label lblJobDescription;
        Label lblPrimaryStat;
        Label lblSecondaryStat;
        Label lblPrimaryStatName;
        Label lblSecondaryStatName;

        Label currentAssignment;

        Image spyDiplomatBox;
        Label spyDiplomatText;
        DropDown spyDiplomatFocus;
        #region TEMP CONTROLS
        Frame frmAssembyImage;
        Image picAssemblyImage;
        Button btnHelp;
        #endregion
        #region ITEM CONTROLS
        /// <summary>
        /// Template row. CreateLeaderItem clones it for every leader and never adds it to the list
        /// itself.
        /// </summary>
        Image item;
        Label itemName;
        Label itemAge;
        DropDown itemAssignment;
        #endregion
        #endregion

        #region Local Language Variabler
        string leaderNameString;
        string leaderAgeString;
        string leaderEffectivenessString;
        string leaderInfluenceBonusString;
        string leaderAssignmentTextString;
        string currentLanguage;
        /// <summary>
        /// Text of the first "All" entry in the target drop-down, offered only to diplomats. That
        /// entry's Data is null.
        /// </summary>
        string locStringAll;
        #endregion

        #region Language/border/borderimage management
        /// <summary>
        /// Casts each named control from the layout. A control whose type does not match its cast
        /// throws InvalidCastException, so names and types here must agree with the layout file.
        /// </summary>
        private void ReadControls()
        {
            leadersPanel = (Panel)controls["LeadersPanel"];
            closeButton = (Button)controls["closeButton"];
            windowTitle = (Label)controls["windowTitle"];

            // Left side
            leaderInfoBox = (Frame)controls["leaderInfoBox"];

            leadersInEmpire = (Label)controls["leadersInEmpire"];
            leaderInfoName = (Label)controls["leaderInfoName"];
            leaderInfoAge = (Label)controls["leaderInfoAge"];
            leaderInfoAssignment = (Label)controls["leaderInfoAssignment"];
            leaderListBox = (ListBox)controls["leaderListBox"];

            lblChanceOfNewLeader = (Label)controls["lblChanceOfNewLeader"];
            lblChanceOfGreatLeader = (Label)controls["lblChanceOfGreatLeader"];
            lblChanceOfNewLeaderValue = (Label)controls["lblChanceOfNewLeaderValue"];
            lblChanceOfGreatLeaderValue = (Label)controls["lblChanceOfGreatLeaderValue"];


            // Right side
            frmLeaderAssignmentInfoBox = (Frame)controls["frmLeaderAssignmentInfoBox"];

            frmLeaderBasicInfo = (Frame)controls["frmLeaderBasicInfo"];
            leaderName = (Label)controls["leaderName"];
            lblleaderBonus1 = (Label)controls["lblleaderBonus1"];
            lblleaderBonus2 = (Label)controls["lblleaderBonus2"];
            leaderAge = (Label)controls["leaderAge"];
            picLeaderAssignment = (Image)controls["picLeaderAssignment"];
            lblleaderBonus1Value = (Label)controls["lblleaderBonus1Value"];
            lblleaderBonus2Value = (Label)controls["lblleaderBonus2Value"];

            frmLeaderSkillBox = (Frame)controls["frmLeaderSkillBox"];

            leaderSkillInfo = (Image)controls["leaderSkillInfo"];

            leaderSkill = (Label)controls["leaderSkill"];
            leaderCurrentLevel = (Label)controls["leaderCurrentLevel"];
            leaderAffinity = (Label)controls["leaderAffinity"];
            leaderMax = (Label)controls["leaderMax"];
            frame = (Frame)controls["Frame"];

            leaderDescription = (Label)controls["leaderDescription"];
            lblJobDescription = (Label)controls["lblJobDescription"];
            lblPrimaryStat = (Label)controls["lblPrimaryStat"];
            lblSecondaryStat = (Label)controls["lblSecondaryStat"];
            lblPrimaryStatName = (Label)controls["lblPrimaryStatName"];
            lblSecondaryStatName = (Label)controls["lblSecondaryStatName"];

            currentAssignment = (Label)controls["currentAssignment"];

            spyDiplomatBox = (Image)controls["spyDiplomatBox"];
            spyDiplomatText = (Label)controls["spyDiplomatText"];
            spyDiplomatFocus = (DropDown)controls["spyDiplomatFocus"];

            #region TEMP CONTROLS
            frmAssembyImage = (Frame)controls["frmAssembyImage"];
            picAssemblyImage = (Image)controls["picAssemblyImage"];
            btnHelp = (Button)controls["btnHelp"];
            #endregion

            #region ITEM CONTROLS
            item = (Image)controls["item"];
            itemName = (Label)controls["itemName"];
            itemAge = (Label)controls["itemAge"];
            itemAssignment = (DropDown)controls["itemAssignment"];
            #endregion
        }

        /// <summary>
        /// Has to run after ReadControls, because it subscribes to events on the controls that
        /// method fetched.
        /// </summary>
        public void SetupControls()
        {
            WindowShown += LeadersWindow_WindowShown;
            closeButton.Released += CloseClicked;
            spyDiplomatFocus.Changed += spyDiplomatFocus_Changed;
            leaderListBox.Changed += leaderListBox_Changed;
            // The row drop-downs built in CreateLeaderItem get the same four text state colours,
            // so all drop-downs in the window look alike.
            itemAssignment.SetTextStateColors(new GameUI.Color(255, 255, 255), new GameUI.Color(86, 182, 255), new GameUI.Color(76, 147, 255), new GameUI.Color(127, 127, 127));
            spyDiplomatFocus.SetTextStateColors(new GameUI.Color(255, 255, 255), new GameUI.Color(86, 182, 255), new GameUI.Color(76, 147, 255), new GameUI.Color(127, 127, 127));

            loadLanguage += LeadersWindow_loadLanguage;
        }

        /// <summary>
        /// Runs with a language code. Every key read below has to exist in the "Window" section,
        /// because a missing dictionary key throws KeyNotFoundException.
        /// </summary>
        void LeadersWindow_loadLanguage(string data)
        {
            currentLanguage = data;
            Dictionary<string, SheetSectionLanguage> temp = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);

            Dictionary<string, string> languageData = temp["Window"].LanguageList;

            windowTitle.Text = languageData["windowTitle"];
            leadersInEmpire.Text = languageData["leadersInEmpire"];
            leaderInfoName.Text = languageData["leaderInfoName"];
            leaderInfoAge.Text = languageData["leaderInfoAge"];
            leaderInfoAssignment.Text = languageData["leaderInfoAssignment"];

            currentAssignment.Text = languageData["currentAssignment"];

            // These are kept as prefixes rather than shown directly. DisplayLeaderInfo, for
            // example, builds "prefix: value" from leaderNameString and the leader's name.
            leaderNameString = languageData["leaderName"];
            leaderAgeString = languageData["leaderAge"];
            leaderEffectivenessString = languageData["leaderEffectiveness"];
            leaderInfluenceBonusString = languageData["leaderInfluenceBonus"];
            locStringAll = languageData["All"];

            // The detail labels are blanked until a leader is displayed, so no text from an
            // earlier language stays behind.
            leaderName.Text = "";
            leaderAge.Text = "";

            lblleaderBonus1.Text = "";
            lblleaderBonus2.Text = "";

            lblleaderBonus1Value.Text = "";
            lblleaderBonus2Value.Text = "";

            leaderSkill.Text = languageData["leaderSkill"];
            leaderCurrentLevel.Text = languageData["leaderCurrentLevel"];
            leaderAffinity.Text = languageData["leaderAffinity"];

            spyDiplomatText.Text = languageData["spyDiplomatText"];

            closeButton.Text = languageData["closeButton"];
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);

            lblPrimaryStat.Text = languageData["primaryStat"];
            lblSecondaryStat.Text = languageData["SecondaryStat"];

            leaderAssignmentTextString = languageData["leaderAssignmentText"];

            lblChanceOfGreatLeader.Text = languageData["ChanceOfGreatLeader"];
            lblChanceOfNewLeader.Text = languageData["ChanceOfLeader"];
        }
        #endregion

        #region eventMethods
        /// <summary>
        /// A row index is only meaningful because UpdateListBox adds the leader to leadersList and
        /// the row to the list box in the same order. An index of -1 means no selection.
        /// </summary>
        void leaderListBox_Changed(Gadget source, float x, float y)
        {
            int index = leaderListBox.SelectedIndex;
            if (index > -1)
            {
                SelectLeader(leadersList[index]);
            }
            else
            {
                SelectLeader(null);
            }
        }

        /// <summary>
        /// Only changes the target when an entry is chosen and a leader is selected. The diplomat's
        /// "All" entry carries null Data, so the "as Player" cast stores a null Target for it.
        /// </summary>
        void spyDiplomatFocus_Changed(Gadget source, float x, float y)
        {
            if (spyDiplomatFocus.SelectedIndex > -1 && selectedLeader != null)
            {
                selectedLeader.Target = spyDiplomatFocus.SelectedItem.Data as Player;
            }
        }
        #endregion

        private void CloseClicked(Gadget source, float x, float y)
        {
            Visible = false;
        }

        /// <summary>
        /// Refreshes the whole window on each showing, so posts changed elsewhere appear before
        /// anything is displayed.
        /// </summary>
        private void LeadersWindow_WindowShown(Window sender)
        {
            UpdateListBox();

            // The previous selection is kept across showings when possible. If that leader is no
            // longer in the rebuilt list, the first leader is selected instead.
            if (selectedLeader == null && leadersList.Count > 0)
            {
                selectedLeader = leadersList[0];
                leaderListBox.SelectedIndex = 0;
            }
            else if (leadersList.Count == 0)
            {
                leaderListBox.SelectedIndex = -1;
            }
            else
            {
                int selectedIndex = leadersList.IndexOf(selectedLeader);
                if (selectedIndex < 0)
                {
                    selectedIndex = 0;
                    selectedLeader = leadersList[0];
                }
                leaderListBox.SelectedIndex = selectedIndex;
            }

            SelectLeader(selectedLeader);
            // The "0.##%" format multiplies by 100 and keeps up to two decimals, so 0.0525 shows
            // as "5.25%" and 0.1 as "10%".
            lblChanceOfNewLeaderValue.Text = Player.ChanceOfNewLeader.ToString("0.##%");
            lblChanceOfGreatLeaderValue.Text = player.ChanceOfGreatLeader().ToString("0.##%");
        }

        #region Standard konstruktør som inneholder wrappers og liknende
        /// <summary>
        /// Parallel to leaderListBox.Items. Index i in one refers to the same leader as row i in
        /// the other.
        /// </summary>
        private List<Leader> leadersList;
        private Leader selectedLeader;

        ExcelLoader.Sheet languageSheet;
        /// <summary>
        /// The sheet dictionary has to contain "LANG_LEADERSWINDOW", or the constructor throws
        /// before any control is read.
        /// </summary>
        public LeadersWindow(Player player,Gui gui,string fileMenu,Dictionary<string,Sheet> sheetData)
            : base(player,gui,fileMenu)
        {

            languageSheet = sheetData["LANG_LEADERSWINDOW"];

            // Controls are fetched first and events hooked second. The leader list is created
            // afterwards, which works because no handler runs until the window is shown.
            ReadControls();
            SetupControls();
            leadersList = new List<Leader>();
            selectedLeader = null;

            btnHelp.Released += new Gadget.Event(btnHelp_Released);
        }

        void btnHelp_Released(Gadget source, float x, float y)
        {
            GameData.tutorialManager.ShowHelp(GameLogic.Tutorials.TutorialWindows.leaders);
        }
        #endregion

        #region KnownOpponents
        /// <summary>
        /// Builds a new list on every read. It holds the active players other than the owner that
        /// the owner knows, in ActivePlayers order.
        /// </summary>
        private List<Player> KnownOpponents
        {
            get
            {
                List<Player> result = new List<Player>();
                foreach (Player p in modInitiate.ActivePlayers.Values)
                {
                    // The casts to object force a reference comparison, so any == operator defined
                    // on Player is bypassed.
                    if ((object)p != (object)player && player.KnowsPlayer(p))
                    {
                        result.Add(p);
                    }
                }
                return result;
            }
        }
        #endregion

        #region UpdateListbox related methods

        #region UpdateListBox
        /// <summary>
        /// Rebuilds rows and leadersList together from player.Leaders, keeping them index-aligned.
        /// Any previous selection is cleared with the items.
        /// </summary>
        public void UpdateListBox()
        {
            leadersList.Clear();

            #region Remove references to old events
            // Remove reference to old items
            foreach (Gadget item in leaderListBox.Items)
            {
                // Remove reference to the old combobox
                foreach (Gadget gadget in item.Children)
                {
                    // Enter, Exit and Released handlers are detached from the old rows' drop-downs
                    // before the rows are dropped, so those gadgets no longer call back into this
                    // window.
                    if (gadget is DropDown)
                    {
                        foreach (Gadget ddItem in (gadget as DropDown).Items)
                        {
                            ddItem.Enter -= gadget_Enter;
                            ddItem.Exit -= gadget_Exit;
                        }

                        foreach (Gadget button in gadget.Children)
                        {
                            if (button is Button)
                            {
                                button.Released -= gadget_Released;
                            }
                        }
                    }
                }
            }
            #endregion

            // Items are cleared only after their handlers have been detached above, because the
            // loop needs the old Items collection.
            leaderListBox.ClearItems();

            leaderListBox.ItemsShowed = 0;

            #region Add updated items to leaderListBox
            // A leader's row goes in at the same moment as its list entry, keeping the index
            // mapping used by leaderListBox_Changed and dropDown_Changed.
            foreach (Leader leader in player.Leaders.Values)
            {
                leadersList.Add(leader);
                leaderListBox.AddItem(CreateLeaderItem(leader, leader.Position));
            }

            #endregion
        }
        #endregion

        #region CreateLeaderitem
        /// <summary>
        /// Builds one row. The leader is stored in Data on the row and on each button inside its
        /// drop-down, and each post entry carries its LeaderPositions value.
        /// </summary>
        Image CreateLeaderItem(Leader leader, LeaderPositions leaderAssignment)
        {
            // Moves the template off to the left before cloning. The template itself is never
            // shown in the list.
            item.X = -10000;
            Image item2 = (Image)item.Clone();
            item2.SetDesign("science");
            item2.Visible = true;
            item2.SetStateColors(new Color(0, 0, 255, 64), new Color(0, 0, 255, 128), new Color(0, 0, 255, 160), new Color(0, 0, 0, 255));
            item2.Color = new Color(0, 0, 255, 64);
            item2.Hollow = false;
            item2.Enabled = true;
            // gadget_Released and gadget_Exit read the leader back from this Data by reference.
            item2.Data = leader;


            (item2.Children[0] as Label).Text = leader.name;
            (item2.Children[1] as Label).Text = leader.age.ToString();

            // The template's children have to be Label, Label, DropDown in this order. Any other
            // type makes the "as" cast return null, and the following access throws
            // NullReferenceException.
            DropDown dd = item2.Children[2] as DropDown;
            foreach (Gadget btn in dd.Children)
            {
                if (btn is Button)
                {
                    // Pressing a button inside the drop-down selects this row's leader through
                    // gadget_Released.
                    btn.Released += gadget_Released;
                    btn.Data = leader;
                }
            }
            dd.SetTextStateColors(	new Color(255, 255, 255), new Color(86, 182, 255), new Color(76, 147, 255), new Color(127, 127, 127));

            dd.ClearItems();
            // Entries are added in Enum.GetValues order, which sorts by underlying value. The
            // entry index therefore serves as the enum value both here and in dropDown_Changed.
            foreach (LeaderPositions position in Enum.GetValues(typeof(LeaderPositions)))
            {
                Gadget ddItem =
                    dd.AddItem(LanguageData.getLeaderPositionNames(position), "font", 23);
                ddItem.Enter += new Gadget.Event(gadget_Enter);
                ddItem.Exit += new Gadget.Event(gadget_Exit);
                ddItem.Data = position;
            }
            dd.Height = 25;
            dd.ItemsShowed = 0;

            // Preselects the leader's current post, which depends on that post's integer value
            // matching its entry index.
            dd.SelectedIndex = (int)leaderAssignment;
            // Attached after the preselection above, so setting the starting index does not run
            // dropDown_Changed.
            dd.Changed += new Gadget.Event(dropDown_Changed);
            SoundManager.addInterfaceSoundsToGadgetAndChildren(dd);

            return item2;
        }

        #endregion

        #region Event Methods

        /// <summary>
        /// Hovering a post in a drop-down previews that post's bonuses (gadget_Enter). Leaving the
        /// entry shows the leader's actual post again. Both handlers describe the list box's
        /// selected leader, not the leader of the row being hovered. Both do nothing when no row
        /// is selected.
        /// </summary>
        private void gadget_Exit(Gadget source, float x, float y)
        {
            if (leaderListBox.SelectedItem == null)
                return;
            Leader leaderToDescribe = leaderListBox.SelectedItem.Data as Leader;

            DisplayLeaderInfo(leaderToDescribe);
        }

        private void gadget_Enter(Gadget source, float x, float y)
        {
            if (leaderListBox.SelectedItem == null)
                return;
            Leader leaderToDescribe = leaderListBox.SelectedItem.Data as Leader;
            // Data here is the LeaderPositions value CreateLeaderItem stored on this entry, so the
            // preview shows the hovered post for the selected leader.
            LeaderPositions positionToDescribe = (LeaderPositions)source.Data;

            DisplayLeaderInfo(leaderToDescribe, positionToDescribe);
        }

        /// <summary>
        /// The sender is a button in a row's drop-down whose Data is the row's leader. The loop
        /// looks for the row holding that same leader object and marks it selected.
        /// </summary>
        private void gadget_Released(Gadget source, float x, float y)
        {
            SelectLeader(source.Data as Leader);
            foreach (Gadget item in leaderListBox.Items)
            {
                if (item.Data == source.Data)
                {
                    leaderListBox.SelectedItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Finds which row owns the drop-down by comparing the drop-down's parent with each list
        /// item. The matching index then picks the leader from the parallel leadersList.
        /// </summary>
        private void dropDown_Changed(Gadget source, float x, float y)
        {
            Leader leader = null;
            for (int i = 0; i < leaderListBox.Items.Count; i++)
            {
                if (source.Parent == leaderListBox.Items[i])
                {
                    leader = leadersList[i];
                    break;
                }
            }
            if (leader != null)
            {
                // The index is cast straight to LeaderPositions. Index 2, for example, becomes the
                // post whose value is 2, which matches the entry order set in CreateLeaderItem.
                int assignment = (source as DropDown).SelectedIndex;
                leader.Position = (LeaderPositions)assignment;
                // Refreshes the selected leader's details, not necessarily those of the row that
                // changed. The changed leader is adopted as selected only when nothing was
                // selected before.
                if (selectedLeader == null)
                {
                    selectedLeader = leader;
                }
                DisplayLeaderInfo(selectedLeader);
            }
        }
        #endregion

        #endregion

        #region SelectLeader and related methods

        #region SelectLeader
        /// <summary>
        /// A null leader clears the selection but leaves the detail panel showing whatever it
        /// showed last.
        /// </summary>
        void SelectLeader(Leader leader)
        {
            selectedLeader = leader;
            if(selectedLeader != null)
                DisplayLeaderInfo(selectedLeader);
        }
        #endregion

        #region DisplayLeaderInfo
        void DisplayLeaderInfo(Leader leader)
        {
            // Shows the leader's actual post. Passing that post makes the target drop-down section
            // below eligible to appear.
            DisplayLeaderInfo(leader,leader.position);
        }
        /// <summary>
        /// Fills the panel for the given post. When the post differs from the leader's own, this is
        /// a hover preview and the target drop-down stays hidden.
        /// </summary>
        void DisplayLeaderInfo(Leader leader, LeaderPositions position)
        {
            leaderName.Text = leaderNameString + ": " + leader.Name;
            leaderAge.Text = leaderAgeString + ": " + leader.Age;
            LeaderPosition assignment = Leader.ConfigLeaders.Positions[position];
            // The post's configured bonus type picks the value source. Skill bonuses come from
            // SkillAtOtherJob as percentages, and influence bonuses from InfluenceGain as whole
            // numbers. A type not listed leaves the labels as they were.
            switch (assignment.BonusType1)
            {
                case BonusType.Positive:
                    {
                        lblleaderBonus1.Text = assignment.Bonus1;
                        lblleaderBonus1Value.Text = (leader.SkillAtOtherJob(position)).ToString("+0.##%");
                    } break;
                case BonusType.Negative:
                    {
                        lblleaderBonus1.Text = assignment.Bonus1;
                        // In "-0.##%" the minus sign is literal text, so a positive value of 0.05
                        // appears as "-5%".
                        lblleaderBonus1Value.Text = leader.SkillAtOtherJob(position).ToString("-0.##%");
                    } break;
                case BonusType.InfluenceDipAll:
                    {
                        lblleaderBonus1.Text = assignment.Bonus1;
                        // The DipAll type passes false to InfluenceGain. The DipSingle and Spy
                        // types pass true.
                        lblleaderBonus1Value.Text = player.Administration.InfluenceGain(leader, false).ToString("+0");
                    } break;
                case BonusType.InfluenceDipSingle:
                    {
                        lblleaderBonus1.Text = assignment.Bonus1;
                        lblleaderBonus1Value.Text = player.Administration.InfluenceGain(leader, true).ToString("+0");
                    } break;
                case BonusType.InfluenceSpy:
                    {
                        lblleaderBonus1.Text = assignment.Bonus1;
                        lblleaderBonus1Value.Text = player.Administration.InfluenceGain(leader, true).ToString("+0");
                    } break;
                case BonusType.None:
                    {
                        lblleaderBonus1.Text = "";
                        lblleaderBonus1Value.Text = "";
                    } break;
            }
            // Same mapping as the first bonus, applied to the post's second bonus slot.
            switch (assignment.BonusType2)
            {
                case BonusType.Positive:
                    {
                        lblleaderBonus2.Text = assignment.Bonus2;
                        lblleaderBonus2Value.Text = (leader.SkillAtOtherJob(position)).ToString("+0.##%");
                    } break;
                case BonusType.Negative:
                    {
                        lblleaderBonus2.Text = assignment.Bonus2;
                        lblleaderBonus2Value.Text = leader.SkillAtOtherJob(position).ToString("-0.##%");
                    } break;
                case BonusType.InfluenceDipAll:
                    {
                        lblleaderBonus2.Text = assignment.Bonus2;
                        lblleaderBonus2Value.Text = player.Administration.InfluenceGain(leader, false).ToString("+0");
                    } break;
                case BonusType.InfluenceDipSingle:
                    {
                        lblleaderBonus2.Text = assignment.Bonus2;
                        lblleaderBonus2Value.Text = player.Administration.InfluenceGain(leader, true).ToString("+0");
                    } break;
                case BonusType.InfluenceSpy:
                    {
                        lblleaderBonus2.Text = assignment.Bonus2;
                        lblleaderBonus2Value.Text = player.Administration.InfluenceGain(leader, true).ToString("+0");
                    } break;
                case BonusType.None:
                    {
                        lblleaderBonus2.Text = "";
                        lblleaderBonus2Value.Text = "";
                    } break;
            }
            // The post's name and description come from the config entry for the post being shown,
            // so a preview describes the hovered post.
            currentAssignment.Text = Leader.ConfigLeaders.Positions[position].Name;
            leaderDescription.Text = Leader.ConfigLeaders.Positions[position].Description;
            // Stat names are indexed by the integer value of the leader's primary and secondary
            // stat.
            lblPrimaryStatName.Text = Leader.ConfigLeaders.StatNames[(int)leader.PrimaryStat];
            lblSecondaryStatName.Text = Leader.ConfigLeaders.StatNames[(int)leader.SecondaryStat];
            // The target section is rebuilt only for the leader's real post, and only when that
            // post is Spy or Diplomat.
            if (position == leader.position)
            {
                if (leader.Position == LeaderPositions.Spy || leader.Position == LeaderPositions.Diplomat)
                {
                    spyDiplomatFocus.ClearItems();
                    if (leader.position == LeaderPositions.Diplomat)
                    {
                        // Only diplomats get the leading "All" entry, which is why index 0 means
                        // "All" for a diplomat but the first opponent for a spy.
                        spyDiplomatFocus.AddItem(locStringAll, "font", 20).Data = null;
                    }
                    foreach (Player p in KnownOpponents)
                    {
                        spyDiplomatFocus.AddItem(p.Name + " -" + p.Race.ToString(), "font", 20).Data = p;
                    }
                    spyDiplomatBox.Visible = true;
                    spyDiplomatFocus.ItemsShowed = 0;
                    // With no target, a spy shows no selection and a diplomat shows "All" at index
                    // 0.
                    if (leader.Target == null && leader.position == LeaderPositions.Spy)
                    {
                        spyDiplomatFocus.SelectedIndex = -1;
                    }
                    else if (leader.Target == null)
                    {
                        spyDiplomatFocus.SelectedIndex = 0;
                    }
                    else if (!KnownOpponents.Exists(p => (object)p == (object)leader.Target))
                    {
                        // The stored target is no longer in KnownOpponents, for example when that
                        // player has left ActivePlayers, so no entry is selected.
                        spyDiplomatFocus.SelectedIndex = -1;
                    }
                    else
                    {
                        // Reached only after the Exists check above found the target among
                        // KnownOpponents, each of which was added as an entry, so the search below
                        // finds it.
                        spyDiplomatFocus.SelectedIndex = FindLeaderFocusIndex(leader.Target);
                    }
                }
                else
                {
                    spyDiplomatBox.Visible = false;
                }
            }
            else
            {
                spyDiplomatBox.Visible = false;
            }
            DisplayLeadersData(leader);
        }
        #endregion

        #region FindLeaderFocusIndex
        /// <summary>
        /// Compares each entry's Data to the given player and returns the first matching index. The
        /// parameter hides the player field inside this method.
        /// </summary>
        int FindLeaderFocusIndex(Player player)
        {
            for (int i = 0; i < spyDiplomatFocus.Items.Count; i++)
            {
                if (spyDiplomatFocus.Items[i].Data == player)
                {
                    return i;
                }
            }
            // Thrown when no entry holds the player. DisplayLeaderInfo checks membership before
            // calling.
            throw new Exception("Target leader not found");
        }
        #endregion

        #region DisplayLeadersData
        /// <summary>
        /// Rebuilds the stat grid from scratch on every display. The old labels are removed from
        /// their parent, and the slots are nulled so CreateLeaderDataInfo starts again at row 0.
        /// </summary>
        void DisplayLeadersData(Leader leader)
        {
            // Remove old text
            for (int j = 0; j < 7; j++)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (dataLabel[j, i] != null)
                    {
                        dataLabel[j, i].Remove();
                        dataLabel[j, i] = null;
                    }
                }
            }

            float x = 10;
            float y = 24;
            // Each stat row is 26 high, starting at y 24. The five rows sit at y 24, 50, 76, 102
            // and 128 inside leaderSkillInfo.
            float width = leaderSkillInfo.Width - 30;
            float height = 26;
            CreateLeaderDataInfo(x, y, width, height, LanguageData.getLeaderStatNames(Sci_Leaders.Connections), leader.StatLevel(Sci_Leaders.Connections), leader.Affinity(Sci_Leaders.Connections), leader.MaxStatLevel(Sci_Leaders.Connections));
            y += height;

            CreateLeaderDataInfo(x, y, width, height, LanguageData.getLeaderStatNames(Sci_Leaders.Ingenuity), leader.StatLevel(Sci_Leaders.Ingenuity), leader.Affinity(Sci_Leaders.Ingenuity), leader.MaxStatLevel(Sci_Leaders.Ingenuity));
            y += height;

            CreateLeaderDataInfo(x, y, width, height, LanguageData.getLeaderStatNames(Sci_Leaders.Organization), leader.StatLevel(Sci_Leaders.Organization), leader.Affinity(Sci_Leaders.Organization), leader.MaxStatLevel(Sci_Leaders.Organization));
            y += height;

            CreateLeaderDataInfo(x, y, width, height, LanguageData.getLeaderStatNames(Sci_Leaders.Personality), leader.StatLevel(Sci_Leaders.Personality), leader.Affinity(Sci_Leaders.Personality), leader.MaxStatLevel(Sci_Leaders.Personality));
            y += height;

            CreateLeaderDataInfo(x, y, width, height, LanguageData.getLeaderStatNames(Sci_Leaders.Cunning), leader.StatLevel(Sci_Leaders.Cunning), leader.Affinity(Sci_Leaders.Cunning), leader.MaxStatLevel(Sci_Leaders.Cunning));
            y += height;
        }

        #region CreateLeaderDataInfo
        /// <summary>
        /// Creates one row of four labels in the first free grid row, found by the first null in
        /// column 0. After DisplayLeadersData clears the grid, its five calls fill rows 0 to 4.
        /// </summary>
        void CreateLeaderDataInfo(float x, float y, float width, float height, string skill, int currentLevel, float affinity, int maxLevel)
        {
            int skillRow = 0;
            // If none of the ten rows is free, skillRow stays 0.
            for (int i = 0; i < 10; i++)
            {
                if (dataLabel[i, 0] == null)
                {
                    skillRow = i;
                    break;
                }
            }

            float[] subWidth = new float[4];
            // Columns take 10%, 60%, 22.8% and 9% of the width. With a width of 400 they are 40,
            // 240, 91.2 and 36 wide and start at x 10, 50, 290 and 381.2.
            subWidth[0] = width * 0.1f;
            subWidth[1] = width * 0.6f;
            subWidth[2] = width * 0.228f;
            subWidth[3] = width * 0.09f;
            for (int i = 0; i < 4; i++)
            {
                dataLabel[skillRow, i] = new Label(leaderSkillInfo, "font", 22, "",x,y);
                dataLabel[skillRow, i].VAlign = Label.VAlignment.Center;
                // The name column keeps the default horizontal alignment, and the three number
                // columns are right-aligned.
                if (i > 0)
                    dataLabel[skillRow, i].HAlign = Label.HAlignment.Right;
                dataLabel[skillRow, i].Width = subWidth[i];
                dataLabel[skillRow, i].Height = height;
                x += subWidth[i];
            }

            dataLabel[skillRow, 0].Text = skill;
            dataLabel[skillRow, 1].Text = currentLevel.ToString();
            // Affinity is a fraction, so 0.25 displays as "25%". It is formatted with default
            // ToString, so any decimals are kept as they come.
            dataLabel[skillRow, 2].Text = (affinity * 100).ToString() + "%";
            dataLabel[skillRow, 3].Text = maxLevel.ToString();
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Returns "Leader" as this window's prefix for gadget addresses.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get { return "Leader"; }
        }
    }
}
