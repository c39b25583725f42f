/*
 * Backs the battle editor form: it edits a list of players (race, sciences, hull designs and the
 * ships of one fleet), saves and loads them through BattleEditorInfo, and hands battle files, test
 * runs and battle calculation to whoever owns the form. InitMenu must run first; it hooks every
 * handler, fills the combo boxes and selects the first player. Nearly all handlers work on shared
 * selection fields (selectedPlayer, selectedHullDesign, selectedEquipment, selectedScience,
 * selectedShip), which the Update methods reset as they rebuild the lists. Several list views are
 * parallel to model collections, so a list index is turned back into an object by walking the
 * collection in the same order it was listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Science;

namespace LostEmpire.Battleview.BattleEditor
{
    internal partial class BattleEditorMenu : Form
    {
        /// <summary>
        /// Raised with the path chosen in the load-battle dialog; the subscriber does the loading.
        /// </summary>
        public delegate void LoadedBattleEvent(String fileName);
        /// <summary>
        /// Raised with the test count taken from doTestCount, which the designer limits to 1
        /// through 50000.
        /// </summary>
        public delegate void DoTestEvent(int count);

        /// <summary>
        /// Set by InitMenu; its indices match the entries of the players combo, which
        /// players_SelectedIndexChanged relies on.
        /// </summary>
        private List<Player> playersInList;
        /// <summary>
        /// Read by nearly every handler; it is first set when InitMenu selects combo index 0.
        /// </summary>
        private Player selectedPlayer;
        /// <summary>
        /// Only used for saving a battle file; the save button does nothing while it is null.
        /// </summary>
        private BattleRecorder battle;

        public event LoadedBattleEvent BattleLoaded;
        public event DoTestEvent TestClicked;
        /// <summary>
        /// Kept so the getter returns what was set rather than the label text.
        /// </summary>
        private String battleResultText;
        private HullClasses selectedHullClass;
        private HullDesign selectedHullDesign;
        private Equipment selectedEquipment;
        /// <summary>
        /// Parallel to hullDesignHullItems: entry i of the list box shows currentEquipment[i],
        /// rebuilt by UpdateHullDesign.
        /// </summary>
        private List<Equipment> currentEquipment;
        private EquipmentSelector equipmentSelector;
        private IScience selectedScience;
        private Ship selectedShip;
        private HullDesignSelector hullDesignSelector;

        public BattleEditorMenu()
        {
            InitializeComponent();

        }

        public BattleRecorder Battle
        {
            set
            {
                battle = value;
            }
            get
            {
                return battle;
            }
        }

        /// <summary>
        /// Call once per form: each call attaches the handlers again. playersToAdd must not be
        /// empty, because selecting combo index 0 with no items throws ArgumentOutOfRangeException.
        /// </summary>
        public void InitMenu(List<Player> playersToAdd)
        {
            playersInList = playersToAdd;

            openFileDialog1.FileOk += new CancelEventHandler(openFileDialog1_FileOk);
            saveFileDialog1.FileOk += new CancelEventHandler(saveFileDialog1_FileOk);

            btnSave.Click += new EventHandler(btnSave_Click);
            btnLoad.Click += new EventHandler(btnLoad_Click);
            btnSaveAs.Click += new EventHandler(btnSaveAs_Click);

            players.Items.Clear();
            foreach (Player player in playersToAdd)
                players.Items.Add(player.Name);

            playerRace.Items.Clear();
            // Fills race indices 0 through 8, the same index space SelectPlayer gets back from
            // GetIndexFromRace.
            for (int i = 0; i < 9; i++)
            {
                playerRace.Items.Add(ShipProperties.GetRaceFromIndex(i).ToString());
            }


            // Hooked before the player is selected, so the race index set inside SelectPlayer
            // writes the player's own race back to it.
            playerRace.SelectedIndexChanged += new EventHandler(playerRace_SelectedIndexChanged);
            players.SelectedIndexChanged += new EventHandler(players_SelectedIndexChanged);

            // Raises players_SelectedIndexChanged, which sets selectedPlayer; UpdateScienceList
            // below depends on that having happened.
            players.SelectedIndex = 0;


            saveBattleFilesDialog.FileOk +=new CancelEventHandler(saveBattleFilesDialog_FileOk);
            loadBattleFilesDialog.FileOk +=new CancelEventHandler(loadBattleFilesDialog_FileOk);

            // Must exist before InitHullDesign subscribes to its EquipmentSelected event.
            equipmentSelector = new EquipmentSelector();
            

            UpdateScienceList();
            InitSciences();
            InitHullDesign();
            InitFleet();
            InitFleetOverview();
        }

        /// <summary>
        /// Only passes the path on; nothing here reads the file.
        /// </summary>
        void loadBattleFilesDialog_FileOk(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                if (BattleLoaded != null)
                {
                    BattleLoaded(loadBattleFilesDialog.FileName);
                }
            }
        }

        void saveBattleFilesDialog_FileOk(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                battle.Save(saveBattleFilesDialog.FileName);
            }
        }

        /// <summary>
        /// Remembers the chosen path so later Save clicks write to it without asking again.
        /// </summary>
        void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                fileName = saveFileDialog1.FileName;
                Save();
            }
        }

        /// <summary>
        /// Stores the path before LoadBattle, which reads it from the field.
        /// </summary>
        void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            if (!e.Cancel)
            {
                fileName = openFileDialog1.FileName;
                LoadBattle();
            }
        }

        /// <summary>
        /// Empty means no file chosen yet; btnSave_Click then opens the save dialog instead of
        /// saving.
        /// </summary>
        String fileName = "";

        void btnSaveAs_Click(object sender, EventArgs e)
        {
            saveFileDialog1.ShowDialog(this);
        }

        void btnLoad_Click(object sender, EventArgs e)
        {
            openFileDialog1.ShowDialog(this);
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (fileName == "")
            {
                saveFileDialog1.ShowDialog(this);
            }
            else
            {
                Save();
            }
        }

        private void Save()
        {
            BattleEditorInfo.Save(fileName, playersInList);
        }

        /// <summary>
        /// Load works on the same player list the form holds, so the views are refreshed for the
        /// still-selected player afterwards.
        /// </summary>
        private void LoadBattle()
        {
            BattleEditorInfo.Load(fileName, playersInList);
            SelectPlayer(selectedPlayer);
            UpdateScienceList();
        }

        void playerRace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selectedPlayer != null)
            {
                selectedPlayer.Race = ShipProperties.GetRaceFromIndex(playerRace.SelectedIndex);
            }
        }


        /// <summary>
        /// Exposed so the owner can attach its own Click handler; the form itself hooks none.
        /// </summary>
        public Button CalculateBattle
        {
            get
            {
                return calculateBattle;
            }
        }

        /// <summary>
        /// Setting keeps the field and the label text in step.
        /// </summary>
        public String BattleResult
        {
            get
            {
                return battleResultText;
            }
            set
            {
                battleResultText = value;
                battleResult.Text = battleResultText;
            }
        }

        /// <summary>
        /// Exposed for the owner to read; the designer limits it to 1 through 50000.
        /// </summary>
        public NumericUpDown MaxFrames
        {
            get
            {
                return maxFrames;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, which would not index playersInList.
        /// </summary>
        void players_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (players.SelectedIndex != -1)
            {
                SelectPlayer(playersInList[players.SelectedIndex]);
                UpdateScienceList();
            }
        }

        /// <summary>
        /// Refreshes the race combo, the hull design list and the fleet grid for the new player.
        /// The science list is refreshed by the callers instead.
        /// </summary>
        public void SelectPlayer(Player player)
        {
            selectedPlayer = player;
            playerRace.SelectedIndex = ShipProperties.GetIndexFromRace(player.Race);
            UpdateHullClassList(player);
            UpdateFleet(player);
            UpdateFleetOverview(player);
        }

        /// <summary>
        /// Lists every science of every group in one flat order, group by group;
        /// sciencesList_SelectedIndexChanged walks the same order to map a row back to its science.
        /// </summary>
        public void UpdateScienceList()
        {
            // Clearing the list raises no SelectedIndexChanged, so the selection is dropped here.
            selectedScience = null;
            sciencesList.Items.Clear();
            foreach (ISciGroup sciGroup in selectedPlayer.AllSciGroups)
            {
                foreach (IScience science in sciGroup)
                {
                    // Entry text is "area - name (level)"; scienceLevel_ValueChanged rebuilds the
                    // same text after a level change.
                    sciencesList.Items.Add(science.Data.ScienceArea.ToString() + " - " + science.Data.Name + " (" + science.Level + ")");
                }
            }
        }

        /// <summary>
        /// Does nothing until Battle has been set.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (battle != null)
                saveBattleFilesDialog.ShowDialog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            loadBattleFilesDialog.ShowDialog();
        }

        /// <summary>
        /// Does nothing while no handler is subscribed to TestClicked.
        /// </summary>
        private void doTestButton_Click(object sender, EventArgs e)
        {
            if (TestClicked != null)
            {
                TestClicked((int)doTestCount.Value);
            }
        }

    #region Hulldesign init

        /// <summary>
        /// Hooks the hull design page; the class combo gets index 0 before its handler is attached,
        /// so that first selection triggers no list refresh.
        /// </summary>
        private void InitHullDesign()
        {
            selectedHullClass = HullClasses.Scout;
            hullDesignClass.Items.Clear();
            // Enum.GetNames returns the names ordered by value, so a combo index is cast straight
            // to HullClasses; this holds while the values run 0, 1, 2 and so on.
            foreach (String s in Enum.GetNames(typeof(HullClasses)))
            {
                hullDesignClass.Items.Add(s);
            }
            hullDesignClass.SelectedIndex = 0;
            hullDesignClass.SelectedIndexChanged += new EventHandler(hullDesignClass_SelectedIndexChanged);
            hullDesignList.SelectedIndexChanged += new EventHandler(hullDesignList_SelectedIndexChanged);
            hullDesignNew.Click += new EventHandler(hullDesignNew_Click);
            hullDesignDelete.Click += new EventHandler(hullDesignDelete_Click);
            hullDesignHullItems.SelectedIndexChanged += new EventHandler(hullDesignHullItems_SelectedIndexChanged);
            hullDesignAddItem.Click += new EventHandler(hullDesignAddItem_Click);
            hullDesignRemoveItem.Click += new EventHandler(hullDesignRemoveItem_Click);
            equipmentSelector.EquipmentSelected += new EquipmentSelector.SelectEquipment(equipmentSelector_EquipmentSelected);
            hullDesignEquipmentInstalled.ValueChanged += new EventHandler(hullDesignEquipmentInstalled_ValueChanged);
            hullDesignCopy.Click += new EventHandler(hullDesignCopy_Click);
        }


        /// <summary>
        /// Clones the selected design, adds the clone to the player and refreshes the list of the
        /// current class.
        /// </summary>
        void hullDesignCopy_Click(object sender, EventArgs e)
        {
            if (selectedHullDesign != null)
            {
                selectedHullDesign = selectedHullDesign.Clone();
                selectedPlayer.HullDesigns.AddHullDesign(selectedHullDesign);
                UpdateHullDesign(selectedHullDesign);
                UpdateHullClassList(selectedPlayer);
            }
        }

        /// <summary>
        /// After removal the details are cleared and the class list is rebuilt, which reselects its
        /// first design if any remain.
        /// </summary>
        void hullDesignDelete_Click(object sender, EventArgs e)
        {
            if (selectedHullDesign != null)
            {
                selectedPlayer.HullDesigns.RemoveHullDesign(selectedHullDesign);
                UpdateHullDesign(null);
                UpdateHullClassList(selectedPlayer);
            }
        }

        /// <summary>
        /// False while UpdateHullEquipment sets the count box from code, so that change does not
        /// rebuild the design view.
        /// </summary>
        private bool updatehullDesignWhenItemsInstalledChanged = true;

        /// <summary>
        /// A user change writes the count into the selected equipment, rebuilds the item list so
        /// the label shows the new count, and selects the same equipment again.
        /// </summary>
        void hullDesignEquipmentInstalled_ValueChanged(object sender, EventArgs e)
        {
            if (selectedEquipment != null)
            {
                selectedEquipment.NumberOfItemsInstalled = (int)hullDesignEquipmentInstalled.Value;
                if (updatehullDesignWhenItemsInstalledChanged)
                {
                    // Kept because UpdateHullDesign clears selectedEquipment.
                    Equipment equipment = selectedEquipment;
                    UpdateHullDesign(selectedHullDesign);
                    selectedEquipment = equipment;
                    // Finds the row of the equipment among installed items, in the order
                    // UpdateHullDesign lists them. Example: A (2), B (0), C (1) with C selected: A
                    // gives 0, B is skipped, C gives 1, so row 1.
                    int j = -1;
                    foreach (Equipment equip in selectedHullDesign.AllEquipment.Values)
                    {
                        if (equip.NumberOfItemsInstalled > 0)
                        {
                            j++;
                        }
                        if (equip == selectedEquipment)
                        {
                            break;
                        }
                    }

                    hullDesignHullItems.SelectedIndex = j;
                }
            }
        }

        /// <summary>
        /// Setting the count to 0 drops the item from the list on rebuild; the last row is then
        /// selected, or -1 when the list is empty.
        /// </summary>
        void hullDesignRemoveItem_Click(object sender, EventArgs e)
        {
            if (selectedEquipment != null)
            {
                selectedEquipment.NumberOfItemsInstalled = 0;
                UpdateHullDesign(selectedHullDesign);
                hullDesignHullItems.SelectedIndex = hullDesignHullItems.Items.Count - 1;
            }
        }

        /// <summary>
        /// Called by the equipment selector; the chosen object is matched by reference in the
        /// design and its count raised by one, so an item at 0 joins the list.
        /// </summary>
        void equipmentSelector_EquipmentSelected(Equipment equipment)
        {
            selectedEquipment = equipment;
            foreach (Equipment equip in selectedHullDesign.AllEquipment.Values)
            {
                if (equip == equipment)
                {
                    equip.NumberOfItemsInstalled += 1;
                    break;
                }
            }
            UpdateHullDesign(selectedHullDesign);
            // Same row search as in hullDesignEquipmentInstalled_ValueChanged: count installed
            // items up to and including the chosen one.
            int i = -1;
            foreach (Equipment equip in selectedHullDesign.AllEquipment.Values)
            {
                if (equip.NumberOfItemsInstalled > 0)
                {
                    i++;
                }
                if (equip == equipment)
                {
                    break;
                }
            }

            hullDesignHullItems.SelectedIndex = i;
        }

        /// <summary>
        /// The choice comes back through equipmentSelector_EquipmentSelected, not as a return
        /// value.
        /// </summary>
        void hullDesignAddItem_Click(object sender, EventArgs e)
        {
            equipmentSelector.Select();
            equipmentSelector.ChooseEquipment(selectedHullDesign);
        }

        void hullDesignClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedHullClass = (HullClasses)hullDesignClass.SelectedIndex;
            UpdateHullClassList(selectedPlayer);
        }

        /// <summary>
        /// Walks the player's designs of the current class to the selected position, the order
        /// UpdateHullClassList listed them in; -1 or no match clears the details.
        /// </summary>
        void hullDesignList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = 0;
            foreach (HullDesign hullDesign in selectedPlayer.HullDesigns[selectedHullClass])
            {
                if (i == hullDesignList.SelectedIndex)
                {
                    UpdateHullDesign(hullDesign);
                    return;
                }
                i++;
            }
            UpdateHullDesign(null);

        }

        void hullDesignNew_Click(object sender, EventArgs e)
        {
            HullDesign newDesign = CreateDefaultHullDesign(selectedPlayer);
            selectedPlayer.HullDesigns.AddHullDesign(newDesign);
            UpdateHullDesign(newDesign);
            UpdateHullClassList(selectedPlayer);
        }

        /// <summary>
        /// Rebuilds the item list and the info label for a design, or only clears the list and
        /// selection for null.
        /// </summary>
        private void UpdateHullDesign(HullDesign hullDesign)
        {
            selectedHullDesign = hullDesign;

            hullDesignHullItems.Items.Clear();
            selectedEquipment = null;
            if (selectedHullDesign != null)
            {
                // Filled before selecting row 0, because that selection raises
                // hullDesignHullItems_SelectedIndexChanged, which indexes into this list.
                currentEquipment = new List<Equipment>();
                foreach (Equipment equipment in selectedHullDesign.AllEquipment.Values)
                {
                    if (equipment.NumberOfItemsInstalled > 0)
                    {
                        hullDesignHullItems.Items.Add(equipment.SciData.Name + " (" + equipment.NumberOfItemsInstalled + ")");
                        currentEquipment.Add(equipment);
                    }
                }

                if (currentEquipment.Count > 0)
                {
                    hullDesignHullItems.SelectedIndex = 0;
                }
                hullDesignInfo.Text = "Attack power : " + hullDesign.Attackpower + "\n";
                hullDesignInfo.Text += "Hitpoints : " + hullDesign.HullStrength + "\n";
                hullDesignInfo.Text += "Combat speed : " + hullDesign.CombatSpeed + "\n";
                hullDesignInfo.Text += "Build cost : " + hullDesign.BuildCost + "\n";
                hullDesignInfo.Text += "Free Weapon Slots : " + hullDesign.FreeWeaponSlots + "\n";
                hullDesignInfo.Text += "Free Space : " + hullDesign.FreeSpace + "\n";
                hullDesignInfo.Text += "Free Equipment Slots : " + hullDesign.FreeEquipmentSlots + "\n";
                hullDesignInfo.Text += "Free Electronic Slots : " + hullDesign.FreeElectronicSlots + "\n";
                hullDesignInfo.Text += "Free Point Defence Slots : " + hullDesign.FreePointDefenceSlots + "\n";
                hullDesignInfo.Text += "Free Small Slots : " + hullDesign.FreeSmallSlots + "\n";
                hullDesignInfo.Text += "Free Medium Slots : " + hullDesign.FreeMediumSlots + "\n";
                hullDesignInfo.Text += "Free Large Slots : " + hullDesign.FreeLargeSlots + "\n";
            }
        }

        /// <summary>
        /// A row index maps straight into currentEquipment; -1 resets the count box through
        /// UpdateHullEquipment.
        /// </summary>
        void hullDesignHullItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hullDesignHullItems.SelectedIndex >= 0)
            {
                UpdateHullEquipment(currentEquipment[hullDesignHullItems.SelectedIndex]);
            }
            else
            {
                UpdateHullEquipment(null);
            }

        }

        /// <summary>
        /// Sets the count box from code with the rebuild flag off; with null equipment the value
        /// falls back to 1, the box's minimum.
        /// </summary>
        private void UpdateHullEquipment(Equipment equipment)
        {
            selectedEquipment = equipment;
            updatehullDesignWhenItemsInstalledChanged = false;
            if (selectedEquipment != null)
            {
                hullDesignEquipmentInstalled.Value = selectedEquipment.NumberOfItemsInstalled;
            }
            else
            {
                hullDesignEquipmentInstalled.Value = 1;
            }
            updatehullDesignWhenItemsInstalledChanged = true;
        }

        /// <summary>
        /// Selecting index 0 raises hullDesignList_SelectedIndexChanged, which shows the first
        /// design of the class.
        /// </summary>
        private void UpdateHullClassList(Player player)
        {
            hullDesignList.Items.Clear();
            foreach (HullDesign hullDesign in player.HullDesigns[selectedHullClass])
            {
                hullDesignList.Items.Add(hullDesign.Name);
            }
            if (hullDesignList.Items.Count > 0)
            {
                hullDesignList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// A new design takes the class chosen in the combo, uses the class name as its name and
        /// gets one hull size item installed.
        /// </summary>
        private HullDesign CreateDefaultHullDesign(Player player)
        {
            HullDesign hullDesign = new HullDesign(selectedHullClass, player.Index);
            hullDesign.Name = selectedHullClass.ToString();
            hullDesign.HullEquipment[Sci_HullEquipment.HullSize].NumberOfItemsInstalled = 1;
            return hullDesign;
        }
    #endregion

    #region Science init

        private void InitSciences()
        {
            sciencesList.SelectedIndexChanged += new EventHandler(sciencesList_SelectedIndexChanged);
            scienceLevel.ValueChanged += new EventHandler(scienceLevel_ValueChanged);
        }

        /// <summary>
        /// Applies the new level to the science and rewrites its list entry in place. Selecting a
        /// science also sets this value, so the handler then runs with the level it already has.
        /// </summary>
        void scienceLevel_ValueChanged(object sender, EventArgs e)
        {
            if (selectedScience != null)
            {
                selectedScience.InitializeLevel((int)scienceLevel.Value);
                sciencesList.Items[sciencesList.SelectedIndex] = selectedScience.Data.ScienceArea.ToString() + " - " + selectedScience.Data.Name + " (" + selectedScience.Level + ")";
            }
        }

        /// <summary>
        /// Walks all groups in the UpdateScienceList order. Example: groups {a, b} and {c} with row
        /// 2 selected give c. With no selection selectedScience stays null.
        /// </summary>
        void sciencesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedScience = null;
            int i = 0;
            foreach (ISciGroup sciGroup in selectedPlayer.AllSciGroups)
            {
                foreach (IScience science in sciGroup)
                {
                    if (i == sciencesList.SelectedIndex)
                    {
                        selectedScience = science;
                    }
                    i++;
                }
            }

            if (selectedScience != null)
            {
                scienceLevel.Value = selectedScience.Level;
            }
        }

    #endregion

    #region Ship init
        /// <summary>
        /// Hides the column that holds the Ship object and refills the role choices from the Role
        /// enum, so any role string in the grid parses back with Enum.Parse.
        /// </summary>
        private void InitFleetOverview()
        {
            fleetOverviewShip.Visible = false;
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            fleetOverviewRole.Items.Clear();
            foreach (String s in Enum.GetNames(typeof(Role)))
            {
                fleetOverviewRole.Items.Add(s);
            }
            fleetOverview.CellValueChanged += new DataGridViewCellEventHandler(fleetOverview_CellValueChanged);
            fleetOverview.CellStateChanged +=new DataGridViewCellStateChangedEventHandler(fleetOverview_CellStateChanged);
        }

        /// <summary>
        /// Column 4 holds the Ship of each row; any cell change selects that ship, and a change in
        /// column 2 writes the role back to it.
        /// </summary>
        void fleetOverview_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            Ship ship = fleetOverview.Rows[e.Cell.RowIndex].Cells[4].Value as Ship;
            selectedShip = ship;
            if (e.Cell.ColumnIndex == 1)
            {

                return;
            }

            if (e.Cell.ColumnIndex == 2)
            {
                ship.Role = (Role)Enum.Parse(typeof(Role), fleetOverview.Rows[e.Cell.RowIndex].Cells[2].Value as String);
                return;
            }
        }

        /// <summary>
        /// The grid is rebuilt each time the fleet tab is opened.
        /// </summary>
        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == fleetOverviewPage)
            {
                UpdateFleetOverview(selectedPlayer);
            }
        }



        /// <summary>
        /// Turns the grid writable so the per-cell ReadOnly flags set in AddShip take effect, since
        /// the designer makes the whole grid read-only.
        /// </summary>
        private void UpdateFleetOverview(Player player)
        {
            fleetOverview.ReadOnly = false;
            fleetOverview.Rows.Clear();

            Fleet firstFleet = null;
            // The loop keeps the last fleet of OwnedFleets.Values, the same fleet the add, copy
            // and remove handlers change.
            foreach (Fleet fleet in player.OwnedFleets.Values)
            {
                firstFleet = fleet;
            }


            foreach (Ship ship in firstFleet)
            {
                AddShip(ship);
            }
        }

        private void AddShip(Ship ship)
        {

            // Cells are: 0 hull class, 1 design name with equipment, 2 role, 3 attack power, 4 the
            // Ship itself.
            object[] args = new object[5];
            args[0] = ship.HullDesign.HullClass.ToString();
            args[1] = "";
            String tooltip = "";
            // Each installed item adds a line; an item X with 2 installed adds "\nX : 2".
            foreach (Equipment equipment in ship.HullDesign.AllEquipment.Values)
            {
                if (equipment.NumberOfItemsInstalled > 0)
                {
                    tooltip += "\n"+equipment.SciData.Name + " : " + equipment.NumberOfItemsInstalled;
                }
            }
            args[1] = ship.HullDesign.Name + ": \n" + tooltip;
            args[2] = ship.Role.ToString();
            args[3] = ship.HullDesign.Attackpower;
            args[4] = ship;
            // The row gets its values before it joins the grid: Mono's Rows.Add(values) adds the row first and
            // fills it after, raising CellValueChanged for a row without its ship yet.
            DataGridViewRow row = new DataGridViewRow();
            row.CreateCells(fleetOverview, args);
            int index = fleetOverview.Rows.Add(row);
            // Only columns 1 and 2 stay editable; the rest are locked per cell.
            fleetOverview.Rows[index].ReadOnly = false;
            fleetOverview.Rows[index].Cells[0].ReadOnly = true;
            fleetOverview.Rows[index].Cells[1].ReadOnly = false;
            fleetOverview.Rows[index].Cells[2].ReadOnly = false;
            fleetOverview.Rows[index].Cells[3].ReadOnly = true;
            fleetOverview.Rows[index].Cells[4].ReadOnly = true;
            fleetOverview.Rows[index].Cells[1].ToolTipText = args[1] as String;
        }

        /// <summary>
        /// Same handling as fleetOverview_CellStateChanged: column 4 gives the ship, column 2 its
        /// role.
        /// </summary>
        void fleetOverview_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Ship ship = fleetOverview.Rows[e.RowIndex].Cells[4].Value as Ship;
            selectedShip = ship;
            if (e.ColumnIndex == 1)
            {

                return;
            }

            if (e.ColumnIndex == 2)
            {
                ship.Role = (Role)Enum.Parse(typeof(Role), fleetOverview.Rows[e.RowIndex].Cells[2].Value as String);
                return;
            }
        }

        #endregion

    #region Fleet init

        /// <summary>
        /// The hull design selector is created once here and reused for every ship added.
        /// </summary>
        private void InitFleet()
        {
            shipAdd.Click += new EventHandler(shipAdd_Click);
            shipRemove.Click += new EventHandler(shipRemove_Click);
            shipCopy.Click += new EventHandler(shipCopy_Click);
            hullDesignSelector = new HullDesignSelector();
            hullDesignSelector.HullDesignSelected += new HullDesignSelector.SelectDesign(hullDesignSelector_HullDesignSelected);
        }

        /// <summary>
        /// The copy shares the design and owner index of the selected ship and takes its role; it
        /// joins the last fleet and becomes the selected ship.
        /// </summary>
        void shipCopy_Click(object sender, EventArgs e)
        {
            if (selectedShip != null)
            {
                Ship newShip = new Ship(selectedShip.HullDesign, selectedShip.Owner.Index);
                newShip.Role = selectedShip.Role;
                Fleet lastFleet = null;
                foreach (Fleet fleet in selectedPlayer.OwnedFleets.Values)
                {
                    lastFleet = fleet;
                }
                lastFleet.AddShip(newShip);
                selectedShip = newShip;
                UpdateFleet(selectedPlayer);
                UpdateFleetOverview(selectedPlayer);
            }
        }

        /// <summary>
        /// Called by the hull design selector after shipAdd_Click; new ships start as Wolf in the
        /// last fleet.
        /// </summary>
        void hullDesignSelector_HullDesignSelected(HullDesign hullDesign)
        {
            Ship newShip = new Ship(hullDesign, selectedPlayer.Index);
            newShip.Role = Role.Wolf;
            Fleet lastFleet = null;
            foreach (Fleet fleet in selectedPlayer.OwnedFleets.Values)
            {
                lastFleet = fleet;
            }
            lastFleet.AddShip(newShip);
            UpdateFleetOverview(selectedPlayer);
        }

        /// <summary>
        /// Removes the selected ship from the last fleet and rebuilds the grid.
        /// </summary>
        void shipRemove_Click(object sender, EventArgs e)
        {
            if (selectedShip != null)
            {
                Fleet lastFleet = null;
                foreach (Fleet fleet in selectedPlayer.OwnedFleets.Values)
                {
                    lastFleet = fleet;
                }
                lastFleet.RemoveShip(selectedShip);
                UpdateFleet(selectedPlayer);
                UpdateFleetOverview(selectedPlayer);
            }
        }

        /// <summary>
        /// The new ship is created in hullDesignSelector_HullDesignSelected once a design is
        /// chosen.
        /// </summary>
        void shipAdd_Click(object sender, EventArgs e)
        {
            hullDesignSelector.SelectHullDesign(selectedPlayer);
        }

        private void UpdateFleet(Player player)
        {
        }

    #endregion

    }

}
