/*
 * Builds a fixed, always-on-top tool window of controls for editing ships and weapons, with no
 * data of its own. The Ships tab holds race, hull class, engine and explode sounds, and a list of
 * boost effects with position, rotation and scale. The Weapons tab holds a weapon list and nested
 * Main, Effects and Sounds pages. Most controls are public fields, so the code that owns the form
 * reads and fills them. The only handler wired here is boostNew_Click.
 */
using System;
using System.Windows.Forms;

namespace LostEmpire.Battleview
{   
    public class ShipEditorMenu : System.Windows.Forms.Form
    {
        /// <summary>
        /// Dispose checks this for null before releasing it, so it may stay unassigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private GroupBox groupBox1;
        /// <summary>
        /// Uses DropDownList, so only items added to the list can be chosen, and SelectedIndex
        /// stays -1 until items are added.
        /// </summary>
        public ComboBox race;
        private GroupBox groupBox2;
        public ComboBox hullClass;
        public ToolStripMenuItem newToolStripMenuItem;
        public ToolStripMenuItem loadToolStripMenuItem;
        public ToolStripMenuItem saveToolStripMenuItem;
        public ToolStripMenuItem saveAsToolStripMenuItem;
        public ToolStripMenuItem exitToolStripMenuItem;
        public TabPage pageMain;
        private TabPage tabPage2;
        public Button boostCopy;
        public Button boostNew;
        public Button boostDelete;
        public Button button2;
        private GroupBox groupBox3;
        private GroupBox groupBox5;
        public Button button1;
        private TextBox textBox1;
        public Button button3;
        public Button button4;
        public Button button5;
        private ListBox listBox1;
        private TextBox textBox2;
        /// <summary>
        /// Nested inside the Ships page of mainTab, with pages Main and Effects.
        /// </summary>
        public TabControl main;
        public ListBox boostList;
        public Button button6;
        private GroupBox groupBox8;
        /// <summary>
        /// Shows four decimals and steps by 0.01, since the decimal scale word 131072 means two
        /// decimal places. No Minimum is set, so the range is 0 to 100000000.
        /// </summary>
        public NumericUpDown boostScale;
        private GroupBox groupBox9;
        /// <summary>
        /// The rotation and position spinners allow -100000000 to 100000000, because the sign bit
        /// in the Minimum's flag word makes it negative.
        /// </summary>
        public NumericUpDown boostRotationZ;
        public NumericUpDown boostRotationY;
        public NumericUpDown boostRotationX;
        /// <summary>
        /// Keeps the default DropDown style, so free text can be typed, unlike effectType.
        /// </summary>
        public ComboBox boostEffect;
        private ComboBox comboBox1;
        private GroupBox groupBox10;
        public NumericUpDown boostPositionZ;
        public NumericUpDown boostPositionY;
        public NumericUpDown boostPositionX;
        private GroupBox groupBox11;
        public ComboBox effectType;
        private TabPage tabPage1;
        private TabPage tabPage3;
        private GroupBox groupBox6;
        public ListBox weaponList;
        /// <summary>
        /// Inside the Weapons page, with pages Main, Effects and Sounds.
        /// </summary>
        public TabControl tabControl2;
        public TabPage tabPage4;
        private TabPage tabPage5;
        public ComboBox weaponEffectType;
        private GroupBox groupBox12;
        public NumericUpDown weaponEffectPositionZ;
        public NumericUpDown weaponEffectPositionY;
        public NumericUpDown weaponEffectPositionX;
        private GroupBox groupBox13;
        public NumericUpDown weaponEffectRotationZ;
        public NumericUpDown weaponEffectRotationY;
        public NumericUpDown weaponEffectRotationX;
        private GroupBox groupBox14;
        public NumericUpDown weaponEffectScale;
        private GroupBox groupBox15;
        public ComboBox weaponEffect;
        public Button weaponEffectDelete;
        public Button weaponEffectCopy;
        public Button weaponEffectNew;
        public ListBox weaponEffectList;
        public ComboBox comboBox3;
        public NumericUpDown numericUpDown2;
        public NumericUpDown numericUpDown6;
        public NumericUpDown numericUpDown4;
        public TabControl mainTab;
        public ComboBox comboBox2;
        public ComboBox weaponEffectType2;
        private GroupBox groupBox7;
        private GroupBox groupBox16;
        public ComboBox weaponMesh;
        private GroupBox groupBox17;
        public NumericUpDown weaponScale;
        public Button weaponDelete;
        public Button weaponCopy;
        public Button weaponNew;
        private GroupBox groupBox4;
        public TextBox weaponName;
        public CheckBox weaponGlow;
        private GroupBox groupBox18;
        public ComboBox weaponMode;
        /// <summary>
        /// Sits directly on the form above mainTab, so it is visible from either tab.
        /// </summary>
        public Button save;
        private GroupBox groupBox20;
        public NumericUpDown weaponMaxSpeed;
        private GroupBox groupBox19;
        public NumericUpDown weaponThrust;
        public CheckBox animateWeapons;
        private GroupBox groupBox22;
        public TextBox shipExplodeSound;
        private GroupBox groupBox21;
        public TextBox shipEngineSound;
        private TabPage tabPage6;
        private GroupBox groupBox24;
        public TextBox weaponSoundFlight;
        private GroupBox groupBox23;
        public TextBox weaponSoundLaunch;
        private GroupBox groupBox25;
        public TextBox weaponSoundImpact;
        public TextBox textBox4;
        public Button engineSoundRefresh;
        private GroupBox groupBox26;
        public NumericUpDown weaponTextureScrollSpeed;
        public Button weaponFireTest;
        
        /// <summary>
        /// When disposing is true, it also releases the components container. The base call always
        /// runs, so child controls and handles are freed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.race = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.hullClass = new System.Windows.Forms.ComboBox();
            this.main = new System.Windows.Forms.TabControl();
            this.pageMain = new System.Windows.Forms.TabPage();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.shipExplodeSound = new System.Windows.Forms.TextBox();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.engineSoundRefresh = new System.Windows.Forms.Button();
            this.shipEngineSound = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.effectType = new System.Windows.Forms.ComboBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.boostPositionZ = new System.Windows.Forms.NumericUpDown();
            this.boostPositionY = new System.Windows.Forms.NumericUpDown();
            this.boostPositionX = new System.Windows.Forms.NumericUpDown();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.boostRotationZ = new System.Windows.Forms.NumericUpDown();
            this.boostRotationY = new System.Windows.Forms.NumericUpDown();
            this.boostRotationX = new System.Windows.Forms.NumericUpDown();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.boostScale = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.boostEffect = new System.Windows.Forms.ComboBox();
            this.boostDelete = new System.Windows.Forms.Button();
            this.boostCopy = new System.Windows.Forms.Button();
            this.boostNew = new System.Windows.Forms.Button();
            this.boostList = new System.Windows.Forms.ListBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.mainTab = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.weaponFireTest = new System.Windows.Forms.Button();
            this.animateWeapons = new System.Windows.Forms.CheckBox();
            this.weaponDelete = new System.Windows.Forms.Button();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.weaponMaxSpeed = new System.Windows.Forms.NumericUpDown();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.weaponThrust = new System.Windows.Forms.NumericUpDown();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.weaponMode = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.weaponName = new System.Windows.Forms.TextBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.weaponScale = new System.Windows.Forms.NumericUpDown();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.weaponTextureScrollSpeed = new System.Windows.Forms.NumericUpDown();
            this.weaponGlow = new System.Windows.Forms.CheckBox();
            this.weaponMesh = new System.Windows.Forms.ComboBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.weaponEffectType = new System.Windows.Forms.ComboBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.weaponEffectPositionZ = new System.Windows.Forms.NumericUpDown();
            this.weaponEffectPositionY = new System.Windows.Forms.NumericUpDown();
            this.weaponEffectPositionX = new System.Windows.Forms.NumericUpDown();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.weaponEffectRotationZ = new System.Windows.Forms.NumericUpDown();
            this.weaponEffectRotationY = new System.Windows.Forms.NumericUpDown();
            this.weaponEffectRotationX = new System.Windows.Forms.NumericUpDown();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.weaponEffectScale = new System.Windows.Forms.NumericUpDown();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.weaponEffect = new System.Windows.Forms.ComboBox();
            this.weaponEffectDelete = new System.Windows.Forms.Button();
            this.weaponEffectCopy = new System.Windows.Forms.Button();
            this.weaponEffectNew = new System.Windows.Forms.Button();
            this.weaponEffectList = new System.Windows.Forms.ListBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.weaponSoundImpact = new System.Windows.Forms.TextBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.weaponSoundFlight = new System.Windows.Forms.TextBox();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.weaponSoundLaunch = new System.Windows.Forms.TextBox();
            this.weaponCopy = new System.Windows.Forms.Button();
            this.weaponNew = new System.Windows.Forms.Button();
            this.weaponList = new System.Windows.Forms.ListBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.weaponEffectType2 = new System.Windows.Forms.ComboBox();
            this.save = new System.Windows.Forms.Button();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.main.SuspendLayout();
            this.pageMain.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boostPositionZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostPositionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostPositionX)).BeginInit();
            this.groupBox9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boostRotationZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostRotationY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostRotationX)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.boostScale)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.mainTab.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponMaxSpeed)).BeginInit();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponThrust)).BeginInit();
            this.groupBox18.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponScale)).BeginInit();
            this.groupBox16.SuspendLayout();
            this.groupBox26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponTextureScrollSpeed)).BeginInit();
            this.tabPage5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectPositionZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectPositionY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectPositionX)).BeginInit();
            this.groupBox13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectRotationZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectRotationY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectRotationX)).BeginInit();
            this.groupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectScale)).BeginInit();
            this.groupBox15.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(249, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.newToolStripMenuItem.Text = "New";
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.loadToolStripMenuItem.Text = "Load";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveToolStripMenuItem.Text = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveAsToolStripMenuItem.Text = "Save as";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            // 
            // race
            // 
            this.race.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.race.FormattingEnabled = true;
            this.race.Location = new System.Drawing.Point(6, 13);
            this.race.Name = "race";
            this.race.Size = new System.Drawing.Size(188, 21);
            this.race.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.race);
            this.groupBox1.Location = new System.Drawing.Point(18, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 39);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Race";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.hullClass);
            this.groupBox2.Location = new System.Drawing.Point(18, 46);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 39);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Hull Class";
            // 
            // hullClass
            // 
            this.hullClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hullClass.FormattingEnabled = true;
            this.hullClass.Location = new System.Drawing.Point(6, 13);
            this.hullClass.Name = "hullClass";
            this.hullClass.Size = new System.Drawing.Size(188, 21);
            this.hullClass.TabIndex = 1;
            // 
            // main
            // 
            this.main.Controls.Add(this.pageMain);
            this.main.Controls.Add(this.tabPage2);
            this.main.Location = new System.Drawing.Point(11, 91);
            this.main.Name = "main";
            this.main.Padding = new System.Drawing.Point(10, 4);
            this.main.SelectedIndex = 0;
            this.main.Size = new System.Drawing.Size(214, 489);
            this.main.TabIndex = 4;
            // 
            // pageMain
            // 
            this.pageMain.Controls.Add(this.groupBox22);
            this.pageMain.Controls.Add(this.groupBox21);
            this.pageMain.Location = new System.Drawing.Point(4, 24);
            this.pageMain.Name = "pageMain";
            this.pageMain.Padding = new System.Windows.Forms.Padding(3);
            this.pageMain.Size = new System.Drawing.Size(206, 461);
            this.pageMain.TabIndex = 0;
            this.pageMain.Text = "Main";
            this.pageMain.UseVisualStyleBackColor = true;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.shipExplodeSound);
            this.groupBox22.Location = new System.Drawing.Point(9, 88);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(187, 49);
            this.groupBox22.TabIndex = 2;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Explode sound";
            // 
            // shipExplodeSound
            // 
            this.shipExplodeSound.Location = new System.Drawing.Point(6, 19);
            this.shipExplodeSound.Name = "shipExplodeSound";
            this.shipExplodeSound.Size = new System.Drawing.Size(175, 20);
            this.shipExplodeSound.TabIndex = 0;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.engineSoundRefresh);
            this.groupBox21.Controls.Add(this.shipEngineSound);
            this.groupBox21.Location = new System.Drawing.Point(9, 18);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(187, 49);
            this.groupBox21.TabIndex = 1;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Engine sound";
            // 
            // engineSoundRefresh
            // 
            this.engineSoundRefresh.Location = new System.Drawing.Point(128, 19);
            this.engineSoundRefresh.Name = "engineSoundRefresh";
            this.engineSoundRefresh.Size = new System.Drawing.Size(52, 24);
            this.engineSoundRefresh.TabIndex = 1;
            this.engineSoundRefresh.Text = "Refresh";
            this.engineSoundRefresh.UseVisualStyleBackColor = true;
            // 
            // shipEngineSound
            // 
            this.shipEngineSound.Location = new System.Drawing.Point(6, 19);
            this.shipEngineSound.Name = "shipEngineSound";
            this.shipEngineSound.Size = new System.Drawing.Size(120, 20);
            this.shipEngineSound.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox11);
            this.tabPage2.Controls.Add(this.groupBox10);
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.boostDelete);
            this.tabPage2.Controls.Add(this.boostCopy);
            this.tabPage2.Controls.Add(this.boostNew);
            this.tabPage2.Controls.Add(this.boostList);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(206, 461);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Effects";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.effectType);
            this.groupBox11.Location = new System.Drawing.Point(6, 7);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(194, 39);
            this.groupBox11.TabIndex = 8;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "Effect type";
            // 
            // effectType
            // 
            this.effectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.effectType.FormattingEnabled = true;
            this.effectType.Location = new System.Drawing.Point(6, 13);
            this.effectType.Name = "effectType";
            this.effectType.Size = new System.Drawing.Size(183, 21);
            this.effectType.TabIndex = 1;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.boostPositionZ);
            this.groupBox10.Controls.Add(this.boostPositionY);
            this.groupBox10.Controls.Add(this.boostPositionX);
            this.groupBox10.Location = new System.Drawing.Point(7, 288);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(91, 105);
            this.groupBox10.TabIndex = 7;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Position";
            // 
            // boostPositionZ
            // 
            this.boostPositionZ.DecimalPlaces = 4;
            this.boostPositionZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostPositionZ.Location = new System.Drawing.Point(15, 76);
            this.boostPositionZ.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostPositionZ.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.boostPositionZ.Name = "boostPositionZ";
            this.boostPositionZ.Size = new System.Drawing.Size(64, 20);
            this.boostPositionZ.TabIndex = 3;
            // 
            // boostPositionY
            // 
            this.boostPositionY.DecimalPlaces = 4;
            this.boostPositionY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostPositionY.Location = new System.Drawing.Point(15, 50);
            this.boostPositionY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostPositionY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.boostPositionY.Name = "boostPositionY";
            this.boostPositionY.Size = new System.Drawing.Size(64, 20);
            this.boostPositionY.TabIndex = 2;
            // 
            // boostPositionX
            // 
            this.boostPositionX.DecimalPlaces = 4;
            this.boostPositionX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostPositionX.Location = new System.Drawing.Point(15, 24);
            this.boostPositionX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostPositionX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.boostPositionX.Name = "boostPositionX";
            this.boostPositionX.Size = new System.Drawing.Size(64, 20);
            this.boostPositionX.TabIndex = 1;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.boostRotationZ);
            this.groupBox9.Controls.Add(this.boostRotationY);
            this.groupBox9.Controls.Add(this.boostRotationX);
            this.groupBox9.Location = new System.Drawing.Point(104, 288);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(91, 105);
            this.groupBox9.TabIndex = 6;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Rotation";
            // 
            // boostRotationZ
            // 
            this.boostRotationZ.DecimalPlaces = 4;
            this.boostRotationZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostRotationZ.Location = new System.Drawing.Point(15, 76);
            this.boostRotationZ.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostRotationZ.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.boostRotationZ.Name = "boostRotationZ";
            this.boostRotationZ.Size = new System.Drawing.Size(64, 20);
            this.boostRotationZ.TabIndex = 3;
            // 
            // boostRotationY
            // 
            this.boostRotationY.DecimalPlaces = 4;
            this.boostRotationY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostRotationY.Location = new System.Drawing.Point(15, 50);
            this.boostRotationY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostRotationY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.boostRotationY.Name = "boostRotationY";
            this.boostRotationY.Size = new System.Drawing.Size(64, 20);
            this.boostRotationY.TabIndex = 2;
            // 
            // boostRotationX
            // 
            this.boostRotationX.DecimalPlaces = 4;
            this.boostRotationX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostRotationX.Location = new System.Drawing.Point(15, 24);
            this.boostRotationX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostRotationX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.boostRotationX.Name = "boostRotationX";
            this.boostRotationX.Size = new System.Drawing.Size(64, 20);
            this.boostRotationX.TabIndex = 1;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.boostScale);
            this.groupBox8.Location = new System.Drawing.Point(7, 236);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(193, 46);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Scale";
            // 
            // boostScale
            // 
            this.boostScale.DecimalPlaces = 4;
            this.boostScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.boostScale.Location = new System.Drawing.Point(67, 18);
            this.boostScale.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.boostScale.Name = "boostScale";
            this.boostScale.Size = new System.Drawing.Size(64, 20);
            this.boostScale.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.boostEffect);
            this.groupBox3.Location = new System.Drawing.Point(7, 182);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(193, 48);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Particle Effect";
            // 
            // boostEffect
            // 
            this.boostEffect.FormattingEnabled = true;
            this.boostEffect.Location = new System.Drawing.Point(7, 19);
            this.boostEffect.Name = "boostEffect";
            this.boostEffect.Size = new System.Drawing.Size(181, 21);
            this.boostEffect.TabIndex = 7;
            // 
            // boostDelete
            // 
            this.boostDelete.Location = new System.Drawing.Point(146, 153);
            this.boostDelete.Name = "boostDelete";
            this.boostDelete.Size = new System.Drawing.Size(54, 23);
            this.boostDelete.TabIndex = 3;
            this.boostDelete.Text = "Delete";
            this.boostDelete.UseVisualStyleBackColor = true;
            // 
            // boostCopy
            // 
            this.boostCopy.Location = new System.Drawing.Point(75, 153);
            this.boostCopy.Name = "boostCopy";
            this.boostCopy.Size = new System.Drawing.Size(54, 23);
            this.boostCopy.TabIndex = 2;
            this.boostCopy.Text = "Copy";
            this.boostCopy.UseVisualStyleBackColor = true;
            // 
            // boostNew
            // 
            this.boostNew.Location = new System.Drawing.Point(7, 153);
            this.boostNew.Name = "boostNew";
            this.boostNew.Size = new System.Drawing.Size(54, 23);
            this.boostNew.TabIndex = 1;
            this.boostNew.Text = "New";
            this.boostNew.UseVisualStyleBackColor = true;
            this.boostNew.Click += new System.EventHandler(this.boostNew_Click);
            // 
            // boostList
            // 
            this.boostList.FormattingEnabled = true;
            this.boostList.Location = new System.Drawing.Point(7, 52);
            this.boostList.Name = "boostList";
            this.boostList.Size = new System.Drawing.Size(193, 95);
            this.boostList.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(126, 107);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(54, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "New";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button1);
            this.groupBox5.Controls.Add(this.textBox1);
            this.groupBox5.Location = new System.Drawing.Point(6, 136);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(177, 48);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Particle Effect";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(135, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(37, 20);
            this.button1.TabIndex = 5;
            this.button1.Text = "Get";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(125, 20);
            this.textBox1.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(126, 107);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(54, 23);
            this.button3.TabIndex = 3;
            this.button3.Text = "Delete";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(66, 107);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(54, 23);
            this.button4.TabIndex = 2;
            this.button4.Text = "Copy";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(6, 107);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(54, 23);
            this.button5.TabIndex = 1;
            this.button5.Text = "New";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(6, 6);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(174, 95);
            this.listBox1.TabIndex = 0;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(6, 19);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(125, 20);
            this.textBox2.TabIndex = 0;
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(135, 19);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(37, 20);
            this.button6.TabIndex = 5;
            this.button6.Text = "Get";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 344);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(131, 21);
            this.comboBox1.TabIndex = 7;
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.tabPage1);
            this.mainTab.Controls.Add(this.tabPage3);
            this.mainTab.Location = new System.Drawing.Point(4, 51);
            this.mainTab.Name = "mainTab";
            this.mainTab.SelectedIndex = 0;
            this.mainTab.Size = new System.Drawing.Size(239, 682);
            this.mainTab.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.main);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(231, 656);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ships";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(231, 656);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Weapons";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.weaponFireTest);
            this.groupBox6.Controls.Add(this.animateWeapons);
            this.groupBox6.Controls.Add(this.weaponDelete);
            this.groupBox6.Controls.Add(this.tabControl2);
            this.groupBox6.Controls.Add(this.weaponCopy);
            this.groupBox6.Controls.Add(this.weaponNew);
            this.groupBox6.Controls.Add(this.weaponList);
            this.groupBox6.Location = new System.Drawing.Point(6, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(219, 650);
            this.groupBox6.TabIndex = 5;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Weapons";
            // 
            // weaponFireTest
            // 
            this.weaponFireTest.Location = new System.Drawing.Point(141, 19);
            this.weaponFireTest.Name = "weaponFireTest";
            this.weaponFireTest.Size = new System.Drawing.Size(65, 22);
            this.weaponFireTest.TabIndex = 10;
            this.weaponFireTest.Text = "FIRE!";
            this.weaponFireTest.UseVisualStyleBackColor = true;
            // 
            // animateWeapons
            // 
            this.animateWeapons.AutoSize = true;
            this.animateWeapons.Location = new System.Drawing.Point(6, 25);
            this.animateWeapons.Name = "animateWeapons";
            this.animateWeapons.Size = new System.Drawing.Size(110, 17);
            this.animateWeapons.TabIndex = 9;
            this.animateWeapons.Text = "Animate weapons";
            this.animateWeapons.UseVisualStyleBackColor = true;
            // 
            // weaponDelete
            // 
            this.weaponDelete.Location = new System.Drawing.Point(160, 192);
            this.weaponDelete.Name = "weaponDelete";
            this.weaponDelete.Size = new System.Drawing.Size(53, 21);
            this.weaponDelete.TabIndex = 8;
            this.weaponDelete.Text = "Delete";
            this.weaponDelete.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage4);
            this.tabControl2.Controls.Add(this.tabPage5);
            this.tabControl2.Controls.Add(this.tabPage6);
            this.tabControl2.Location = new System.Drawing.Point(0, 219);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Padding = new System.Drawing.Point(10, 4);
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(219, 427);
            this.tabControl2.TabIndex = 5;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBox20);
            this.tabPage4.Controls.Add(this.groupBox19);
            this.tabPage4.Controls.Add(this.groupBox18);
            this.tabPage4.Controls.Add(this.groupBox4);
            this.tabPage4.Controls.Add(this.groupBox17);
            this.tabPage4.Controls.Add(this.groupBox16);
            this.tabPage4.Location = new System.Drawing.Point(4, 24);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(211, 399);
            this.tabPage4.TabIndex = 0;
            this.tabPage4.Text = "Main";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.weaponMaxSpeed);
            this.groupBox20.Location = new System.Drawing.Point(111, 267);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(91, 51);
            this.groupBox20.TabIndex = 14;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Max Speed";
            // 
            // weaponMaxSpeed
            // 
            this.weaponMaxSpeed.DecimalPlaces = 4;
            this.weaponMaxSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponMaxSpeed.Location = new System.Drawing.Point(12, 19);
            this.weaponMaxSpeed.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponMaxSpeed.Name = "weaponMaxSpeed";
            this.weaponMaxSpeed.Size = new System.Drawing.Size(64, 20);
            this.weaponMaxSpeed.TabIndex = 1;
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.weaponThrust);
            this.groupBox19.Location = new System.Drawing.Point(11, 267);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(94, 51);
            this.groupBox19.TabIndex = 13;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Thrust";
            // 
            // weaponThrust
            // 
            this.weaponThrust.DecimalPlaces = 4;
            this.weaponThrust.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponThrust.Location = new System.Drawing.Point(12, 19);
            this.weaponThrust.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponThrust.Name = "weaponThrust";
            this.weaponThrust.Size = new System.Drawing.Size(64, 20);
            this.weaponThrust.TabIndex = 1;
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.weaponMode);
            this.groupBox18.Location = new System.Drawing.Point(9, 163);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(193, 46);
            this.groupBox18.TabIndex = 12;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Mode";
            // 
            // weaponMode
            // 
            this.weaponMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weaponMode.FormattingEnabled = true;
            this.weaponMode.Location = new System.Drawing.Point(12, 19);
            this.weaponMode.Name = "weaponMode";
            this.weaponMode.Size = new System.Drawing.Size(176, 21);
            this.weaponMode.TabIndex = 3;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.weaponName);
            this.groupBox4.Location = new System.Drawing.Point(9, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(193, 44);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Name";
            // 
            // weaponName
            // 
            this.weaponName.Location = new System.Drawing.Point(12, 18);
            this.weaponName.Name = "weaponName";
            this.weaponName.Size = new System.Drawing.Size(171, 20);
            this.weaponName.TabIndex = 0;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.weaponScale);
            this.groupBox17.Location = new System.Drawing.Point(9, 215);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(193, 46);
            this.groupBox17.TabIndex = 10;
            this.groupBox17.TabStop = false;
            this.groupBox17.Text = "Scale";
            // 
            // weaponScale
            // 
            this.weaponScale.DecimalPlaces = 4;
            this.weaponScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponScale.Location = new System.Drawing.Point(67, 18);
            this.weaponScale.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponScale.Name = "weaponScale";
            this.weaponScale.Size = new System.Drawing.Size(64, 20);
            this.weaponScale.TabIndex = 0;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.groupBox26);
            this.groupBox16.Controls.Add(this.weaponGlow);
            this.groupBox16.Controls.Add(this.weaponMesh);
            this.groupBox16.Location = new System.Drawing.Point(9, 58);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(193, 97);
            this.groupBox16.TabIndex = 9;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Appearance";
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.weaponTextureScrollSpeed);
            this.groupBox26.Location = new System.Drawing.Point(64, 46);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(119, 45);
            this.groupBox26.TabIndex = 12;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "Texture scroll speed";
            // 
            // weaponTextureScrollSpeed
            // 
            this.weaponTextureScrollSpeed.DecimalPlaces = 4;
            this.weaponTextureScrollSpeed.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponTextureScrollSpeed.Location = new System.Drawing.Point(26, 19);
            this.weaponTextureScrollSpeed.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponTextureScrollSpeed.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponTextureScrollSpeed.Name = "weaponTextureScrollSpeed";
            this.weaponTextureScrollSpeed.Size = new System.Drawing.Size(64, 20);
            this.weaponTextureScrollSpeed.TabIndex = 1;
            // 
            // weaponGlow
            // 
            this.weaponGlow.AutoSize = true;
            this.weaponGlow.Location = new System.Drawing.Point(12, 58);
            this.weaponGlow.Name = "weaponGlow";
            this.weaponGlow.Size = new System.Drawing.Size(50, 17);
            this.weaponGlow.TabIndex = 2;
            this.weaponGlow.Text = "Glow";
            this.weaponGlow.UseVisualStyleBackColor = true;
            // 
            // weaponMesh
            // 
            this.weaponMesh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weaponMesh.FormattingEnabled = true;
            this.weaponMesh.Location = new System.Drawing.Point(6, 19);
            this.weaponMesh.Name = "weaponMesh";
            this.weaponMesh.Size = new System.Drawing.Size(182, 21);
            this.weaponMesh.TabIndex = 1;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox7);
            this.tabPage5.Controls.Add(this.groupBox12);
            this.tabPage5.Controls.Add(this.groupBox13);
            this.tabPage5.Controls.Add(this.groupBox14);
            this.tabPage5.Controls.Add(this.groupBox15);
            this.tabPage5.Controls.Add(this.weaponEffectDelete);
            this.tabPage5.Controls.Add(this.weaponEffectCopy);
            this.tabPage5.Controls.Add(this.weaponEffectNew);
            this.tabPage5.Controls.Add(this.weaponEffectList);
            this.tabPage5.Location = new System.Drawing.Point(4, 24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(211, 399);
            this.tabPage5.TabIndex = 1;
            this.tabPage5.Text = "Effects";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.weaponEffectType);
            this.groupBox7.Location = new System.Drawing.Point(7, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(193, 44);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "EffectType";
            // 
            // weaponEffectType
            // 
            this.weaponEffectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weaponEffectType.FormattingEnabled = true;
            this.weaponEffectType.Location = new System.Drawing.Point(5, 17);
            this.weaponEffectType.Name = "weaponEffectType";
            this.weaponEffectType.Size = new System.Drawing.Size(183, 21);
            this.weaponEffectType.TabIndex = 1;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.weaponEffectPositionZ);
            this.groupBox12.Controls.Add(this.weaponEffectPositionY);
            this.groupBox12.Controls.Add(this.weaponEffectPositionX);
            this.groupBox12.Location = new System.Drawing.Point(7, 288);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(91, 105);
            this.groupBox12.TabIndex = 7;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Position";
            // 
            // weaponEffectPositionZ
            // 
            this.weaponEffectPositionZ.DecimalPlaces = 4;
            this.weaponEffectPositionZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectPositionZ.Location = new System.Drawing.Point(15, 76);
            this.weaponEffectPositionZ.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectPositionZ.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponEffectPositionZ.Name = "weaponEffectPositionZ";
            this.weaponEffectPositionZ.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectPositionZ.TabIndex = 3;
            // 
            // weaponEffectPositionY
            // 
            this.weaponEffectPositionY.DecimalPlaces = 4;
            this.weaponEffectPositionY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectPositionY.Location = new System.Drawing.Point(15, 50);
            this.weaponEffectPositionY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectPositionY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponEffectPositionY.Name = "weaponEffectPositionY";
            this.weaponEffectPositionY.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectPositionY.TabIndex = 2;
            // 
            // weaponEffectPositionX
            // 
            this.weaponEffectPositionX.DecimalPlaces = 4;
            this.weaponEffectPositionX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectPositionX.Location = new System.Drawing.Point(15, 24);
            this.weaponEffectPositionX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectPositionX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponEffectPositionX.Name = "weaponEffectPositionX";
            this.weaponEffectPositionX.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectPositionX.TabIndex = 1;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.weaponEffectRotationZ);
            this.groupBox13.Controls.Add(this.weaponEffectRotationY);
            this.groupBox13.Controls.Add(this.weaponEffectRotationX);
            this.groupBox13.Location = new System.Drawing.Point(104, 288);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(91, 105);
            this.groupBox13.TabIndex = 6;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "Rotation";
            // 
            // weaponEffectRotationZ
            // 
            this.weaponEffectRotationZ.DecimalPlaces = 4;
            this.weaponEffectRotationZ.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectRotationZ.Location = new System.Drawing.Point(15, 76);
            this.weaponEffectRotationZ.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectRotationZ.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponEffectRotationZ.Name = "weaponEffectRotationZ";
            this.weaponEffectRotationZ.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectRotationZ.TabIndex = 3;
            // 
            // weaponEffectRotationY
            // 
            this.weaponEffectRotationY.DecimalPlaces = 4;
            this.weaponEffectRotationY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectRotationY.Location = new System.Drawing.Point(15, 50);
            this.weaponEffectRotationY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectRotationY.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponEffectRotationY.Name = "weaponEffectRotationY";
            this.weaponEffectRotationY.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectRotationY.TabIndex = 2;
            // 
            // weaponEffectRotationX
            // 
            this.weaponEffectRotationX.DecimalPlaces = 4;
            this.weaponEffectRotationX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectRotationX.Location = new System.Drawing.Point(15, 24);
            this.weaponEffectRotationX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectRotationX.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.weaponEffectRotationX.Name = "weaponEffectRotationX";
            this.weaponEffectRotationX.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectRotationX.TabIndex = 1;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.weaponEffectScale);
            this.groupBox14.Location = new System.Drawing.Point(7, 236);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(193, 46);
            this.groupBox14.TabIndex = 5;
            this.groupBox14.TabStop = false;
            this.groupBox14.Text = "Scale";
            // 
            // weaponEffectScale
            // 
            this.weaponEffectScale.DecimalPlaces = 4;
            this.weaponEffectScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.weaponEffectScale.Location = new System.Drawing.Point(67, 18);
            this.weaponEffectScale.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.weaponEffectScale.Name = "weaponEffectScale";
            this.weaponEffectScale.Size = new System.Drawing.Size(64, 20);
            this.weaponEffectScale.TabIndex = 0;
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.weaponEffect);
            this.groupBox15.Location = new System.Drawing.Point(7, 182);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(193, 48);
            this.groupBox15.TabIndex = 4;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "Particle Effect";
            // 
            // weaponEffect
            // 
            this.weaponEffect.FormattingEnabled = true;
            this.weaponEffect.Location = new System.Drawing.Point(7, 19);
            this.weaponEffect.Name = "weaponEffect";
            this.weaponEffect.Size = new System.Drawing.Size(181, 21);
            this.weaponEffect.TabIndex = 7;
            // 
            // weaponEffectDelete
            // 
            this.weaponEffectDelete.Location = new System.Drawing.Point(146, 153);
            this.weaponEffectDelete.Name = "weaponEffectDelete";
            this.weaponEffectDelete.Size = new System.Drawing.Size(54, 23);
            this.weaponEffectDelete.TabIndex = 3;
            this.weaponEffectDelete.Text = "Delete";
            this.weaponEffectDelete.UseVisualStyleBackColor = true;
            // 
            // weaponEffectCopy
            // 
            this.weaponEffectCopy.Location = new System.Drawing.Point(75, 153);
            this.weaponEffectCopy.Name = "weaponEffectCopy";
            this.weaponEffectCopy.Size = new System.Drawing.Size(54, 23);
            this.weaponEffectCopy.TabIndex = 2;
            this.weaponEffectCopy.Text = "Copy";
            this.weaponEffectCopy.UseVisualStyleBackColor = true;
            // 
            // weaponEffectNew
            // 
            this.weaponEffectNew.Location = new System.Drawing.Point(7, 153);
            this.weaponEffectNew.Name = "weaponEffectNew";
            this.weaponEffectNew.Size = new System.Drawing.Size(54, 23);
            this.weaponEffectNew.TabIndex = 1;
            this.weaponEffectNew.Text = "New";
            this.weaponEffectNew.UseVisualStyleBackColor = true;
            // 
            // weaponEffectList
            // 
            this.weaponEffectList.FormattingEnabled = true;
            this.weaponEffectList.Location = new System.Drawing.Point(7, 52);
            this.weaponEffectList.Name = "weaponEffectList";
            this.weaponEffectList.Size = new System.Drawing.Size(193, 95);
            this.weaponEffectList.TabIndex = 0;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.groupBox25);
            this.tabPage6.Controls.Add(this.groupBox24);
            this.tabPage6.Controls.Add(this.groupBox23);
            this.tabPage6.Location = new System.Drawing.Point(4, 24);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(211, 399);
            this.tabPage6.TabIndex = 2;
            this.tabPage6.Text = "Sounds";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.weaponSoundImpact);
            this.groupBox25.Location = new System.Drawing.Point(6, 126);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(199, 49);
            this.groupBox25.TabIndex = 4;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Impact sound";
            // 
            // weaponSoundImpact
            // 
            this.weaponSoundImpact.Location = new System.Drawing.Point(6, 19);
            this.weaponSoundImpact.Name = "weaponSoundImpact";
            this.weaponSoundImpact.Size = new System.Drawing.Size(187, 20);
            this.weaponSoundImpact.TabIndex = 0;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.weaponSoundFlight);
            this.groupBox24.Location = new System.Drawing.Point(6, 71);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(199, 49);
            this.groupBox24.TabIndex = 3;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Flight sound";
            // 
            // weaponSoundFlight
            // 
            this.weaponSoundFlight.Location = new System.Drawing.Point(6, 19);
            this.weaponSoundFlight.Name = "weaponSoundFlight";
            this.weaponSoundFlight.Size = new System.Drawing.Size(187, 20);
            this.weaponSoundFlight.TabIndex = 0;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.weaponSoundLaunch);
            this.groupBox23.Location = new System.Drawing.Point(6, 16);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(199, 49);
            this.groupBox23.TabIndex = 2;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Launch sound";
            // 
            // weaponSoundLaunch
            // 
            this.weaponSoundLaunch.Location = new System.Drawing.Point(6, 19);
            this.weaponSoundLaunch.Name = "weaponSoundLaunch";
            this.weaponSoundLaunch.Size = new System.Drawing.Size(187, 20);
            this.weaponSoundLaunch.TabIndex = 0;
            // 
            // weaponCopy
            // 
            this.weaponCopy.Location = new System.Drawing.Point(86, 192);
            this.weaponCopy.Name = "weaponCopy";
            this.weaponCopy.Size = new System.Drawing.Size(53, 21);
            this.weaponCopy.TabIndex = 7;
            this.weaponCopy.Text = "Copy";
            this.weaponCopy.UseVisualStyleBackColor = true;
            // 
            // weaponNew
            // 
            this.weaponNew.Location = new System.Drawing.Point(6, 192);
            this.weaponNew.Name = "weaponNew";
            this.weaponNew.Size = new System.Drawing.Size(53, 21);
            this.weaponNew.TabIndex = 6;
            this.weaponNew.Text = "New";
            this.weaponNew.UseVisualStyleBackColor = true;
            // 
            // weaponList
            // 
            this.weaponList.FormattingEnabled = true;
            this.weaponList.Location = new System.Drawing.Point(6, 52);
            this.weaponList.Name = "weaponList";
            this.weaponList.Size = new System.Drawing.Size(207, 134);
            this.weaponList.TabIndex = 0;
            // 
            // comboBox3
            // 
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(7, 19);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(181, 21);
            this.comboBox3.TabIndex = 7;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.DecimalPlaces = 4;
            this.numericUpDown2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown2.Location = new System.Drawing.Point(15, 50);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown2.TabIndex = 2;
            // 
            // numericUpDown6
            // 
            this.numericUpDown6.DecimalPlaces = 4;
            this.numericUpDown6.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown6.Location = new System.Drawing.Point(15, 24);
            this.numericUpDown6.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDown6.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown6.TabIndex = 1;
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.DecimalPlaces = 4;
            this.numericUpDown4.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown4.Location = new System.Drawing.Point(15, 76);
            this.numericUpDown4.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.numericUpDown4.Minimum = new decimal(new int[] {
            100000000,
            0,
            0,
            -2147483648});
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(64, 20);
            this.numericUpDown4.TabIndex = 3;
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(6, 13);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(183, 21);
            this.comboBox2.TabIndex = 1;
            // 
            // weaponEffectType2
            // 
            this.weaponEffectType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.weaponEffectType2.FormattingEnabled = true;
            this.weaponEffectType2.Location = new System.Drawing.Point(6, 13);
            this.weaponEffectType2.Name = "weaponEffectType2";
            this.weaponEffectType2.Size = new System.Drawing.Size(183, 21);
            this.weaponEffectType2.TabIndex = 1;
            // 
            // save
            // 
            this.save.Location = new System.Drawing.Point(77, 15);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(97, 30);
            this.save.TabIndex = 6;
            this.save.Text = "Save";
            this.save.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(6, 19);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(187, 20);
            this.textBox4.TabIndex = 0;
            // 
            // ShipEditorMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(249, 765);
            this.Controls.Add(this.save);
            this.Controls.Add(this.mainTab);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ShipEditorMenu";
            this.ShowInTaskbar = false;
            this.Text = "ShipEditorMenu";
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.main.ResumeLayout(false);
            this.pageMain.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.boostPositionZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostPositionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostPositionX)).EndInit();
            this.groupBox9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.boostRotationZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostRotationY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boostRotationX)).EndInit();
            this.groupBox8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.boostScale)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.mainTab.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabControl2.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponMaxSpeed)).EndInit();
            this.groupBox19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponThrust)).EndInit();
            this.groupBox18.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponScale)).EndInit();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponTextureScrollSpeed)).EndInit();
            this.tabPage5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectPositionZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectPositionY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectPositionX)).EndInit();
            this.groupBox13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectRotationZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectRotationY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectRotationX)).EndInit();
            this.groupBox14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.weaponEffectScale)).EndInit();
            this.groupBox15.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public ShipEditorMenu()
        {
            // Every control field is null until this call, so no member may touch them before it.
            InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent subscribes this to boostNew.Click, so renaming or removing it means
        /// editing that subscription too.
        /// </summary>
        private void boostNew_Click(object sender, EventArgs e)
        {

        }
    }
}
