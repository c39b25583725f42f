/*
 * Shows the player's colonized systems as a sortable list of rows. Each row is cloned from a
 * hidden template gadget and filled with that system's economy bars, defense counts, build queue
 * head, temperature and priority. A sort button click, the window being shown, or a
 * request_passDataToWindow event all go through UpdateListBox, which rebuilds every row from
 * current data and selects the first one. Each row keeps its PlanetarySystem in Data, and the row
 * handlers find their system through the clicked child's Parent. They change defense targets,
 * shields, priority or terraforming and rewrite only the affected labels of that row. Language
 * strings must be loaded before any row is built, because the row tooltips read them.
 */
using System.Collections.Generic;
using GameUI;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Tutorials;
using ExcelLoader;
using LostEmpire.NewForms.NewStarMap;


namespace LostEmpire.NewForms.SystemOverview
{
    internal class SystemOverviewWindow : Window
    {
        /// <summary>
        /// Column to sort by, and also the index of its button in sortButtons. button_Released
        /// casts the clicked button's list index to this enum, and UpdateListBox indexes
        /// sortButtons by the enum value. So the order of the Add calls in setControls must match
        /// these numbers: btnSortTrade is added sixth, index 5, which is Sorting.Trade.
        /// </summary>
        private enum Sorting
        {
            Name = 0,
            Type = 1,
            Farms = 2,
            Mines = 3,
            Construction = 4,
            Trade = 5,
            BioSpheres = 6,
            Population = 7,
            ShipYard = 8,
            Troops = 9,
            Missiles = 10,
            Shield = 11,
            Defense = 12,
            Temperature = 13,
            Priority = 14,
            Terraform = 15
        }

        private Panel systemPanel;
        private Button closeButton;
        private Label headLine;
        private Label filterOptions;
        private Frame frame;
        private ListBox planetList;
        private Button btnSortName;
        private Button btnSortFarms;
        private Image lblHeadline_Food;
        private Button btnSortType;
        private Button btnSortMines;
        private Image lblHeadline_Mines;
        private Button btnSortConstruction;
        private Image lblHeadline_Construction;
        private Button btnSortBiospheres;
        private Image lblHeadline_Biospheres;
        private Button btnSortShipYard;
        private Button btnSortDefense;
        private Button btnSortTemp;
        private Button btnSortPriority;
        private Button btnSortTerraform;
        /// <summary>
        /// Template row. It stays hidden and CreatePlanetItem clones it once per system, so its
        /// children's Names are what each cloned child is matched against.
        /// </summary>
        private Image item;
        private Image planetIcon;
        /// <summary>
        /// Like most of the row-level controls in this list, used only through its Name to find the
        /// matching child inside each cloned row.
        /// </summary>
        private Label planetName;
        private Image planetTypeIcon;
        private Label planetTypeName;
        private Label btnBuildItem_Text;
        private Image btnBuildItem_Icon;
        private Label armiesCount;
        private Label missilesCount;
        private CheckBox armiesCheckBox;
        private CheckBox missilesCheckBox;
        private Label shieldCount;
        private Image planetTemperature;
        private Image planetTemperatureIndicator;
        private CheckBox terraform;
        private LevelBar bar0_Food;
        private LevelBar bar1_Minerals;
        private LevelBar bar2_Construction;
        private LevelBar bar3_Trade;
        private LevelBar bar4_BioSphere;
        private Button btnBuildTroop;
        private Button btnBuildMissiles;
        private Button btnBuildItem;
        private Button btnAddShield;
        private Image imgSystemType;
        private Button btnPriority;
        private Label lblDefenseStrength;
        private LevelBar bar5_Population;
        private Button btnSortPopulation;
        private Image lblHeadline_Population;
        private Button btnSortTrade;
        private Image lblHeadline_Trade;
        private Image imgDefenseStrength;
        private Image lblHeadline_PlanetTemperature;
        private Image lblHeadline_Terraforming;
        private Button btnSortTroops;
        private Image imgTroop;
        private Button btnSortMissiles;
        private Image imgMissiles;
        private Button btnSortShield;
        private Image imgShield;
        private Button btnGotoSystem;
        private Button btnHelp;
        /// <summary>
        /// Localization sheet taken from the sheet data passed to the constructor; setLanguage
        /// reads its Headlines and ToolTips sections.
        /// </summary>
        private Sheet languageSheet;

        /// <summary>
        /// Binds each field to the loaded control under the same key. A control of another type
        /// than the field makes its cast throw here, before any event is wired.
        /// </summary>
        private void ReadControls()
        {
            systemPanel = (Panel)controls["SystemPanel"];
            closeButton = (Button)controls["closeButton"];
            headLine = (Label)controls["headLine"];
            filterOptions = (Label)controls["filterOptions"];
            frame = (Frame)controls["Frame"];
            planetList = (ListBox)controls["planetList"];
            btnSortName = (Button)controls["btnSortName"];
            btnSortFarms = (Button)controls["btnSortFarms"];
            lblHeadline_Food = (Image)controls["lblHeadline_Food"];
            btnSortType = (Button)controls["btnSortType"];
            btnSortMines = (Button)controls["btnSortMines"];
            lblHeadline_Mines = (Image)controls["lblHeadline_Mines"];
            btnSortConstruction = (Button)controls["btnSortConstruction"];
            lblHeadline_Construction = (Image)controls["lblHeadline_Construction"];
            btnSortBiospheres = (Button)controls["btnSortBiospheres"];
            lblHeadline_Biospheres = (Image)controls["lblHeadline_Biospheres"];
            btnSortShipYard = (Button)controls["btnSortShipYard"];
            btnSortDefense = (Button)controls["btnSortDefense"];
            btnSortTemp = (Button)controls["btnSortTemp"];
            btnSortPriority = (Button)controls["btnSortPriority"];
            btnSortTerraform = (Button)controls["btnSortTerraform"];
            item = (Image)controls["item"];
            planetIcon = (Image)controls["planetIcon"];
            planetName = (Label)controls["planetName"];
            planetTypeIcon = (Image)controls["planetTypeIcon"];
            planetTypeName = (Label)controls["planetTypeName"];
            btnBuildItem_Text = (Label)controls["btnBuildItem_Text"];
            btnBuildItem_Icon = (Image)controls["btnBuildItem_Icon"];
            armiesCount = (Label)controls["armiesCount"];
            missilesCount = (Label)controls["missilesCount"];
            armiesCheckBox = (CheckBox)controls["armiesCheckBox"];
            missilesCheckBox = (CheckBox)controls["missilesCheckBox"];
            shieldCount = (Label)controls["shieldCount"];
            planetTemperature = (Image)controls["planetTemperature"];
            planetTemperatureIndicator = (Image)controls["planetTemperatureIndicator"];
            terraform = (CheckBox)controls["terraform"];
            bar0_Food = (LevelBar)controls["bar0_Food"];
            bar1_Minerals = (LevelBar)controls["bar1_Minerals"];
            bar2_Construction = (LevelBar)controls["bar2_Construction"];
            bar3_Trade = (LevelBar)controls["bar3_Trade"];
            bar4_BioSphere = (LevelBar)controls["bar4_BioSphere"];
            btnBuildTroop = (Button)controls["btnBuildTroop"];
            btnBuildMissiles = (Button)controls["btnBuildMissiles"];
            btnBuildItem = (Button)controls["btnBuildItem"];
            btnAddShield = (Button)controls["btnAddShield"];
            imgSystemType = (Image)controls["imgSystemType"];
            btnPriority = (Button)controls["btnPriority"];
            lblDefenseStrength = (Label)controls["lblDefenseStrength"];
            bar5_Population = (LevelBar)controls["bar5_Population"];
            btnSortPopulation = (Button)controls["btnSortPopulation"];
            lblHeadline_Population = (Image)controls["lblHeadline_Population"];
            btnSortTrade = (Button)controls["btnSortTrade"];
            lblHeadline_Trade = (Image)controls["lblHeadline_Trade"];
            imgDefenseStrength = (Image)controls["imgDefenseStrength"];
            lblHeadline_PlanetTemperature = (Image)controls["lblHeadline_PlanetTemperature"];
            lblHeadline_Terraforming = (Image)controls["lblHeadline_Terraforming"];
            btnSortTroops = (Button)controls["btnSortTroops"];
            imgTroop = (Image)controls["imgTroop"];
            btnSortMissiles = (Button)controls["btnSortMissiles"];
            imgMissiles = (Image)controls["imgMissiles"];
            btnSortShield = (Button)controls["btnSortShield"];
            imgShield = (Image)controls["imgShield"];
            btnGotoSystem = (Button)controls["btnGotoSystem"];
            btnHelp = (Button)controls["btnHelp"];
        }

        /// <summary>
        /// Temperature tooltip texts filled by setLanguage: index 0 is too hot, 1 is too cold and 2
        /// is habitable.
        /// </summary>
        string[] temperatureText;
        /// <summary>
        /// Sort buttons in Sorting enum order; the enum comment explains why that order matters.
        /// </summary>
        private List<Button> sortButtons = new List<Button>();
        /// <summary>
        /// Localized priority names in the order None, Low, Normal (shown with the sheet's "Medium"
        /// text), High. SetPriorityToolTip indexes into them.
        /// </summary>
        private string[] priorityLabels = new string[4];

        /// <summary>
        /// The sheet dictionary must contain "LANG_SYSTEMOVERVIEW", or the lookup below throws.
        /// </summary>
        public SystemOverviewWindow(Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            // Allocated before setLanguage, which writes the three temperature texts into it.
            temperatureText = new string[3];
            this.languageSheet = sheetData["LANG_SYSTEMOVERVIEW"];
            // Order matters here, because setControls and setLanguage both use fields that stay
            // null until ReadControls runs.
            ReadControls();
            setControls();
            setLanguage(GameData.Language);

            closeButton.Released += CloseClicked;
            btnGotoSystem.Released += btnGotoSystem_Released;
            // Lets other code open this window on a given system. The handler expects an
            // OpenWindowData whose optionalData is the system to select.
            GameData.gameEventsManager.Register(GameEvents.request_passDataToWindow, OpenWindowWithSystem);
            WindowShown += SystemOverviewWindow_WindowShown;
            WindowHidden += SystemOverviewWindow_WindowHidden;
            btnHelp.Released += btnHelp_Released;
        }

        void btnHelp_Released(Gadget source, float x, float y)
        {
            GameData.tutorialManager.ShowHelp(TutorialWindows.systemOverview);
        }

        /// <summary>
        /// Rebuilds the list sorted by name, then selects the row whose Data equals the passed
        /// system with ==. If no row matches, the first row selected by UpdateListBox stays
        /// selected.
        /// </summary>
        private void OpenWindowWithSystem(GameEvents gameEvent, object data)
        {
            // Any non-null payload that is not an OpenWindowData makes this cast throw.
            OpenWindowData openWindowData = (OpenWindowData)data;
            UpdateListBox(Sorting.Name);
            foreach (Gadget g in planetList.Items)
            {
                if (g.Data == openWindowData.optionalData)
                {
                    planetList.SelectedItem = g;
                    break;
                }
            }
        }

        /// <summary>
        /// Switches map selection to planetary systems, makes the selected row's system the current
        /// one and centers the star map on its X and Y. It relies on a row being selected;
        /// UpdateListBox disables this button whenever the list is empty.
        /// </summary>
        private void btnGotoSystem_Released(Gadget source, float x, float y)
        {
            SelectManager.MapSelectionType = SelectionType.PlanetarySystem;
            modInitiate.CurrentPlanetarySystem = planetList.SelectedItem.Data as PlanetarySystem;
            CenterStarMap(modInitiate.CurrentPlanetarySystem.X, modInitiate.CurrentPlanetarySystem.Y, true);
        }

        /// <summary>
        /// Registers the sort buttons in Sorting order and routes every one of them through the
        /// single button_Released handler.
        /// </summary>
        private void setControls()
        {
            planetList.ItemsShowed = 0;
            sortButtons.Add(btnSortName);
            sortButtons.Add(btnSortType);
            sortButtons.Add(btnSortFarms);
            sortButtons.Add(btnSortMines);
            sortButtons.Add(btnSortConstruction);
            sortButtons.Add(btnSortTrade);
            sortButtons.Add(btnSortBiospheres);
            sortButtons.Add(btnSortPopulation);
            sortButtons.Add(btnSortShipYard);
            sortButtons.Add(btnSortTroops);
            sortButtons.Add(btnSortMissiles);
            sortButtons.Add(btnSortShield);
            sortButtons.Add(btnSortDefense);
            sortButtons.Add(btnSortTemp);
            sortButtons.Add(btnSortPriority);
            sortButtons.Add(btnSortTerraform);
            foreach (Button button in sortButtons)
            {
                button.Released += button_Released;
            }
        }

        /// <summary>
        /// Turns the clicked button into its Sorting value by its position in sortButtons. For
        /// example, btnSortShield at index 11 gives Sorting.Shield.
        /// </summary>
        private void button_Released(Gadget source, float x, float y)
        {
            UpdateListBox((Sorting)sortButtons.IndexOf(source as Button));
        }

        /// <summary>
        /// Each time the window is shown, the rows are rebuilt from current system data and the
        /// sorting falls back to Name.
        /// </summary>
        void SystemOverviewWindow_WindowShown(Window sender)
        {
            UpdateListBox(Sorting.Name);
        }

        void SystemOverviewWindow_WindowHidden(Window sender)
        {
        }

        /// <summary>
        /// Rebuilds the whole list from scratch. It clears the rows and presses only the chosen
        /// sort button, then copies and sorts the player's colonized systems with the matching
        /// comparator. Finally it adds one cloned row per system and selects the first row.
        /// </summary>
        private void UpdateListBox(Sorting sorting)
        {
            planetList.ClearItems();
            // Every toggle is reset so only the active column appears pressed.
            foreach (Button button in sortButtons)
            {
                button.Toggle = false;
            }
            sortButtons[(int)sorting].Toggle = true;

            // Sorting works on this copy, so the player's ColonizedSystems collection is never
            // reordered.
            List<PlanetarySystem> planets = new List<PlanetarySystem>();
            foreach (PlanetarySystem system in player.ColonizedSystems.Values)
            {
                planets.Add(system);
            }
            // List.Sort is not stable, so rows that compare equal, such as two systems with the
            // same farm count, can come out in any order.
            switch (sorting)
            {
                case Sorting.Name:
                    planets.Sort(SortSystemName);
                    break;
                case Sorting.Type:
                    planets.Sort(SortSystemType);
                    break;
                case Sorting.Farms:
                    planets.Sort(SortSystemFarms);
                    break;
                case Sorting.Mines:
                    planets.Sort(SortSystemMines);
                    break;
                case Sorting.Construction:
                    planets.Sort(SortSystemConstruction);
                    break;
                case Sorting.Trade:
                    planets.Sort(SortSystemTradePorts);
                    break;
                case Sorting.BioSpheres:
                    planets.Sort(SortSystemBiospheres);
                    break;
                case Sorting.Population:
                    planets.Sort(SortSystemPopulation);
                    break;
                case Sorting.ShipYard:
                    planets.Sort(SortSystemShipYard);
                    break;
                case Sorting.Troops:
                    planets.Sort(SortSystemTroops);
                    break;
                case Sorting.Missiles:
                    planets.Sort(SortSystemMissiles);
                    break;
                case Sorting.Shield:
                    planets.Sort(SortSystemShield);
                    break;
                case Sorting.Defense:
                    planets.Sort(SortSystemDefense);
                    break;
                case Sorting.Temperature:
                    planets.Sort(SortSystemTemperature);
                    break;
                case Sorting.Priority:
                    planets.Sort(SortSystemPriority);
                    break;
                case Sorting.Terraform:
                    planets.Sort(SortSystemTerraforming);
                    break;
            }

            foreach (PlanetarySystem planet in planets)
            {
                planetList.AddItem(CreatePlanetItem(planet));
            }
            // With no colonized systems nothing can be selected, so the go-to button is disabled.
            // Otherwise selecting the first row gives btnGotoSystem_Released a SelectedItem to
            // read.
            if (planets.Count == 0)
            {
                btnGotoSystem.Enabled = false;
            }
            else
            {
                planetList.SelectedIndex = 0;
                btnGotoSystem.Enabled = true;
            }

        }

        /// <summary>
        /// Clones the template row, stores the system in the clone's Data and fills each child. A
        /// child is recognized by comparing its Name with the Name of the matching template
        /// control, and each branch casts the child to the type it expects. Handlers added here get
        /// the system back through the child's Parent.Data, except the terraform box, which uses
        /// its own Data.
        /// </summary>
        private Image CreatePlanetItem(PlanetarySystem planet)
        {
            // Keeps the template itself hidden; only the clone is made visible.
            item.Visible = false;
            Image gadget = item.Clone() as Image;
            gadget.Visible = true;
            gadget.Data = planet;
            gadget.SetStateColors(new Color(28, 32, 66, 255), new Color(53, 91, 120, 255), new Color(53, 91, 120, 255),
                new Color(0, 0, 0, 255));
            gadget.Hollow = false;
            gadget.Enabled = true;
            foreach (Gadget g in gadget.Children)
            {
                if (g.Name == planetName.Name)
                {
                    (g as Label).Text = planet.Name;
                }
                else if (g.Name == planetTypeName.Name)
                {
                    (g as Label).Text = LanguageData.getSystemType(planet.SystemType, GameData.Language);
                }
                else if (g.Name == imgSystemType.Name)
                {
                    (g as Image).SetDesign(GetSystemTypeDesignName(planet.SystemType));
                }
                else if (g.Name == bar0_Food.Name)
                {
                    // TopLevel comes from the galaxy-wide modInitiate value, MaxLevel from this
                    // system's own cap and Level from its current count. The tooltip shows current
                    // over cap, for example "3 / 5".
                    g.Enabled = true;
                    g.Hollow = false;
                    (g as LevelBar).TopLevel = modInitiate.MaxGalaxyFarms;
                    (g as LevelBar).MaxLevel = planet.MaxFarms();
                    (g as LevelBar).Level = planet.Farms;
                    (g as LevelBar).ToolTip = planet.Farms + " / " + planet.MaxFarms();
                }
                else if (g.Name == bar1_Minerals.Name)
                {
                    // Same three-level layout as the food bar, here for mines.
                    g.Enabled = true;
                    g.Hollow = false;
                    (g as LevelBar).TopLevel = modInitiate.MaxGalaxyMines;
                    (g as LevelBar).MaxLevel = planet.MaxMines();
                    (g as LevelBar).Level = planet.Mines;
                    (g as LevelBar).ToolTip = planet.Mines + " / " + planet.MaxMines();
                }
                else if (g.Name == bar2_Construction.Name)
                {
                    // Same layout again, here for space yards.
                    g.Enabled = true;
                    g.Hollow = false;
                    (g as LevelBar).TopLevel = modInitiate.MaxGalaxySpaceYards;
                    (g as LevelBar).MaxLevel = planet.MaxSpaceYards();
                    (g as LevelBar).Level = planet.SpaceYards;
                    (g as LevelBar).ToolTip = planet.SpaceYards + " / " + planet.MaxSpaceYards();
                }
                else if (g.Name == bar3_Trade.Name)
                {
                    // Same layout, here for trade ports.
                    g.Enabled = true;
                    g.Hollow = false;
                    (g as LevelBar).TopLevel = modInitiate.MaxGalaxyTradePorts;
                    (g as LevelBar).MaxLevel = planet.MaxTradePorts();
                    (g as LevelBar).Level = planet.TradePorts;
                    (g as LevelBar).ToolTip = planet.TradePorts + " / " + planet.MaxTradePorts();
                }
                else if (g.Name == bar4_BioSphere.Name)
                {
                    // Same layout, here for biospheres.
                    g.Enabled = true;
                    g.Hollow = false;
                    (g as LevelBar).TopLevel = modInitiate.MaxGalaxyBiospheres;
                    (g as LevelBar).MaxLevel = planet.MaxBiospheres();
                    (g as LevelBar).Level = planet.Biospheres;
                    (g as LevelBar).ToolTip = planet.Biospheres + " / " + planet.MaxBiospheres();
                }
                else if (g.Name == bar5_Population.Name)
                {
                    // Population bar; its MaxLevel depends on the player as well as the system.
                    g.Enabled = true;
                    g.Hollow = false;
                    (g as LevelBar).TopLevel = modInitiate.MaxPopulation;
                    (g as LevelBar).MaxLevel = planet.MaxTotalPopulation(player);
                    (g as LevelBar).Level = planet.TotalPopulation;
                    (g as LevelBar).ToolTip = planet.Population + " / " + planet.MaxTotalPopulation(player);
                }
                else if (g.Name == btnBuildItem.Name)
                {
                    // With something queued, the button shows a design named by the player's race
                    // followed by the first item's hull class name, and has no text. With an empty
                    // queue it shows the plain build design with a "+". Either way, a release
                    // opens the build window.
                    if (planet.BuildQueue.First != null)
                    {
                        HullClasses hullClass = planet.BuildQueue.First.HullDesign.HullClass;
                        g.SetDesign(player.Race + hullClass.ToString());
                        g.Released += buildItem_DblClick;
                        (g as Button).Text = "";
                    }
                    else
                    {
                        g.SetDesign("buildship_button");
                        (g as Button).Text = "+";
                        g.Released += buildItem_DblClick;
                    }
                }
                else if (g.Name == btnBuildItem_Text.Name)
                {
                    // Shows the first queued hull design's name, or clears the label when the
                    // queue is empty.
                    if (planet.BuildQueue.First != null)
                    {
                        (g as Label).Text = planet.BuildQueue.First.HullDesign.Name;
                    }
                    else
                    {
                        (g as Label).Text = "";
                    }
                }
                else if (g.Name == btnBuildItem_Icon.Name)
                {
                    // The build icon is visible only while something is queued.
                    if (planet.BuildQueue.First != null)
                    {
                        (g as Image).Visible = true;
                    }
                    else
                    {
                        (g as Image).Visible = false;
                    }
                }
                else if (g.Name == btnBuildTroop.Name)
                {
                    (g as Button).Click += Army_Released;
                    (g as Button).RightClick += Army_RightClick;
                    (g as Button).ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.BattalionCost) +
                        PlanetaryDefense.ArmyCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
                }
                else if (g.Name == armiesCount.Name)
                {
                    (g as Label).Text = planet.PlanetaryDefense.DefendingArmy.Size.ToString() + "/" +
                        planet.PlanetaryDefense.targetArmySize;
                }
                else if (g.Name == armiesCheckBox.Name)
                {
                    (g as CheckBox).Checked = planet.PlanetaryDefense.MaximizeArmy;
                    // Toggling the box writes MaximizeArmy on the row's system and refreshes that
                    // row's army label.
                    g.Changed += MaximizeArmy_Changed;
                    g.ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.MaximizeBattalions);
                }
                else if (g.Name == btnBuildMissiles.Name)
                {
                    // The missile button stays disabled until PlanetaryMissiles research has a
                    // level above zero, but its handlers are attached either way.
                    if (player.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryMissiles].Level == 0)
                    {
                        g.Enabled = false;
                    }
                    (g as Button).Released += Missiles_Released;
                    (g as Button).RightClick += Missiles_RightClick;
                    (g as Button).ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetaryMissileCost) +
                        PlanetaryDefense.PlanetMissileCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
                }
                else if (g.Name == missilesCount.Name)
                {
                    (g as Label).Text = planet.PlanetaryDefense.AntiShipWeapons.ToString() + "/" +
                        planet.PlanetaryDefense.TargetAntiShipWeapons;
                }
                else if (g.Name == missilesCheckBox.Name)
                {
                    (g as CheckBox).Checked = planet.PlanetaryDefense.MaximizeAntiShipWeapons;
                    // Same wiring as the army box, here for anti-ship weapons.
                    g.Changed += MaximizeMissiles_Changed;
                    g.ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.MaximizeMissiles);
                }
                else if (g.Name == btnAddShield.Name)
                {
                    // The shield button stays disabled until PlanetaryShield research is above
                    // level zero. Its tooltip shows the cost of the next shield layer, and
                    // shieldAdd_Released refreshes it after each successful build.
                    if (player.SciPlanetaryDefense[Sci_PlanetaryDefense.PlanetaryShield].Level == 0)
                    {
                        g.Enabled = false;
                    }
                    (g as Button).Released += shieldAdd_Released;
                    (g as Button).ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetShieldCost) +
                        planet.PlanetaryDefense.NextLayerPlanetaryShieldCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
                }
                else if (g.Name == shieldCount.Name)
                {
                    (g as Label).Text = planet.PlanetaryDefense.PlanetaryShieldStrength.ToString() + "/" +
                        planet.PlanetaryDefense.MaxPlanetaryShieldStrength.ToString();
                }
                else if (g.Name == lblDefenseStrength.Name)
                {
                    (g as Label).Text = planet.PlanetaryDefense.Strength().ToString();
                }
                else if (g.Name == btnPriority.Name)
                {
                    (g as Button).Released += Priority_Released;
                    (g as Button).SetDesign(GetPriorityDesign(planet.Priority));
                    // Uses the same tooltip helper that Priority_Released calls after a change.
                    SetPriorityToolTip(g, planet.Priority);
                }
                else if (g.Name == planetTemperatureIndicator.Name)
                {
                    // The race's full temperature range is mapped onto the background image's
                    // height, so a higher average temperature gives a smaller Y. For example, with
                    // height 100, MinTemp 0, MaxTemp 200 and an average of 50, Y = 100 -
                    // 100*50/200 = 75.
                    int totalTemp = RaceDescription.MaxTemp - RaceDescription.MinTemp;
                    Image indicator = g as Image;
                    Image backGround = null;
                    // Finds the temperature background among the same row's children. It must
                    // exist, or the Y calculation below throws.
                    foreach (Gadget gTemp in gadget.Children)
                    {
                        Image img = gTemp as Image;
                        if (img != null && img.Name == planetTemperature.Name)
                        {
                            backGround = img;
                        }
                    }
                    indicator.Y = backGround.Height - backGround.Height * (planet.AverageTemperature - RaceDescription.MinTemp) / (float)totalTemp;
                    backGround.Hollow = false;
                    backGround.Enabled = true;
                    // The indicator is red when too hot, blue when too cold and green otherwise.
                    // The too-hot tooltip appends how far the average temperature lies above the
                    // player's maximum tolerable temperature.
                    if (planet.IsSystemTooHot(player))
                    {
                        indicator.Color = new Color(255, 0, 0);
                        backGround.ToolTip = temperatureText[0] + " (" + (planet.AverageTemperature - player.MaxTollerableTemperature) + ")";
                    }
                    else if (planet.IsSystemTooCold(player))
                    {
                        indicator.Color = new Color(0, 0, 255);
                        backGround.ToolTip = temperatureText[1] + " (" + (planet.AverageTemperature - player.MaxTollerableTemperature) + ")";
                    }
                    else
                    {
                        indicator.Color = new Color(0, 255, 0);
                        backGround.ToolTip =
                            temperatureText[2];
                    }
                }
                else if (g.Name == terraform.Name)
                {
                    // The terraform box only works with Terraforming research above zero and on
                    // systems that are not Inhabitable(). Then it gets the system in its own Data,
                    // which terraform_changed reads, and shows the system's current flag.
                    // Otherwise it is disabled, and also unchecked when the research is absent.
                    if (player.SciSystems[Sci_Systems.Terraforming].Level > 0)
                    {
                        if (planet.Inhabitable())
                        {
                            g.Enabled = false;
                        }
                        else
                        {
                            g.Enabled = true;
                            g.Data = planet;
                            g.Changed += terraform_changed;
                            (g as CheckBox).Checked = planet.Terraforming;
                        }
                    }
                    else
                    {
                        (g as CheckBox).Checked = false;
                        g.Enabled = false;
                    }
                }
            }
            return gadget;
        }

        /// <summary>
        /// Copies the checkbox state into the system's Terraforming flag. Unlike the other row
        /// handlers, it finds the system through the checkbox's own Data, set in CreatePlanetItem.
        /// </summary>
        void terraform_changed(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Data as PlanetarySystem;
            CheckBox terraform = source as CheckBox;
            if (system != null && terraform != null)
            {
                system.Terraforming = terraform.Checked;
            }
        }

        /// <summary>
        /// Runs on release of a row's build button. It hides this window and opens the build window
        /// for that row's system; nothing happens if the parent row holds no system.
        /// </summary>
        private void buildItem_DblClick(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null)
            {
                Visible = false;
                OpenNewWindow(WindowTypes.build, system);
            }
        }

        /// <summary>
        /// Writes the maximize-missiles flag to the row's system and rewrites the missile label of
        /// the same row, found through GetControlInParent.
        /// </summary>
        private void MaximizeMissiles_Changed(Gadget source, float x, float y)
        {
            CheckBox sender = source as CheckBox;
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null)
            {
                system.PlanetaryDefense.MaximizeAntiShipWeapons = sender.Checked;
            }
            GetControlInParent<Label>(missilesCount.Name, source).Text = system.PlanetaryDefense.AntiShipWeapons.ToString() + "/" +
                        system.PlanetaryDefense.TargetAntiShipWeapons;
        }

        /// <summary>
        /// Same as the missile box, for the army flag and the army label.
        /// </summary>
        void MaximizeArmy_Changed(Gadget source, float x, float y)
        {
            CheckBox sender = source as CheckBox;
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null)
            {
                system.PlanetaryDefense.MaximizeArmy = sender.Checked;
            }
            GetControlInParent<Label>(armiesCount.Name, source).Text = system.PlanetaryDefense.DefendingArmy.Size.ToString() + "/" +
                        system.PlanetaryDefense.targetArmySize;
        }

        /// <summary>
        /// A right click lowers the missile target by one, never below zero, then rewrites the
        /// current/target label. For example, "2/3" becomes "2/2".
        /// </summary>
        void Missiles_RightClick(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null && system.PlanetaryDefense.TargetAntiShipWeapons > 0)
            {
                system.PlanetaryDefense.TargetAntiShipWeapons--;
            }
            GetControlInParent<Label>(missilesCount.Name, source).Text = system.PlanetaryDefense.AntiShipWeapons.ToString() + "/" +
                        system.PlanetaryDefense.TargetAntiShipWeapons;
        }

        /// <summary>
        /// A left release raises the missile target by one, up to MaxAntiShipWeapons. At the cap it
        /// only rewrites the label.
        /// </summary>
        void Missiles_Released(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null && system.PlanetaryDefense.TargetAntiShipWeapons < system.PlanetaryDefense.MaxAntiShipWeapons)
            {
                system.PlanetaryDefense.TargetAntiShipWeapons++;
            }
            GetControlInParent<Label>(missilesCount.Name, source).Text = system.PlanetaryDefense.AntiShipWeapons.ToString() + "/" +
                        system.PlanetaryDefense.TargetAntiShipWeapons;
        }

        /// <summary>
        /// A click raises targetArmySize by one, up to MaxArmies. The label shows current army size
        /// over target, so "4/5" becomes "4/6".
        /// </summary>
        void Army_Released(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null && system.PlanetaryDefense.targetArmySize < system.PlanetaryDefense.MaxArmies)
            {
                system.PlanetaryDefense.targetArmySize++;
            }
            GetControlInParent<Label>(armiesCount.Name, source).Text = system.PlanetaryDefense.DefendingArmy.Size.ToString() + "/" +
                        system.PlanetaryDefense.targetArmySize;
        }

        /// <summary>
        /// A right click lowers the army target by one, never below zero, and rewrites the label.
        /// </summary>
        void Army_RightClick(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null && system.PlanetaryDefense.targetArmySize > 0)
            {
                system.PlanetaryDefense.targetArmySize--;
            }
            GetControlInParent<Label>(armiesCount.Name, source).Text = system.PlanetaryDefense.DefendingArmy.Size.ToString() + "/" +
                        system.PlanetaryDefense.targetArmySize;
        }

        /// <summary>
        /// Asks the planetary defense to build a shield generator. Only when that call reports
        /// success does it refresh this row's shield label and the add button's next-layer cost
        /// tooltip, so a failed build leaves the row as it was.
        /// </summary>
        private void shieldAdd_Released(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            if (system != null)
            {
                bool shieldAdded = system.PlanetaryDefense.BuildPlanetaryShieldGenerator();
                if (shieldAdded)
                {
                    Label lbl = GetControlInParent<Label>(shieldCount.Name, source);
                    int currentShieldStrength = system.PlanetaryDefense.PlanetaryShieldStrength;
                    lbl.Text = currentShieldStrength.ToString() + "/" + system.PlanetaryDefense.MaxPlanetaryShieldStrength;
                    Button shieldAdd = GetControlInParent<Button>(btnAddShield.Name, source);
                    shieldAdd.ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetShieldCost) +
                        system.PlanetaryDefense.NextLayerPlanetaryShieldCost + " " + LanguageData.GetResourceName(LanguageData.Resources.Mineral);
                }
            }
        }

        /// <summary>
        /// Steps the row's system to its next priority and updates the button's design and tooltip
        /// to match. It then raises System_ChangedData with the system, so listeners of that event
        /// see the change.
        /// </summary>
        private void Priority_Released(Gadget source, float x, float y)
        {
            PlanetarySystem system = source.Parent.Data as PlanetarySystem;
            system.IncreasePriority();

            (source as Button).SetDesign(GetPriorityDesign(system.Priority));
            SetPriorityToolTip(source, system.Priority);
            GameData.gameEventsManager.RaiseEvent(GameEvents.System_ChangedData, system);
        }

        /// <summary>
        /// Only hides the window; the rows are rebuilt the next time it is shown.
        /// </summary>
        private void CloseClicked(Gadget source, float x, float y)
        {
            Visible = false;
        }

        public override string GadgetAdressPrefix
        {
            get
            {
                return "SystemOverview";
            }
        }

        /// <summary>
        /// Maps a system type to its icon design. Any type not listed throws, so every SystemTypes
        /// value that a colonized system can have needs a case here before its row can be built.
        /// </summary>
        private string GetSystemTypeDesignName(SystemTypes systemType)
        {
            switch (systemType)
            {
                case SystemTypes.Outpost:
                    return "icon_outpostplanet";
                case SystemTypes.Aggriculture:
                    return "icon_farmingplanet";
                case SystemTypes.Mining:
                    return "icon_miningplanet";
                case SystemTypes.Construction:
                    return "icon_shipyardplanet";
                case SystemTypes.Fortress:
                    return "icon_fortressplanet";
                case SystemTypes.Trade:
                    return "icon_tradeplanet";
                case SystemTypes.Metropolis:
                    return "icon_metropolisplanet";
                case SystemTypes.Capital:
                    return "icon_capitolplanet";
                case SystemTypes.SecondCapital:
                    return "icon_secondcapitolplanet";
                default:
                    throw new System.Exception("Error");
            }
        }

        /// <summary>
        /// Maps a priority to its button design; Normal uses the medium design, and unlisted values
        /// throw.
        /// </summary>
        private string GetPriorityDesign(SystemPriorities priority)
        {
            switch (priority)
            {
                case SystemPriorities.None:
                    return "prioritybutton_none";
                case SystemPriorities.Low:
                    return "prioritybutton_low";
                case SystemPriorities.Normal:
                    return "prioritybutton_medium";
                case SystemPriorities.High:
                    return "prioritybutton_high";
                default:
                    throw new System.Exception("Error");
            }
        }

        /// <summary>
        /// The tooltip is the localized "Priority:" text, a space and the priority's label. An
        /// unlisted priority leaves the tooltip unchanged.
        /// </summary>
        private void SetPriorityToolTip(Gadget gadget, SystemPriorities priority)
        {
            switch (priority)
            {
                case SystemPriorities.None:
                    gadget.ToolTip = priortyToolTip + " " + priorityLabels[0];
                    break;
                case SystemPriorities.Low:
                    gadget.ToolTip = priortyToolTip + " " + priorityLabels[1];
                    break;
                case SystemPriorities.Normal:
                    gadget.ToolTip = priortyToolTip + " " + priorityLabels[2];
                    break;
                case SystemPriorities.High:
                    gadget.ToolTip = priortyToolTip + " " + priorityLabels[3];
                    break;
            }
        }

        /// <summary>
        /// Localized prefix for priority tooltips, set by setLanguage.
        /// </summary>
        string priortyToolTip;

        /// <summary>
        /// Loads the sheet's sections for the given language. It fills button texts from Headlines,
        /// and tooltips, temperature texts and priority names from ToolTips. Any absent section or
        /// key throws from the dictionary lookups.
        /// </summary>
        void setLanguage(string language)
        {
            Dictionary<string, SheetSectionLanguage> sectionCollection = SheetSectionLanguage.LoadAllSectionsLanguage(this.languageSheet, language);
            Dictionary<string, string> labelDictionary;
            labelDictionary = sectionCollection["Headlines"].LanguageList;
            btnSortName.Text = labelDictionary["Name"];
            btnSortType.Text = labelDictionary["Type"];
            btnSortShipYard.Text = labelDictionary["BuildShip"];
            btnGotoSystem.Text = labelDictionary["GoToSystem"];
            headLine.Text = labelDictionary["SystemOverview"];
            btnSortPriority.Text = labelDictionary["Priority"];
            // The Close and Help texts come from the shared common button names, not from this
            // sheet.
            closeButton.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);
            labelDictionary = sectionCollection["ToolTips"].LanguageList;
            btnSortFarms.ToolTip = labelDictionary["Food"];
            btnSortMines.ToolTip = labelDictionary["Minerals"];
            btnSortConstruction.ToolTip = labelDictionary["Construction"];
            btnSortTrade.ToolTip = labelDictionary["Trade"];
            btnSortBiospheres.ToolTip = labelDictionary["BioSphere"];
            btnSortTemp.ToolTip = labelDictionary["Temperature"];
            btnSortTerraform.ToolTip = labelDictionary["Terraforming"];
            temperatureText[0] = labelDictionary["tooHot"];
            temperatureText[1] = labelDictionary["tooCold"];
            temperatureText[2] = labelDictionary["inhabitable"];
            // The sheet key includes the colon.
            priortyToolTip = labelDictionary["Priority:"];
            priorityLabels[0] = labelDictionary["None"];
            priorityLabels[1] = labelDictionary["Low"];
            priorityLabels[2] = labelDictionary["Medium"];
            priorityLabels[3] = labelDictionary["High"];
            // The defense tooltip comes from the shared planetary defense texts.
            btnSortDefense.ToolTip = LanguageData.GetPlanetaryDefenseMouseOvers(LanguageData.PlanetaryDefenseMouseOver.PlanetaryDefenseStrength);
        }

        /// <summary>
        /// Ascending by name, using string CompareTo, which is culture-sensitive.
        /// </summary>
        public static int SortSystemName(PlanetarySystem a, PlanetarySystem b)
        {
            return a.Name.CompareTo(b.Name);
        }

        /// <summary>
        /// This and the numeric comparators below return b minus a, so larger values come first;
        /// here that means descending SystemType enum value. For example, with farms 3 and 7,
        /// SortSystemFarms(a=3, b=7) returns 4, so the 7-farm system sorts ahead.
        /// </summary>
        public static int SortSystemType(PlanetarySystem a, PlanetarySystem b)
        {
            return (int)b.SystemType - (int)a.SystemType;
        }

        public static int SortSystemFarms(PlanetarySystem a, PlanetarySystem b)
        {
            return (b.Farms - a.Farms);
        }

        public static int SortSystemMines(PlanetarySystem a, PlanetarySystem b)
        {
            return b.Mines - a.Mines;
        }

        public static int SortSystemConstruction(PlanetarySystem a, PlanetarySystem b)
        {
            return b.SpaceYards - a.SpaceYards;
        }

        public static int SortSystemTradePorts(PlanetarySystem a, PlanetarySystem b)
        {
            return b.TradePorts - a.TradePorts;

        }
        public static int SortSystemBiospheres(PlanetarySystem a, PlanetarySystem b)
        {
            return b.Biospheres - a.Biospheres;
        }

        /// <summary>
        /// Sorts by TotalPopulation, the same value the population bar uses as its level.
        /// </summary>
        public static int SortSystemPopulation(PlanetarySystem a, PlanetarySystem b)
        {
            return b.TotalPopulation - a.TotalPopulation;
        }

        /// <summary>
        /// Systems with something queued come first, ordered by descending hull class value of
        /// their first queued item. Systems with empty queues go last and compare equal to each
        /// other.
        /// </summary>
        public static int SortSystemShipYard(PlanetarySystem a, PlanetarySystem b)
        {
            if (a.BuildQueue.First == null && b.BuildQueue.First == null)
            {
                return 0;
            }
            if (a.BuildQueue.First == null)
            {
                return 1;
            }
            if (b.BuildQueue.First == null)
            {
                return -1;
            }
            return (int)b.BuildQueue.First.HullDesign.HullClass - (int)a.BuildQueue.First.HullDesign.HullClass;
        }

        /// <summary>
        /// Descending by current army size, not by the target size.
        /// </summary>
        public static int SortSystemTroops(PlanetarySystem a, PlanetarySystem b)
        {
            return b.PlanetaryDefense.DefendingArmy.Size - a.PlanetaryDefense.DefendingArmy.Size;
        }

        /// <summary>
        /// Descending by current anti-ship weapon count, not the target.
        /// </summary>
        public static int SortSystemMissiles(PlanetarySystem a, PlanetarySystem b)
        {
            return b.PlanetaryDefense.AntiShipWeapons - a.PlanetaryDefense.AntiShipWeapons;
        }

        /// <summary>
        /// Descending by current shield strength.
        /// </summary>
        public static int SortSystemShield(PlanetarySystem a, PlanetarySystem b)
        {
            return b.PlanetaryDefense.PlanetaryShieldStrength - a.PlanetaryDefense.PlanetaryShieldStrength;
        }

        /// <summary>
        /// Descending by defense Strength(), which is called for both systems on every comparison.
        /// </summary>
        public static int SortSystemDefense(PlanetarySystem a, PlanetarySystem b)
        {
            return b.PlanetaryDefense.Strength() - a.PlanetaryDefense.Strength();
        }

        /// <summary>
        /// Inhabitable systems come first and compare equal to each other. The rest sort by
        /// descending excess of average temperature over their owner's maximum tolerable
        /// temperature, so an excess of 30 comes before 10. The difference is cast to int, so a
        /// fractional difference below one compares as equal.
        /// </summary>
        public static int SortSystemTemperature(PlanetarySystem a, PlanetarySystem b)
        {
            if (a.Inhabitable() && b.Inhabitable())
            {
                return 0;
            }
            if (a.Inhabitable())
            {
                return -1;
            }
            if (b.Inhabitable())
            {
                return 1;
            }
            return (int)((b.AverageTemperature - b.Owner.MaxTollerableTemperature) - (a.AverageTemperature - a.Owner.MaxTollerableTemperature));
        }

        /// <summary>
        /// Descending by priority enum value.
        /// </summary>
        public static int SortSystemPriority(PlanetarySystem a, PlanetarySystem b)
        {
            return (int)b.Priority - (int)a.Priority;
        }

        /// <summary>
        /// Systems with terraforming switched on come first; equal flags return 0.
        /// </summary>
        public static int SortSystemTerraforming(PlanetarySystem a, PlanetarySystem b)
        {
            if (b.Terraforming == a.Terraforming)
            {
                return 0;
            }
            if (b.Terraforming == true)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
    }
}
