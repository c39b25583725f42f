/*
 * Shows the player's non-empty fleets as rows in a list box, one row per fleet, with its name,
 * order, orbited system, ship count per hull class, troops, strength and hit-point percentage.
 * Each row is a clone of a template control that is filled with that fleet's values and tagged
 * with the fleet through Data. Filter checkboxes narrow which fleets appear, and the sort buttons
 * order them either by a fleet value or by how many ships of one hull class each fleet holds.
 * Selecting a row stores the fleet in selectedFleet and turns on the action buttons, which pass it
 * to the star map, fleet organization, build or ship-transfer windows. The constructor must run
 * ReadControls, then SetupEvents, then the language load, because each step uses fields or the
 * button list filled by the one before.
 */
using System;
using System.Collections.Generic;
using _GameUI = GameUI;
using ExcelLoader;
using LostEmpire.GameLogic;
using LostEmpire.Sound;
using LostEmpire.NewForms;
using LostEmpire.NewForms.NewStarMap;
using LostEmpire.GameLogic.Tutorials;

namespace LostEmpire.NewForms.FleetOverview
{
    class FleetOverviewWindow : Window
    {
        public override string GadgetAdressPrefix
        {
            get { return "FleetOverview"; }
        }

        /// <summary>
        /// The sort keys that are not hull classes; sorting by ship count of one class goes through
        /// the HullClasses overload of updateFleetList instead.
        /// </summary>
        enum Sorting { Name, Order, Orbits, Army, Strength, Hitpoints }

        /// <summary>
        /// DataSheet and LanguageSheet are taken from the sheet dictionary passed to the
        /// constructor; LanguageSheet is read on each language load.
        /// </summary>
        Sheet DataSheet, LanguageSheet;
        /// <summary>
        /// Shown in the system column for fleets whose AtPlanetarySystem is null; it is set by the
        /// language load, so it stays null until that has run.
        /// </summary>
        string lang_NoOrbitingSystem;

        /// <summary>
        /// Set only by lstFleetList_Changed; the goto, organization and build handlers act on it,
        /// while the split handler reads the list selection directly.
        /// </summary>
        Fleet selectedFleet = null;

        /// <summary>
        /// The eight per-class sort buttons in index order; the index doubles as the HullClasses
        /// value both in buttonSort_Released and in the language load, so their order must match
        /// the enum numbering.
        /// </summary>
        List<_GameUI.Button> classButtons = new List<_GameUI.Button>();

        #region Controls
        _GameUI.Panel fleetPanel;
        _GameUI.Frame frmFleetList;
        _GameUI.ListBox lstFleetList;
        _GameUI.Image frmFleetElement;
        _GameUI.Image imgFleet7;
        _GameUI.Image imgFleet6;
        _GameUI.Image imgFleet5;
        _GameUI.Image imgFleet4;
        _GameUI.Image imgFleet3;
        _GameUI.Image imgFleet2;
        _GameUI.Image imgFleet1;
        _GameUI.Image imgFleet0;
        _GameUI.Label lblName;
        _GameUI.Label lblOrder;
        _GameUI.Label lblSystem;
        _GameUI.Label lblFleet0;
        _GameUI.Label lblFleet1;
        _GameUI.Label lblFleet2;
        _GameUI.Label lblFleet3;
        _GameUI.Label lblFleet4;
        _GameUI.Label lblFleet5;
        _GameUI.Label lblFleet6;
        _GameUI.Label lblFleet7;
        _GameUI.Image imgArmy;
        _GameUI.Label lblOffence;
        _GameUI.Label lblHitpointsPercent;
        _GameUI.Label lblArmy;
        _GameUI.Button btnSortName;
        _GameUI.Button btnSortOrder;
        _GameUI.Button btnSortOrbits;
        _GameUI.Button btnSortShip0;
        _GameUI.Button btnSortShip1;
        _GameUI.Button btnSortShip2;
        _GameUI.Button btnSortShip3;
        _GameUI.Button btnSortShip4;
        _GameUI.Button btnSortShip5;
        _GameUI.Button btnSortShip6;
        _GameUI.Button btnSortShip7;
        _GameUI.Button btnSortArmy;
        _GameUI.Button btnSortStrength;
        _GameUI.Button btnSortHitpoints;
        _GameUI.Label pointerDestination;
        _GameUI.Frame frmFilter;
        _GameUI.CheckBox chkFilterOption0;
        _GameUI.Label lblFilterOption0;
        _GameUI.CheckBox chkFilterOption1;
        _GameUI.Label lblFilterOption1;
        _GameUI.Label lblFilterOption2;
        _GameUI.CheckBox chkFilterOption2;
        _GameUI.Label lblFilter;
        _GameUI.Button btnClose;
        _GameUI.Button btnGotoFleet;
        _GameUI.Button btnBuildToFleet;
        _GameUI.Button btnFleetOrganization;
        _GameUI.Label lblFleetOverview;
        _GameUI.Button btnSplitFleet;
        _GameUI.Button btnHelp;
        #endregion


        #region Construction
        public FleetOverviewWindow(Player player, _GameUI.Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            // ReadControls runs first because SetupEvents and the language load both use the
            // control fields it fills.
            ReadControls();
            SetupEvents();

            // Both sheet keys must be present in sheetData; a missing key makes the dictionary
            // lookup throw and the window is never built.
            DataSheet = sheetData["DATA_FLEETOVERVIEW"];
            LanguageSheet = sheetData["LANG_FLEETOVERVIEW"];

            // Called directly once here so that labels and lang_NoOrbitingSystem are set before
            // the first show; later language changes arrive through the loadLanguage event wired
            // in SetupEvents.
            FleetOrganizationWindow_loadLanguage( GameData.Language );

            // All filters start off, so the first refresh lists every non-empty fleet.
            chkFilterOption0.Checked = false;
            chkFilterOption1.Checked = false;
            chkFilterOption2.Checked = false;

            lstFleetList.ItemsShowed = 0;
            // The template row is detached from the window; UpdateWindow only clones it, and the
            // clones are what appear in the list.
            frmFleetElement.Remove();

            btnHelp.Released += new _GameUI.Gadget.Event(btnHelp_Released);
        }

        void btnHelp_Released(_GameUI.Gadget source, float x, float y)
        {
            GameData.tutorialManager.ShowHelp(TutorialWindows.fleetOverview);
        }

        private void ReadControls()
        {
            // Each control is looked up by its name in controls and cast to its expected gadget
            // type; the names must match the layout loaded by the base window.
            fleetPanel = (_GameUI.Panel)controls["FleetPanel"];
            frmFleetList = (_GameUI.Frame)controls["frmFleetList"];
            lstFleetList = (_GameUI.ListBox)controls["lstFleetList"];
            frmFleetElement = (_GameUI.Image)controls["frmFleetElement"];

            imgFleet7 = (_GameUI.Image)controls["imgFleet7"];
            imgFleet6 = (_GameUI.Image)controls["imgFleet6"];
            imgFleet5 = (_GameUI.Image)controls["imgFleet5"];
            imgFleet4 = (_GameUI.Image)controls["imgFleet4"];
            imgFleet3 = (_GameUI.Image)controls["imgFleet3"];
            imgFleet2 = (_GameUI.Image)controls["imgFleet2"];
            imgFleet1 = (_GameUI.Image)controls["imgFleet1"];
            imgFleet0 = (_GameUI.Image)controls["imgFleet0"];

            lblName = (_GameUI.Label)controls["lblName"];
            lblOrder = (_GameUI.Label)controls["lblOrder"];
            lblSystem = (_GameUI.Label)controls["lblSystem"];

            lblFleet0 = (_GameUI.Label)controls["lblFleet0"];
            lblFleet1 = (_GameUI.Label)controls["lblFleet1"];
            lblFleet2 = (_GameUI.Label)controls["lblFleet2"];
            lblFleet3 = (_GameUI.Label)controls["lblFleet3"];
            lblFleet4 = (_GameUI.Label)controls["lblFleet4"];
            lblFleet5 = (_GameUI.Label)controls["lblFleet5"];
            lblFleet6 = (_GameUI.Label)controls["lblFleet6"];
            lblFleet7 = (_GameUI.Label)controls["lblFleet7"];

            imgArmy = (_GameUI.Image)controls["imgArmy"];
            lblOffence = (_GameUI.Label)controls["lblOffence"];
            lblHitpointsPercent = (_GameUI.Label)controls["lblHitpointsPercent"];
            lblArmy = (_GameUI.Label)controls["lblArmy"];

            btnSortName = (_GameUI.Button)controls["btnSortName"];
            btnSortOrder = (_GameUI.Button)controls["btnSortOrder"];
            btnSortOrbits = (_GameUI.Button)controls["btnSortOrbits"];
            btnSortShip0 = (_GameUI.Button)controls["btnSortShip0"];
            btnSortShip1 = (_GameUI.Button)controls["btnSortShip1"];
            btnSortShip2 = (_GameUI.Button)controls["btnSortShip2"];
            btnSortShip3 = (_GameUI.Button)controls["btnSortShip3"];
            btnSortShip4 = (_GameUI.Button)controls["btnSortShip4"];
            btnSortShip5 = (_GameUI.Button)controls["btnSortShip5"];
            btnSortShip6 = (_GameUI.Button)controls["btnSortShip6"];
            btnSortShip7 = (_GameUI.Button)controls["btnSortShip7"];
            btnSortArmy = (_GameUI.Button)controls["btnSortArmy"];
            btnSortStrength = (_GameUI.Button)controls["btnSortStrength"];
            btnSortHitpoints = (_GameUI.Button)controls["btnSortHitpoints"];

            pointerDestination = (_GameUI.Label)controls["pointerDestination"];

            frmFilter = (_GameUI.Frame)controls["frmFilter"];
            chkFilterOption0 = (_GameUI.CheckBox)controls["chkFilterOption0"];
            lblFilterOption0 = (_GameUI.Label)controls["lblFilterOption0"];
            chkFilterOption1 = (_GameUI.CheckBox)controls["chkFilterOption1"];
            lblFilterOption1 = (_GameUI.Label)controls["lblFilterOption1"];
            lblFilterOption2 = (_GameUI.Label)controls["lblFilterOption2"];
            chkFilterOption2 = (_GameUI.CheckBox)controls["chkFilterOption2"];
            lblFilter = (_GameUI.Label)controls["lblFilter"];

            btnClose = (_GameUI.Button)controls["btnClose"];
            btnGotoFleet = (_GameUI.Button)controls["btnGotoFleet"];
            btnBuildToFleet = (_GameUI.Button)controls["btnBuildToFleet"];
            btnFleetOrganization = (_GameUI.Button)controls["btnFleetOrganization"];
            lblFleetOverview = (_GameUI.Label)controls["lblFleetOverview"];
            btnSplitFleet = (_GameUI.Button)controls["btnSplitFleet"];
            btnHelp = (_GameUI.Button)controls["btnHelp"];
        }

        private void SetupEvents()
        {
            // Only event wiring happens here; no list content is built until the window is shown.
            btnClose.Released += new _GameUI.Gadget.Event(btnClose_Click);

            chkFilterOption0.Changed += new _GameUI.Gadget.Event(chkFilterOption_Changed);
            chkFilterOption1.Changed += new _GameUI.Gadget.Event(chkFilterOption_Changed);
            chkFilterOption2.Changed += new _GameUI.Gadget.Event(chkFilterOption_Changed);

            lstFleetList.Changed += new _GameUI.Gadget.Event(lstFleetList_Changed);

            btnBuildToFleet.Released += new _GameUI.Gadget.Event(btnBuildToFleet_Click);
            btnFleetOrganization.Released += new _GameUI.Gadget.Event(btnFleetOrganization_Click);
            btnGotoFleet.Released += new _GameUI.Gadget.Event(btnGotoFleet_Click);
            btnSplitFleet.Released += new _GameUI.Gadget.Event(btnSplitFleet_Released);

            // Two WindowShown handlers are attached: one rebuilds the list, the other switches the
            // music.
            WindowShown += new Window.WindowEventWithSender(FleetOverviewWindow_WindowShown);

            loadLanguage += new Window.WindowEventString(FleetOrganizationWindow_loadLanguage);
            WindowShown += new Window.WindowEventWithSender(startAmbientSound);

            // The order of these Add calls fixes the button-to-hull-class mapping, index 0 for
            // btnSortShip0 through index 7 for btnSortShip7.
            classButtons.Add(btnSortShip0);
            classButtons.Add(btnSortShip1);
            classButtons.Add(btnSortShip2);
            classButtons.Add(btnSortShip3);
            classButtons.Add(btnSortShip4);
            classButtons.Add(btnSortShip5);
            classButtons.Add(btnSortShip6);
            classButtons.Add(btnSortShip7);

            // All fourteen sort buttons share one handler, which tells them apart by the source
            // gadget.
            foreach (var button in classButtons)
                button.Released += new _GameUI.Gadget.Event(buttonSort_Released);

            btnSortName.Released += new _GameUI.Gadget.Event(buttonSort_Released);
            btnSortOrder.Released += new _GameUI.Gadget.Event(buttonSort_Released);
            btnSortOrbits.Released += new _GameUI.Gadget.Event(buttonSort_Released);

            btnSortArmy.Released += new _GameUI.Gadget.Event(buttonSort_Released);
            btnSortStrength.Released += new _GameUI.Gadget.Event(buttonSort_Released);
            btnSortHitpoints.Released += new _GameUI.Gadget.Event(buttonSort_Released);
        }

        /// <summary>
        /// Splitting creates a fresh empty fleet near the selected one and then opens the
        /// ship-transfer window, where ships are moved between CurrentFleet and the new fleet.
        /// </summary>
        void btnSplitFleet_Released(_GameUI.Gadget source, float x, float y)
        {
            // With no row selected nothing happens, so no fleet is created.
            if (lstFleetList.SelectedItem == null)
            {
                return;
            }

            Fleet fleet = lstFleetList.SelectedItem.Data as Fleet;

            // CurrentFleet is set to the source fleet before the new fleet is created, so the
            // transfer window opened below has it available.
            modInitiate.CurrentFleet = fleet;

            Fleet newFleet = Fleet.CreateFleet(player.Index);

            // The new fleet is placed at the source fleet's position plus a small random offset
            // from Random.Next(10) on each axis.
            newFleet.X = fleet.X + modInitiate.Random.Next(10);
            newFleet.Y = fleet.Y + modInitiate.Random.Next(10);
            // The new fleet is handed on through the request_mergeFleets game event before the
            // transfer window opens.
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_mergeFleets, newFleet);

            OpenNewWindow(WindowTypes.transferShips, null);

        }

        /// <summary>
        /// Acts like a radio group: every sort button is untoggled, then only the pressed one is
        /// toggled on, and the list is rebuilt in that button's order.
        /// </summary>
        void buttonSort_Released(_GameUI.Gadget source, float x, float y)
        {
            foreach (var button in classButtons)
                button.Toggle = false;

            btnSortName.Toggle = false;
            btnSortOrbits.Toggle = false;
            btnSortOrder.Toggle = false;

            btnSortArmy.Toggle = false;
            btnSortStrength.Toggle = false;
            btnSortHitpoints.Toggle = false;
            (source as _GameUI.Button).Toggle = true;


            // The six named buttons map to Sorting values; any other source must be one of the
            // class buttons, whose index in classButtons is cast to HullClasses, e.g. btnSortShip2
            // at index 2 sorts by HullClasses value 2.
            if (source == btnSortName)
                updateFleetList(Sorting.Name);
            else if (source == btnSortOrder)
                updateFleetList(Sorting.Order);
            else if (source == btnSortOrbits)
                updateFleetList(Sorting.Orbits);
            else if (source == btnSortArmy)
                updateFleetList(Sorting.Army);
            else if (source == btnSortStrength)
                updateFleetList(Sorting.Strength);
            else if (source == btnSortHitpoints)
                updateFleetList(Sorting.Hitpoints);
            else
                updateFleetList((HullClasses)classButtons.IndexOf(source as _GameUI.Button));
        }

        /// <summary>
        /// Rebuilds the list from scratch: empty fleets and fleets rejected by the active filters
        /// are dropped, the rest are ordered by how many ships of sortHullClass each holds.
        /// </summary>
        private void updateFleetList(HullClasses sortHullClass)
        {
            lstFleetList.ClearItems();

            List<Fleet> fleets = new List<Fleet>();
            foreach (var fleet in player.OwnedFleets.Values)
                if (!fleet.IsEmpty)
                    if (isFleetShown(fleet))
                        fleets.Add(fleet);

            // SortHullClass compares in descending order, so fleets with the most ships of the
            // chosen class come first.
            fleets.Sort(new SortHullClass(sortHullClass));

            UpdateWindow(fleets);
        }

        /// <summary>
        /// Same collection and filtering as the HullClasses overload, but orders by one of the
        /// Sorting keys using the static comparison methods at the end of the class.
        /// </summary>
        private void updateFleetList(Sorting sorting)
        {
            lstFleetList.ClearItems();

            List<Fleet> fleets = new List<Fleet>();
            foreach (var fleet in player.OwnedFleets.Values)
                if (!fleet.IsEmpty)
                    if (isFleetShown(fleet))
                        fleets.Add(fleet);

            // Every Sorting value has a case here, so each call sorts before the rows are built.
            switch (sorting)
            {
                case Sorting.Name: fleets.Sort(SortName); break;
                case Sorting.Order: fleets.Sort(SortOrder); break;
                case Sorting.Orbits: fleets.Sort(SortLocation); break;

                case Sorting.Army: fleets.Sort(SortTroops); break;
                case Sorting.Strength: fleets.Sort(SortStrenth); break;
                case Sorting.Hitpoints: fleets.Sort(SortHitpoints); break;
            }

            UpdateWindow(fleets);
        }

        /// <summary>
        /// Each pass writes one fleet's values into the shared row controls, then clones the
        /// template and adds the clone, tagged with the fleet through Data, to the list.
        /// </summary>
        private void UpdateWindow(List<Fleet> fleets)
        {
            foreach (var fleet in fleets)
            {
                lblName.Text = fleet.Name;
                PlanetarySystem star = fleet.AtPlanetarySystem;

                if (star != null)
                    lblSystem.Text = star.Name;
                else
                    lblSystem.Text = lang_NoOrbitingSystem;

                // The eight class columns are filled in a fixed order, Scout in column 0 through
                // Starbase in column 7, which lines up with the class sort buttons.
                SetShipCount(fleet, lblFleet0, imgFleet0, HullClasses.Scout);
                SetShipCount(fleet, lblFleet1, imgFleet1, HullClasses.Patrol);
                SetShipCount(fleet, lblFleet2, imgFleet2, HullClasses.Frigate);
                SetShipCount(fleet, lblFleet3, imgFleet3, HullClasses.Destroyer);
                SetShipCount(fleet, lblFleet4, imgFleet4, HullClasses.Cruiser);
                SetShipCount(fleet, lblFleet5, imgFleet5, HullClasses.Battleship);
                SetShipCount(fleet, lblFleet6, imgFleet6, HullClasses.Colonyship);
                SetShipCount(fleet, lblFleet7, imgFleet7, HullClasses.Starbase);

                // A fleet without an army shows 0 troops.
                if (fleet.army != null)
                    lblArmy.Text = fleet.army.Size.ToString();
                else
                    lblArmy.Text = "0";

                lblOffence.Text = fleet.FleetStrength.ToString();

                int fleetHealth = fleet.FleetHealth();
                int fleetHullStrength = fleet.FleetHullStrength();

                // The ratio is truncated, not rounded: health 150 of hull strength 200 gives 0.75
                // and "75%", and 199 of 200 gives 99.5, shown as "99%". A hull strength of 0 shows
                // "0%" instead of dividing.
                if (fleetHullStrength > 0)
                    lblHitpointsPercent.Text = ((int)(((float)fleetHealth / (float)fleetHullStrength) * 100)).ToString() + "%";
                else
                    lblHitpointsPercent.Text = "0%";

                lblOrder.Text = LanguageData.getFleetOrderName(fleet.Order, GameData.Language);

                // The clone's Data holds the fleet, which lstFleetList_Changed,
                // btnSplitFleet_Released and the selection loop below read back from the selected
                // row.
                var s = frmFleetElement.Clone();
                s.Data = fleet;

                s.SetStateColors(new GameUI.Color(28, 32, 66, 255),
                    new GameUI.Color(53, 91, 120, 255),
                    new GameUI.Color(53, 91, 120, 255),
                    new GameUI.Color(0, 0, 0, 255));

                foreach (var child in s.Children)
                    child.Hollow = true;

                lstFleetList.AddItem(s);
            }

            // The action buttons are only enabled when the list has rows and some fleet is
            // current; otherwise all four are turned off, even if rows exist.
            if (lstFleetList.Items.Count > 0 && modInitiate.CurrentFleet != null )
            {
                btnFleetOrganization.Enabled = true;
                btnBuildToFleet.Enabled = true;
                btnGotoFleet.Enabled = true;
                btnSplitFleet.Enabled = true;

                // When the current fleet is this player's and the map selection is a fleet, the
                // row for that fleet is selected so the list matches the star map; the loop stops
                // at the first match, and if the fleet is not listed, for example because a filter
                // hides it, no row is selected here.
                if (modInitiate.CurrentFleet.Owner == player && NewStarMap.SelectManager.MapSelectionType == SelectionType.Fleet)
                {
                    if (modInitiate.CurrentFleet != null && modInitiate.CurrentFleet.Owner == player && NewStarMap.SelectManager.MapSelectionType == SelectionType.Fleet)
                    {
                        foreach (GameUI.Gadget theGadget in lstFleetList.Items)
                        {
                            if (theGadget.Data as Fleet == modInitiate.CurrentFleet)
                            {
                                lstFleetList.SelectedItem = theGadget;
                                break;
                            }
                        }
                    }
                    else
                    {
                        lstFleetList.SelectedIndex = -1;
                        return;
                    }
                }

            }

            else
            {
                btnFleetOrganization.Enabled = false;
                btnBuildToFleet.Enabled = false;
                btnGotoFleet.Enabled = false;
                btnSplitFleet.Enabled = false;
            }
        }

        /// <summary>
        /// A class with no ships hides both its count and its image; otherwise the image design
        /// name is built from the owner's race name followed by the hull class name, e.g. race text
        /// plus "Frigate".
        /// </summary>
        private void SetShipCount(Fleet fleet, _GameUI.Label text, _GameUI.Image classImage, HullClasses hullClass)
        {
            int classCount = getClassCount(fleet, hullClass);
            if (classCount > 0)
            {
                text.Text = getClassCount(fleet, hullClass).ToString();
                classImage.SetDesign(fleet.Owner.Race.ToString() + hullClass.ToString());
                classImage.Visible = true;
                text.Visible = true;
            }
            else
            {
                classImage.Visible = false;
                text.Visible = false;
            }
        }

        /// <summary>
        /// Counts the ships in the fleet whose hull design has the given class by walking every
        /// ship the fleet enumerates.
        /// </summary>
        private int getClassCount(Fleet fleet, HullClasses hullClass)
        {
            int count = 0;
            foreach (var ship in fleet)
            {
                if (ship.HullDesign.HullClass == hullClass)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Active filters are combined with AND: with en-route and has-troops both checked a fleet
        /// needs at least one waypoint and an army of size above 0. With nothing checked every
        /// fleet passes.
        /// </summary>
        private bool isFleetShown(Fleet fleet)
        {
            bool result = true;

            if (chkFilterOption0.Checked)
                result &= (fleet.WayPoints.Count > 0);

            // A fleet counts as needing repairs whenever its health differs from its full hull
            // strength.
            if (chkFilterOption1.Checked)
                result &= (fleet.FleetHealth() != fleet.FleetHullStrength());

            if (chkFilterOption2.Checked)
                result &= (fleet.army != null && fleet.army.Size > 0);

            return result;
        }

        PlanetarySystem findOrbitStar(Fleet fleet)
        {
            return fleet.AtPlanetarySystem;
        }

        #endregion


        #region WindowEvents
        /// <summary>
        /// Loads the language tables for the given language and fills every caption; the Headlines,
        /// Buttons, FilterOptions and Strings sections and each key read below must exist, or the
        /// lookup throws.
        /// </summary>
        void FleetOrganizationWindow_loadLanguage(string data)
        {
            Dictionary<string, SheetSectionLanguage> sectionLanguages = SheetSectionLanguage.LoadAllSectionsLanguage(LanguageSheet, data);

            Dictionary<string, string> section = sectionLanguages["Headlines"].LanguageList;
            lblFleetOverview.Text = section["windowTitle"];

            btnSortName.Text = section["Name"];
            btnSortOrder.Text = section["Order"];
            btnSortOrbits.Text = section["Orbits"];
            btnSortArmy.Text = section["Troops"];
            btnSortStrength.Text = section["Offence"];
            btnSortHitpoints.Text = section["Hitpoints"];
            lblFilter.Text = section["FilterOptions"];

            // Needs classButtons to be filled already, so SetupEvents must have run; the loop
            // index is cast to HullClasses for each short class name.
            for (int id = 0; id < 8; id++)
                classButtons[id].Text = LanguageData.getShortHullClassName(((HullClasses)id), GameData.Language);

            section = sectionLanguages["Buttons"].LanguageList;
            btnGotoFleet.Text = section["GotoFleet"];
            btnBuildToFleet.Text = section["BuildToFleet"];
            btnFleetOrganization.Text = section["FleetOrganization"];
            btnSplitFleet.Text = section["SplitFleet"];
            btnClose.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);

            section = sectionLanguages["FilterOptions"].LanguageList;
            lblFilterOption0.Text = section["EnRoute"];
            lblFilterOption1.Text = section["NeedRepairs"];
            lblFilterOption2.Text = section["HasTroops"];

            section = sectionLanguages["Strings"].LanguageList;
            lang_NoOrbitingSystem = section["NoOrbitingSystem"];
        }
        #endregion


        #region GadgetEvents

        void btnClose_Click(_GameUI.Gadget source, float x, float y)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Any filter change rebuilds the list sorted by name.
        /// </summary>
        void chkFilterOption_Changed(_GameUI.Gadget source, float x, float y)
        {
            updateFleetList(Sorting.Name);
        }

        /// <summary>
        /// Each time the window is shown the list is rebuilt by name, so fleet changes made while
        /// it was hidden appear.
        /// </summary>
        void FleetOverviewWindow_WindowShown(Window sender)
        {
            updateFleetList(Sorting.Name);
        }

        /// <summary>
        /// Keeps selectedFleet and the four action buttons in step with the list selection; a
        /// SelectedIndex of -1 means no row is selected.
        /// </summary>
        void lstFleetList_Changed(_GameUI.Gadget source, float x, float y)
        {
            if (lstFleetList.SelectedIndex > -1)
            {
                // selectedFleet keeps its last value when the selection is cleared; only the
                // buttons are disabled then.
                selectedFleet = lstFleetList.SelectedItem.Data as Fleet;
                btnFleetOrganization.Enabled = true;
                btnBuildToFleet.Enabled = true;
                btnGotoFleet.Enabled = true;
                btnSplitFleet.Enabled = true;
            }
            else
            {
                btnFleetOrganization.Enabled = false;
                btnBuildToFleet.Enabled = false;
                btnGotoFleet.Enabled = false;
                btnSplitFleet.Enabled = false;
            }
        }
        #endregion

        #region Ambient sounds

        void startAmbientSound(Window sender)
        {
            changeMusic(MusicType.fleetOrganization);
        }
        #endregion


        /// <summary>
        /// The window hides even when no fleet is selected; with a selection, that fleet becomes
        /// the current one, the map selection type is set to fleet and the star map is centred on
        /// the fleet's position.
        /// </summary>
        void btnGotoFleet_Click(_GameUI.Gadget source, float x, float y)
        {
            Visible = false;
            if (selectedFleet != null)
            {
                modInitiate.CurrentFleet = selectedFleet;
                SelectManager.MapSelectionType = SelectionType.Fleet;
                CenterStarMap(selectedFleet.X, selectedFleet.Y, true);
            }
        }

        /// <summary>
        /// The organization window is opened first and the fleet is then passed to it through the
        /// request_passDataToWindow event.
        /// </summary>
        void btnFleetOrganization_Click(_GameUI.Gadget source, float x, float y)
        {
            if (selectedFleet != null)
            {
                OpenNewWindow(WindowTypes.fleetOrganization, selectedFleet);
                GameData.gameEventsManager.RaiseEvent(
                    GameEvents.request_passDataToWindow,
                    new OpenWindowData(WindowTypes.fleetOrganization, selectedFleet));
            }
        }

        /// <summary>
        /// Opens the build window with selectedFleet as its argument; no check is made here, so it
        /// is whatever the list last selected.
        /// </summary>
        void btnBuildToFleet_Click(_GameUI.Gadget source, float x, float y)
        {
            OpenNewWindow(WindowTypes.build, selectedFleet);
        }

        #region Comparsion classes
        /// <summary>
        /// Orders fleets by how many ships of one hull class they hold, most first; with x holding
        /// 3 and y holding 5 the result is 2, so y sorts ahead of x.
        /// </summary>
        class SortHullClass : IComparer<Fleet>
        {
            HullClasses hullClass;

            public SortHullClass(HullClasses hullClass)
            {
                this.hullClass = hullClass;
            }

            #region IComparer<Fleet> Members
            public int Compare(Fleet x, Fleet y)
            {
                return y.ClassCount(hullClass) - x.ClassCount(hullClass);
            }
            #endregion
        }

        /// <summary>
        /// Alphabetical by fleet name using the string's default comparison.
        /// </summary>
        private static int SortName(Fleet a, Fleet b)
        {
            return a.Name.CompareTo(b.Name);
        }
        /// <summary>
        /// Ascending by the numeric value of the fleet's order.
        /// </summary>
        private static int SortOrder(Fleet a, Fleet b)
        {
            return (int)a.Order - (int)b.Order;
        }
        /// <summary>
        /// Fleets at the same system, or both with no system, compare equal; fleets with no system
        /// go last, the others are ordered by system name.
        /// </summary>
        private static int SortLocation(Fleet a, Fleet b)
        {
            PlanetarySystem starA = a.AtPlanetarySystem;
            PlanetarySystem starB = b.AtPlanetarySystem;

            if (starA == starB)
                return 0;

            if (starA == null)
                return 1;

            if (starB == null)
                return -1;

            return starA.Name.CompareTo(starB.Name);
        }
        /// <summary>
        /// Descending by army size, a missing army counting as 0: armies of 4 and 9 put the 9
        /// first.
        /// </summary>
        private static int SortTroops(Fleet a, Fleet b)
        {
            int troopsA = a.army != null ? a.army.Size : 0;
            int troopsB = b.army != null ? b.army.Size : 0;
            return troopsB - troopsA;
        }
        /// <summary>
        /// Descending by fleet strength, strongest first.
        /// </summary>
        private static int SortStrenth(Fleet a, Fleet b)
        {
            return b.FleetStrength - a.FleetStrength;
        }
        /// <summary>
        /// Ascending by health ratio, so the most damaged fleets come first: ratios 0.5 and 0.9 put
        /// the 0.5 fleet ahead.
        /// </summary>
        private static int SortHitpoints(Fleet a, Fleet b)
        {
            float ha = (float)a.FleetHealth() / (float)a.FleetHullStrength();
            float hb = (float)b.FleetHealth() / (float)b.FleetHullStrength();

            if (ha == hb)
                return 0;

            if (ha > hb)
                return 1;

            return -1;
        }
        #endregion
    }
}
