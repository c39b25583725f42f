/*
 * Builds the battle replay's on-screen menu from a GUI layout file and keeps typed references to
 * its named gadgets. The constructor loads the layout through Gui, binds each gadget by name,
 * centres the window, fills the localized captions and parks the ship-data panel off-screen to the
 * left. The owner attaches its own handlers to the exposed playback, camera and overlay buttons.
 * It calls Update and Render every frame, SetBattleLength once the replay length is known,
 * DisplayShipInfo when a ship is selected and UpdateShipData to refresh that ship's hit points.
 * Remove tears down every gadget the layout created.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.Direct3D;
using GameUI;

namespace LostEmpire.Battleview
{
    class BattleMenu
    {
        #region Variables
        private Image window;
        private Button rewind;
        private Button pause;
        private Button play;
        private Button forward;
        private HSlider progress;

        private Button freeMode;
        private Button followMode;

        private Button closeButton;

        /// <summary>
        /// Template row for the equipment list: hidden right after loading and cloned by
        /// CreateEquipment for each entry.
        /// </summary>
        private Image item;
        private Label itemName;
        private Label itemAmount;

        private Label itemLevel;

        /// <summary>
        /// Slid horizontally by Update toward the target set by showShipData, and shown or hidden
        /// by DisplayShipInfo.
        /// </summary>
        private Layer shipDataLayer;

        private Frame shipData;

        /// <summary>
        /// Shown or hidden through ShipDataVisible, which is a different gadget from shipDataLayer.
        /// </summary>
        private Layer shipDataGroup;

        private Label lblOffensiveStrength;
        private Label lblHitpoints;
        private Label lblRange;
        private Label lblCombatSpeed;
        private Label lblCost;
        private Label lblUpkeep;


        private Label lblCostValue;
        private Label lblUpkeepValue;


        private Label lblOffensiveStrengthValue;
        private Label lblHitPointsValue;
        private Label lblRangeValue;
        private Label lblCombatSpeedValue;

        private Label lblDefensiveStrength;
        private Label lblElectronicStrength;

        private Label lblDefensiveStrengthValue;
        private Label lblElectronicStrengthValue;


        private Label lblClass;
        private Label lblClassValue;
        private Label lblDesign;
        private Label lblDesignValue;
        private Label lblRole;
        private Label lblRoleValue;
        private Label lblEquipment;
        

        private Frame equipmentFrame;

        // List for equipment

        private Label lblName;
        private ListBox listBox;
        private Label lblAmount;
        private Label lblLevel;

        private Button toggleShipData;

        private Layer toggleButtons;

        private Button toggleRoles;
        private Image imageRole;

        private Button toggleHealthBar;
        private Image imageHealthBar;

        private Button toggleDamage;
        private Image imageDamage;


        /// <summary>
        /// Bound to the layout gadget named transBackground; its height follows shipData in
        /// DisplayShipInfo.
        /// </summary>
        private Image greyBackground;

        /// <summary>
        /// Every gadget loaded from the layout file, keyed by name; filled once by the constructor
        /// and walked again by Remove.
        /// </summary>
        private Dictionary<string, Gadget> controls;

        private Gui gui;


        #endregion

        #region Read Controls

        /// <summary>
        /// Binds each field to the gadget of that name; a few keys differ from the field names,
        /// such as ListBox, ImageRole and transBackground. A missing name throws
        /// KeyNotFoundException and a gadget of another type throws InvalidCastException, so the
        /// layout file must define all of them. This must run before any other member touches these
        /// fields.
        /// </summary>
        private void ReadControls()
        {
            window = (Image)controls["window"];
            rewind = (Button)controls["rewind"];
            pause = (Button)controls["pause"];
            play = (Button)controls["play"];
            forward = (Button)controls["forward"];
            progress = (HSlider)controls["progress"];
            freeMode = (Button)controls["freeMode"];
            followMode = (Button)controls["followMode"];
            closeButton = (Button)controls["closeButton"];
            item = (Image)controls["item"];
            itemName = (Label)controls["itemName"];
            itemAmount = (Label)controls["itemAmount"];
            itemLevel = (Label)controls["itemLevel"];

            shipDataLayer = (Layer)controls["shipDataLayer"];
            shipData = (Frame)controls["shipData"];
            shipDataGroup = (Layer)controls["shipDataGroup"];

            lblOffensiveStrength = (Label)controls["lblOffensiveStrength"];
            lblHitpoints = (Label)controls["lblHitpoints"];
            lblRange = (Label)controls["lblRange"];
            lblCombatSpeed = (Label)controls["lblCombatSpeed"];
            lblCost = (Label)controls["lblCost"];
            lblUpkeep = (Label)controls["lblUpkeep"];

            lblCostValue = (Label)controls["lblCostValue"];
            lblUpkeepValue = (Label)controls["lblUpkeepValue"];

            lblOffensiveStrengthValue = (Label)controls["lblOffensiveStrengthValue"];
            lblHitPointsValue = (Label)controls["lblHitPointsValue"];
            lblRangeValue = (Label)controls["lblRangeValue"];
            lblCombatSpeedValue = (Label)controls["lblCombatSpeedValue"];
            lblDefensiveStrength = (Label)controls["lblDefensiveStrength"];
            lblElectronicStrength = (Label)controls["lblElectronicStrength"];
            lblDefensiveStrengthValue = (Label)controls["lblDefensiveStrengthValue"];
            lblElectronicStrengthValue = (Label)controls["lblElectronicStrengthValue"];
            lblClass = (Label)controls["lblClass"];
            lblClassValue = (Label)controls["lblClassValue"];
            lblDesign = (Label)controls["lblDesign"];
            lblDesignValue = (Label)controls["lblDesignValue"];
            lblRole = (Label)controls["lblRole"];
            lblRoleValue = (Label)controls["lblRoleValue"];
            lblEquipment = (Label)controls["lblEquipment"];

            equipmentFrame = (Frame)controls["equipmentFrame"];

            lblName = (Label)controls["lblName"];
            listBox = (ListBox)controls["ListBox"];
            lblAmount = (Label)controls["lblAmount"];
            lblLevel = (Label)controls["lblLevel"];

            toggleShipData = (Button)controls["toggleShipData"];

            toggleButtons = (Layer)controls["toggleButtons"];

            toggleRoles = (Button)controls["toggleRoles"];
            imageRole = (Image)controls["ImageRole"];

            toggleHealthBar = (Button)controls["toggleHealthBar"];
            imageHealthBar = (Image)controls["ImageHealthBar"];

            toggleDamage = (Button)controls["toggleDamage"];
            imageDamage = (Image)controls["ImageDamage"];

            greyBackground = (Image)controls["transBackground"];
        }
        #endregion


        public Gui Gui { get { return gui; } }

        /// <summary>
        /// Playback and camera buttons are exposed so the owner can attach its own handlers; the
        /// only button this class handles itself is the ship-data toggle.
        /// </summary>
        public Button Rewind
        {
            get { return rewind; }
        }

        public Button Pause
        {
            get { return pause; }
        }


        public Button Play
        {
            get { return play; }
        }


        public Button Forward
        {
            get { return forward; }
        }

        public Button Close
        {
            get { return closeButton; }
        }

        public Button FreeMode
        {
            get { return freeMode; }
        }

        public Button FollowMode
        {
            get { return followMode; }
        }

        public Button ToggleRoles { get { return toggleRoles; } }

        public Button ToggleHealthBar { get { return toggleHealthBar; } }

        public Button ToggleDamage { get { return toggleDamage; } }

        /// <summary>
        /// Target state of the ship-data slide; flipped by the toggle button and read by Update
        /// each frame.
        /// </summary>
        private bool showShipData;

        public BattleMenu(Gui gui, string menuFile)
        {
            this.gui = gui;
            // gui.Load returns the layout's gadgets keyed by name, and every later step depends on
            // this dictionary.
            controls = gui.Load(menuFile);

            // Order matters here: every following step reads fields that ReadControls sets.
            ReadControls();
            PositionMenu();
            progress.Knob.SetDesign("battleview_slider_knob");
            // Hides the template equipment row, so that only its clones appear in the list.
            item.Visible = false;
            loadLanguage();
            toggleShipData.Label.WordWrap = true;


            toggleShipData.Released += new Gadget.Event(toggleShipData_Released);

            showShipData = false;

            // Starts the panel fully off-screen to the left, the same place Update steers it while
            // hidden, so it does not slide on the first frame.
            shipDataLayer.X = -shipData.Width;

            toggleShipData.Label.FontSize = 20;
        }


        #region Load Language

        private void loadLanguage()
        {
            // Reads the battle-view text sheet in the current game language; a missing section or
            // key throws KeyNotFoundException.
            Dictionary<string, ExcelLoader.SheetSectionLanguage> sections = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(GameData.FormSheets["LANG_BATTLEVIEW"], GameData.Language);

            Dictionary<string, string> headlines = sections["Headlines"].LanguageList;
            this.lblEquipment.Text = headlines["Equipment"];
            this.toggleShipData.Text = headlines["ShipData"];

            Dictionary<string, string> description = sections["Equipment"].LanguageList;
            this.lblAmount.Text = description["Amount"];
            this.lblName.Text = description["Name"];
            this.lblLevel.Text = description["Level"];

            Dictionary<string, string> stats = sections["Stats"].LanguageList;
            this.lblClass.Text = stats["Class"];
            this.lblDesign.Text = stats["Design"];
            this.lblRole.Text = stats["Role"];

            lblOffensiveStrength.Text = stats["OffensiveStrength"];
            lblDefensiveStrength.Text = stats["DefensiveStrength"];
            lblElectronicStrength.Text = stats["ElectronicStrength"];
            lblHitpoints.Text = stats["Hitpoints"];
            lblRange.Text = stats["Range"];
            lblCombatSpeed.Text = stats["CombatSpeed"];
            lblCost.Text = stats["Cost"];
            lblUpkeep.Text = stats["Upkeep"];
        }

        #endregion



        #region Remove

        public void Remove()
        {
            // Removes every gadget the layout created, including those not kept in fields.
            foreach (Gadget gadget in controls.Values)
            {
                gadget.Remove();
            }
        }
        #endregion

        /// <summary>
        /// Only flips the flag; Update performs the actual slide over the following frames.
        /// </summary>
        void toggleShipData_Released(Gadget source, float x, float y)
        {
            showShipData = !showShipData;
        }

        private void PositionMenu()
        {
            // Centres horizontally: with a 1024-wide screen and a 400-wide window, X = 512 - 200 =
            // 312. Vertical positions stay as the layout file set them.
            window.X = gui.ScreenWidth / 2 - window.Width / 2;
            closeButton.X = gui.ScreenWidth / 2 - closeButton.Width / 2;
        }

        public void Render()
        {
            gui.Render();
        }

        public void Update(MouseState mouseState, float elapsedTime)
        {
            float x;
            if(showShipData)
            {
                x=0;
            }
            else
            {
                x=-shipData.Width;
            }
            // Eases toward the target by 10% of the remaining gap per call. For a 300-wide panel
            // shown from -300, X goes -270, -243, -218.7 and so on. The step is per call rather
            // than per second, so slide speed follows the frame rate.
            shipDataLayer.X += (x - shipDataLayer.X) * 0.1f;
            // The GUI receives twice the real elapsed time, so it advances at double speed.
            gui.Update(mouseState, elapsedTime*2);
        }

        public void SetBattleLength(int frames)
        {
            // The slider works on a 0..1 fraction of the battle, and each step covers 5 frames.
            // For example, 500 frames gives a step of 0.01, which is 100 steps.
            progress.MinValue = 0;
            progress.MaxValue = 1;
            progress.Step = 5.0f / frames;
            progress.KnobWidth = 20;

            // The knob is made half as tall as the slider track.
            progress.Knob.Height = progress.Height / 2;
        }

        public HSlider Progress
        {
            get { return progress; }
        }

        public void DisplayShipInfo(RenderableShip ship)
        {
            // A null ship hides the whole panel and leaves the previous values in the labels.
            if (ship == null)
            {
                shipDataLayer.Visible = false;
                return;
            }
            RecordedStartShip info = ship.Info;
            this.shipDataLayer.Visible = true;
            // Ships of type Ship show their localized hull class; other types show the enum name
            // instead.
            if (info.ShipType == BattleShip.ShipType.Ship)
            {
                this.lblClassValue.Text = LanguageData.getHullClassName(info.HullClass, GameData.Language);
            }
            else
            {
                this.lblClassValue.Text = info.ShipType.ToString();
            }

            this.lblRoleValue.Text = LanguageData.getShipRole(info.Role, GameData.Language);

            this.lblOffensiveStrengthValue.Text = info.OffensiveStrength.ToString();
            this.lblDefensiveStrengthValue.Text = info.DefensiveStrength.ToString();
            this.lblElectronicStrengthValue.Text = info.ElectronicStrength.ToString();
            // Shown as current over maximum, for example "120 / 200".
            this.lblHitPointsValue.Text = ship.HitPoints.ToString() + " / " + info.HitPoints.ToString();
            this.lblRangeValue.Text = info.Range.ToString();
            // Speed, cost, upkeep and design apply only to ships of type Ship. Other types blank
            // these labels so values from a previously shown ship do not linger.
            if (ship.ShipType == BattleShip.ShipType.Ship)
            {
                this.lblCombatSpeedValue.Text = info.CombatSpeed.ToString();
                this.lblCostValue.Text = info.Cost.ToString();
                this.lblUpkeepValue.Text = info.UpKeep.ToString();
                if (info.HullDesignName == null)
                {
                    this.lblDesignValue.Text = "";
                }
                else
                {
                    this.lblDesignValue.Text = info.HullDesignName;
                }
            }
            else
            {
                this.lblCombatSpeedValue.Text = "";
                this.lblCostValue.Text = "";
                this.lblUpkeepValue.Text = "";
                this.lblDesignValue.Text = "";
            }

            listBox.ScrollBarWidth = 15;
            this.listBox.ClearItems();
            // The list is cleared and rebuilt from the ship's start equipment every time a ship is
            // shown.
            this.listBox.ItemsShowed = 0;
			foreach (RecordedStartEquipment eqt in info.Equipment)
            {
                Gadget eqGadget = this.CreateEquipment(eqt.Amount, eqt.Equipment, eqt.Level);
				this.listBox.AddItem(eqGadget);
            }
			
			int items = this.listBox.Items.Count;
			// At most 25 rows count toward the height, and longer lists scroll. With 20 per row
			// plus 30, 3 items give 90 and 40 items give 25*20+30 = 530.
			if(items > 25)
				items = 25;
			this.listBox.Height = items*20 +30; // List items * item height + scroll up/down

			// The panel grows to end 10 below the list, measured from the list's global Y. When
			// the equipment section is hidden below, this is overridden with 300.
			this.shipData.Height = this.listBox.GlobalY + this.listBox.Height + 10;
			this.equipmentFrame.Height = this.listBox.Height + 30;

            // The equipment section is hidden when the list is empty or the ship is not of type
            // Ship.
            if (this.listBox.Items.Count == 0 || ship.ShipType != BattleShip.ShipType.Ship)
            {
                this.lblAmount.Visible = false;
                this.lblName.Visible = false;
                this.lblLevel.Visible = false;
                this.listBox.Visible = false;
                this.equipmentFrame.Visible = false;
                this.lblEquipment.Visible = false;
                this.shipData.Height = 300;
            }
            else
            {
                this.lblAmount.Visible = true;
                this.lblName.Visible = true;
                this.lblLevel.Visible = true;
                this.listBox.Visible = true;
                this.equipmentFrame.Visible = true;
                this.lblEquipment.Visible = true;
            }

            // Resize greyBackground by 16px, 8px on each side to match window.
            this.greyBackground.Height = shipData.Height - 16;

            shipData.Hollow = true;
            shipData.Enabled = true;
        }

        private Gadget CreateEquipment(int amount, string equipment, int level)
        {
            // Clones the hidden template row and fills the clone's child labels by name; children
            // with other names are left untouched.
            Gadget newItem=item.Clone();
            newItem.SetDesign("science");
            newItem.Opacity = 0;

            foreach (Gadget g in newItem.Children)
            {
                switch (g.Name)
                {
                    case "itemAmount":
                        (g as Label).Text = amount.ToString();
                        break;
                    case "itemName":
                        (g as Label).Text = equipment;
                        break;
                    case "itemLevel":
                        (g as Label).Text = level.ToString();
                        break;
                }
            }
            // Row height 20 matches the per-item height used to size the list in DisplayShipInfo.
            newItem.Height = 20;
            newItem.Visible = true;
            return newItem;
        }

        public void UpdateShipData(RenderableShip ship)
        {
            if(ship!=null)
            {
                // Replaces the current-over-maximum text with the current value alone, rounded to
                // a whole number by the "0" format. A null ship leaves the label as it is.
                this.lblHitPointsValue.Text = ship.HitPoints.ToString("0");
            }
        }

        /// <summary>
        /// Acts on shipDataGroup, a different gadget from the shipDataLayer that DisplayShipInfo
        /// shows and hides.
        /// </summary>
        public bool ShipDataVisible
        {
            get
            {
                return this.shipDataGroup.Visible;
            }
            set
            {
                this.shipDataGroup.Visible = value;
            }
        }
    }
}
