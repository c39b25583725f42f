/*
 * Shows one fleet's tactics. The constructor reads the controls, wires their events, fills the
 * texts and builds a planet view sized to imgSystem. Three fields hold the state that every
 * handler shares: fleet, hullClassFilter and currentSort. WindowShown and newDataReceived both
 * pass a fleet to ShowFleet, which resets the filter, sets up the system view and the buttons,
 * then calls UpdateFleetInfo. That call rebuilds the toggles, the figures and the ship rows; every
 * button handler changes the state and ends by calling it. The owner must forward Update, Render
 * and the graphics load and unload calls so the system view can draw.
 */
using System.Collections.Generic;
using ExcelLoader;
using GameUI;
using Microsoft.DirectX.Direct3D;
using Pollux.MDXEngine;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Tutorials;
using LostEmpire.Sound;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.GalaxyRendering;
using LostEmpire.NewForms.TransferWindow;

namespace LostEmpire.NewForms.FleetOrganization
{
    /// <summary>
    /// The fleet's tactics: its data and the system it orbits, its ships by hull class, and the
    /// battle role of each ship. A role button gives its role to the selected ship, or, with no
    /// ship selected, to every ship listed (one hull class or the entire fleet). Split opens the
    /// transfer window with a new fleet, as the fleet overview does; the overview button goes
    /// back to the fleet overview. Opened from the fleet overview and the fleet panel, which pass
    /// the fleet.
    /// </summary>
    class FleetOrganizationWindow : Window
    {
        public override string GadgetAdressPrefix
        {
            get { return "FleetOrganization"; }
        }

        /// <summary>
        /// The roles a player can give, in the order of the role buttons Image0 to Image8 (Custom
        /// has no battle behaviour).
        /// </summary>
        private const int roleCount = 9;

        #region Controls
        Image tacticsPanel;
        Label lblFleetOrganization;
        GameUI.Frame frameFleet;
        Label lblFleetData;
        Image imgSystem;
        Label lblSystem;
        Label lblOffensiveStrength;
        Label lblOffensiveStrengthValue;
        Label lblDefensiveStrength;
        Label lblDefensiveStrengthValue;
        Label lblElectronicStrength;
        Label lblElectronicStrengthValue;
        Label lblSpeed;
        Label lblSpeedValue;
        Label lblRange;
        Label lblRangeValue;
        Label lblTroops;
        Label lblTroopsValue;
        GameUI.Frame pnlBuildQueue;
        Button btnEntireFleet;
        GameUI.Frame frameAllShips;
        Button btnSortHullDesign;
        Button btnSortHullClass;
        Button btnSortRole;
        Button btnSortHealth;
        ListBox lstShips;
        Image imgShipElement;
        Label lblHullDesignElem;
        Label lblHullClassElem;
        Label lblRoleElem;
        Label lblHitpointsElem;
        GameUI.Frame fameRoles;
        Label lblRoles;
        Image imgContainer;
        Button btnSplitFleet;
        Button btnFleetOrganization;
        Button btnHelp;
        Button btnClose;
        #endregion

        /// <summary>
        /// Eight hull class buttons, read from btnShipClass0 to btnShipClass7. A button's index in
        /// this list is the HullClasses value it filters, so the list order must match the enum.
        /// </summary>
        private List<Button> shipClassButtons = new List<Button>();
        /// <summary>
        /// Filled in SetupEvents. The index of each button is its TransferShipsWindow.Sorting
        /// value, which both btnSort_Released and UpdateFleetInfo rely on.
        /// </summary>
        private List<Button> sortButtons = new List<Button>();
        /// <summary>
        /// A role image's index is the Role it gives. roleLabels uses the same indexes.
        /// </summary>
        private List<Image> roleImages = new List<Image>();
        private List<Label> roleLabels = new List<Label>();

        /// <summary>
        /// Both language sheets are kept so the loadLanguage event can fill the texts again when
        /// the language changes.
        /// </summary>
        private Sheet overviewLanguageSheet;
        private Sheet transferLanguageSheet;
        /// <summary>
        /// Kept from the last language load for ShowFleet to use when the fleet orbits no system.
        /// </summary>
        private string lang_NoOrbitingSystem;

        /// <summary>
        /// Renders the main planet of the fleet's system into a texture that is shown in imgSystem.
        /// </summary>
        private PlanetDisplayRoom pDisplayRoom;

        /// <summary>
        /// Null when there is no fleet to show. The handlers that use it return early or leave the
        /// figures blank in that case.
        /// </summary>
        private Fleet fleet;
        /// <summary>
        /// -1 lists the entire fleet; 0 or more is a HullClasses value and the index of its button.
        /// </summary>
        private HullClasses hullClassFilter = (HullClasses)(-1);
        /// <summary>
        /// Not reset by ShowFleet, so the chosen sorting stays in place when another fleet is
        /// shown.
        /// </summary>
        private TransferShipsWindow.Sorting currentSort = TransferShipsWindow.Sorting.HullDesign;

        public FleetOrganizationWindow(Player player, Gui gui, string fileMenu, Dictionary<string, Sheet> sheetData, InstancedPlanetRenderer planetRenderer, AtmosphereRenderer atmosphereRenderer)
            : base(player, gui, fileMenu)
        {
            // Must run first, because SetupEvents and the language load use the fields it fills.
            ReadControls();
            SetupEvents();

            overviewLanguageSheet = sheetData["LANG_FLEETOVERVIEW"];
            transferLanguageSheet = sheetData["LANG_FleetTransfer"];
            // Fills the texts once for the current language; later changes come through the
            // loadLanguage event.
            FleetOrganizationWindow_loadLanguage(GameData.Language);

            // The row template is taken out of the window; rows are clones of it.
            imgShipElement.Remove();
            lstShips.ItemsShowed = 0;

            // Sized in screen pixels, as the build window's system view.
            pDisplayRoom = new PlanetDisplayRoom(planetRenderer, atmosphereRenderer, (int)(imgSystem.Width * gui.InputScales[0]), (int)(imgSystem.Height * gui.InputScales[1]));
        }

        private void ReadControls()
        {
            tacticsPanel = (Image)controls["TacticsPanel"];
            lblFleetOrganization = (Label)controls["lblFleetOrganization"];
            frameFleet = (GameUI.Frame)controls["frameFleet"];
            lblFleetData = (Label)controls["lblFleetData"];
            imgSystem = (Image)controls["imgSystem"];
            lblSystem = (Label)controls["lblSystem"];
            lblOffensiveStrength = (Label)controls["lblOffensiveStrength"];
            lblOffensiveStrengthValue = (Label)controls["lblOffensiveStrengthValue"];
            lblDefensiveStrength = (Label)controls["lblDefensiveStrength"];
            lblDefensiveStrengthValue = (Label)controls["lblDefensiveStrengthValue"];
            lblElectronicStrength = (Label)controls["lblElectronicStrength"];
            lblElectronicStrengthValue = (Label)controls["lblElectronicStrengthValue"];
            lblSpeed = (Label)controls["lblSpeed"];
            lblSpeedValue = (Label)controls["lblSpeedValue"];
            lblRange = (Label)controls["lblRange"];
            lblRangeValue = (Label)controls["lblRangeValue"];
            lblTroops = (Label)controls["lblTroops"];
            lblTroopsValue = (Label)controls["lblTroopsValue"];
            pnlBuildQueue = (GameUI.Frame)controls["pnlBuildQueue"];
            btnEntireFleet = (Button)controls["btnEntireFleet"];
            // The loop index becomes the hull class: for example btnShipClass3 filters HullClasses
            // value 3.
            for (int index = 0; index < 8; index++)
            {
                shipClassButtons.Add((Button)controls["btnShipClass" + index]);
            }
            frameAllShips = (GameUI.Frame)controls["frameAllShips"];
            btnSortHullDesign = (Button)controls["btnSortHullDesign"];
            btnSortHullClass = (Button)controls["btnSortHullClass"];
            btnSortRole = (Button)controls["btnSortRole"];
            btnSortHealth = (Button)controls["btnSortHealth"];
            lstShips = (ListBox)controls["lstShips"];
            imgShipElement = (Image)controls["imgShipElement"];
            lblHullDesignElem = (Label)controls["lblHullDesignElem"];
            lblHullClassElem = (Label)controls["lblHullClassElem"];
            lblRoleElem = (Label)controls["lblRoleElem"];
            lblHitpointsElem = (Label)controls["lblHitpointsElem"];
            fameRoles = (GameUI.Frame)controls["fameRoles"];
            lblRoles = (Label)controls["lblRoles"];
            imgContainer = (Image)controls["imgContainer"];
            // The role controls are paired by index: Image0 with lblRole0, up to Image8 with
            // lblRole8.
            for (int index = 0; index < roleCount; index++)
            {
                roleImages.Add((Image)controls["Image" + index]);
                roleLabels.Add((Label)controls["lblRole" + index]);
            }
            btnSplitFleet = (Button)controls["btnSplitFleet"];
            btnFleetOrganization = (Button)controls["btnFleetOrganization"];
            btnHelp = (Button)controls["btnHelp"];
            btnClose = (Button)controls["btnClose"];
        }

        /// <summary>
        /// The sort buttons go in the order of TransferShipsWindow.Sorting, whose value is the
        /// button's index.
        /// </summary>
        private void SetupEvents()
        {
            btnEntireFleet.Released += new Gadget.Event(btnEntireFleet_Released);
            foreach (Button button in shipClassButtons)
            {
                button.Released += new Gadget.Event(btnShipClass_Released);
            }

            // The order of these adds is the order of TransferShipsWindow.Sorting. Reordering them
            // would make a sort button pick the wrong sorting and would toggle the wrong button.
            sortButtons.Add(btnSortHullDesign);
            sortButtons.Add(btnSortHullClass);
            sortButtons.Add(btnSortRole);
            sortButtons.Add(btnSortHealth);
            foreach (Button button in sortButtons)
            {
                button.Released += new Gadget.Event(btnSort_Released);
            }

            // Images load hollow and disabled; the role images are clicked.
            foreach (Image image in roleImages)
            {
                image.Hollow = false;
                image.Enabled = true;
                // All nine images share one handler, which reads the role from the image's index
                // in roleImages.
                image.Released += new Gadget.Event(roleImage_Released);
            }

            btnSplitFleet.Released += new Gadget.Event(btnSplitFleet_Released);
            btnFleetOrganization.Released += new Gadget.Event(btnFleetOrganization_Released);
            btnHelp.Released += new Gadget.Event(btnHelp_Released);
            btnClose.Released += new Gadget.Event(btnClose_Released);

            // These are events of the Window base: the window is shown, it is handed data, and the
            // language changes.
            WindowShown += new WindowEventWithSender(FleetOrganizationWindow_WindowShown);
            newDataReceived += new NewData(FleetOrganizationWindow_newDataReceived);
            loadLanguage += new WindowEventString(FleetOrganizationWindow_loadLanguage);
        }

        void FleetOrganizationWindow_loadLanguage(string language)
        {
            // This window's own labels come from the fleet overview sheet. The sort captions and
            // the entire-fleet caption come from the fleet transfer sheet.
            Dictionary<string, SheetSectionLanguage> overview = SheetSectionLanguage.LoadAllSectionsLanguage(overviewLanguageSheet, language);
            Dictionary<string, SheetSectionLanguage> transfer = SheetSectionLanguage.LoadAllSectionsLanguage(transferLanguageSheet, language);

            lblFleetOrganization.Text = overview["Buttons"].LanguageList["FleetOrganization"];
            btnSplitFleet.Text = overview["Buttons"].LanguageList["SplitFleet"];
            btnFleetOrganization.Text = overview["Headlines"].LanguageList["windowTitle"];
            lblTroops.Text = overview["Headlines"].LanguageList["Troops"];
            lang_NoOrbitingSystem = overview["Strings"].LanguageList["NoOrbitingSystem"];

            Dictionary<string, string> sort = transfer["Sort"].LanguageList;
            btnSortHullDesign.Text = sort["HullDesigns"];
            btnSortHullClass.Text = sort["HullClasses"];
            btnSortRole.Text = sort["Role"];
            btnSortHealth.Text = sort["Hitpoints"];
            // The roles heading uses the same text as the Role sort button.
            lblRoles.Text = sort["Role"];
            btnEntireFleet.Text = transfer["Headlines"].LanguageList["EntireFleet"];

            for (int index = 0; index < shipClassButtons.Count; index++)
            {
                // The class buttons use the short hull class names, while the ship rows use the
                // full ones.
                shipClassButtons[index].Text = LanguageData.getShortHullClassName((HullClasses)index, language);
            }

            for (int index = 0; index < roleCount; index++)
            {
                // Each role image gets its role's description as a tooltip, and the label below it
                // gets the role's name.
                roleLabels[index].Text = LanguageData.getShipRole((Role)index, language);
                roleImages[index].ToolTip = LanguageData.getShipRoleDescription((Role)index, language);
            }

            lblOffensiveStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.offensiveStrength, language);
            lblDefensiveStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.defensiveStrength, language);
            lblElectronicStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.electronicStrength, language);
            lblSpeed.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.interstellarSpeed, language);
            lblRange.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.range, language);

            btnClose.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);
        }

        #region Window events

        /// <summary>
        /// The fleet and system may have changed while the window was hidden. Without a fleet of
        /// this player that still has ships, the current fleet is taken if it is the player's.
        /// </summary>
        void FleetOrganizationWindow_WindowShown(Window sender)
        {
            // The music changes each time the window is shown.
            changeMusic(MusicType.fleetOrganization);
            // The kept fleet is dropped when it is gone, owned by someone else, or has no ships
            // left. If modInitiate.CurrentFleet belongs to the player, it is used instead;
            // otherwise the window shows no fleet.
            if (fleet == null || fleet.Owner != player || fleet.IsEmpty)
            {
                fleet = null;
                if (modInitiate.CurrentFleet != null && modInitiate.CurrentFleet.Owner == player)
                {
                    fleet = modInitiate.CurrentFleet;
                }
            }
            // Runs even for the same fleet, so the filter is reset and the system view is
            // refreshed.
            ShowFleet(fleet);
        }

        void FleetOrganizationWindow_newDataReceived(object data)
        {
            // Data that is not a Fleet, or a fleet of another player, is ignored and the window
            // keeps its current fleet.
            Fleet newFleet = data as Fleet;
            if (newFleet != null && newFleet.Owner == player)
            {
                ShowFleet(newFleet);
            }
        }

        #endregion

        /// <summary>
        /// Shows a fleet from the start: the entire fleet listed, nothing selected.
        /// </summary>
        private void ShowFleet(Fleet fleet)
        {
            this.fleet = fleet;
            // Reset because the class buttons are enabled again below from the new fleet's counts.
            // A kept filter could name a class the new fleet does not have.
            hullClassFilter = (HullClasses)(-1);

            // The system is null both when there is no fleet and when the fleet orbits no system.
            PlanetarySystem system = fleet != null ? fleet.AtPlanetarySystem : null;
            if (system != null)
            {
                lblSystem.Text = system.Name;
                // The view shows the system's main planet. Render keeps copying the rendered
                // texture into imgSystem.
                pDisplayRoom.Start(system.Planets[system.MainPlanet]);
                imgSystem.SetDesign(pDisplayRoom.RenderedTexture);
            }
            else
            {
                lblSystem.Text = lang_NoOrbitingSystem;
                // With no system, the image is left with no texture.
                imgSystem.SetDesign((Texture)null);
            }

            // Split needs ships to move. The entire-fleet button only needs a fleet.
            btnSplitFleet.Enabled = fleet != null && !fleet.IsEmpty;
            btnEntireFleet.Enabled = fleet != null;
            for (int index = 0; index < shipClassButtons.Count; index++)
            {
                // A class button is enabled only if the fleet has ships of that class. For
                // example, a fleet with no ships of HullClasses value 2 disables btnShipClass2.
                shipClassButtons[index].Enabled = fleet != null && fleet.ClassCount((HullClasses)index) > 0;
            }

            UpdateFleetInfo();
        }

        /// <summary>
        /// Redraws the fleet's data and the ship list from the fleet, the class filter and the
        /// sorting; the selection is cleared.
        /// </summary>
        private void UpdateFleetInfo()
        {
            // Exactly one filter button ends up toggled: either the entire-fleet button or the
            // button of the filtered class.
            foreach (Button button in shipClassButtons) { button.Toggle = false; }
            btnEntireFleet.Toggle = (int)hullClassFilter < 0;
            if ((int)hullClassFilter >= 0)
            {
                shipClassButtons[(int)hullClassFilter].Toggle = true;
            }
            foreach (Button button in sortButtons) { button.Toggle = false; }
            // Exactly one sort button is toggled, found by its index.
            sortButtons[(int)currentSort].Toggle = true;

            // The list is cleared before the null check, so a missing fleet leaves an empty list
            // and blank figures.
            lstShips.ClearItems();
            if (fleet == null)
            {
                lblFleetData.Text = "";
                lblOffensiveStrengthValue.Text = "";
                lblDefensiveStrengthValue.Text = "";
                lblElectronicStrengthValue.Text = "";
                lblSpeedValue.Text = "";
                lblRangeValue.Text = "";
                lblTroopsValue.Text = "";
                return;
            }

            lblFleetData.Text = fleet.Name;
            lblOffensiveStrengthValue.Text = fleet.AttackPower.ToString();
            lblDefensiveStrengthValue.Text = fleet.DefensivePower.ToString();
            lblElectronicStrengthValue.Text = fleet.ElectroniWarfarePower.ToString();
            lblSpeedValue.Text = fleet.Speed.ToString();
            lblRangeValue.Text = fleet.Range.ToString();
            // Troops show as "size/maximum". An army of 3 with a maximum of 5 shows "3/5", and a
            // fleet without an army shows "0/5".
            lblTroopsValue.Text = (fleet.army != null ? fleet.army.Size : 0) + "/" + fleet.getMaxArmy();

            // The ships are filtered first, then sorted with the transfer window's comparers, so
            // both windows order ships the same way.
            List<Ship> ships = ListedShips();
            switch (currentSort)
            {
                case TransferShipsWindow.Sorting.HullDesign:
                    ships.Sort(TransferShipsWindow.SortShipHullDesign);
                    break;
                case TransferShipsWindow.Sorting.HullClasses:
                    ships.Sort(TransferShipsWindow.SortShipHullClass);
                    break;
                case TransferShipsWindow.Sorting.Role:
                    ships.Sort(TransferShipsWindow.SortShipRole);
                    break;
                case TransferShipsWindow.Sorting.Hitpoints:
                    ships.Sort(TransferShipsWindow.SortShipHitpoints);
                    break;
            }
            foreach (Ship ship in ships)
            {
                AddShipToList(ship);
            }
            // Leaves no row selected, so the next role button applies to every listed ship.
            lstShips.SelectedIndex = -1;
        }

        /// <summary>
        /// The fleet's ships of the chosen hull class, or all of them.
        /// </summary>
        private List<Ship> ListedShips()
        {
            List<Ship> ships = new List<Ship>();
            foreach (Ship ship in fleet)
            {
                // A negative filter lets every ship through; otherwise only ships whose hull
                // design has the filtered class are kept.
                if ((int)hullClassFilter < 0 || ship.HullDesign.HullClass == hullClassFilter)
                {
                    ships.Add(ship);
                }
            }
            return ships;
        }

        /// <summary>
        /// A row is a clone of the template; its Data is the ship.
        /// </summary>
        private void AddShipToList(Ship ship)
        {
            // Clones the template taken out in the constructor. roleImage_Released reads the ship
            // back from the row's Data.
            Gadget row = imgShipElement.Clone();
            row.Data = ship;
            row.SetStateColors(new Color(28, 32, 66, 255),
                new Color(53, 91, 120, 255),
                new Color(53, 91, 120, 255),
                new Color(0, 0, 0, 255));

            foreach (Gadget gadget in row.Children)
            {
                // The children are set hollow, the reverse of what SetupEvents does for the role
                // images, which must take clicks.
                gadget.Hollow = true;
                // Children are matched by their template names. A child with any other name keeps
                // its cloned content.
                switch (gadget.Name)
                {
                    case "lblHullDesignElem":
                        (gadget as Label).Text = ship.HullDesign.Name;
                        break;
                    case "lblHullClassElem":
                        (gadget as Label).Text = LanguageData.getHullClassName(ship.HullDesign.HullClass, GameData.Language);
                        break;
                    case "lblRoleElem":
                        (gadget as Label).Text = LanguageData.getShipRole(ship.Role, GameData.Language);
                        break;
                    // The "###%" format multiplies by 100: 45 of 60 hit points gives 0.75 and
                    // shows "75%". Zero hit points show just "%", because # prints no digit for
                    // zero.
                    case "lblHitpointsElem":
                        (gadget as Label).Text = ((float)ship.HitPoints / (float)ship.HullDesign.HullStrength).ToString("###%");
                        break;
                }
            }

            // Rows are added in sorted order, so their list index follows the sorting.
            lstShips.AddItem(row);
        }

        #region Gadget events

        void btnEntireFleet_Released(Gadget source, float x, float y)
        {
            // -1 marks the entire fleet, as ListedShips and UpdateFleetInfo test for a negative
            // value.
            hullClassFilter = (HullClasses)(-1);
            UpdateFleetInfo();
        }

        void btnShipClass_Released(Gadget source, float x, float y)
        {
            // The button's index in shipClassButtons is the class: the third button filters
            // HullClasses value 2.
            hullClassFilter = (HullClasses)shipClassButtons.IndexOf(source as Button);
            UpdateFleetInfo();
        }

        void btnSort_Released(Gadget source, float x, float y)
        {
            // The index in sortButtons is the sorting: btnSortRole at index 2 picks Sorting.Role.
            currentSort = (TransferShipsWindow.Sorting)sortButtons.IndexOf(source as Button);
            UpdateFleetInfo();
        }

        /// <summary>
        /// Gives the role to the selected ship, or to every listed ship when none is selected.
        /// Ship.Role tells the game (and the network) of each change.
        /// </summary>
        void roleImage_Released(Gadget source, float x, float y)
        {
            // With no fleet there are no ships to change.
            if (fleet == null)
            {
                return;
            }
            // The image's index is the role: Image0 gives Role value 0.
            Role role = (Role)roleImages.IndexOf(source as Image);

            // With no selection, the role goes to every ship ListedShips returns. Under a class
            // filter that is only that class; otherwise it is the entire fleet.
            if (lstShips.SelectedItem != null)
            {
                (lstShips.SelectedItem.Data as Ship).Role = role;
            }
            else
            {
                foreach (Ship ship in ListedShips())
                {
                    ship.Role = role;
                }
            }
            // Redrawing shows the new roles and clears the selection, so the next click applies to
            // all listed ships again.
            UpdateFleetInfo();
        }

        /// <summary>
        /// As the fleet overview splits: this fleet becomes the current fleet, a new fleet of the
        /// player is placed beside it, and the transfer window opens on the two.
        /// </summary>
        void btnSplitFleet_Released(Gadget source, float x, float y)
        {
            if (fleet == null)
            {
                return;
            }

            // Set before the new fleet is made, so the transfer window pairs the new fleet with
            // this one.
            modInitiate.CurrentFleet = fleet;

            Fleet newFleet = Fleet.CreateFleet(player.Index);
            // Random.Next(10) gives 0 to 9, so the new fleet sits up to 9 units to the right and
            // below this fleet.
            newFleet.X = fleet.X + modInitiate.Random.Next(10);
            newFleet.Y = fleet.Y + modInitiate.Random.Next(10);
            // The new fleet is announced through this event before the transfer window opens.
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_mergeFleets, newFleet);

            // No data is passed; the transfer window gets its fleets some other way.
            OpenNewWindow(WindowTypes.transferShips, null);
        }

        void btnFleetOrganization_Released(Gadget source, float x, float y)
        {
            OpenNewWindow(WindowTypes.fleetOverview, null);
        }

        void btnHelp_Released(Gadget source, float x, float y)
        {
            // Opens the help for the fleet tactics window.
            GameData.tutorialManager.ShowHelp(TutorialWindows.fleetTactics);
        }

        void btnClose_Released(Gadget source, float x, float y)
        {
            // The window is only hidden. Its fleet stays and is checked again in WindowShown.
            this.Visible = false;
        }

        #endregion

        #region Graphics

        public void Update(GameTime gameTime)
        {
            // The system view is advanced every frame, whether or not the window is visible.
            pDisplayRoom.Update(gameTime);
        }

        /// <summary>
        /// The system view is drawn only while the window shows a system.
        /// </summary>
        public void Render(Device device)
        {
            // Nothing is rendered while hidden or without a system. After each render, imgSystem
            // gets the newly rendered texture.
            if (this.Visible && fleet != null && fleet.AtPlanetarySystem != null)
            {
                pDisplayRoom.Render(device);
                imgSystem.SetDesign(pDisplayRoom.RenderedTexture);
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            // Forwards device loading to the planet view, which owns the render texture.
            pDisplayRoom.LoadGraphicsContent(device, loadAllContent);
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            // Forwards device unloading to the planet view.
            pDisplayRoom.UnloadGraphicsContent(unloadAllContent);
        }

        #endregion
    }
}
