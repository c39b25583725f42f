/*
 * Shows a side panel for one planetary system and lets the system's owner adjust its defenses,
 * priority and name. The base window loads the controls from a layout, and ReadControls fetches
 * them by name. The constructor wires them to handlers, which change the stored system's
 * PlanetaryDefense or raise game events and then redraw. UpdateSystemInfo is the one refresh path:
 * it stores the system that every handler later acts on, fills the gauges, bars and tooltips, and
 * renders the main planet into an image through a PlanetDisplayRoom. Localized strings are cached
 * once at construction, so redraws only format numbers into them, and the panel is kept hidden
 * while a turn is being calculated.
 */
using GameUI;
using LostEmpire.GameLogic;
using System;
using System.Collections.Generic;

namespace LostEmpire.NewForms.SystemPanelForm
{
    /// <summary>
    /// The host must forward Update, Render and the graphics load and unload calls, because the
    /// planet picture in systemImage comes from the display room those calls drive.
    /// </summary>
    class SystemPanel : Window {
        /// <summary>
        /// The displayed system, null until the first UpdateSystemInfo call, which is why every
        /// control handler returns early on null.
        /// </summary>
        PlanetarySystem system;
        #region Controls
        GameUI.Image systemPanel;
        GameUI.TextBox systemName;
        GameUI.Button systemGoto;
        GameUI.Frame frame;
        GameUI.CheckBox armiesMaximize;
        GameUI.CheckBox missilesMaximize;
        GameUI.Button btnBatalions;
        GameUI.Button btnAntishipWeapons;
        GameUI.Button btnShields;
        GameUI.Label armiesCount;
        GameUI.Label missilesCount;
        GameUI.Label shieldsCount;
        GameUI.Label lblPlanetaryDefenseStrengthValue;
        GameUI.Image imgPlanetaryDefense;
        GameUI.Frame frame1;
        LostEmpire.NewStarmapStuff.GalaxyRendering.PlanetDisplayRoom displayRoom;
        GameUI.LevelBar bar0, bar1, bar2, bar3, bar4;
        GameUI.Label priority;
        GameUI.Label lblFoodInc, lblMineralsInc, lblCreditsInc;
        GameUI.Image picMiningIcon, picFarmingIcon, picShipyardIcon, picTradeportsIcon, picBiosphereIcon;
        GameUI.Button btnPriority;
        GameUI.Image imgFood, image1, imgMinerals, imgCredits;
        GameUI.Frame systemInfoFrame;
        /// <summary>
        /// Localized temperature tooltips: index 0 too hot, 1 too cold, 2 inhabitable, filled by
        /// SystemPanel_loadLanguage.
        /// </summary>
        readonly string[] temperatureText = new string[3];

        GameUI.LevelBar systemSize;
        GameUI.Image systemImage;
        GameUI.Image imgTemperature;
        GameUI.Image picTemperature;
        GameUI.Image picPopulation;
        GameUI.Image imgTempKnop;
        /// <summary>
        /// Priority tooltips indexed 0 None, 1 Low, 2 Medium, 3 High; SetPriorityDesign uses index
        /// 2 for SystemPriorities.Normal.
        /// </summary>
        readonly string[] priorityTT = new string[4];
        GameUI.Label lblSystemType;
        GameUI.Button btnChangeSystemType;
        /// <summary>
        /// Names of farms, mines, shipyards, trade ports and biospheres in the same order as bar0
        /// to bar4, then population for systemSize.
        /// </summary>
        readonly string[] systemProperties = new string[6];
        LostEmpire.NewForms.Contact.ContactWindow contactWindow;

        #endregion
        public SystemPanel(Player player, GameUI.Gui gui, string fileMenu, 
            LostEmpire.NewStarmapStuff.InstancedPlanetRenderer planetRenderer,
            LostEmpire.NewStarmapStuff.GalaxyRendering.AtmosphereRenderer atmosRenderer,
            LostEmpire.NewForms.Contact.ContactWindow contactWindow,
            float x, float y, Dictionary<string,ExcelLoader.Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            // Must run first, because PositionControls and the display room size below both read
            // control fields that are null until this fills them.
            ReadControls();
            this.PositionControls(x, y);
            this.contactWindow = contactWindow;
            // The room is sized from systemImage scaled by the GUI input scales and truncated by
            // the int casts, e.g. a 100 by 80 image with scales 1.5 and 1.5 gives 150 by 120.
            displayRoom = new LostEmpire.NewStarmapStuff.GalaxyRendering.PlanetDisplayRoom(planetRenderer, atmosRenderer, (int)(systemImage.Width * gui.InputScales[0]), (int)(systemImage.Height * gui.InputScales[1]));
            this.systemName.Changed += new Gadget.Event(systemName_Changed);
            this.systemGoto.Released += new Gadget.Event(systemGoto_Released);
            this.armiesMaximize.Changed += new Gadget.Event(armiesMaximize_Changed);
            this.missilesMaximize.Changed += new Gadget.Event(missilesMaximize_Changed);
            this.btnPriority.Released += new Gadget.Event(btnPriority_Released);
            this.btnBatalions.Click += new Gadget.Event(btnBatalions_Released);
            this.btnBatalions.RightClick += new Gadget.Event(btnBatalions_RightClick);
            this.btnAntishipWeapons.Click += new Gadget.Event(btnAntishipWeapons_Released);
            this.btnAntishipWeapons.RightClick += new Gadget.Event(btnAntishipWeapons_RightClick);
            this.btnShields.Released += new Gadget.Event(btnShields_Released);
            this.btnChangeSystemType.Released += new Gadget.Event(btnChangeSystemType_Released);
            
            // sheetData must contain "LANG_SYSTEMPANEL"; a Dictionary indexer throws
            // KeyNotFoundException for a missing key.
            this.languageSheet = sheetData["LANG_SYSTEMPANEL"];
            this.SystemPanel_loadLanguage(GameData.Language);
            // Type previews and data changes raised elsewhere both lead back into UpdateSystemInfo
            // through these handlers.
            GameData.gameEventsManager.Register(GameEvents.System_ViewOtherTypeStats, ViewOtherSystemType);
            GameData.gameEventsManager.Register(GameEvents.System_ChangedData, SystemTypeChanged);
            // Both the start and the end of a turn calculation go to the same handler, which tells
            // them apart by the event value.
            GameEventsManager.Instance.Register(GameEvents.turnCalc_Begin, TurnCalculations);
            GameEventsManager.Instance.Register(GameEvents.turnCalc_End, TurnCalculations);
            
            Quiet = true;
        }

        /// <summary>
        /// Sets forceHidden while a turn is calculated. Clearing it at the end does not show the
        /// panel again; visibility returns only on the next Visible assignment, such as the one in
        /// UpdateSystemInfo.
        /// </summary>
        private void TurnCalculations(GameEvents gameEvent, object data)
        {
            if (gameEvent == GameEvents.turnCalc_Begin)
                forceHidden = true;
            else
                forceHidden = false;
        }
        bool forceHidden = false;

        /// <summary>
        /// While forceHidden is set, any assignment, including true, hides the panel, so
        /// UpdateSystemInfo calls during turn calculation refresh the data without showing the
        /// window.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (forceHidden)
                {
                    base.Visible = false;
                    return;
                }
                base.Visible = value;
            }
        }

        /// <summary>
        /// Redraws the stored system with its real type; the one-argument overload ignores a null
        /// system.
        /// </summary>
        private void SystemTypeChanged(GameEvents gameEvent, object data)
        {
            UpdateSystemInfo(system);
        }

        /// <summary>
        /// Event data must be a boxed SystemTypes value or the unboxing cast throws. Passing it as
        /// typeToDisplay previews the building caps that type would allow, while the stored system
        /// and its real type stay unchanged.
        /// </summary>
        private void ViewOtherSystemType(GameEvents gameEvent, object data)
        {
            SystemTypes type = (SystemTypes)data;
            UpdateSystemInfo(system, type);
        }

        /// <summary>
        /// Only raises a request event with no data; the type change happens wherever that request
        /// is handled, and the panel redraws on System_ChangedData through SystemTypeChanged.
        /// </summary>
        private void btnChangeSystemType_Released(Gadget source, float x, float y)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_ChangeSystemTypeToggle, null);
        }
        /// <summary>
        /// Null before the first UpdateSystemInfo call.
        /// </summary>
        public PlanetarySystem CurrentSystem
        {
            get
            {
                return system;
            }
        }


        ExcelLoader.Sheet languageSheet;
        /// <summary>
        /// Loads every section of the panel's language sheet for the given language and copies the
        /// "SystemPanel" strings into fields and tooltips, so later redraws only append numbers to
        /// them. Every key read here must exist in that section.
        /// </summary>
        void SystemPanel_loadLanguage(String data)
        {
            var langData = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);
            var splangData = langData["SystemPanel"].LanguageList;
            priority.Text = splangData["priority"];
            temperatureText[0] = splangData["tooHot"];
            temperatureText[1] = splangData["tooCold"];
            temperatureText[2] = splangData["inhabitable"];
            picTemperature.ToolTip = splangData["Temperature"];
            picPopulation.ToolTip = splangData["population"];

            ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(GameData.GameSheets["LANG_General"], GameData.Language);
            this.agriculturalAreasText = splangData["agriculturalAreas"];
            this.mineralDepositsText = splangData["mineralDeposits"];
            this.constructionMaterialsText = splangData["constructionMaterials"];
            this.tradegoodsText = splangData["tradegoods"];
            this.spaceForBiospheresText = splangData["spaceForBiospheres"];
            this.popgrowthText = splangData["popgrowth"];
            this.maxPopBioText = splangData["maxPopBio"];
            this.maxPopTerraText = splangData["maxPopTerra"];
            this.priorityTT[0] = splangData["None"];
            this.priorityTT[1] = splangData["Low"];
            this.priorityTT[2] = splangData["Medium"];
            this.priorityTT[3] = splangData["High"];
            this.maxInhabitantsWhenTerraformedText = splangData["maxInhabitantsWhenTerraformed"];
            this.fuelDepotText = splangData["FuelDepot"];
            this.imgFood.Hollow = false;
            this.lblFoodInc.Hollow = false;
            this.imgFood.ToolTip = splangData["FoodIncome"];
            this.lblFoodInc.ToolTip = imgFood.ToolTip;
            this.imgMinerals.Hollow = false;
            this.lblMineralsInc.Hollow = false;
            this.imgMinerals.ToolTip = splangData["MineralIncome"];
            this.lblMineralsInc.ToolTip = imgMinerals.ToolTip;
            this.imgCredits.Hollow = false;
            this.lblCreditsInc.Hollow = false;
            this.imgCredits.ToolTip = splangData["CreditsIncome"];
            this.lblCreditsInc.ToolTip = imgCredits.ToolTip;
            this.btnChangeSystemType.ToolTip = splangData["ChangeSystemType"];
            this.systemGoto.ToolTip = splangData["GoToSysemOverview"];
            this.priority.Hollow = false;
            this.priority.ToolTip = splangData["PriorityTooltip"];

            // These names come from LanguageData rather than the sheet, stored in bar order so bar
            // N's tooltip uses systemProperties[N].
            systemProperties[0] = LanguageData.getSystemProperty(LanguageData.SystemProperties.farms, GameData.Language);
            systemProperties[1] = LanguageData.getSystemProperty(LanguageData.SystemProperties.mines, GameData.Language);
            systemProperties[2] = LanguageData.getSystemProperty(LanguageData.SystemProperties.shipYards, GameData.Language);
            systemProperties[3] = LanguageData.getSystemProperty(LanguageData.SystemProperties.tradePorts, GameData.Language);
            systemProperties[4] = LanguageData.getSystemProperty(LanguageData.SystemProperties.biospheres, GameData.Language);
            systemProperties[5] = LanguageData.getSystemProperty(LanguageData.SystemProperties.population, GameData.Language);
        }


        #region Events

        #region control events
        /// <summary>
        /// Builds one shield layer only when the owner's mineral stock covers the next layer's
        /// cost, e.g. stock 40 against a cost of 50 does nothing and does not redraw.
        /// </summary>
        void btnShields_Released(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            if (system.Owner.MineralStock >= system.PlanetaryDefense.NextLayerPlanetaryShieldCost)
            {
                system.PlanetaryDefense.BuildPlanetaryShieldGenerator();
                UpdateSystemInfo(system);
            }
        }
        /// <summary>
        /// Right-click lowers the missile target by one, stopping at 0. Only the target changes
        /// here; the built count shown left of the slash in missilesCount comes from
        /// AntiShipWeapons.
        /// </summary>
        void btnAntishipWeapons_RightClick(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            if (system.PlanetaryDefense.TargetAntiShipWeapons > 0)
            {
                system.PlanetaryDefense.TargetAntiShipWeapons--;
                UpdateSystemInfo(system);
            }
        }
        /// <summary>
        /// Left-click raises the missile target by one up to MaxAntiShipWeapons, e.g. a target of 5
        /// with a maximum of 5 stays 5.
        /// </summary>
        void btnAntishipWeapons_Released(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            if (system.PlanetaryDefense.TargetAntiShipWeapons < system.PlanetaryDefense.MaxAntiShipWeapons)
            {
                system.PlanetaryDefense.TargetAntiShipWeapons++;
                UpdateSystemInfo(system);
            }
        }
        /// <summary>
        /// Right-click lowers the wanted army size by one, never below 0.
        /// </summary>
        void btnBatalions_RightClick(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            if (system.PlanetaryDefense.targetArmySize > 0)
            {
                system.PlanetaryDefense.targetArmySize--;
                UpdateSystemInfo(system);
            }
        }
        /// <summary>
        /// Left-click raises the wanted army size by one, up to MaxArmies; UpdateSystemInfo enables
        /// this button only for the current player's systems.
        /// </summary>
        void btnBatalions_Released(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            if (system.PlanetaryDefense.targetArmySize < system.PlanetaryDefense.MaxArmies)
            {
                system.PlanetaryDefense.targetArmySize++;
                UpdateSystemInfo(system);
            }
        }
        /// <summary>
        /// The system itself steps its priority in IncreasePriority; only the button's design and
        /// tooltip are refreshed, not the whole panel.
        /// </summary>
        void btnPriority_Released(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            system.IncreasePriority();
            SetPriorityDesign();
        }
        /// <summary>
        /// Needs a non-null system. A priority outside the four cases leaves the button's design
        /// and tooltip as they were.
        /// </summary>
        void SetPriorityDesign()
        {
            switch (system.Priority)
            {
                case SystemPriorities.None:
                    btnPriority.SetDesign("prioritybutton_none");
                    btnPriority.ToolTip = priorityTT[0];
                    break;
                case SystemPriorities.Low:
                    btnPriority.SetDesign("prioritybutton_low");
                    btnPriority.ToolTip = priorityTT[1];
                    break;
                case SystemPriorities.Normal:
                    btnPriority.SetDesign("prioritybutton_medium");
                    btnPriority.ToolTip = priorityTT[2];
                    break;
                case SystemPriorities.High:
                    btnPriority.SetDesign("prioritybutton_high");
                    btnPriority.ToolTip = priorityTT[3];
                    break;
            }
        }
        bool acceptChangeSystemType = true;
        void systemTypeDropDown_Changed(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            if ((source as DropDown).SelectedIndex >= 0 && acceptChangeSystemType)
                if (system.SystemType != (SystemTypes)(source as DropDown).SelectedItem.Data)
                {
                    if( system.SystemType != (SystemTypes)(source as DropDown).SelectedItem.Data)
                        GameData.gameEventsManager.RaiseEvent(GameEvents.System_ChangedData, system);
                    system.SystemType = (SystemTypes)(source as DropDown).SelectedItem.Data;
                    UpdateSystemInfo(system);
                }
        }

        /// <summary>
        /// True while the name box has keyboard focus.
        /// </summary>
        public bool TextBoxIsActive
        {
            get
            {
                return systemName.HasFocus;
            }
        }

        /// <summary>
        /// Copies the check box into MaximizeAntiShipWeapons, then redraws, which sets Checked back
        /// from the defense object.
        /// </summary>
        void missilesMaximize_Changed(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            system.PlanetaryDefense.MaximizeAntiShipWeapons = missilesMaximize.Checked;
            this.UpdateSystemInfo(system);
        }

        /// <summary>
        /// Copies the check box into MaximizeArmy, then redraws, which sets Checked back from the
        /// defense object.
        /// </summary>
        void armiesMaximize_Changed(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            system.PlanetaryDefense.MaximizeArmy = armiesMaximize.Checked;
            this.UpdateSystemInfo(system);
        }

        /// <summary>
        /// Lets systemName_Changed skip the call that its own trimming of the text may cause.
        /// </summary>
        bool ignoreSystemNameChanged = false;
        /// <summary>
        /// Names of up to 15 characters are stored on the system. Longer text loses its last
        /// character, e.g. a 16-character entry becomes its first 15, and system.Name keeps its
        /// previous value. The flag is set before the trim so a nested Changed is skipped, and it
        /// is reset at the end in either case.
        /// </summary>
        void systemName_Changed(Gadget source, float x, float y)
        {
            if (!ignoreSystemNameChanged)
            {
                if (system == null)
                    return;
                ignoreSystemNameChanged = true;
                if (systemName.Text.Length <= 15)
                    system.Name = systemName.Text;
                else
                {
                    systemName.Text = systemName.Text.Substring(0, systemName.Text.Length - 1);
                }
            }
            ignoreSystemNameChanged = false;
        }

        void shieldsAdd_Released(Gadget source, float x, float y)
        {
            if (system == null)
                return;
            bool built = system.PlanetaryDefense.BuildPlanetaryShieldGenerator();
            if (built)
                UpdateSystemInfo(system);
        }

        /// <summary>
        /// Requests the system overview for modInitiate.CurrentPlanetarySystem, which is not read
        /// from this panel's stored system, then shows the panel, still subject to forceHidden.
        /// </summary>
        void systemGoto_Released(Gadget source, float x, float y)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_passDataToWindow, new OpenWindowData(WindowTypes.systemOverview, modInitiate.CurrentPlanetarySystem));
            this.Visible = true;
        }

        #endregion
        #endregion


        /// <summary>
        /// Localized labels from SystemPanel_loadLanguage, used in the resource tooltips of
        /// uncolonized systems and in the population tooltip.
        /// </summary>
        string agriculturalAreasText,
            mineralDepositsText,
            constructionMaterialsText,
            tradegoodsText,
            spaceForBiospheresText,
            popgrowthText, maxPopBioText,
            maxPopTerraText, maxInhabitantsWhenTerraformedText;
        /// <summary>
        /// Shown as the type label of a system that has an owner but is not colonized.
        /// </summary>
        string fuelDepotText;
        /// <summary>
        /// Redraws with the system's real type; a null system is ignored and the panel is left as
        /// it is.
        /// </summary>
        public void UpdateSystemInfo(PlanetarySystem system)
        {
            if (system != null)
                UpdateSystemInfo(system, system.SystemType);
        }

        /// <summary>
        /// Full redraw; system must not be null. It is stored so later button handlers act on it.
        /// typeToDisplay only sets the MaxLevel of the five building bars; tooltips and every other
        /// value use the system's real type.
        /// </summary>
        public void UpdateSystemInfo(PlanetarySystem system, SystemTypes typeToDisplay)
        {
            this.system = system;
            Visible = true;

            //update temperature gauge
            int TemperatureRange = RaceDescription.MaxTemp - RaceDescription.MinTemp;
            // The knob's Y is measured down from the gauge top: Height at MinTemp, 0 at MaxTemp.
            // Example: height 100, MinTemp -50, MaxTemp 150 and an average of 50 give 100 -
            // 100*100/200 = 50, the middle.
            imgTempKnop.Y = imgTemperature.Height - (imgTemperature.Height * (system.AverageTemperature - RaceDescription.MinTemp) / TemperatureRange);
            imgTemperature.Hollow = false;
            imgTemperature.Enabled = true;
            // The too-hot test runs first. Its tooltip adds how far the average exceeds the
            // player's maximum tolerable temperature, e.g. an average of 80 with a maximum of 60
            // shows "(20)".
            if (system.IsSystemTooHot(this.player))
            {
                imgTempKnop.Color = new Color(255, 0, 0);
                imgTemperature.ToolTip = this.temperatureText[0] + " (" + (system.AverageTemperature - this.player.MaxTollerableTemperature) + ")";
            }
            else if (system.IsSystemTooCold(this.player))
            {
                imgTempKnop.Color = new Color(0, 0, 255);
                imgTemperature.ToolTip = this.temperatureText[1] + " (" + (system.AverageTemperature - this.player.MaxTollerableTemperature) + ")";
            }
            else
            {
                imgTempKnop.Color = new Color(0, 255, 0);
                imgTemperature.ToolTip = this.temperatureText[2];
            }
            // If assigning Text raises Changed, systemName_Changed only stores the same name back.
            this.systemName.Text = system.Name;

            //update defense gauges
            var mouseOverDefenseCostText = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.BattalionCost) + PlanetaryDefense.ArmyCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
            btnBatalions.ToolTip = mouseOverDefenseCostText;
            armiesCount.ToolTip = mouseOverDefenseCostText;
            armiesCount.Hollow = false;
            var mouseOverMissilesCostText = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetaryMissileCost) + PlanetaryDefense.PlanetMissileCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
            btnAntishipWeapons.ToolTip = mouseOverMissilesCostText;
            missilesCount.ToolTip = mouseOverMissilesCostText;
            missilesCount.Hollow = false;
            var mouseOverShieldCostText = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetShieldCost) + PlanetaryDefense.ShieldCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
            btnShields.ToolTip = mouseOverShieldCostText;
            shieldsCount.ToolTip = mouseOverShieldCostText;
            shieldsCount.Hollow = false;
            var mouseOverDefenseStrength = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetaryDefenseStrength);
            imgPlanetaryDefense.ToolTip = mouseOverDefenseStrength;
            lblPlanetaryDefenseStrengthValue.ToolTip = mouseOverDefenseStrength;
            lblPlanetaryDefenseStrengthValue.Hollow = false;
            imgPlanetaryDefense.Hollow = false;
            imgPlanetaryDefense.Enabled = true;

            this.armiesMaximize.ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.MaximizeBattalions);
            this.missilesMaximize.ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.MaximizeMissiles);

            #region Controls
            // Update the Display of the Planetary Defense for colonized planets and system infoframe
            if (system.IsColonized)
            {
                armiesCount.Visible = true;
                btnBatalions.Visible = true;
                missilesCount.Visible = true;
                btnAntishipWeapons.Visible = true;
                lblSystemType.Text = LanguageData.getSystemType(system.SystemType, GameData.Language);
                shieldsCount.Visible = true;
                btnShields.Visible = true;
                btnChangeSystemType.Visible = true;
                imgPlanetaryDefense.Visible = true;
                lblPlanetaryDefenseStrengthValue.Visible = true;
                // Defense strength is shown for every colonized system, whoever owns it.
                this.lblPlanetaryDefenseStrengthValue.Text = system.PlanetaryDefense.Strength().ToString();

                // For the player at this screen, editing is enabled and incomes are shown; other
                // owners' systems show counts only, with editing disabled.
                if (system.Owner == modInitiate.CurrentPlayer)
                {
                    this.priority.Visible = true;
                    this.btnPriority.Visible = true;
                    SetPriorityDesign();
                    this.armiesMaximize.Visible = true;
                    this.btnBatalions.Enabled = true;
                    this.missilesMaximize.Visible = true;
                    // The missile and shield buttons are enabled only once the owner's matching
                    // planetary defense research is above level 0; below that they stay visible
                    // but disabled.
                    if (system.Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Level > 0)
                        this.btnAntishipWeapons.Enabled = true;
                    else
                        this.btnAntishipWeapons.Enabled = false;
                    this.systemName.Enabled = true;
                    if (system.Owner.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryShield].Level > 0)
                        this.btnShields.Enabled = true;
                    else
                        this.btnShields.Enabled = false;
                    this.lblFoodInc.Visible = true;
                    this.btnChangeSystemType.Enabled = true;
                    // Zero and positive incomes get an explicit "+" and a green tint, while
                    // negative values already carry their minus sign and get red, e.g. 5 shows
                    // "+5" and -3 shows "-3".
                    if (system.TotalFoodProduction >= 0)
                    {
                        this.lblFoodInc.Text = "+" + system.TotalFoodProduction;
                        this.lblFoodInc.Color = new Color(128, 255, 128);
                    }
                    else
                    {
                        this.lblFoodInc.Text = "" + system.TotalFoodProduction;
                        this.lblFoodInc.Color = new Color(255, 128, 128);
                    }
                    this.imgFood.Visible = true;
                    this.lblMineralsInc.Visible = true;
                    if (system.TotalMineralProduction >= 0)
                    {
                        this.lblMineralsInc.Text = "+" + system.TotalMineralProduction;
                        this.lblMineralsInc.Color = new Color(100, 255, 100);
                    }
                    else
                    {
                        this.lblMineralsInc.Text = "" + system.TotalMineralProduction;
                        this.lblMineralsInc.Color = new Color(255, 100, 100);
                    }
                    this.imgMinerals.Visible = true;
                    this.lblCreditsInc.Visible = true;
                    if (system.TotalCreditsProduction >= 0)
                    {
                        this.lblCreditsInc.Text = "+" + system.TotalCreditsProduction;
                        this.lblCreditsInc.Color = new Color(100, 255, 100);
                    }
                    else
                    {
                        this.lblCreditsInc.Text = "" + system.TotalCreditsProduction;
                        this.lblCreditsInc.Color = new Color(255, 100, 100);
                    }
                    this.imgCredits.Visible = true;

                    // Update an owned planet more detailed
                    this.armiesCount.Text = system.PlanetaryDefense.DefendingArmy.Size + "/" + system.PlanetaryDefense.targetArmySize;
                    this.missilesCount.Text = system.PlanetaryDefense.AntiShipWeapons + "/" + system.PlanetaryDefense.TargetAntiShipWeapons;
                }
                else // Planet no more owned or it is the planet of an opponent who has left the galaxy
                {
                    this.priority.Visible = false;
                    this.btnPriority.Visible = false;
                    this.armiesMaximize.Visible = false;
                    this.btnBatalions.Enabled = false;
                    this.missilesMaximize.Visible = false;
                    this.btnAntishipWeapons.Enabled = false;
                    this.btnShields.Enabled = false;
                    this.systemName.Enabled = false;
                    this.lblFoodInc.Visible = false;
                    this.lblMineralsInc.Visible = false;
                    this.lblCreditsInc.Visible = false;
                    this.imgFood.Visible = false;
                    this.imgMinerals.Visible = false;
                    this.imgCredits.Visible = false;
                    this.btnChangeSystemType.Enabled = false;

                    // Other owners see only the current counts.
                    this.armiesCount.Text = system.PlanetaryDefense.DefendingArmy.Size.ToString();
                    this.missilesCount.Text = system.PlanetaryDefense.AntiShipWeapons.ToString();
                }
                // Check boxes reflect the stored flags; any Changed this raises writes the same
                // value back.
                this.armiesMaximize.Checked = system.PlanetaryDefense.MaximizeArmy;
                this.missilesMaximize.Checked = system.PlanetaryDefense.MaximizeAntiShipWeapons;
                // Shields are shown as current over maximum strength.
                this.shieldsCount.Text = "" + system.PlanetaryDefense.PlanetaryShieldStrength + "/" + system.PlanetaryDefense.MaxPlanetaryShieldStrength;


                // For each bar, TopLevel is the galaxy-wide maximum that sets the scale, MaxLevel
                // is this system's cap under typeToDisplay, and Level is the built count. The
                // tooltip cap uses the real type, so during a preview the bar and its tooltip can
                // show different caps.
                bar0.TopLevel = modInitiate.MaxGalaxyFarms;
                bar0.MaxLevel = system.MaxFarms(typeToDisplay);
                bar0.Level = system.Farms;
                this.bar0.ToolTip = systemProperties[0] + ": " + system.Farms + " / " + system.MaxFarms();
                bar1.TopLevel = modInitiate.MaxGalaxyMines;
                bar1.MaxLevel = system.MaxMines(typeToDisplay);
                bar1.Level = system.Mines;
                this.bar1.ToolTip = systemProperties[1] + ": " + system.Mines + " / " + system.MaxMines();
                bar2.TopLevel = modInitiate.MaxGalaxySpaceYards;
                bar2.MaxLevel = system.MaxSpaceYards(typeToDisplay);
                bar2.Level = system.SpaceYards;
                this.bar2.ToolTip = systemProperties[2] + ": " + system.SpaceYards + " / " + system.MaxSpaceYards();
                bar3.TopLevel = modInitiate.MaxGalaxyTradePorts;
                bar3.MaxLevel = system.MaxTradePorts(typeToDisplay);
                bar3.Level = system.TradePorts;
                this.bar3.ToolTip = systemProperties[3] + ": " + system.TradePorts + "  / " + system.MaxTradePorts();
                bar4.TopLevel = modInitiate.MaxGalaxyBiospheres;
                bar4.MaxLevel = system.MaxBiospheres(typeToDisplay);
                bar4.Level = system.Biospheres;
                this.bar4.ToolTip = systemProperties[4] + ": " + system.Biospheres + " / " + system.MaxBiospheres();
                // The population bar uses the current player's maximum population for this system
                // as its cap and the current population as its level.
                systemSize.TopLevel = modInitiate.MaxPopulation;
                systemSize.MaxLevel = system.MaxTotalPopulation(modInitiate.CurrentPlayer);
                systemSize.Level = system.TotalPopulation;
                string popGrowthText;
                // Habitable systems show base growth then " / +" and actual growth, e.g. "2 / +3";
                // others show base growth only.
                if (system.Inhabitable(modInitiate.CurrentPlayer))
                {
                    popGrowthText = popgrowthText + " " + system.BasePopulationGrowth + " / +" + system.PopulationGrowth;
                }
                else
                {
                    popGrowthText = popgrowthText + " " + system.BasePopulationGrowth;
                }
                // Four tooltip lines: current over cap, maximum with biospheres, maximum when
                // terraformed, and growth.
                this.systemSize.ToolTip = systemProperties[5] + ": " + system.TotalPopulation + " / " + system.MaxTotalPopulation(modInitiate.CurrentPlayer) + "\n" +
                                                    maxPopBioText + " " + system.MaxTotalPopulationPotential(modInitiate.CurrentPlayer) + "\n" +
                                                    maxPopTerraText + " " + system.MaxTotalPopulationPotentialTerraformed() + "\n" +
                                                    popGrowthText;
            }
            else
            {
                // Uncolonized systems show natural resources instead: MaxLevel equals Level, so
                // each bar is filled exactly to the resource value on the galaxy-wide scale.
                bar0.TopLevel = modInitiate.MaxGalaxyAggriculturalAreas;
                bar0.MaxLevel = system.AgricultureArea;
                bar0.Level = system.AgricultureArea;
                this.bar0.ToolTip = agriculturalAreasText + " " + system.AgricultureArea;
                bar1.TopLevel = modInitiate.MaxGalaxyMineralDeposits;
                bar1.MaxLevel = system.MineralDensity;
                bar1.Level = system.MineralDensity;
                this.bar1.ToolTip = mineralDepositsText + " " + system.MineralDensity;
                bar2.TopLevel = modInitiate.MaxGalaxyConstructionMaterials;
                bar2.MaxLevel = system.ConstructionMaterials;
                bar2.Level = system.ConstructionMaterials;
                this.bar2.ToolTip = constructionMaterialsText + " " + system.ConstructionMaterials;
                bar3.TopLevel = modInitiate.MaxGalaxyTradeGoods;
                bar3.MaxLevel = system.TradeGoods;
                bar3.Level = system.TradeGoods;
                this.bar3.ToolTip = tradegoodsText + " " + system.TradeGoods;
                bar4.TopLevel = modInitiate.MaxGalaxySpaceForBioSpheres;
                bar4.MaxLevel = system.SpaceForBioSpheres;
                bar4.Level = system.SpaceForBioSpheres;
                this.bar4.ToolTip = spaceForBiospheresText + system.SpaceForBioSpheres;
                // The population bar shows the player's reachable maximum as both cap and level,
                // described in the tooltip as inhabitants once terraformed.
                systemSize.TopLevel = modInitiate.MaxPopulation;
                systemSize.MaxLevel = system.MaxPopulation(modInitiate.CurrentPlayer);
                systemSize.Level = system.MaxPopulation(modInitiate.CurrentPlayer);
                this.systemSize.ToolTip = maxInhabitantsWhenTerraformedText + " \n" + system.MaxPopulation(modInitiate.CurrentPlayer);
                // Defense, income and type-change controls are hidden, so the handlers behind them
                // cannot be used on this system.
                armiesCount.Visible = false;
                btnBatalions.Visible = false;
                armiesMaximize.Visible = false;
                missilesCount.Visible = false;
                btnAntishipWeapons.Visible = false;
                missilesMaximize.Visible = false;
                shieldsCount.Visible = false;
                btnShields.Visible = false;
                armiesMaximize.Visible = false;
                lblFoodInc.Visible = false;
                lblMineralsInc.Visible = false;
                lblCreditsInc.Visible = false;
                imgFood.Visible = false;
                imgMinerals.Visible = false;
                imgCredits.Visible = false;
                btnChangeSystemType.Visible = false;
                imgPlanetaryDefense.Visible = false;
                lblPlanetaryDefenseStrengthValue.Visible = false;
                // An owned but uncolonized system is labelled with the fuel depot text; an unowned
                // one gets an empty label.
                if (system.Owner != null)
                    lblSystemType.Text = fuelDepotText;
                else
                    lblSystemType.Text = "";
                systemName.Enabled = false;
                priority.Visible = false;
                btnPriority.Visible = false;
            }
            #endregion

            #region Tool Tips
            // Icons copy the bar tooltips, so this must run after either branch has set them.
            picFarmingIcon.ToolTip = bar0.ToolTip;
            picMiningIcon.ToolTip = bar1.ToolTip;
            picShipyardIcon.ToolTip = bar2.ToolTip;
            picTradeportsIcon.ToolTip = bar3.ToolTip;
            picBiosphereIcon.ToolTip = bar4.ToolTip;
            // Be sure allways all Icons can be seen
            picFarmingIcon.Hollow = false;
            picMiningIcon.Hollow = false;
            picShipyardIcon.Hollow = false;
            picTradeportsIcon.Hollow = false;
            picBiosphereIcon.Hollow = false;
            picFarmingIcon.Enabled = true;
            picMiningIcon.Enabled = true;
            picShipyardIcon.Enabled = true;
            picTradeportsIcon.Enabled = true;
            picBiosphereIcon.Enabled = true;
            #endregion
            this.systemName.FontSize = 20;

            //Update system image
            if (system.Scanned[modInitiate.CurrentPlayerID])
            {
                displayRoom.Start(system.Planets[system.MainPlanet]);
                systemImage.SetDesign(displayRoom.RenderedTexture);
            }
            else
            {
                // The cast picks the Texture overload of SetDesign and clears the picture for
                // unscanned systems.
                systemImage.SetDesign((Microsoft.DirectX.Direct3D.Texture)null);
            }
            this.acceptChangeSystemType = true;
        }
        #region Control Refs

        /// <summary>
        /// Fetches each control from the base window's controls by its layout name. Each cast
        /// throws if the layout gives that name another control type, so names and types here must
        /// match the layout file.
        /// </summary>
        private void ReadControls()
        {
            systemPanel = (GameUI.Image)controls["systemPanel"];
            systemName = (GameUI.TextBox)controls["systemName"];
            systemGoto = (GameUI.Button)controls["systemGoto"];
            frame = (GameUI.Frame)controls["Frame"];
            armiesMaximize = (GameUI.CheckBox)controls["armiesMaximize"];
            missilesMaximize = (GameUI.CheckBox)controls["missilesMaximize"];
            btnBatalions = (GameUI.Button)controls["btnBatalions"];
            btnAntishipWeapons = (GameUI.Button)controls["btnAntishipWeapons"];
            btnShields = (GameUI.Button)controls["btnShields"];
            armiesCount = (GameUI.Label)controls["armiesCount"];
            missilesCount = (GameUI.Label)controls["missilesCount"];
            shieldsCount = (GameUI.Label)controls["shieldsCount"];
            lblPlanetaryDefenseStrengthValue = (GameUI.Label)controls["lblPlanetaryDefenseStrengthValue"];
            imgPlanetaryDefense = (GameUI.Image)controls["imgPlanetaryDefense"];
            frame1 = (GameUI.Frame)controls["Frame1"];
            bar0 = (GameUI.LevelBar)controls["bar0"];
            bar1 = (GameUI.LevelBar)controls["bar1"];
            bar2 = (GameUI.LevelBar)controls["bar2"];
            bar3 = (GameUI.LevelBar)controls["bar3"];
            bar4 = (GameUI.LevelBar)controls["bar4"];
            priority = (GameUI.Label)controls["priority"];
            lblFoodInc = (GameUI.Label)controls["lblFoodInc"];
            lblMineralsInc = (GameUI.Label)controls["lblMineralsInc"];
            lblCreditsInc = (GameUI.Label)controls["lblCreditsInc"];
            picMiningIcon = (GameUI.Image)controls["picMiningIcon"];
            picFarmingIcon = (GameUI.Image)controls["picFarmingIcon"];
            picShipyardIcon = (GameUI.Image)controls["picShipyardIcon"];
            picTradeportsIcon = (GameUI.Image)controls["picTradeportsIcon"];
            picBiosphereIcon = (GameUI.Image)controls["picBiosphereIcon"];
            btnPriority = (GameUI.Button)controls["btnPriority"];
            imgFood = (GameUI.Image)controls["imgFood"];
            image1 = (GameUI.Image)controls["Image1"];
            imgMinerals = (GameUI.Image)controls["imgMinerals"];
            imgCredits = (GameUI.Image)controls["imgCredits"];
            systemInfoFrame = (GameUI.Frame)controls["SystemInfoFrame"];
            systemSize = (GameUI.LevelBar)controls["systemSize"];
            systemImage = (GameUI.Image)controls["systemImage"];
            imgTemperature = (GameUI.Image)controls["imgTemperature"];
            picTemperature = (GameUI.Image)controls["picTemperature"];
            picPopulation = (GameUI.Image)controls["picPopulation"];
            imgTempKnop = (GameUI.Image)controls["imgTempKnop"];
            lblSystemType = (GameUI.Label)controls["lblSystemType"];
            btnChangeSystemType = (GameUI.Button)controls["btnChangeSystemType"];
        }
        #endregion

        /// <summary>
        /// Passes frame timing to the display room that draws the planet in systemImage.
        /// </summary>
        public void Update(Pollux.MDXEngine.GameTime gameTime)
        {
            displayRoom.Update(gameTime);
        }

        /// <summary>
        /// Draws the display room with the given device.
        /// </summary>
        public void Render(Microsoft.DirectX.Direct3D.Device device)
        {
            displayRoom.Render(device);
        }

        /// <summary>
        /// Lets the display room create its device resources; unloading below releases them.
        /// </summary>
        public void LoadGraphicsContent(Microsoft.DirectX.Direct3D.Device device, bool loadAllContent)
        {
            displayRoom.LoadGraphicsContent(device, loadAllContent);
        }

        /// <summary>
        /// Passes the unload request to the display room.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            displayRoom.UnloadGraphicsContent(unloadAllContent);
        }

        /// <summary>
        /// Only the background image is moved to (x, y).
        /// </summary>
        private void PositionControls(float x, float y)
        {
            this.systemPanel.X = x;
            this.systemPanel.Y = y;
        }
		
		 /// <summary>
		 /// Fixed prefix "SystemPanel" for this window's gadget addresses.
		 /// </summary>
		 public override string GadgetAdressPrefix
        {
            get
            {
                return "SystemPanel";
            }
        }


    }
}
