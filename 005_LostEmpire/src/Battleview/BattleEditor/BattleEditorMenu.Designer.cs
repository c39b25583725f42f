namespace LostEmpire.Battleview.BattleEditor
{
    partial class BattleEditorMenu
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnSave = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.players = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.scienceLevel = new System.Windows.Forms.NumericUpDown();
            this.sciencesList = new System.Windows.Forms.ListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.hullDesignClass = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.hullDesignInfoGroup = new System.Windows.Forms.GroupBox();
            this.hullDesignInfo = new System.Windows.Forms.Label();
            this.hullDesignItems = new System.Windows.Forms.GroupBox();
            this.hullDesignRemoveItem = new System.Windows.Forms.Button();
            this.hullClassItemsInstalled = new System.Windows.Forms.GroupBox();
            this.hullDesignEquipmentInstalled = new System.Windows.Forms.NumericUpDown();
            this.hullDesignAddItem = new System.Windows.Forms.Button();
            this.hullDesignHullItems = new System.Windows.Forms.ListBox();
            this.hullDesignList = new System.Windows.Forms.ListBox();
            this.hullDesignNew = new System.Windows.Forms.Button();
            this.hullDesignCopy = new System.Windows.Forms.Button();
            this.hullDesignDelete = new System.Windows.Forms.Button();
            this.fleetOverviewPage = new System.Windows.Forms.TabPage();
            this.shipCopy = new System.Windows.Forms.Button();
            this.fleetOverview = new System.Windows.Forms.DataGridView();
            this.fleetOverviewName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fleetOverviewHullDesign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fleetOverviewRole = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.fleetOverviewOffensiveStrength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fleetOverviewShip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.shipAdd = new System.Windows.Forms.Button();
            this.shipRemove = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.playerRace = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.maxFrames = new System.Windows.Forms.NumericUpDown();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.battleResult = new System.Windows.Forms.Label();
            this.calculateBattle = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.saveBattleFilesDialog = new System.Windows.Forms.SaveFileDialog();
            this.button2 = new System.Windows.Forms.Button();
            this.loadBattleFilesDialog = new System.Windows.Forms.OpenFileDialog();
            this.doTestButton = new System.Windows.Forms.Button();
            this.doTestCount = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scienceLevel)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.hullDesignInfoGroup.SuspendLayout();
            this.hullDesignItems.SuspendLayout();
            this.hullClassItemsInstalled.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hullDesignEquipmentInstalled)).BeginInit();
            this.fleetOverviewPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fleetOverview)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxFrames)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doTestCount)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(182, 12);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(101, 34);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(12, 12);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(101, 34);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            // 
            // players
            // 
            this.players.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.players.FormattingEnabled = true;
            this.players.Location = new System.Drawing.Point(7, 19);
            this.players.Name = "players";
            this.players.Size = new System.Drawing.Size(186, 21);
            this.players.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tabControl1);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(12, 52);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(665, 413);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Battle data";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.fleetOverviewPage);
            this.tabControl1.Location = new System.Drawing.Point(6, 77);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(653, 329);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.sciencesList);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(645, 303);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Sciences";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Location = new System.Drawing.Point(405, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(234, 199);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Selected science";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.scienceLevel);
            this.groupBox4.Location = new System.Drawing.Point(6, 19);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(101, 51);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Level";
            // 
            // scienceLevel
            // 
            this.scienceLevel.Location = new System.Drawing.Point(6, 19);
            this.scienceLevel.Name = "scienceLevel";
            this.scienceLevel.Size = new System.Drawing.Size(84, 20);
            this.scienceLevel.TabIndex = 0;
            // 
            // sciencesList
            // 
            this.sciencesList.FormattingEnabled = true;
            this.sciencesList.Location = new System.Drawing.Point(6, 17);
            this.sciencesList.Name = "sciencesList";
            this.sciencesList.Size = new System.Drawing.Size(393, 199);
            this.sciencesList.TabIndex = 4;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.hullDesignList);
            this.tabPage2.Controls.Add(this.hullDesignNew);
            this.tabPage2.Controls.Add(this.hullDesignCopy);
            this.tabPage2.Controls.Add(this.hullDesignDelete);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(645, 303);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Hull designs";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.hullDesignClass);
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(210, 43);
            this.groupBox6.TabIndex = 11;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Class";
            // 
            // hullDesignClass
            // 
            this.hullDesignClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hullDesignClass.FormattingEnabled = true;
            this.hullDesignClass.Location = new System.Drawing.Point(6, 16);
            this.hullDesignClass.Name = "hullDesignClass";
            this.hullDesignClass.Size = new System.Drawing.Size(198, 21);
            this.hullDesignClass.TabIndex = 10;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.hullDesignInfoGroup);
            this.groupBox7.Controls.Add(this.hullDesignItems);
            this.groupBox7.Location = new System.Drawing.Point(222, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(417, 291);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Selected hull design";
            // 
            // hullDesignInfoGroup
            // 
            this.hullDesignInfoGroup.Controls.Add(this.hullDesignInfo);
            this.hullDesignInfoGroup.Location = new System.Drawing.Point(247, 16);
            this.hullDesignInfoGroup.Name = "hullDesignInfoGroup";
            this.hullDesignInfoGroup.Size = new System.Drawing.Size(164, 251);
            this.hullDesignInfoGroup.TabIndex = 14;
            this.hullDesignInfoGroup.TabStop = false;
            this.hullDesignInfoGroup.Text = "Info";
            // 
            // hullDesignInfo
            // 
            this.hullDesignInfo.AutoSize = true;
            this.hullDesignInfo.Location = new System.Drawing.Point(10, 19);
            this.hullDesignInfo.Name = "hullDesignInfo";
            this.hullDesignInfo.Size = new System.Drawing.Size(35, 13);
            this.hullDesignInfo.TabIndex = 0;
            this.hullDesignInfo.Text = "label1";
            // 
            // hullDesignItems
            // 
            this.hullDesignItems.Controls.Add(this.hullDesignRemoveItem);
            this.hullDesignItems.Controls.Add(this.hullClassItemsInstalled);
            this.hullDesignItems.Controls.Add(this.hullDesignAddItem);
            this.hullDesignItems.Controls.Add(this.hullDesignHullItems);
            this.hullDesignItems.Location = new System.Drawing.Point(6, 19);
            this.hullDesignItems.Name = "hullDesignItems";
            this.hullDesignItems.Size = new System.Drawing.Size(235, 261);
            this.hullDesignItems.TabIndex = 12;
            this.hullDesignItems.TabStop = false;
            this.hullDesignItems.Text = "Hull items";
            // 
            // hullDesignRemoveItem
            // 
            this.hullDesignRemoveItem.Location = new System.Drawing.Point(146, 232);
            this.hullDesignRemoveItem.Name = "hullDesignRemoveItem";
            this.hullDesignRemoveItem.Size = new System.Drawing.Size(81, 26);
            this.hullDesignRemoveItem.TabIndex = 13;
            this.hullDesignRemoveItem.Text = "Remove";
            this.hullDesignRemoveItem.UseVisualStyleBackColor = true;
            // 
            // hullClassItemsInstalled
            // 
            this.hullClassItemsInstalled.Controls.Add(this.hullDesignEquipmentInstalled);
            this.hullClassItemsInstalled.Location = new System.Drawing.Point(5, 186);
            this.hullClassItemsInstalled.Name = "hullClassItemsInstalled";
            this.hullClassItemsInstalled.Size = new System.Drawing.Size(222, 40);
            this.hullClassItemsInstalled.TabIndex = 12;
            this.hullClassItemsInstalled.TabStop = false;
            this.hullClassItemsInstalled.Text = "Items installed";
            // 
            // hullDesignEquipmentInstalled
            // 
            this.hullDesignEquipmentInstalled.Location = new System.Drawing.Point(106, 14);
            this.hullDesignEquipmentInstalled.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.hullDesignEquipmentInstalled.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.hullDesignEquipmentInstalled.Name = "hullDesignEquipmentInstalled";
            this.hullDesignEquipmentInstalled.Size = new System.Drawing.Size(110, 20);
            this.hullDesignEquipmentInstalled.TabIndex = 11;
            this.hullDesignEquipmentInstalled.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // hullDesignAddItem
            // 
            this.hullDesignAddItem.Location = new System.Drawing.Point(4, 232);
            this.hullDesignAddItem.Name = "hullDesignAddItem";
            this.hullDesignAddItem.Size = new System.Drawing.Size(81, 26);
            this.hullDesignAddItem.TabIndex = 10;
            this.hullDesignAddItem.Text = "Add";
            this.hullDesignAddItem.UseVisualStyleBackColor = true;
            // 
            // hullDesignHullItems
            // 
            this.hullDesignHullItems.FormattingEnabled = true;
            this.hullDesignHullItems.Location = new System.Drawing.Point(6, 16);
            this.hullDesignHullItems.Name = "hullDesignHullItems";
            this.hullDesignHullItems.Size = new System.Drawing.Size(223, 160);
            this.hullDesignHullItems.TabIndex = 9;
            // 
            // hullDesignList
            // 
            this.hullDesignList.FormattingEnabled = true;
            this.hullDesignList.Location = new System.Drawing.Point(6, 52);
            this.hullDesignList.Name = "hullDesignList";
            this.hullDesignList.Size = new System.Drawing.Size(210, 199);
            this.hullDesignList.TabIndex = 4;
            // 
            // hullDesignNew
            // 
            this.hullDesignNew.Location = new System.Drawing.Point(6, 257);
            this.hullDesignNew.Name = "hullDesignNew";
            this.hullDesignNew.Size = new System.Drawing.Size(66, 29);
            this.hullDesignNew.TabIndex = 6;
            this.hullDesignNew.Text = "New";
            this.hullDesignNew.UseVisualStyleBackColor = true;
            // 
            // hullDesignCopy
            // 
            this.hullDesignCopy.Location = new System.Drawing.Point(78, 257);
            this.hullDesignCopy.Name = "hullDesignCopy";
            this.hullDesignCopy.Size = new System.Drawing.Size(66, 29);
            this.hullDesignCopy.TabIndex = 7;
            this.hullDesignCopy.Text = "Copy";
            this.hullDesignCopy.UseVisualStyleBackColor = true;
            // 
            // hullDesignDelete
            // 
            this.hullDesignDelete.Location = new System.Drawing.Point(150, 257);
            this.hullDesignDelete.Name = "hullDesignDelete";
            this.hullDesignDelete.Size = new System.Drawing.Size(66, 29);
            this.hullDesignDelete.TabIndex = 8;
            this.hullDesignDelete.Text = "Delete";
            this.hullDesignDelete.UseVisualStyleBackColor = true;
            // 
            // fleetOverviewPage
            // 
            this.fleetOverviewPage.Controls.Add(this.shipCopy);
            this.fleetOverviewPage.Controls.Add(this.fleetOverview);
            this.fleetOverviewPage.Controls.Add(this.shipAdd);
            this.fleetOverviewPage.Controls.Add(this.shipRemove);
            this.fleetOverviewPage.Location = new System.Drawing.Point(4, 22);
            this.fleetOverviewPage.Name = "fleetOverviewPage";
            this.fleetOverviewPage.Padding = new System.Windows.Forms.Padding(3);
            this.fleetOverviewPage.Size = new System.Drawing.Size(645, 303);
            this.fleetOverviewPage.TabIndex = 3;
            this.fleetOverviewPage.Text = "Fleet";
            this.fleetOverviewPage.UseVisualStyleBackColor = true;
            // 
            // shipCopy
            // 
            this.shipCopy.Location = new System.Drawing.Point(108, 249);
            this.shipCopy.Name = "shipCopy";
            this.shipCopy.Size = new System.Drawing.Size(71, 28);
            this.shipCopy.TabIndex = 4;
            this.shipCopy.Text = "Copy";
            this.shipCopy.UseVisualStyleBackColor = true;
            // 
            // fleetOverview
            // 
            this.fleetOverview.AllowUserToAddRows = false;
            this.fleetOverview.AllowUserToDeleteRows = false;
            this.fleetOverview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fleetOverview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fleetOverviewName,
            this.fleetOverviewHullDesign,
            this.fleetOverviewRole,
            this.fleetOverviewOffensiveStrength,
            this.fleetOverviewShip});
            this.fleetOverview.Location = new System.Drawing.Point(23, 38);
            this.fleetOverview.Name = "fleetOverview";
            this.fleetOverview.ReadOnly = true;
            this.fleetOverview.RowHeadersWidth = 4;
            this.fleetOverview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.fleetOverview.Size = new System.Drawing.Size(601, 195);
            this.fleetOverview.TabIndex = 0;
            // 
            // fleetOverviewName
            // 
            this.fleetOverviewName.HeaderText = "Name";
            this.fleetOverviewName.Name = "fleetOverviewName";
            this.fleetOverviewName.ReadOnly = true;
            // 
            // fleetOverviewHullDesign
            // 
            this.fleetOverviewHullDesign.HeaderText = "Hull design";
            this.fleetOverviewHullDesign.Name = "fleetOverviewHullDesign";
            this.fleetOverviewHullDesign.ReadOnly = true;
            this.fleetOverviewHullDesign.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // fleetOverviewRole
            // 
            this.fleetOverviewRole.HeaderText = "Role";
            this.fleetOverviewRole.Items.AddRange(new object[] {
            "Wolf",
            "Hunter"});
            this.fleetOverviewRole.Name = "fleetOverviewRole";
            this.fleetOverviewRole.ReadOnly = true;
            this.fleetOverviewRole.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // fleetOverviewOffensiveStrength
            // 
            this.fleetOverviewOffensiveStrength.HeaderText = "Offensive strength";
            this.fleetOverviewOffensiveStrength.Name = "fleetOverviewOffensiveStrength";
            this.fleetOverviewOffensiveStrength.ReadOnly = true;
            // 
            // fleetOverviewShip
            // 
            this.fleetOverviewShip.HeaderText = "Ship";
            this.fleetOverviewShip.Name = "fleetOverviewShip";
            this.fleetOverviewShip.ReadOnly = true;
            // 
            // shipAdd
            // 
            this.shipAdd.Location = new System.Drawing.Point(23, 249);
            this.shipAdd.Name = "shipAdd";
            this.shipAdd.Size = new System.Drawing.Size(71, 28);
            this.shipAdd.TabIndex = 1;
            this.shipAdd.Text = "Add";
            this.shipAdd.UseVisualStyleBackColor = true;
            // 
            // shipRemove
            // 
            this.shipRemove.Location = new System.Drawing.Point(193, 249);
            this.shipRemove.Name = "shipRemove";
            this.shipRemove.Size = new System.Drawing.Size(71, 28);
            this.shipRemove.TabIndex = 3;
            this.shipRemove.Text = "Remove";
            this.shipRemove.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox14);
            this.groupBox2.Controls.Add(this.players);
            this.groupBox2.Location = new System.Drawing.Point(6, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(653, 52);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Player";
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.playerRace);
            this.groupBox14.Location = new System.Drawing.Point(230, 6);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(124, 40);
            this.groupBox14.TabIndex = 4;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Race";
            // 
            // playerRace
            // 
            this.playerRace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.playerRace.FormattingEnabled = true;
            this.playerRace.Location = new System.Drawing.Point(6, 13);
            this.playerRace.Name = "playerRace";
            this.playerRace.Size = new System.Drawing.Size(112, 21);
            this.playerRace.TabIndex = 3;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.groupBox13);
            this.groupBox11.Controls.Add(this.groupBox12);
            this.groupBox11.Controls.Add(this.calculateBattle);
            this.groupBox11.Location = new System.Drawing.Point(161, 471);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(516, 170);
            this.groupBox11.TabIndex = 9;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Battle calculation";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.maxFrames);
            this.groupBox13.Location = new System.Drawing.Point(374, 19);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(131, 54);
            this.groupBox13.TabIndex = 3;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Max frames";
            // 
            // maxFrames
            // 
            this.maxFrames.Location = new System.Drawing.Point(19, 22);
            this.maxFrames.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.maxFrames.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxFrames.Name = "maxFrames";
            this.maxFrames.Size = new System.Drawing.Size(92, 20);
            this.maxFrames.TabIndex = 0;
            this.maxFrames.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.battleResult);
            this.groupBox12.Location = new System.Drawing.Point(170, 89);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(265, 75);
            this.groupBox12.TabIndex = 2;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Battle result";
            // 
            // battleResult
            // 
            this.battleResult.AutoSize = true;
            this.battleResult.Location = new System.Drawing.Point(98, 35);
            this.battleResult.Name = "battleResult";
            this.battleResult.Size = new System.Drawing.Size(128, 13);
            this.battleResult.TabIndex = 0;
            this.battleResult.Text = "No battle calculated yet...";
            this.battleResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // calculateBattle
            // 
            this.calculateBattle.Location = new System.Drawing.Point(177, 19);
            this.calculateBattle.Name = "calculateBattle";
            this.calculateBattle.Size = new System.Drawing.Size(185, 42);
            this.calculateBattle.TabIndex = 1;
            this.calculateBattle.Text = "Calculate Battle";
            this.calculateBattle.UseVisualStyleBackColor = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(289, 12);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(101, 34);
            this.btnSaveAs.TabIndex = 10;
            this.btnSaveAs.Text = "Save as";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(607, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 34);
            this.button1.TabIndex = 11;
            this.button1.Text = "Save battle file";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(535, 12);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(61, 34);
            this.button2.TabIndex = 12;
            this.button2.Text = "Load battle file";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // doTestButton
            // 
            this.doTestButton.Location = new System.Drawing.Point(6, 19);
            this.doTestButton.Name = "doTestButton";
            this.doTestButton.Size = new System.Drawing.Size(97, 48);
            this.doTestButton.TabIndex = 4;
            this.doTestButton.Text = "Do tests";
            this.doTestButton.UseVisualStyleBackColor = true;
            this.doTestButton.Click += new System.EventHandler(this.doTestButton_Click);
            // 
            // doTestCount
            // 
            this.doTestCount.Location = new System.Drawing.Point(11, 98);
            this.doTestCount.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.doTestCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.doTestCount.Name = "doTestCount";
            this.doTestCount.Size = new System.Drawing.Size(92, 20);
            this.doTestCount.TabIndex = 5;
            this.doTestCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.doTestButton);
            this.groupBox5.Controls.Add(this.doTestCount);
            this.groupBox5.Location = new System.Drawing.Point(25, 471);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(115, 154);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Testing";
            // 
            // BattleEditorMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 651);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BattleEditorMenu";
            this.Text = "Lost Empire Battle Editor";
            this.groupBox1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scienceLevel)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.hullDesignInfoGroup.ResumeLayout(false);
            this.hullDesignInfoGroup.PerformLayout();
            this.hullDesignItems.ResumeLayout(false);
            this.hullClassItemsInstalled.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hullDesignEquipmentInstalled)).EndInit();
            this.fleetOverviewPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fleetOverview)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.maxFrames)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doTestCount)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.ComboBox players;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox11;
        private System.Windows.Forms.Button calculateBattle;
        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label battleResult;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.NumericUpDown maxFrames;
        private System.Windows.Forms.GroupBox groupBox14;
        private System.Windows.Forms.ComboBox playerRace;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.NumericUpDown scienceLevel;
        private System.Windows.Forms.ListBox sciencesList;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.ComboBox hullDesignClass;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox hullDesignInfoGroup;
        private System.Windows.Forms.GroupBox hullDesignItems;
        private System.Windows.Forms.Button hullDesignRemoveItem;
        private System.Windows.Forms.GroupBox hullClassItemsInstalled;
        private System.Windows.Forms.NumericUpDown hullDesignEquipmentInstalled;
        private System.Windows.Forms.Button hullDesignAddItem;
        private System.Windows.Forms.ListBox hullDesignHullItems;
        private System.Windows.Forms.ListBox hullDesignList;
        private System.Windows.Forms.Button hullDesignNew;
        private System.Windows.Forms.Button hullDesignCopy;
        private System.Windows.Forms.Button hullDesignDelete;
        private System.Windows.Forms.TabPage fleetOverviewPage;
        private System.Windows.Forms.Button shipCopy;
        private System.Windows.Forms.DataGridView fleetOverview;
        private System.Windows.Forms.DataGridViewTextBoxColumn fleetOverviewName;
        private System.Windows.Forms.DataGridViewTextBoxColumn fleetOverviewHullDesign;
        private System.Windows.Forms.DataGridViewComboBoxColumn fleetOverviewRole;
        private System.Windows.Forms.DataGridViewTextBoxColumn fleetOverviewOffensiveStrength;
        private System.Windows.Forms.DataGridViewTextBoxColumn fleetOverviewShip;
        private System.Windows.Forms.Button shipAdd;
        private System.Windows.Forms.Button shipRemove;
        private System.Windows.Forms.Label hullDesignInfo;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.SaveFileDialog saveBattleFilesDialog;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.OpenFileDialog loadBattleFilesDialog;
        private System.Windows.Forms.NumericUpDown doTestCount;
        private System.Windows.Forms.Button doTestButton;
        private System.Windows.Forms.GroupBox groupBox5;
    }
}
