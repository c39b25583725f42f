/*
 * Runs the ship design window. The player picks one of eight hull classes, sees that class's
 * designs in a list, and edits one by adding researched equipment from a filtered list and
 * clicking filled slots to remove items. Edits never touch the selected design directly: they go
 * into a clone, and only Activate validates that clone and copies it back, charging minerals if
 * the design is in use. A dirty flag guards every way of leaving the edit, namely switching class
 * or design, creating a new design, Build and Close, by asking through a yes/no dialog whose
 * callback finishes the action. Slot markers and list rows are clones of hidden template gadgets,
 * placed over a ship preview that a 3D display room renders into a texture.
 */
namespace LostEmpire.NewForms.Design
{
    using ExcelLoader;
    using GameLogic;
    using GameLogic.Science;
    using GameUI;
    using Window = LostEmpire.NewForms.Window;
    using Microsoft.DirectX.Direct3D;
    using NewForms.Dialog;
    using NewStarmapStuff.Ships;
    using Pollux.MDXEngine;
    using System;
    using System.Collections.Generic;
    using HullDesigner = GameLogic.HullDesigner;

    /// <summary>
    /// Window for the design screen; its controls come from the layout dictionary, and its texts
    /// and slot coordinates come from two spreadsheet sheets passed to the constructor.
    /// </summary>
    internal class DesignWindow : Window
    {
        /// <summary>
        /// Sheet holding the window's numeric settings, including the upgrade section and the
        /// per-class slot coordinates read in setFields.
        /// </summary>
        private Sheet DataSheet;
        private GameUI.Button btnBuild;
        private GameUI.Button btnClear;
        private GameUI.Button btnClose;
        private Label lblEquipmentName;
        private Button btnEdit;
        private Button btnDelete;
        private Button btnEquipGroup0;
        private Button btnEquipGroup1;
        private Button btnEquipGroup2;
        private Button btnEquipGroup3;
        private Button btnEquipGroup4;
        private Button btnEquipGroup5;
        private Button btnEquipGroup6;
        private Button btnEquipGroup7;
        /// <summary>
        /// Alias to btnEquipGroup1, set in setControls, whose Data is HullPlaceType.Engine;
        /// updateEquipmentListButtons uses it to add the engine size of the current class to the
        /// button text.
        /// </summary>
        private Button btnEquipGroup_EngineButton_Copy;
        private Button btnEquipGroup8;
        private Button btnHelp;
        private Button btnNewDesign;
        private Button btnActivate;
        private Button btnRestore;
        private Button btnShipClass1;
        private Button btnShipClass6;
        private Button btnShipClass5;
        private Button btnShipClass4;
        private Button btnShipClass3;
        private Button btnShipClass2;
        private Button btnShipClass7;
        private Button btnShipClass0;
        private Button picEquipPicture;
        private Frame designerFrame;
        private Frame picDesignShipArea;
        private Panel designPanel;
        private Frame designsFrame;
        private Frame frame;
        private ListBox listBoxDesigns;
        private ListBox lstEquipment;
        private TextBox txtName;
        private Image pnlListEquipGroupElement;
        private Image imgDesigningShip;
        private Image imgDesigningShipFrame;
        private Image imgEquipElement;
        private Image imgEquipElement_Image;
        private Image imgShipClass0;
        private Image imgShipClass1;
        private Image imgShipClass2;
        private Image imgShipClass3;
        private Image imgShipClass4;
        private Image imgShipClass5;
        private Image imgShipClass6;
        private Image imgShipClass7;
        private Label lblCombatSpeed;
        private Label lblCombatSpeedValue;
        private Label lblCost;
        private Label lblCostValue;
        private Label lblDefensiveStrength;
        private Label lblDefensiveStrengthValue;
        private Label lblDesign;
        private Label lblElectronicStrength;
        private Label lblElectronicStrengthValue;
        private Label lblEquipment;
        private Label lblFreeSpace;
        private Label lblFreeSpaceValue;
        private Label lblHitpoints;
        private Label lblHitPointsValue;
        private Label lblHullClassName0;
        private Label lblHullClassName1;
        private Label lblHullClassName2;
        private Label lblHullClassName3;
        private Label lblHullClassName4;
        private Label lblHullClassName5;
        private Label lblHullClassName6;
        private Label lblHullClassName7;
        private Label lblImgEquipElement;
        private Label lblInterstellarSpeed;
        private Label lblInterstellarSpeedValue;
        private Label lblName;
        private Label lblOffensiveStrength;
        private Label lblOffensiveStrengthValue;
        private Label lblRange;
        private Label lblRangeValue;
        private Label lblShipData;
        private Label lblUpkeep;
        private Label lblUpkeepValue;
        private Label lblClassSizes0;
        private Label lblClassSizes1;
        private Label lblClassSizes2;
        private Label lblClassSizes3;
        private Label lblClassSizes4;
        private Label lblClassSizes5;
        private Label lblClassSizes6;
        private Label lblClassSizes7;
        private Label lblClassSpecials;
        private Label lblClassSpecialValue0;
        private Label lblClassSpecialValue1;
        private Label lblClassSpecialValue2;
        private Label lblClassSpecialValue3;
        private Label lblClassSpecialValue4;
        private Label lblClassSpecialValue5;
        private Label lblClassSpecialValue6;
        private Label lblClassSpecial1;
        private Label lblClassSpecial2;
        private Label lblClassSpecial5;
        private Label lblClassSpecial6;
        private Label lblClassSpecial3;
        private Label lblClassSpecial0;
        private Label lblClassSpecial4;
        /// <summary>
        /// Read once in the constructor from the sheet's Upgrade section and fixed afterwards.
        /// </summary>
        private readonly float upgradeTaxRate;
        private string lang_dialog_cantDeleteAmountShipsInUse_Headline;
        private string lang_dialog_cantDeleteAmountShipsInUse_Description;
        private string lang_dialog_DeleteHullDesign;
        private string lang_dialog_scrapChanges;
        /// <summary>
        /// These two texts are fixed in code and are not replaced by DesignWindow_loadLanguage,
        /// unlike the other dialog texts.
        /// </summary>
        private readonly string lang_dialog_CannotActivateLackOfMinerals_Headline = "The design cannot be activated..";
        private readonly string lang_dialog_CannotActivateLackOfMinerals_Description = "You do not have enought minerals to upgrade design. The price is: ";
        private string lang_dialog_NoEdit;
        private string lang_dialog_UpgradeCost_Headline;
        private string lang_dialog_UpgradeCost_Text;
        private string lang_dialog_Activate_Cannot_Headline;
        private string lang_dialog_Activate_NotEnoughHullSize_Description;
        private string lang_dialog_Activate_NoEngine_Description;
        private string lang_dialog_Acitvate_UnknownError_Description;
        private string lang_ShipDesigns;
        private string lang_OffensiveStrength;
        private string lang_PopulationCost;
        private string currentLanguage;

        private string lang_ClassSpecial_Armor;
        private string lang_ClassSpecial_Damage;
        private string lang_ClassSpecial_Electronics;
        private string lang_ClassSpecial_Range;
        private string lang_ClassSpecial_Shields;
        private string lang_ClassSpecial_Speed;
        private string lang_ClassSpecial_WeaponRange;

        private string lang_ShipData_Approved;
        private string lang_ShipData_NotApproved;

        private Sheet LanguageSheet;
        /// <summary>
        /// Engine size captions in parentheses, built in DesignWindow_loadLanguage and appended to
        /// the engine group button; they stay empty until a language has been loaded.
        /// </summary>
        private string lang_engine_small = "";
        private string lang_engine_medium = "";
        private string lang_engine_large = "";
        private string lang_engine_gigantic = "";

        /// <summary>
        /// Popup that shows details of the equipment in a slot while the mouse is over a filled
        /// slot marker (element_Enter / element_Exit).
        /// </summary>
        private EquipPopup equipPopup;

        /// <summary>
        /// Hull class whose designs are listed; it also picks the slot coordinate set and the
        /// engine filter in updateEquipList.
        /// </summary>
        private HullClasses chosenHullClass;
        /// <summary>
        /// The player's real design that is selected; it changes only through SetupFromCopy on
        /// activation or through removal on delete.
        /// </summary>
        private HullDesign chosenHullDesign;
        /// <summary>
        /// Working clone of chosenHullDesign that receives every edit and is drawn in the designer;
        /// it is null whenever no design is selected.
        /// </summary>
        private HullDesign editorHullDesign;
        /// <summary>
        /// Hull class buttons in enum order; a button's index is cast to HullClasses in
        /// btnShipClass_Released and a class is cast back to an index in SelectHullClass, so
        /// position i must match HullClasses value i.
        /// </summary>
        private readonly List<Button> shipClassButtons = new List<Button>(8);
        /// <summary>
        /// Slot centre positions per hull class and slot type, as fractions of the design area; the
        /// list index matches the slot index returned by the hull designer.
        /// </summary>
        private Dictionary<HullClasses, Dictionary<HullPlaceType, List<SlotCoord>>> slotPositionData;

        /// <summary>
        /// Renders the 3D ship of the current class or design into a texture that is shown in
        /// imgDesigningShip.
        /// </summary>
        private ShipDisplayRoom displayRoom;
        private Gadget shipRenderTarget;

        /// <summary>
        /// Guard set while txtName_Changed_DesignName runs, so that text it trims itself is not
        /// processed again as a user edit.
        /// </summary>
        private bool ignoretxtNameChanged;

        /// <summary>
        /// True while the selected design is open for editing; adding or removing equipment without
        /// it only shows the not-allowed dialog.
        /// </summary>
        private bool editDesign;

        /// <summary>
        /// Handler for the window's loadLanguage event and also called from the constructor; it
        /// fills captions, tooltips and dialog texts for the given language. Each key is read
        /// through the Dictionary indexer, which throws KeyNotFoundException, so every key used
        /// here must exist in its sheet section.
        /// </summary>
        private void DesignWindow_loadLanguage(string data)
        {
            // Stored so that later calls such as SelectHullClass and the ship data labels use the
            // same language.
            currentLanguage = data;
            // Result is indexed by section name: ClassSpecials, ShipData, Buttons, Headlines,
            // Tooltips and Dialogs are all expected to be present.
            var _language = SheetSectionLanguage.LoadAllSectionsLanguage(LanguageSheet, data);

            // Names for the seven class special rows; getClassSpecial pairs them with the
            // HullClassInfo multipliers.
            Dictionary<string, string> _list = _language["ClassSpecials"].LanguageList;
            lang_ClassSpecial_Armor = _list["Armor"];
            lang_ClassSpecial_Damage = _list["Damage"];
            lang_ClassSpecial_Electronics = _list["Electronics"];
            lang_ClassSpecial_Range = _list["Range"];
            lang_ClassSpecial_Shields = _list["Shields"];
            lang_ClassSpecial_Speed = _list["Speed"];
            lang_ClassSpecial_WeaponRange = _list["WeaponRange"];

            // Ship data captions come from LanguageData rather than the sheet; the offensive
            // caption is only stored, because updateShipData swaps that label between it and the
            // population cost text.
            lblCost.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.cost, currentLanguage);
            lblUpkeep.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.upkeep, currentLanguage);
            lang_OffensiveStrength = LanguageData.getShipDataNames(LanguageData.ShipDataType.offensiveStrength, currentLanguage);
            // Fixed text, not taken from the language data.
            lang_PopulationCost = "Population Cost:";
            lblDefensiveStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.defensiveStrength, currentLanguage);
            lblElectronicStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.electronicStrength, currentLanguage);
            lblHitpoints.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.hitPoints, currentLanguage);
            lblInterstellarSpeed.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.interstellarSpeed, currentLanguage);
            lblRange.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.range, currentLanguage);
            lblCombatSpeed.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.combatSpeed, currentLanguage);

            // Read here but not used by any shown method.
            _list = _language["ShipData"].LanguageList;
            lang_ShipData_Approved = _list["DesignApproved"];
            lang_ShipData_NotApproved = _list["DesignNotApproved"];

            _list = _language["Buttons"].LanguageList;
            btnActivate.Text = _list["Activate"];
            btnRestore.Text = _list["Restore"];
            btnClear.Text = _list["Clear"];
            btnNewDesign.Text = _list["NewDesign"];
            btnDelete.Text = _list["Delete"];
            btnBuild.Text = _list["Build"];
            btnClose.Text = _list["Close"];
            btnEdit.Text = _list["Edit"];
            // The help button caption is a common name from LanguageData, not a key of this
            // sheet's Buttons section.
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);

            _list = _language["Headlines"].LanguageList;
            lblShipData.Text = _list["ShipData"];
            lblClassSpecials.Text = _list["ClassSpecials"];
            lblEquipment.Text = _list["Equipment"];
            lblFreeSpace.Text = _list["FreeSpace"];
            lang_ShipDesigns = _list["ShipDesigns"];

            _list = _language["Tooltips"].LanguageList;
            btnActivate.ToolTip = _list["ActivateDesign"];
            btnRestore.ToolTip = _list["RestoreDesign"];
            btnClear.ToolTip = _list["EmptyDesign"];
            btnNewDesign.ToolTip = _list["NewDesign"];
            btnDelete.ToolTip = _list["DeleteDesign"];
            btnBuild.ToolTip = _list["BuildButton"];
            btnClose.ToolTip = _list["CloseWindow"];
            // All nine equipment group buttons share one tooltip text, and all eight hull class
            // buttons share another below.
            btnEquipGroup0.ToolTip = _list["EquipmentType"];
            btnEquipGroup1.ToolTip = _list["EquipmentType"];
            btnEquipGroup2.ToolTip = _list["EquipmentType"];
            btnEquipGroup3.ToolTip = _list["EquipmentType"];
            btnEquipGroup4.ToolTip = _list["EquipmentType"];
            btnEquipGroup5.ToolTip = _list["EquipmentType"];
            btnEquipGroup6.ToolTip = _list["EquipmentType"];
            btnEquipGroup7.ToolTip = _list["EquipmentType"];
            btnEquipGroup8.ToolTip = _list["EquipmentType"];
            btnShipClass0.ToolTip = _list["HullClass"];
            btnShipClass1.ToolTip = _list["HullClass"];
            btnShipClass2.ToolTip = _list["HullClass"];
            btnShipClass3.ToolTip = _list["HullClass"];
            btnShipClass4.ToolTip = _list["HullClass"];
            btnShipClass5.ToolTip = _list["HullClass"];
            btnShipClass6.ToolTip = _list["HullClass"];
            btnShipClass7.ToolTip = _list["HullClass"];

            // Casts each button's Data to HullPlaceType, which works only after setControls has
            // assigned the Data values; the constructor therefore calls this method last.
            btnEquipGroup0.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup0.Data);
            btnEquipGroup1.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup1.Data);
            btnEquipGroup2.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup2.Data);
            btnEquipGroup3.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup3.Data);
            btnEquipGroup4.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup4.Data);
            btnEquipGroup5.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup5.Data);
            btnEquipGroup6.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup6.Data);
            btnEquipGroup7.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup7.Data);
            btnEquipGroup8.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup8.Data);

            // Texts for the dialogs shown on delete, scrap, no-edit, upgrade cost and failed
            // activation.
            _list = _language["Dialogs"].LanguageList;
            lang_dialog_cantDeleteAmountShipsInUse_Headline = _list["CantDelete_Headline"];
            lang_dialog_cantDeleteAmountShipsInUse_Description = _list["CantDelete_Text"];

            lang_dialog_DeleteHullDesign = _list["DeleteHullDesign"];
            lang_dialog_scrapChanges = _list["ScrapChanges"];
            lang_dialog_NoEdit = _list["NoEdit"];
            lang_dialog_UpgradeCost_Headline = _list["UpgradeCost_Headline"];
            lang_dialog_UpgradeCost_Text = _list["UpgradeCost_Text"];
            lang_dialog_Activate_Cannot_Headline = _list["Activate_Headline"];
            lang_dialog_Activate_NotEnoughHullSize_Description = _list["Activate_NotEnoughHullSize_Description"];
            lang_dialog_Activate_NoEngine_Description = _list["Activate_NoEngine"];
            lang_dialog_Acitvate_UnknownError_Description = _list["Activate_UnknowError"];

            // Label i is named after the HullClasses value matching button i.
            lblHullClassName0.Text = LanguageData.getHullClassName(HullClasses.Scout, data);
            lblHullClassName1.Text = LanguageData.getHullClassName(HullClasses.Patrol, data);
            lblHullClassName2.Text = LanguageData.getHullClassName(HullClasses.Frigate, data);
            lblHullClassName3.Text = LanguageData.getHullClassName(HullClasses.Destroyer, data);
            lblHullClassName4.Text = LanguageData.getHullClassName(HullClasses.Cruiser, data);
            lblHullClassName5.Text = LanguageData.getHullClassName(HullClasses.Battleship, data);
            lblHullClassName6.Text = LanguageData.getHullClassName(HullClasses.Colonyship, data);
            lblHullClassName7.Text = LanguageData.getHullClassName(HullClasses.Starbase, data);

            // For an engine size name N the result is "(" + N + " )", with a space before the
            // closing parenthesis.
            lang_engine_small = "(" + LanguageData.getEngineSizeName(EngineSize.Small) + " )";
            lang_engine_medium = "(" + LanguageData.getEngineSizeName(EngineSize.Medium) + " )";
            lang_engine_large = "(" + LanguageData.getEngineSizeName(EngineSize.Large) + " )";
            lang_engine_gigantic = "(" + LanguageData.getEngineSizeName(EngineSize.Gigantic) + " )";
        }
        /// <summary>
        /// Builds the window. The order of steps matters: controls are read first, the template
        /// gadgets and button data are set before events are wired and texts are loaded, and the
        /// display room exists before anything selects a class.
        /// </summary>
        public DesignWindow(global::LostEmpire.GameLogic.Player player, GameUI.Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData, IRenderBank renderBank)
            : base(player, gui, fileMenu)
        {
            // Fills every control field from the layout by name; all later steps use these fields.
            ReadControls();

            // Both sheet keys must be present in sheetData, or the Dictionary indexer throws.
            DataSheet = sheetData["DATA_DESIGNWINDOW"];
            LanguageSheet = sheetData["LANG_DESIGNWINDOW"];

            // The popup is tied to the ship image gadget on which the slot markers are placed.
            equipPopup = new EquipPopup(imgDesigningShip, player);

            // float.Parse uses the current culture, so the sheet value must be written in a format
            // that culture accepts.
            upgradeTaxRate = float.Parse(DataSheet.Sections["Upgrade"]["upgradetax", "value"]);

            // Loads slot coordinates before any design is drawn.
            setFields();
            setControls();
            // Must follow setControls: setEvents loops over shipClassButtons, which stays empty
            // until setControls fills it.
            setEvents();
            // Must run before SelectHullClass or ChoseHullDesign, which call displayRoom.Start.
            setDisplayRoom(renderBank);

            setDesigns();

            // Runs last because it reads the equipment group buttons' Data that setControls
            // assigned.
            DesignWindow_loadLanguage(GameData.Language);

            btnHelp.Released += btnHelp_Released;
        }

        /// <summary>
        /// Opens the tutorial help page for the design window.
        /// </summary>
        private void btnHelp_Released(Gadget source, float x, float y)
        {
            GameData.tutorialManager.ShowHelp(GameLogic.Tutorials.TutorialWindows.design);
        }



        /// <summary>
        /// Prepares templates and button data; it must run after ReadControls and before setEvents
        /// and DesignWindow_loadLanguage.
        /// </summary>
        private void setControls()
        {
            // These three gadgets serve only as templates: they are taken off the window and then
            // cloned for each list row or slot marker.
            txtName.Remove();
            imgEquipElement.Remove();
            pnlListEquipGroupElement.Remove();

            // Four state colors for the name text box template; the design list rows, which are
            // its clones, show these colors.
            txtName.SetStateColors(
                new Color(28, 32, 66, 255),
                new Color(53, 91, 120, 255),
                new Color(53, 91, 120, 255),
                new Color(0, 0, 0, 255));

            // Sets ItemsShowed to 0 on both list boxes before any item is added.
            lstEquipment.ItemsShowed = 0;
            listBoxDesigns.ItemsShowed = 0;

            // Each equipment group button carries its slot type in Data; its click handler, its
            // color and its caption all read it from there.
            btnEquipGroup0.Data = HullPlaceType.Electronics;
            btnEquipGroup1.Data = HullPlaceType.Engine;
            // Points the engine caption alias at the button that was just given the Engine slot
            // type.
            btnEquipGroup_EngineButton_Copy = btnEquipGroup1;
            btnEquipGroup2.Data = HullPlaceType.Equipment;
            btnEquipGroup3.Data = HullPlaceType.HullArmor;
            btnEquipGroup4.Data = HullPlaceType.HullSize;
            btnEquipGroup5.Data = HullPlaceType.SmallWeapon;
            btnEquipGroup6.Data = HullPlaceType.MediumWeapon;
            btnEquipGroup7.Data = HullPlaceType.LargeWeapon;
            btnEquipGroup8.Data = HullPlaceType.PointDefense;

            // Colors each group button with the same per-type color used for slot markers and
            // equipment rows.
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup0);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup1);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup2);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup3);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup4);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup5);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup6);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup7);
            setGadgetColorToSlotTypeColorFromData(btnEquipGroup8);

            // Added in class order 0..7 so that list index and HullClasses value agree.
            shipClassButtons.Add(btnShipClass0);
            shipClassButtons.Add(btnShipClass1);
            shipClassButtons.Add(btnShipClass2);
            shipClassButtons.Add(btnShipClass3);
            shipClassButtons.Add(btnShipClass4);
            shipClassButtons.Add(btnShipClass5);
            shipClassButtons.Add(btnShipClass6);
            shipClassButtons.Add(btnShipClass7);
        }

        /// <summary>
        /// Requires gadget.Data to already hold a HullPlaceType; the cast fails on any other value.
        /// </summary>
        private void setGadgetColorToSlotTypeColorFromData(GameUI.Gadget gadget)
        {
            gadget.Color = getSlotTypeColor((HullPlaceType)gadget.Data);
        }

        /// <summary>
        /// Creates the display room at the pixel size of the ship image: for example, a gadget 300
        /// wide with an input scale of 2 gives a 600 pixel wide render.
        /// </summary>
        private void setDisplayRoom(IRenderBank renderBank)
        {
            shipRenderTarget = imgDesigningShip;

            displayRoom = new ShipDisplayRoom(renderBank, (int)(shipRenderTarget.Width * gui.InputScales[0]), (int)(shipRenderTarget.Height * gui.InputScales[1]));
        }

        /// <summary>
        /// Loads the small hull class pictures; each design name is the race name followed directly
        /// by the hull class enum name, with no separator.
        /// </summary>
        private void setDesigns()
        {
            imgShipClass0.SetDesign(player.Race.ToString() + HullClasses.Scout.ToString());
            imgShipClass1.SetDesign(player.Race.ToString() + HullClasses.Patrol.ToString());
            imgShipClass2.SetDesign(player.Race.ToString() + HullClasses.Frigate.ToString());
            imgShipClass3.SetDesign(player.Race.ToString() + HullClasses.Destroyer.ToString());
            imgShipClass4.SetDesign(player.Race.ToString() + HullClasses.Cruiser.ToString());
            imgShipClass5.SetDesign(player.Race.ToString() + HullClasses.Battleship.ToString());
            imgShipClass6.SetDesign(player.Race.ToString() + HullClasses.Colonyship.ToString());
            imgShipClass7.SetDesign(player.Race.ToString() + HullClasses.Starbase.ToString());
        }

        /// <summary>
        /// Reads slot coordinates for every hull class and slot type from the data sheet.
        /// </summary>
        private void setFields()
        {
            slotPositionData = SlotCoord.GetSlotKoordsFromSheet(DataSheet);
        }

        /// <summary>
        /// Forwards the frame update to the display room so the ship preview can animate.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            displayRoom.Update(gameTime);
        }

        /// <summary>
        /// Draws the display room into its render texture with the given device.
        /// </summary>
        public void Render(Device device)
        {
            displayRoom.Render(device);
        }

        /// <summary>
        /// After the display room loads its content, its rendered texture is assigned to the ship
        /// image gadget again.
        /// </summary>
        public void LoadGraphicsContent(Device device, bool loadGraphicsContent)
        {
            displayRoom.LoadGraphicsContent(device, loadGraphicsContent);
            // Rebinds the ship image to whatever texture the display room now exposes.
            shipRenderTarget.SetDesign(displayRoom.RenderedTexture);
        }

        /// <summary>
        /// Forwards unloading to the display room.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            displayRoom.UnloadGraphicsContent(unloadAllContent);
        }

        /// <summary>
        /// Prefix for this window's gadget addresses.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get { return "Design"; }
        }

        /// <summary>
        /// Creates an empty design for the class, adds it to the player's designs, selects it and
        /// opens it for editing at once.
        /// </summary>
        public void addNewHullDesign(HullClasses hullClass)
        {
            // New design owned by the current player, identified by player index.
            HullDesign hullDesign = new HullDesign(hullClass, this.player.Index);

            // Named after chosenHullClass in the current game language; callers pass
            // chosenHullClass, so this matches the class the design is created with.
            hullDesign.Name = LanguageData.getHullClassName(chosenHullClass, GameData.Language);
            player.HullDesigns.AddHullDesign(hullDesign);

            // Selecting it clones it into the editor and draws it; updateDesignList then finds it
            // and highlights its row.
            ChoseHullDesign(hullDesign);
            updateDesignList();
            // A new design starts in edit mode, so its equipment can be added without pressing
            // Edit.
            enableEditDesign();
        }

        /// <summary>
        /// Refreshes the size range label and the enabled state for each of the eight hull classes.
        /// </summary>
        private void updateHullClassRanges()
        {
            HullClassInfo info;
            // Class info is read here by integer index 0..7, paired with label and button i.
            info = modInitiate.Hullclasses[0];
            setHullSizeLabel(this.lblClassSizes0, info);
            setbtnShipsEnable(info, this.btnShipClass0);

            info = modInitiate.Hullclasses[1];
            setHullSizeLabel(this.lblClassSizes1, info);
            setbtnShipsEnable(info, this.btnShipClass1);

            info = modInitiate.Hullclasses[2];
            setHullSizeLabel(this.lblClassSizes2, info);
            setbtnShipsEnable(info, this.btnShipClass2);

            info = modInitiate.Hullclasses[3];
            setHullSizeLabel(this.lblClassSizes3, info);
            setbtnShipsEnable(info, this.btnShipClass3);

            info = modInitiate.Hullclasses[4];
            setHullSizeLabel(this.lblClassSizes4, info);
            setbtnShipsEnable(info, this.btnShipClass4);

            info = modInitiate.Hullclasses[5];
            setHullSizeLabel(this.lblClassSizes5, info);
            setbtnShipsEnable(info, this.btnShipClass5);

            info = modInitiate.Hullclasses[6];
            setHullSizeLabel(this.lblClassSizes6, info);
            setbtnShipsEnable(info, this.btnShipClass6);

            info = modInitiate.Hullclasses[7];
            setHullSizeLabel(this.lblClassSizes7, info);
            setbtnShipsEnable(info, this.btnShipClass7);
        }



        /// <summary>
        /// A hull class button is enabled only when the player's hull size research level reaches
        /// the class's minimum hull size; for example, a level of 3 enables a class with minimum 3
        /// but not one with minimum 4.
        /// </summary>
        private void setbtnShipsEnable(HullClassInfo info, Button button)
        {
            if (this.player.SciHullEquip[Sci_HullEquipment.HullSize].Level >= info.MinHullSize)
            {
                button.Enabled = true;
            }
            else
            {
                button.Enabled = false;
            }
        }


        /// <summary>
        /// Called each time the window is shown: it refreshes the class availability, selects Scout
        /// and lists Electronics equipment.
        /// </summary>
        private void updateWindowItWasShown()
        {
            updateHullClassRanges();
            // If the editor holds unsaved changes, this asks whether to scrap them instead of
            // switching at once.
            this.SelectHullClass(HullClasses.Scout);
            this.updateEquipList(HullPlaceType.Electronics);
        }

        /// <summary>
        /// Shows the class size range, for example "3 - 6" for minimum 3 and maximum 6.
        /// </summary>
        private void setHullSizeLabel(Label label, HullClassInfo info)
        {
            label.Text = info.MinHullSize + " - " + info.MaxHullSize;
        }

        /// <summary>
        /// Fills the ship statistics labels from the design, or shows "-" in each value label when
        /// there is no design.
        /// </summary>
        private void updateShipData(HullDesign hullDesign)
        {
            if (hullDesign != null)
            {
                lblCostValue.Text = hullDesign.BuildCost.ToString();
                lblUpkeepValue.Text = hullDesign.CreditsUpkeep.ToString();

                // Colony ships reuse the offensive strength row to show population cost instead of
                // attack power.
                if (hullDesign.HullClass == HullClasses.Colonyship)
                {
                    lblOffensiveStrength.Text = lang_PopulationCost;
                    lblOffensiveStrengthValue.Text = hullDesign.PopulationCost.ToString();
                }
                else
                {
                    lblOffensiveStrength.Text = lang_OffensiveStrength;
                    lblOffensiveStrengthValue.Text = hullDesign.Attackpower.ToString();
                }

                lblDefensiveStrengthValue.Text = hullDesign.DefensivePower.ToString();
                lblElectronicStrengthValue.Text = hullDesign.ElectronicWarfarePower.ToString();
                lblHitPointsValue.Text = hullDesign.HullStrength.ToString();
                lblInterstellarSpeedValue.Text = hullDesign.Speed.ToString();
                lblRangeValue.Text = hullDesign.Range.ToString();
                lblCombatSpeedValue.Text = hullDesign.CombatSpeed.ToString();
            }
            else
            {
                // With no design the value labels show "-", but the offensive row caption still
                // follows the chosen class.
                lblCostValue.Text = "-";
                lblUpkeepValue.Text = "-";

                if (this.chosenHullClass == HullClasses.Colonyship)
                {
                    lblOffensiveStrength.Text = lang_PopulationCost;
                }
                else
                {
                    lblOffensiveStrength.Text = lang_OffensiveStrength;
                }
                lblOffensiveStrengthValue.Text = "-";
                lblDefensiveStrengthValue.Text = "-";
                lblElectronicStrengthValue.Text = "-";
                lblHitPointsValue.Text = "-";
                lblInterstellarSpeedValue.Text = "-";
                lblRangeValue.Text = "-";
                lblCombatSpeedValue.Text = "-";
            }


        }

        /// <summary>
        /// Lists the chosen class's modifiers that differ from 1.0, packed into the top rows, and
        /// hides the rest; for example, if only Damage and Speed differ, they fill rows 0 and 1 and
        /// rows 2 to 6 are hidden.
        /// </summary>
        private void updateClassSpecials(HullClasses hullClass)
        {
            // Next free row; it advances only for shown modifiers, so neutral ones leave no gaps.
            int index = 0;
            // Class info is looked up by HullClasses value here, unlike the integer index used in
            // updateHullClassRanges.
            HullClassInfo info = modInitiate.Hullclasses[hullClass];

            string classSpecial;
            float value;
            // Seven candidates, matching the seven cases of getClassSpecial and the seven label
            // pairs.
            for (int i = 0; i < 7; i++)
            {
                getClassSpecial(i, info, out classSpecial, out value);
                // A multiplier of exactly 1 means no bonus or malus, so that row is skipped.
                if (value != 1)
                {
                    this.setClassSpecial(index, classSpecial, value, true);
                    index++;
                }
            }

            // Clears and hides the rows after the last shown modifier.
            for (int i = index; i < 7; i++)
            {
                setClassSpecial(i, "", 0, false);
            }
        }

        /// <summary>
        /// Maps row numbers 0..6 to a HullClassInfo multiplier and its caption; any other number
        /// yields a null name and 0.
        /// </summary>
        private void getClassSpecial(int placeNo, HullClassInfo info, out string name, out float value)
        {
            name = null;
            value = 0;
            // Fixed order: Armor, Damage, Electronics, Range, Shields, Speed, WeaponRange.
            switch (placeNo)
            {
                case 0:
                    value = info.Armor;
                    name = this.lang_ClassSpecial_Armor;
                    break;
                case 1:
                    value = info.Damage;
                    name = this.lang_ClassSpecial_Damage;
                    break;
                case 2:
                    value = info.Electronics;
                    name = this.lang_ClassSpecial_Electronics;
                    break;
                case 3:
                    value = info.Range;
                    name = this.lang_ClassSpecial_Range;
                    break;
                case 4:
                    value = info.Shields;
                    name = this.lang_ClassSpecial_Shields;
                    break;
                case 5:
                    value = info.Speed;
                    name = this.lang_ClassSpecial_Speed;
                    break;
                case 6:
                    value = info.WeaponRange;
                    name = this.lang_ClassSpecial_WeaponRange;
                    break;
            }
        }

        /// <summary>
        /// Writes one caption and value pair into row placeNo and sets its visibility; numbers
        /// outside 0..6 change nothing.
        /// </summary>
        private void setClassSpecial(int placeNo, string classSpecial, float value, bool visible)
        {
            // Turns the multiplier into a relative change: 1.25 becomes 0.25 and 0.8 becomes -0.2.
            value--;
            switch (placeNo)
            {
                case 0:
                    this.lblClassSpecial0.Text = classSpecial;
                    this.lblClassSpecial0.Visible = visible;
                    // The format multiplies by 100 and picks the section by sign, so 0.25 shows
                    // "+25%", -0.2 shows "-20%" and 0 shows "0%".
                    this.lblClassSpecialValue0.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue0.Visible = visible;
                    break;
                case 1:
                    this.lblClassSpecial1.Text = classSpecial;
                    this.lblClassSpecial1.Visible = visible;
                    this.lblClassSpecialValue1.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue1.Visible = visible;
                    break;
                case 2:
                    this.lblClassSpecial2.Text = classSpecial;
                    this.lblClassSpecial2.Visible = visible;
                    this.lblClassSpecialValue2.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue2.Visible = visible;
                    break;
                case 3:
                    this.lblClassSpecial3.Text = classSpecial;
                    this.lblClassSpecial3.Visible = visible;
                    this.lblClassSpecialValue3.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue3.Visible = visible;
                    break;
                case 4:
                    this.lblClassSpecial4.Text = classSpecial;
                    this.lblClassSpecial4.Visible = visible;
                    this.lblClassSpecialValue4.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue4.Visible = visible;
                    break;
                case 5:
                    this.lblClassSpecial5.Text = classSpecial;
                    this.lblClassSpecial5.Visible = visible;
                    this.lblClassSpecialValue5.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue5.Visible = visible;
                    break;
                case 6:
                    this.lblClassSpecial6.Text = classSpecial;
                    this.lblClassSpecial6.Visible = visible;
                    this.lblClassSpecialValue6.Text = value.ToString("+#%;-#%;0%");
                    this.lblClassSpecialValue6.Visible = visible;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the design list of the chosen class, one editable name row per design, and
        /// selects the chosen design's row, or the first row if it is not in the list.
        /// </summary>
        private void updateDesignList()
        {
            listBoxDesigns.ClearItems();

            // Designs are enumerated in the order kept by player.HullDesigns for this class.
            foreach (HullDesign hullDesign in player.HullDesigns[chosenHullClass])
            {
                if (hullDesign.Name != null)
                {
                    // The template text box is filled and given the design as Data, then cloned,
                    // so each row edits its own design's name.
                    txtName.Text = hullDesign.Name;
                }
                else
                {
                    txtName.Text = "";
                }
                
                txtName.Data = hullDesign;
                // Each clone gets the rename handler; the template itself is not on the window.
                Gadget newItem = this.txtName.Clone();
                newItem.Changed += txtName_Changed_DesignName;
                listBoxDesigns.AddItem(newItem);
            }
            // Delete and Edit are enabled only when the class has at least one design.
            if (listBoxDesigns.Items.Count > 0)
            {
                btnDelete.Enabled = true;
                btnEdit.Enabled = true;
                // Returns as soon as the chosen design's row is found, so the first-row fallback
                // below is not reached.
                for (int i = 0; i < listBoxDesigns.Items.Count; i++)
                {
                    if (listBoxDesigns.Items[i].Data == chosenHullDesign)
                    {
                        listBoxDesigns.SelectedIndex = i;
                        return;
                    }
                }
                // Reached when chosenHullDesign is null or belongs to no row of this class.
                listBoxDesigns.SelectedIndex = 0;
            }
            else
            {
                // With no designs, deleting and editing are switched off.
                btnDelete.Enabled = false;
                btnEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Renames the design held in the row's Data as the user types, keeping names to at most 20
        /// characters.
        /// </summary>
        private void txtName_Changed_DesignName(Gadget source, float x, float y)
        {
            // Skips the Changed event that the handler's own trimming may raise.
            if (ignoretxtNameChanged)
            {
                return;
            }
            ignoretxtNameChanged = true;
            TextBox textBox = source as TextBox;
            if (textBox == null)
            {
                return;
            }
            HullDesign hullDesign = source.Data as HullDesign;
            if (hullDesign == null)
            {
                return;
            }

            // A text of up to 20 characters is stored as the design name; a 21st character is
            // removed again and the name keeps its earlier value.
            if (textBox.Text.Length <= 20)
            {
                hullDesign.Name = textBox.Text;
            }
            else
            {
                // Drops only the last character, so typing one character past the limit returns
                // the text to 20 characters.
                textBox.Text = textBox.Text.Substring(0, textBox.Text.Length - 1);
            }
            ignoretxtNameChanged = false;
        }

        /// <summary>
        /// Rebuilds the equipment list for one slot type from the player's researched equipment,
        /// filtered by the chosen hull class, and makes each row add one item to the design when
        /// clicked.
        /// </summary>
        private void updateEquipList(HullPlaceType slotType)
        {
            lstEquipment.ClearItems();
            // Only sciences with a level above 0 whose data is equipment are listed.
            foreach (IScience _researchItem in player.AllSciences.Values)
            {
                if (_researchItem.Level > 0 && _researchItem.Data is SciEquipment)
                {

                    // Engines are filtered by size: starbases accept only gigantic engines, and
                    // only after singularity drives have been researched; every other class
                    // accepts only the engine size set for its class.
                    if (_researchItem.Data is SciEngine)
                    {
                        SciEngine engine = _researchItem.Data as SciEngine;
                        // A starbase with singularity drives not researched gets no engines at
                        // all, whatever their size.
                        if (chosenHullClass == HullClasses.Starbase)
                        {
                            if (player.SciEngines[Sci_Engines.SingularityDrives].Level <= 0)
                            {
                                continue;
                            }
                            else if (engine.EngineSize != EngineSize.Gigantic)
                            {
                                continue;
                            }
                        }
                        else if (engine.EngineSize != modInitiate.Hullclasses[chosenHullClass].EngineSize)
                        {
                            continue;
                        }
                    }
                    else if (_researchItem.Data == player.SciHullEquip[Sci_HullEquipment.ColonizationModule].Data && chosenHullClass != HullClasses.Colonyship)
                    {
                        continue;
                    }

                    // The colonization module is skipped above for every class except the colony
                    // ship.
                    SciEquipment equipment = _researchItem.Data as SciEquipment;
                    // Only equipment whose slot type matches the selected group is listed.
                    if (equipment.SlotType == slotType)
                    {
                        // The shared template gadgets receive this item's name, icon, color and
                        // tooltip before the clone, so each row keeps its own values.
                        lblEquipmentName.Text = equipment.Name;
                        picEquipPicture.SetDesign(_researchItem.Data.Icon);
                        picEquipPicture.Hollow = true;
                        picEquipPicture.Enabled = false;
                        pnlListEquipGroupElement.Data = equipment;
                        pnlListEquipGroupElement.Color = getSlotTypeColor(equipment.SlotType);
                        pnlListEquipGroupElement.Enabled = true;
                        pnlListEquipGroupElement.Hollow = false;
                        pnlListEquipGroupElement.ToolTip = _researchItem.Data.Name;
                        // The clone holds the equipment in Data, which
                        // lstEquipment_Element_Released reads to add it to the design.
                        Gadget newItem = pnlListEquipGroupElement.Clone();
                        newItem.Released += this.lstEquipment_Element_Released;
                        newItem.Enter += equipListElement_Enter;
                        lstEquipment.AddItem(newItem);
                    }

                }
            }
        }

        /// <summary>
        /// Hover handler for equipment rows; its body is empty.
        /// </summary>
        private void equipListElement_Enter(Gadget source, float x, float y)
        {
        }

        /// <summary>
        /// Opens the selected design for editing; with no design selected it does nothing.
        /// </summary>
        private void enableEditDesign()
        {
            // Guard: editing needs a selected design, because the buttons update reads
            // editorHullDesign.
            if (chosenHullDesign == null)
                return;
            editDesign = true;
            updateEditDesignButtons();
        }

        /// <summary>
        /// Sets the edit related buttons from the edit mode, the dirty flag and whether the editor
        /// design has any equipment installed.
        /// </summary>
        private void updateEditDesignButtons()
        {
            // In edit mode, Activate and Restore are enabled only after a change, and Edit is
            // disabled.
            if (editDesign)
            {
                btnActivate.Enabled = EditorDesignEdited;
                btnRestore.Enabled = EditorDesignEdited;
                // Clear is enabled only if at least one equipment entry has an installed count
                // above 0; the loop stops at the first one.
                bool equipped = false;
                foreach (Equipment equip in editorHullDesign.AllEquipment.Values)
                {
                    if (equip.NumberOfItemsInstalled > 0)
                    {
                        equipped = true;
                        break;
                    }
                }
                btnClear.Enabled = equipped;

                // Disables Edit while editing is already active.
                btnEdit.Enabled = false;
            }
            else
            {
                // Outside edit mode only Edit is available.
                btnActivate.Enabled = false;
                btnRestore.Enabled = false;
                btnClear.Enabled = false;

                btnEdit.Enabled = true;
            }
        }

        /// <summary>
        /// Leaves edit mode and refreshes the buttons; the editor design and the dirty flag stay as
        /// they are.
        /// </summary>
        private void disableEditDesign()
        {
            editDesign = false;
            updateEditDesignButtons();
        }

        /// <summary>
        /// Backing field of EditorDesignEdited: true once the editor clone differs from the
        /// selected design by user action.
        /// </summary>
        private bool editor_designEdited = false;

        /// <summary>
        /// Hull class to switch to once the user confirms scrapping changes; set by SelectHullClass
        /// just before it shows the dialog.
        /// </summary>
        private HullClasses selectHullClass_Scrap_CallBack_HullClass;

        /// <summary>
        /// On yes, clears the dirty flag first so that the repeated SelectHullClass call switches
        /// directly instead of asking again.
        /// </summary>
        private void selectHullClassScrap_Callback(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                cancelEditDesignScrapReminder();
                SelectHullClass(selectHullClass_Scrap_CallBack_HullClass);
            }
        }

        /// <summary>
        /// Switches to a hull class, or first asks to scrap unsaved edits. On a switch it selects
        /// the first design of the class (or none), updates specials, design list and equipment
        /// buttons, and leaves edit mode.
        /// </summary>
        private void SelectHullClass(HullClasses hullClass)
        {
            // Unsaved edits delay the switch; the target class is kept for
            // selectHullClassScrap_Callback.
            if (EditorDesignEdited)
            {
                selectHullClass_Scrap_CallBack_HullClass = hullClass;
                DialogWindow.getInstance().showDialogWindow(lang_dialog_scrapChanges, null, DialogWindow.dialogButtons.yesNo, selectHullClassScrap_Callback);
            }
            else
            {
                // Heading, for example the "ShipDesigns" text followed by the class name.
                lblName.Text = lang_ShipDesigns + " " + LanguageData.getHullClassName(hullClass, currentLanguage);
                chosenHullClass = hullClass;
                // Clears the toggle on all class buttons, then sets it on the one whose index
                // equals the class value.
                foreach (Button button in shipClassButtons)
                {
                    button.Toggle = false;
                }
                shipClassButtons[(int)chosenHullClass].Toggle = true;
                // Shows the bare hull of the class; ChoseHullDesign replaces this with the design
                // when there is one.
                displayRoom.Start(chosenHullClass, player);
                // Selects design 0 of the class, or clears the selection when the class has no
                // designs.
                if (player.HullDesigns[hullClass].Count > 0)
                {
                    ChoseHullDesign(player.HullDesigns[hullClass, 0]);
                }
                else
                {
                    ChoseHullDesign(null);
                }
                // These run after ChoseHullDesign, so the list can highlight the newly chosen
                // design.
                updateClassSpecials(hullClass);
                disableEditDesign();
                updateDesignList();
                updateEquipmentListButtons();
            }
        }

        /// <summary>
        /// Resets the equipment group to the first button and refreshes the engine button caption
        /// with the engine size of the current class.
        /// </summary>
        void updateEquipmentListButtons()
        {
            // Selects group 0 (Electronics) and lists its equipment, whichever group was open
            // before.
            setBtnEquipGroupToggle(btnEquipGroup0);
            updateEquipList((HullPlaceType)btnEquipGroup0.Data);
            string addString = "";
            // An engine size outside the four cases leaves the suffix empty.
            switch (modInitiate.Hullclasses[chosenHullClass].EngineSize)
            {
                case EngineSize.Small:
                    addString = lang_engine_small;
                    break;
                case EngineSize.Medium:
                    addString = lang_engine_medium;
                    break;
                case EngineSize.Large:
                    addString = lang_engine_large;
                    break;
                case EngineSize.Gigantic:
                    addString = lang_engine_gigantic;
                    break;
            }
            // Caption is the slot type name, a space and the size suffix, for example the engine
            // name followed by "(N )".
            btnEquipGroup_EngineButton_Copy.Text = LanguageData.getSlotTypeName((HullPlaceType)btnEquipGroup_EngineButton_Copy.Data) + " " + addString;
        }

        /// <summary>
        /// Dirty flag of the editor clone; every set also refreshes the edit buttons, so the flag
        /// and the Activate/Restore state never disagree.
        /// </summary>
        private bool EditorDesignEdited
        {
            get { return editor_designEdited; }
            set
            {
                editor_designEdited = value;
                updateEditDesignButtons();
            }
        }

        /// <summary>
        /// Selects a design (or null): makes a fresh editor clone, redraws slots and stats, clears
        /// the dirty flag, leaves edit mode, points the preview at the design and refreshes
        /// equipment buttons. Calling it again with the same design discards all edits.
        /// </summary>
        private void ChoseHullDesign(HullDesign hullDesign)
        {
            // The live design and its editor clone are always replaced together.
            chosenHullDesign = hullDesign;
            if (chosenHullDesign != null)
            {
                // Edits go only to the clone; chosenHullDesign changes only through
                // changeOriginalDesignToTheSameAsCopy.
                editorHullDesign = hullDesign.Clone();
            }
            else
            {
                editorHullDesign = null;
            }
            // Draws the new editor design, or clears the area and shows "-" when it is null.
            updateEquipDesign();
            // The dirty flag is cleared only for a real design; with null it keeps its value.
            if (hullDesign != null)
            {
                EditorDesignEdited = false;
            }
            // Choosing a design always closes edit mode; the user must press Edit again, except
            // after addNewHullDesign, which reopens it.
            disableEditDesign();
            if (hullDesign != null)
            {
                // For null the preview keeps the class hull started by SelectHullClass.
                displayRoom.Start(hullDesign);
            }
            // Rebinds the preview texture and moves the ship image behind its siblings.
            imgDesigningShip.SetDesign(displayRoom.RenderedTexture);
            imgDesigningShip.ToBack();
            updateEquipmentListButtons();
        }

        /// <summary>
        /// Unhooks the slot marker handlers and removes every child of the parent gadget.
        /// </summary>
        private void removeAllChildren(Gadget parent)
        {
            // Children are copied into a list first, so removing them does not change the
            // collection that is being enumerated.
            List<Gadget> children = new List<Gadget>();
            foreach (Gadget child in parent.Children)
            {
                child.Enter -= this.element_Enter;
                child.Exit -= this.element_Exit;
                child.Released -= this.imgEquipElement_Released;
                children.Add(child);
            }
            // Second pass removes each collected child.
            foreach (Gadget child in children)
            {
                child.Remove();
            }
        }

        /// <summary>
        /// Redraws the slot markers and statistics of the editor clone on top of the ship image.
        /// </summary>
        private void updateEquipDesign()
        {
            Gadget target = imgDesigningShip;

            // Old markers are removed before new ones are placed, so repeated calls never stack
            // markers.
            imgDesigningShip.Enabled = true;
            removeAllChildren(target);

            // With no editor design only the statistics are reset to "-".
            HullDesign hullDesign = editorHullDesign;
            if (hullDesign == null)
            {
                updateShipData(null);
                return;
            }
            // Syncs the hull designer's slots with the design before they are read for drawing.
            HullDesigner.HullDesigner designer = hullDesign.hullDesigner;
            designer.updateFromHullDesign();

            // Free space shown as given by the design.
            lblFreeSpaceValue.Text = hullDesign.FreeSpace.ToString();

            // Draws the slots of every slot type; setSlot skips Undefined.
            foreach (HullPlaceType type in Enum.GetValues(typeof(HullPlaceType)))
            {
                setSlot(hullDesign, type, target);
            }
            // Statistics are refreshed after the slots, from the same editor design.
            updateShipData(hullDesign);
        }

        /// <summary>
        /// Places one marker for each slot of one type at the coordinates read from the sheet for
        /// the chosen class.
        /// </summary>
        private void setSlot(HullDesign design, HullPlaceType type, Gadget container_designArea)
        {
            // Undefined has no slots or coordinates.
            if (type == HullPlaceType.Undefined)
                return;
            // Slot i uses coordinate i, so the sheet must give at least as many coordinates for
            // this class and type as the designer returns slots.
            List<HullDesigner.ISlot> slots = design.hullDesigner.getSlots(type);
            for (int i = 0; i < slots.Count; i++)
            {
                setSlot(slots[i], slotPositionData[chosenHullClass][type][i], type, design, container_designArea);
            }
        }

        private GameUI.Color getSlotTypeColor(HullPlaceType slotType)
        {
            // Default is white, used for Undefined or any type without a case below.
            GameUI.Color color = new Color(255, 255, 255);
            switch (slotType)
            {
                case HullPlaceType.Engine:
                    color = new GameUI.Color(9, 16, 79);
                    break;
                case HullPlaceType.HullSize:
                    color = new GameUI.Color(208, 73, 14);
                    break;
                case HullPlaceType.HullArmor:
                    color = new GameUI.Color(5, 78, 126);
                    break;
                case HullPlaceType.Electronics:
                    color = new GameUI.Color(120, 1, 63);
                    break;
                case HullPlaceType.Equipment:
                    color = new GameUI.Color(171, 18, 16);
                    break;
                case HullPlaceType.PointDefense:
                    color = new GameUI.Color(88, 72, 64);
                    break;
                case HullPlaceType.SmallWeapon:
                    color = new GameUI.Color(124, 133, 9);
                    break;
                case HullPlaceType.MediumWeapon:
                    color = new GameUI.Color(32, 83, 27);
                    break;
                case HullPlaceType.LargeWeapon:
                    color = new GameUI.Color(10, 59, 55);
                    break;
            }
            return color;
        }

        /// <summary>
        /// Configures the marker template for one slot, clones it, places the clone on the design
        /// area centred on the slot coordinate, and wires hover and click only for filled slots.
        /// </summary>
        private void setSlot(HullDesigner.ISlot slot, SlotCoord slotCoord, HullPlaceType type, HullDesign design, Gadget container_designArea)
        {
            // Markers are colored by slot type and drawn at 70% opacity.
            imgEquipElement.Color = getSlotTypeColor(type);
            imgEquipElement.Opacity = 0.7f;
            // A filled slot shows the equipment icon and the installed count from slot.Value.
            if (!slot.Empty)
            {
                Equipment equipment = design.AllEquipment[slot.EquipmentID];
                imgEquipElement_Image.SetDesign(equipment.SciData.Icon);
                imgEquipElement_Image.Visible = true;
                imgEquipElement.Hollow = true;
                // Engine markers show no count, only the icon.
                lblImgEquipElement.Text = slot.Value.ToString();
                if (type == HullPlaceType.Engine)
                {
                    lblImgEquipElement.Text = "";
                }
            }
            else
            {
                // An empty slot shows neither icon nor count and has no tooltip.
                imgEquipElement_Image.Visible = false;
                lblImgEquipElement.Text = "";
                imgEquipElement.ToolTip = "";
            }


            // The clone carries the template's current state, which is why the template is set up
            // first.
            Gadget elementItem = imgEquipElement.Clone();

            elementItem.Parent = container_designArea;
            // Coordinates are fractions of the area: with x = 0.5, an area 400 wide and a marker
            // 40 wide, X = 200 - 20 = 180, so the marker is centred on the point.
            elementItem.X = slotCoord.x * container_designArea.Width - (elementItem.Width / 2.0f);
            elementItem.Y = slotCoord.y * container_designArea.Height - (elementItem.Height / 2.0f);

            // Children are made hollow and disabled so that clicks and hovers reach the marker
            // itself.
            foreach (Gadget gadget in elementItem.Children)
            {
                gadget.Hollow = true;
                gadget.Enabled = false;
            }

            // Data holds the slot, which the click and hover handlers read back.
            elementItem.Enabled = true;
            elementItem.Hollow = false;
            elementItem.Data = slot;
            // Only filled slots respond to clicks and hovers; removeAllChildren unhooks these same
            // handlers.
            if (!slot.Empty)
            {
                elementItem.Released += imgEquipElement_Released;
                elementItem.Enter += element_Enter;
                elementItem.Exit += element_Exit;

            }
            // Markers are enabled, so each becomes a drag target.
            if (elementItem.Enabled)
            {
                elementItem.DragTarget = true;
            }

        }

        /// <summary>
        /// Shows the popup for the equipment in the hovered slot, taken from the editor design so
        /// unsaved changes show.
        /// </summary>
        private void element_Enter(Gadget source, float x, float y)
        {
            HullDesigner.ISlot slot = source.Data as HullDesigner.ISlot;
            // A negative equipment ID means the slot holds nothing.
            if (slot.EquipmentID < 0)
            {
                return;
            }
            equipPopup.Show(editorHullDesign.AllEquipment[slot.EquipmentID], source);
        }

        /// <summary>
        /// Hides the equipment popup when the mouse leaves a marker.
        /// </summary>
        private void element_Exit(Gadget source, float x, float y)
        {
            equipPopup.Hide();
        }

        /// <summary>
        /// Looks up each control by its layout name and casts it; a name missing from the layout,
        /// or a control of another type, throws here.
        /// </summary>
        private void ReadControls()
        {
            this.designPanel = (GameUI.Panel)this.controls["DesignPanel"];
            this.btnBuild = (GameUI.Button)this.controls["btnBuild"];
            this.btnClose = (GameUI.Button)this.controls["btnClose"];
            this.btnShipClass1 = (GameUI.Button)this.controls["btnShipClass1"];
            this.btnShipClass6 = (GameUI.Button)this.controls["btnShipClass6"];
            this.btnShipClass5 = (GameUI.Button)this.controls["btnShipClass5"];
            this.btnShipClass4 = (GameUI.Button)this.controls["btnShipClass4"];
            this.btnShipClass3 = (GameUI.Button)this.controls["btnShipClass3"];
            this.btnShipClass2 = (GameUI.Button)this.controls["btnShipClass2"];
            this.btnShipClass7 = (GameUI.Button)this.controls["btnShipClass7"];
            this.btnShipClass0 = (GameUI.Button)this.controls["btnShipClass0"];
            this.lblDesign = (GameUI.Label)this.controls["lblDesign"];
            this.designerFrame = (GameUI.Frame)this.controls["DesignerFrame"];
            this.picDesignShipArea = (GameUI.Frame)this.controls["picDesignShipArea"];
            this.btnClear = (GameUI.Button)this.controls["btnClear"];
            this.btnActivate = (GameUI.Button)this.controls["btnActivate"];
            this.btnRestore = (GameUI.Button)this.controls["btnRestore"];
            this.imgDesigningShipFrame = (GameUI.Image)this.controls["imgDesigningShipFrame"];
            this.lblFreeSpace = (GameUI.Label)this.controls["lblFreeSpace"];
            this.lblFreeSpaceValue = (GameUI.Label)this.controls["lblFreeSpaceValue"];
            this.imgDesigningShip = (GameUI.Image)this.controls["imgDesigningShip"];
            this.lstEquipment = (GameUI.ListBox)this.controls["lstEquipment"];
            this.btnEquipGroup0 = (GameUI.Button)this.controls["btnEquipGroup0"];
            this.btnEquipGroup1 = (GameUI.Button)this.controls["btnEquipGroup1"];
            this.btnEquipGroup2 = (GameUI.Button)this.controls["btnEquipGroup2"];
            this.btnEquipGroup3 = (GameUI.Button)this.controls["btnEquipGroup3"];
            this.btnEquipGroup4 = (GameUI.Button)this.controls["btnEquipGroup4"];
            this.btnEquipGroup5 = (GameUI.Button)this.controls["btnEquipGroup5"];
            this.btnEquipGroup6 = (GameUI.Button)this.controls["btnEquipGroup6"];
            this.btnEquipGroup7 = (GameUI.Button)this.controls["btnEquipGroup7"];
            this.lblEquipment = (GameUI.Label)this.controls["lblEquipment"];
            this.btnEquipGroup8 = (GameUI.Button)this.controls["btnEquipGroup8"];
            this.designsFrame = (GameUI.Frame)this.controls["DesignsFrame"];
            this.lblName = (GameUI.Label)this.controls["lblName"];
            this.btnNewDesign = (GameUI.Button)this.controls["btnNewDesign"];
            this.btnDelete = (GameUI.Button)this.controls["btnDelete"];
            this.listBoxDesigns = (GameUI.ListBox)this.controls["ListBoxDesigns"];
            this.lblOffensiveStrength = (GameUI.Label)this.controls["lblOffensiveStrength"];
            this.lblHitpoints = (GameUI.Label)this.controls["lblHitpoints"];
            this.lblInterstellarSpeed = (GameUI.Label)this.controls["lblInterstellarSpeed"];
            this.lblRange = (GameUI.Label)this.controls["lblRange"];
            this.lblCombatSpeed = (GameUI.Label)this.controls["lblCombatSpeed"];
            this.lblCost = (GameUI.Label)this.controls["lblCost"];
            this.lblUpkeep = (GameUI.Label)this.controls["lblUpkeep"];
            this.lblCostValue = (GameUI.Label)this.controls["lblCostValue"];
            this.lblUpkeepValue = (GameUI.Label)this.controls["lblUpkeepValue"];
            this.lblOffensiveStrengthValue = (GameUI.Label)this.controls["lblOffensiveStrengthValue"];
            this.lblHitPointsValue = (GameUI.Label)this.controls["lblHitPointsValue"];
            this.lblInterstellarSpeedValue = (GameUI.Label)this.controls["lblInterstellarSpeedValue"];
            this.lblRangeValue = (GameUI.Label)this.controls["lblRangeValue"];
            this.lblCombatSpeedValue = (GameUI.Label)this.controls["lblCombatSpeedValue"];
            this.lblShipData = (GameUI.Label)this.controls["lblShipData"];
            this.btnEdit = (GameUI.Button)this.controls["btnEdit"];
            this.lblDefensiveStrength = (GameUI.Label)this.controls["lblDefensiveStrength"];
            this.lblElectronicStrength = (GameUI.Label)this.controls["lblElectronicStrength"];
            this.lblDefensiveStrengthValue = (GameUI.Label)this.controls["lblDefensiveStrengthValue"];
            this.lblElectronicStrengthValue = (GameUI.Label)this.controls["lblElectronicStrengthValue"];
            this.frame = (GameUI.Frame)this.controls["Frame"];
            this.lblClassSpecials = (GameUI.Label)this.controls["lblClassSpecials"];
            this.lblClassSpecialValue0 = (GameUI.Label)this.controls["lblClassSpecialValue0"];
            this.lblClassSpecialValue1 = (GameUI.Label)this.controls["lblClassSpecialValue1"];
            this.lblClassSpecialValue2 = (GameUI.Label)this.controls["lblClassSpecialValue2"];
            this.lblClassSpecialValue3 = (GameUI.Label)this.controls["lblClassSpecialValue3"];
            this.lblClassSpecialValue4 = (GameUI.Label)this.controls["lblClassSpecialValue4"];
            this.lblClassSpecialValue5 = (GameUI.Label)this.controls["lblClassSpecialValue5"];
            this.lblClassSpecialValue6 = (GameUI.Label)this.controls["lblClassSpecialValue6"];
            this.lblClassSpecial1 = (GameUI.Label)this.controls["lblClassSpecial1"];
            this.lblClassSpecial2 = (GameUI.Label)this.controls["lblClassSpecial2"];
            this.lblClassSpecial5 = (GameUI.Label)this.controls["lblClassSpecial5"];
            this.lblClassSpecial6 = (GameUI.Label)this.controls["lblClassSpecial6"];
            this.lblClassSpecial3 = (GameUI.Label)this.controls["lblClassSpecial3"];
            this.lblClassSpecial0 = (GameUI.Label)this.controls["lblClassSpecial0"];
            this.lblClassSpecial4 = (GameUI.Label)this.controls["lblClassSpecial4"];
            this.imgShipClass0 = (GameUI.Image)this.controls["imgShipClass0"];
            this.lblHullClassName0 = (GameUI.Label)this.controls["lblHullClassName0"];
            this.lblClassSizes0 = (GameUI.Label)this.controls["lblClassSizes0"];
            this.imgShipClass1 = (GameUI.Image)this.controls["imgShipClass1"];
            this.lblHullClassName1 = (GameUI.Label)this.controls["lblHullClassName1"];
            this.lblClassSizes1 = (GameUI.Label)this.controls["lblClassSizes1"];
            this.imgShipClass2 = (GameUI.Image)this.controls["imgShipClass2"];
            this.lblHullClassName2 = (GameUI.Label)this.controls["lblHullClassName2"];
            this.lblClassSizes2 = (GameUI.Label)this.controls["lblClassSizes2"];
            this.imgShipClass3 = (GameUI.Image)this.controls["imgShipClass3"];
            this.lblHullClassName3 = (GameUI.Label)this.controls["lblHullClassName3"];
            this.lblClassSizes3 = (GameUI.Label)this.controls["lblClassSizes3"];
            this.imgShipClass4 = (GameUI.Image)this.controls["imgShipClass4"];
            this.lblHullClassName4 = (GameUI.Label)this.controls["lblHullClassName4"];
            this.lblClassSizes4 = (GameUI.Label)this.controls["lblClassSizes4"];
            this.imgShipClass5 = (GameUI.Image)this.controls["imgShipClass5"];
            this.lblHullClassName5 = (GameUI.Label)this.controls["lblHullClassName5"];
            this.lblClassSizes5 = (GameUI.Label)this.controls["lblClassSizes5"];
            this.imgShipClass6 = (GameUI.Image)this.controls["imgShipClass6"];
            this.lblHullClassName6 = (GameUI.Label)this.controls["lblHullClassName6"];
            this.lblClassSizes6 = (GameUI.Label)this.controls["lblClassSizes6"];
            this.imgShipClass7 = (GameUI.Image)this.controls["imgShipClass7"];
            this.lblHullClassName7 = (GameUI.Label)this.controls["lblHullClassName7"];
            this.lblClassSizes7 = (GameUI.Label)this.controls["lblClassSizes7"];
            this.btnHelp = (GameUI.Button)this.controls["btnHelp"];
            this.imgEquipElement = (GameUI.Image)this.controls["imgEquipElement"];
            this.imgEquipElement_Image = (GameUI.Image)this.controls["imgEquipElement_Image"];
            this.lblImgEquipElement = (GameUI.Label)this.controls["lblImgEquipElement"];
            this.txtName = (GameUI.TextBox)this.controls["txtName"];
            this.pnlListEquipGroupElement = (GameUI.Image)this.controls["pnlListEquipGroupElement"];
            this.picEquipPicture = (GameUI.Button)this.controls["picEquipPicture"];
            this.lblEquipmentName = (GameUI.Label)this.controls["lblEquipmentName"];
        }

        /// <summary>
        /// Switches music to the design track whenever the window is shown.
        /// </summary>
        private void startAmbientSound(Window sender)
        {
            this.changeMusic(Sound.MusicType.design);
        }

        /// <summary>
        /// Removes one item from a clicked slot of the editor design; outside edit mode it only
        /// shows the no-edit dialog.
        /// </summary>
        private void imgEquipElement_Released(Gadget source, float x, float y)
        {
            if (!editDesign)
            {
                showNotAllowedToEditDialog();
                return;
            }
            HullDesigner.ISlot slot = source.Data as HullDesigner.ISlot;
            // Sets the slot's amount to one less than its current value, for example 3 becomes 2.
            slot.SetEquipmentAmount(slot.EquipmentID, slot.Value - 1);
            EditorDesignEdited = true;
            updateEquipDesign();
            updateEditDesignButtons();
        }

        /// <summary>
        /// Closes the window, first asking to scrap unsaved edits.
        /// </summary>
        private void btnClose_Released(Gadget source, float x, float y)
        {
            if (EditorDesignEdited)
            {
                DialogWindow.getInstance().showDialogWindow(lang_dialog_scrapChanges, null, DialogWindow.dialogButtons.yesNo, btnClose_ScrapDesign_CallBack);
            }
            else
            {
                closeWindow();
            }
        }

        /// <summary>
        /// Closing only hides the window; its state and selection are kept until it is shown again.
        /// </summary>
        private void closeWindow()
        {
            Visible = false;
        }

        /// <summary>
        /// On yes, clears the dirty flag and hides the window; on no the editor stays open with its
        /// changes.
        /// </summary>
        private void btnClose_ScrapDesign_CallBack(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                cancelEditDesignScrapReminder();
                closeWindow();
            }
        }

        /// <summary>
        /// On yes, drops the edits and opens the build window.
        /// </summary>
        private void btnBuild_ScrapDesign_CallBack(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                cancelEditDesignScrapReminder();
                showBuildWindow();
            }
        }

        /// <summary>
        /// Opens the build window, first asking to scrap unsaved edits.
        /// </summary>
        private void btnBuild_Released(Gadget source, float x, float y)
        {
            if (EditorDesignEdited)
            {
                DialogWindow.getInstance().showDialogWindow(lang_dialog_scrapChanges, null, DialogWindow.dialogButtons.yesNo, btnBuild_ScrapDesign_CallBack);
            }
            else
            {
                showBuildWindow();
            }
        }

        /// <summary>
        /// Requests the build window with no extra data.
        /// </summary>
        private void showBuildWindow()
        {
            OpenNewWindow(WindowTypes.build, null);
        }

        /// <summary>
        /// Answer to the upgrade cost question: on yes the cost is recomputed, taken from the
        /// player's minerals, and the clone is copied into the real design.
        /// </summary>
        private void dialogWindow_activateAnswer(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                // Computed again here, from the same two designs as when the question was asked.
                int upgradeCost = this.getUpgradeCost();
                player.MineralStock -= upgradeCost;

                // Applies the edits and re-selects the design, which also clears the dirty flag
                // and leaves edit mode.
                changeOriginalDesignToTheSameAsCopy();
            }
        }

        /// <summary>
        /// Copies the editor clone into the player's real design, then re-selects it so a new clone
        /// is made from the updated design.
        /// </summary>
        private void changeOriginalDesignToTheSameAsCopy()
        {
            chosenHullDesign.SetupFromCopy(editorHullDesign);
            ChoseHullDesign(chosenHullDesign);
        }

        /// <summary>
        /// Upgrade cost of turning the selected design into the editor clone, computed by the
        /// editor design against the original.
        /// </summary>
        private int getUpgradeCost()
        {
            return editorHullDesign.UpgradeCost(chosenHullDesign);
        }

        /// <summary>
        /// Validates the editor design and either reports why it cannot be activated or applies it,
        /// asking to pay an upgrade cost when the design is in use.
        /// </summary>
        private void btnActivate_Click(Gadget source, float x, float y)
        {
            // The validation result chooses the dialog or action below.
            HullDesigner.HullDesigner.ApproveAnswer approve = editorHullDesign.ApproveDesign();
            switch (approve)
            {
                case HullDesigner.HullDesigner.ApproveAnswer.noEngine:
                    DialogWindow.getInstance().showDialogWindow(lang_dialog_Activate_Cannot_Headline, lang_dialog_Activate_NoEngine_Description, DialogWindow.dialogButtons.ok, null);
                    break;
                // Negative space and insufficient hull size both show the hull size message.
                case HullDesigner.HullDesigner.ApproveAnswer.negativeSpace:
                    DialogWindow.getInstance().showDialogWindow(lang_dialog_Activate_Cannot_Headline, lang_dialog_Activate_NotEnoughHullSize_Description, DialogWindow.dialogButtons.ok, null);
                    break;
                case HullDesigner.HullDesigner.ApproveAnswer.notEnoughHullSize:
                    DialogWindow.getInstance().showDialogWindow(lang_dialog_Activate_Cannot_Headline, lang_dialog_Activate_NotEnoughHullSize_Description, DialogWindow.dialogButtons.ok, null);
                    break;
                // A valid design in use costs minerals to upgrade; one not in use is applied at
                // once at no cost.
                case HullDesigner.HullDesigner.ApproveAnswer.ok:
                    if (chosenHullDesign.inUse())
                    {
                        int upgradeCost = this.getUpgradeCost();
                        // The cost must be strictly below the mineral stock: with 100 minerals a
                        // cost of 99 asks for confirmation, but a cost of 100 shows the
                        // lack-of-minerals message.
                        if (upgradeCost < player.MineralStock)
                        {
                            DialogWindow.getInstance().showDialogWindow(lang_dialog_UpgradeCost_Headline, lang_dialog_UpgradeCost_Text + upgradeCost, DialogWindow.dialogButtons.yesNo, dialogWindow_activateAnswer);
                        }
                        else
                        {
                            DialogWindow.getInstance().showDialogWindow(lang_dialog_CannotActivateLackOfMinerals_Headline, lang_dialog_CannotActivateLackOfMinerals_Description + upgradeCost, DialogWindow.dialogButtons.ok, null);
                        }
                    }
                    else
                    {
                        // Not in use, so no minerals are involved.
                        changeOriginalDesignToTheSameAsCopy();
                    }
                    break;

                // Any other validation result shows the unknown error text.
                default:
                    DialogWindow.getInstance().showDialogWindow(lang_dialog_Activate_Cannot_Headline, lang_dialog_Acitvate_UnknownError_Description, DialogWindow.dialogButtons.ok, null);
                    break;
            }
        }

        /// <summary>
        /// Discards all edits by re-selecting the same design, which re-clones it and clears the
        /// dirty flag.
        /// </summary>
        private void btnRestore_Released(Gadget source, float x, float y)
        {
            ChoseHullDesign(chosenHullDesign);
        }

        /// <summary>
        /// Sets every equipment count in the editor design to 0 and marks the design as changed.
        /// </summary>
        private void btnClear_Released(Gadget source, float x, float y)
        {
            // Only the editor clone is cleared; the real design changes only on activation.
            foreach (Equipment equipment in editorHullDesign.AllEquipment.Values)
            {
                equipment.NumberOfItemsInstalled = 0;
            }
            updateEquipDesign();
            EditorDesignEdited = true;
        }

        /// <summary>
        /// On yes, drops the edits and creates a new design of the current class.
        /// </summary>
        private void btnNewDesign_ScrapDesignCallBack(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                this.cancelEditDesignScrapReminder();
                addNewHullDesign(chosenHullClass);
            }
        }

        /// <summary>
        /// Clears the dirty flag so that the action that follows does not ask again; the edits
        /// remain in the clone until it is replaced.
        /// </summary>
        private void cancelEditDesignScrapReminder()
        {
            EditorDesignEdited = false;
        }

        /// <summary>
        /// Creates a new design of the current class, first asking to scrap unsaved edits.
        /// </summary>
        private void btnNewDesign_Released(Gadget source, float x, float y)
        {
            if (EditorDesignEdited)
            {
                DialogWindow.getInstance().showDialogWindow(lang_dialog_scrapChanges, null, DialogWindow.dialogButtons.yesNo, btnNewDesign_ScrapDesignCallBack);
            }
            else
            {
                addNewHullDesign(chosenHullClass);
            }
        }

        /// <summary>
        /// On yes, removes the selected design from the player and reselects the class, which picks
        /// the first remaining design or none.
        /// </summary>
        private void deleteScrapAnswer(DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                player.HullDesigns.RemoveHullDesign(chosenHullDesign);
                cancelEditDesignScrapReminder();
                // Rebuilds the design list and class view without the removed design.
                SelectHullClass(chosenHullClass);
            }
        }

        /// <summary>
        /// Asks to delete the selected design, or explains that it cannot be deleted while in use;
        /// with nothing selected it does nothing.
        /// </summary>
        private void btnDelete_Released(Gadget source, float x, float y)
        {
            if (chosenHullDesign == null)
                return;

            // A design in use cannot be deleted; only the message is shown.
            if (chosenHullDesign.inUse())
            {
                DialogWindow.getInstance().showDialogWindow(lang_dialog_cantDeleteAmountShipsInUse_Headline, lang_dialog_cantDeleteAmountShipsInUse_Description, DialogWindow.dialogButtons.ok, null);
            }
            else
            {
                DialogWindow.getInstance().showDialogWindow(lang_dialog_DeleteHullDesign, null, DialogWindow.dialogButtons.yesNo, deleteScrapAnswer);
            }
        }

        /// <summary>
        /// Answer to the scrap question after the list selection changed: on yes the newly selected
        /// design is chosen, otherwise the list selection returns to the design being edited.
        /// </summary>
        private void answerFromDesignListChangeQuestion(DialogWindow.dialogAnswer answer)
        {
            // The list's current selection is the design the user clicked before the dialog
            // appeared.
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                cancelEditDesignScrapReminder();
                Gadget selectedItem = listBoxDesigns.SelectedItem;
                HullDesign _hullDesign = selectedItem.Data as HullDesign;
                ChoseHullDesign(_hullDesign);
            }
            else for (int i = 0; i < listBoxDesigns.Items.Count; i++)
                {
                    // On no, the selection returns to the chosen design's row, keeping list and
                    // editor in agreement.
                    if (listBoxDesigns.Items[i].Data == chosenHullDesign)
                    {
                        listBoxDesigns.SelectedIndex = i;
                    }
                }
        }

        /// <summary>
        /// Reacts to a new selection in the design list, asking first when there are unsaved edits.
        /// </summary>
        private void listBoxDesigns_Changed(Gadget source, float x, float y)
        {
            Gadget selectedItem = listBoxDesigns.SelectedItem;
            if (selectedItem != null)
            {
                // With unsaved edits, selecting the row of the design already being edited causes
                // no question and no change.
                if (EditorDesignEdited)
                {
                    if (selectedItem.Data != chosenHullDesign)
                    {
                        DialogWindow.getInstance().showDialogWindow(lang_dialog_scrapChanges, null, DialogWindow.dialogButtons.yesNo, answerFromDesignListChangeQuestion);
                    }
                }
                else
                {
                    // Without edits the selected row's design is chosen directly.
                    HullDesign _hullDesign = selectedItem.Data as HullDesign;
                    ChoseHullDesign(_hullDesign);
                }
            }
        }

        /// <summary>
        /// Runs each time the window becomes visible.
        /// </summary>
        private void DesignWindow_WindowShown(Window sender)
        {
            updateWindowItWasShown();
        }

        /// <summary>
        /// Shown when equipment is added or removed outside edit mode.
        /// </summary>
        private void showNotAllowedToEditDialog()
        {
            DialogWindow.getInstance().showDialogWindow(lang_dialog_NoEdit, null, DialogWindow.dialogButtons.ok, null);
        }

        /// <summary>
        /// Handles the global request to pass data to a window: when aimed at this window, selects
        /// the class of the passed design (or Scout) and highlights that design in the list.
        /// </summary>
        private void SetHullClassFromBuild(GameEvents gameEvent, object data)
        {
            // The event data must be an OpenWindowData, or the cast throws.
            OpenWindowData openData = (OpenWindowData)data;
            // Requests meant for other windows are ignored.
            if (openData.windowType == WindowTypes.design)
            {
                HullDesign hullDesign = openData.optionalData as HullDesign;
                if (hullDesign != null)
                {
                    // May instead show the scrap dialog if there are unsaved edits, leaving the
                    // class unchanged.
                    this.SelectHullClass(hullDesign.HullClass);
                }
                else
                {
                    this.SelectHullClass(HullClasses.Scout);
                }
                // Selects the first row holding the passed design; if none matches, the selection
                // made by SelectHullClass stays.
                foreach (Gadget gadget in listBoxDesigns.Items)
                {
                    if (gadget.Data == hullDesign)
                    {
                        listBoxDesigns.SelectedItem = gadget;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one item of the clicked equipment to the editor design and redraws it; outside edit
        /// mode it only shows the no-edit dialog.
        /// </summary>
        private void lstEquipment_Element_Released(Gadget source, float x, float y)
        {
            if (!editDesign)
            {
                showNotAllowedToEditDialog();
                return;
            }
            // The row's Data was set to the SciEquipment in updateEquipList.
            SciEquipment equipment = source.Data as SciEquipment;
            // Adds a single item; the hull designer decides which slot receives it.
            editorHullDesign.hullDesigner.AddEquipment(equipment, 1);
            EditorDesignEdited = true;
            updateEquipDesign();
            updateEditDesignButtons();
        }

        /// <summary>
        /// Makes the given group button the only one shown as pressed and disabled, and resets the
        /// other eight to normal and enabled.
        /// </summary>
        private void setBtnEquipGroupToggle(Gadget source)
        {
            btnEquipGroup0.SetState(Gadget.DesignState.Normal);
            btnEquipGroup1.SetState(Gadget.DesignState.Normal);
            btnEquipGroup2.SetState(Gadget.DesignState.Normal);
            btnEquipGroup3.SetState(Gadget.DesignState.Normal);
            btnEquipGroup4.SetState(Gadget.DesignState.Normal);
            btnEquipGroup5.SetState(Gadget.DesignState.Normal);
            btnEquipGroup6.SetState(Gadget.DesignState.Normal);
            btnEquipGroup7.SetState(Gadget.DesignState.Normal);
            btnEquipGroup8.SetState(Gadget.DesignState.Normal);
            // All nine are re-enabled first, because the previously active button was left
            // disabled.
            btnEquipGroup0.Enabled = true;
            btnEquipGroup1.Enabled = true;
            btnEquipGroup2.Enabled = true;
            btnEquipGroup3.Enabled = true;
            btnEquipGroup4.Enabled = true;
            btnEquipGroup5.Enabled = true;
            btnEquipGroup6.Enabled = true;
            btnEquipGroup7.Enabled = true;
            btnEquipGroup8.Enabled = true;
            // The active group is disabled so it cannot be clicked again while selected.
            source.Enabled = false;
            source.SetState(Gadget.DesignState.MouseDown);
        }

        /// <summary>
        /// Each group handler marks its button active and lists equipment of the slot type in that
        /// button's Data.
        /// </summary>
        private void btnEquipGroup0_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup0.Data);
        }

        private void btnEquipGroup1_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup1.Data);
        }

        private void btnEquipGroup2_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup2.Data);
        }

        private void btnEquipGroup3_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup3.Data);
        }

        private void btnEquipGroup4_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup4.Data);
        }

        private void btnEquipGroup5_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup5.Data);
        }

        private void btnEquipGroup6_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup6.Data);
        }

        private void btnEquipGroup7_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup7.Data);
        }

        private void btnEquipGroup8_Released(Gadget source, float x, float y)
        {
            this.setBtnEquipGroupToggle(source);
            updateEquipList((HullPlaceType)this.btnEquipGroup8.Data);
        }

        /// <summary>
        /// Converts the clicked button's position in shipClassButtons into the HullClasses value to
        /// select.
        /// </summary>
        private void btnShipClass_Released(Gadget source, float x, float y)
        {
            // A sender not in the list gives IndexOf -1, which is cast to a HullClasses value as
            // it is.
            this.SelectHullClass((HullClasses)this.shipClassButtons.IndexOf(source as Button));
        }

        /// <summary>
        /// Opens the selected design for editing.
        /// </summary>
        private void btnEdit_Click(Gadget source, float x, float y)
        {
            this.enableEditDesign();
        }

        /// <summary>
        /// Wires every button, list and window event once, from the constructor, after setControls
        /// has filled shipClassButtons.
        /// </summary>
        private void setEvents()
        {
            // Each of the eight class buttons shares one handler; the sender's index tells them
            // apart.
            foreach (Button shipClassbutton in this.shipClassButtons)
            {
                shipClassbutton.Released += this.btnShipClass_Released;
            }
            this.btnEquipGroup0.Released += btnEquipGroup0_Released;
            this.btnEquipGroup1.Released += btnEquipGroup1_Released;
            this.btnEquipGroup2.Released += btnEquipGroup2_Released;
            this.btnEquipGroup3.Released += btnEquipGroup3_Released;
            this.btnEquipGroup4.Released += btnEquipGroup4_Released;
            this.btnEquipGroup5.Released += btnEquipGroup5_Released;
            this.btnEquipGroup6.Released += btnEquipGroup6_Released;
            this.btnEquipGroup7.Released += btnEquipGroup7_Released;
            this.btnEquipGroup8.Released += btnEquipGroup8_Released;
            this.btnClose.Released += btnClose_Released;
            this.btnBuild.Released += btnBuild_Released;
            this.btnEdit.Released += this.btnEdit_Click;
            this.btnActivate.Released += this.btnActivate_Click;
            this.btnRestore.Released += btnRestore_Released;
            this.btnClear.Released += btnClear_Released;
            this.btnNewDesign.Released += btnNewDesign_Released;
            this.btnDelete.Released += btnDelete_Released;
            // Selection changes in the design list go through the scrap check in
            // listBoxDesigns_Changed.
            this.listBoxDesigns.Changed += listBoxDesigns_Changed;
            // Two handlers run on show: one refreshes the window content, the other changes the
            // music.
            this.WindowShown += DesignWindow_WindowShown;
            this.WindowShown += startAmbientSound;
            // A language change reloads all texts through the same method the constructor calls.
            this.loadLanguage += DesignWindow_loadLanguage;
            // Subscribes to the global window data event, through which another window can ask
            // this one to show a given design.
            GameData.gameEventsManager.Register(GameEvents.request_passDataToWindow, SetHullClassFromBuild);
        }
    }
}
