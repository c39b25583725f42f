/*
 * Lets the player move ships and troops between two fleets shown side by side, with fleet A on the
 * left and fleet B on the right. The window fills itself when the request_mergeFleets game event
 * fires: the current fleet from modInitiate becomes fleetA and the event payload becomes fleetB.
 * Each click on a ship row moves that ship to the other fleet, rebalances troops against each
 * fleet's capacity, and rebuilds both panels through UpdateFleetInfos. UpdateFleetInfos reads the
 * shared per-side filter and sort state each time it rebuilds. The constructor must run
 * ReadControls, then SetupEvents, then language loading, because each step uses fields or lists
 * filled by the one before.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Tutorials;
using GameUI;
using ExcelLoader;

#endregion

namespace LostEmpire.NewForms.TransferWindow
{
    /// <summary>
    /// Window for splitting and merging fleets. Its gadgets come from the Merge&amp;Split layout
    /// file passed to the base constructor, and its fleet state lives in fleetA, fleetB and the
    /// per-side filter and sort fields.
    /// </summary>
    class TransferShipsWindow : Window
    {
        #region Controls

        /// <summary>
        /// Each field below is bound by ReadControls to the layout gadget of the same name; fields
        /// ending in A belong to fleetA's side and those ending in B to fleetB's side.
        /// </summary>
        GameUI.Image fleetTransferPanel;
        GameUI.Frame frame;
        GameUI.Label lbFleetANameValue;
        GameUI.Label lblOffensiveStrengthA;
        GameUI.Label lblDefensiveStrengthA;
        GameUI.Label lblElectronicStregthA;
        GameUI.Label lblSpeedA;
        GameUI.Label lblRangeA;
        GameUI.Label lblOffensiveStrengthAValue;
        GameUI.Label lblDefensiveStrengthAValue;
        GameUI.Label lblElectronicStregthAValue;
        GameUI.Label lblSpeedAValue;
        GameUI.Label lblRangeAValue;
        GameUI.Frame frame2;
        GameUI.Label lblFleetBNameValue;
        GameUI.Label lblRangeB;
        GameUI.Label lblSpeedB;
        GameUI.Label lblElectronicStregthB;
        GameUI.Label lblDefensiveStrengthB;
        GameUI.Label lblOffensiveStrengthB;
        GameUI.Label lblOffensiveStrengthBValue;
        GameUI.Label lblDefensiveStrengthBValue;
        GameUI.Label lblElectronicStregthBValue;
        GameUI.Label lblSpeedBValue;
        GameUI.Label lblRangeBValue;
        GameUI.Frame frame3;
        GameUI.ListBox lbShipsB;
        GameUI.Button btnSortHealthB;
        GameUI.Button btnSortRoleB;
        GameUI.Button btnSortHullClassB;
        GameUI.Button btnSortHullDesignB;
        GameUI.Frame frame5;
        GameUI.Label lblHeading;
        GameUI.Label lblFleetATroopNameValue;
        GameUI.Label lblTroopsFleetA;
        GameUI.Button btnAssignFleet;
        GameUI.TextBox tbAssignCount;
        GameUI.Button btnAssignSystem;
        GameUI.Label lblTroopsFleetB;
        GameUI.Label lblFleetBTroopNameValue;
        GameUI.Image Image1;
        /// <summary>
        /// Merge button: its text comes from the MergeFleets language entry and its handler is
        /// button_Released.
        /// </summary>
        GameUI.Button Button;
        GameUI.Frame frame6;
        GameUI.ListBox lbShipsA;
        GameUI.Button btnSortHullDesignA;
        GameUI.Button btnSortHullClassA;
        GameUI.Button btnSortRoleA;
        GameUI.Button btnSortHealthA;
        GameUI.Frame frame8;
        GameUI.Button btnSortShipB4;
        GameUI.Button btnSortShipB5;
        GameUI.Button btnSortShipB6;
        GameUI.Button btnSortShipB7;
        GameUI.Button btnEntireFleetB;
        GameUI.Button btnSortShipB0;
        GameUI.Button btnSortShipB1;
        GameUI.Button btnSortShipB2;
        GameUI.Button btnSortShipB3;
        GameUI.Button btnClose;
        /// <summary>
        /// Window title label, filled from the WindowTitle language entry.
        /// </summary>
        GameUI.Label Label;
        GameUI.Frame frame1;
        GameUI.Button btnSortShipA0;
        GameUI.Button btnSortShipA1;
        GameUI.Button btnSortShipA4;
        GameUI.Button btnSortShipA5;
        GameUI.Button btnSortShipA6;
        GameUI.Button btnSortShipA2;
        GameUI.Button btnSortShipA3;
        GameUI.Button btnSortShipA7;
        GameUI.Button btnEntireFleetA;
        GameUI.Button btnHelp;
        /// <summary>
        /// Template row for the ship lists; it is kept hidden and AddShipToList clones it once per
        /// ship, filling the clone's child labels by name.
        /// </summary>
        GameUI.Image imgElem;
        GameUI.Label lblHullDesignElem;
        GameUI.Label lblHullClassElem;
        GameUI.Label lblRoleElem;
        GameUI.Label lblHitpointsElem;

        /// <summary>
        /// Casts each layout entry to its expected gadget type, so the layout must contain every
        /// listed name with that type. Nothing else in the window can run before this, because all
        /// handlers use these fields.
        /// </summary>
        void ReadControls()
        {
            fleetTransferPanel = (GameUI.Image)controls["FleetTransferPanel"];
            frame = (GameUI.Frame)controls["Frame"];
            lbFleetANameValue = (GameUI.Label)controls["lbFleetANameValue"];
            lblOffensiveStrengthA = (GameUI.Label)controls["lblOffensiveStrengthA"];
            lblDefensiveStrengthA = (GameUI.Label)controls["lblDefensiveStrengthA"];
            lblElectronicStregthA = (GameUI.Label)controls["lblElectronicStregthA"];
            lblSpeedA = (GameUI.Label)controls["lblSpeedA"];
            lblRangeA = (GameUI.Label)controls["lblRangeA"];
            lblOffensiveStrengthAValue = (GameUI.Label)controls["lblOffensiveStrengthAValue"];
            lblDefensiveStrengthAValue = (GameUI.Label)controls["lblDefensiveStrengthAValue"];
            lblElectronicStregthAValue = (GameUI.Label)controls["lblElectronicStregthAValue"];
            lblSpeedAValue = (GameUI.Label)controls["lblSpeedAValue"];
            lblRangeAValue = (GameUI.Label)controls["lblRangeAValue"];
            frame2 = (GameUI.Frame)controls["Frame2"];
            lblFleetBNameValue = (GameUI.Label)controls["lblFleetBNameValue"];
            lblRangeB = (GameUI.Label)controls["lblRangeB"];
            lblSpeedB = (GameUI.Label)controls["lblSpeedB"];
            lblElectronicStregthB = (GameUI.Label)controls["lblElectronicStregthB"];
            lblDefensiveStrengthB = (GameUI.Label)controls["lblDefensiveStrengthB"];
            lblOffensiveStrengthB = (GameUI.Label)controls["lblOffensiveStrengthB"];
            lblOffensiveStrengthBValue = (GameUI.Label)controls["lblOffensiveStrengthBValue"];
            lblDefensiveStrengthBValue = (GameUI.Label)controls["lblDefensiveStrengthBValue"];
            lblElectronicStregthBValue = (GameUI.Label)controls["lblElectronicStregthBValue"];
            lblSpeedBValue = (GameUI.Label)controls["lblSpeedBValue"];
            lblRangeBValue = (GameUI.Label)controls["lblRangeBValue"];
            frame3 = (GameUI.Frame)controls["Frame3"];
            lbShipsB = (GameUI.ListBox)controls["lbShipsB"];
            btnSortHealthB = (GameUI.Button)controls["btnSortHealthB"];
            btnSortRoleB = (GameUI.Button)controls["btnSortRoleB"];
            btnSortHullClassB = (GameUI.Button)controls["btnSortHullClassB"];
            btnSortHullDesignB = (GameUI.Button)controls["btnSortHullDesignB"];
            frame5 = (GameUI.Frame)controls["Frame5"];
            lblHeading = (GameUI.Label)controls["lblHeading"];
            lblFleetATroopNameValue = (GameUI.Label)controls["lblFleetATroopNameValue"];
            lblTroopsFleetA = (GameUI.Label)controls["lblTroopsFleetA"];
            btnAssignFleet = (GameUI.Button)controls["btnAssignFleet"];
            tbAssignCount = (GameUI.TextBox)controls["tbAssignCount"];
            btnAssignSystem = (GameUI.Button)controls["btnAssignSystem"];
            lblTroopsFleetB = (GameUI.Label)controls["lblTroopsFleetB"];
            lblFleetBTroopNameValue = (GameUI.Label)controls["lblFleetBTroopNameValue"];
            Image1 = (GameUI.Image)controls["Image1"];
            Button = (GameUI.Button)controls["Button"];
            frame6 = (GameUI.Frame)controls["Frame6"];
            lbShipsA = (GameUI.ListBox)controls["lbShipsA"];
            btnSortHullDesignA = (GameUI.Button)controls["btnSortHullDesignA"];
            btnSortHullClassA = (GameUI.Button)controls["btnSortHullClassA"];
            btnSortRoleA = (GameUI.Button)controls["btnSortRoleA"];
            btnSortHealthA = (GameUI.Button)controls["btnSortHealthA"];
            frame8 = (GameUI.Frame)controls["Frame8"];
            btnSortShipB4 = (GameUI.Button)controls["btnSortShipB4"];
            btnSortShipB5 = (GameUI.Button)controls["btnSortShipB5"];
            btnSortShipB6 = (GameUI.Button)controls["btnSortShipB6"];
            btnSortShipB7 = (GameUI.Button)controls["btnSortShipB7"];
            btnEntireFleetB = (GameUI.Button)controls["btnEntireFleetB"];
            btnSortShipB0 = (GameUI.Button)controls["btnSortShipB0"];
            btnSortShipB1 = (GameUI.Button)controls["btnSortShipB1"];
            btnSortShipB2 = (GameUI.Button)controls["btnSortShipB2"];
            btnSortShipB3 = (GameUI.Button)controls["btnSortShipB3"];
            btnClose = (GameUI.Button)controls["btnClose"];
            Label = (GameUI.Label)controls["Label"];
            frame1 = (GameUI.Frame)controls["Frame1"];
            btnSortShipA0 = (GameUI.Button)controls["btnSortShipA0"];
            btnSortShipA1 = (GameUI.Button)controls["btnSortShipA1"];
            btnSortShipA4 = (GameUI.Button)controls["btnSortShipA4"];
            btnSortShipA5 = (GameUI.Button)controls["btnSortShipA5"];
            btnSortShipA6 = (GameUI.Button)controls["btnSortShipA6"];
            btnSortShipA2 = (GameUI.Button)controls["btnSortShipA2"];
            btnSortShipA3 = (GameUI.Button)controls["btnSortShipA3"];
            btnSortShipA7 = (GameUI.Button)controls["btnSortShipA7"];
            btnEntireFleetA = (GameUI.Button)controls["btnEntireFleetA"];
            btnHelp = (GameUI.Button)controls["btnHelp"];
            imgElem = (GameUI.Image)controls["imgElem"];
            lblHullDesignElem = (GameUI.Label)controls["lblHullDesignElem"];
            lblHullClassElem = (GameUI.Label)controls["lblHullClassElem"];
            lblRoleElem = (GameUI.Label)controls["lblRoleElem"];
            lblHitpointsElem = (GameUI.Label)controls["lblHitpointsElem"];
        }
        #endregion

        #region Sortierung Methoden

        /// <summary>
        /// Comparison for List.Sort that puts b before a, giving descending order by hull design
        /// name: "Beta" sorts before "Alpha".
        /// </summary>
        public static int SortShipHullDesign(Ship a, Ship b)
        {
            return b.HullDesign.Name.CompareTo(a.HullDesign.Name);
        }

        /// <summary>
        /// Descending by the numeric hull class value. Subtraction works as a comparison because
        /// the result's sign shows which class value is larger.
        /// </summary>
        public static int SortShipHullClass(Ship a, Ship b)
        {
            return ((int)b.HullDesign.HullClass) - ((int)a.HullDesign.HullClass);
        }

        /// <summary>
        /// Descending by the numeric role value, using the same reversed subtraction as the hull
        /// class sort.
        /// </summary>
        public static int SortShipRole(Ship a, Ship b)
        {
            return ((int)b.Role) - ((int)a.Role);
        }

        /// <summary>
        /// Descending by remaining health fraction. For example, 50 of 100 gives 0.5 and 80 of 200
        /// gives 0.4, so the first ship is listed first. A HullStrength of zero yields Infinity, or
        /// NaN for 0/0, and float.CompareTo ranks NaN below every number.
        /// </summary>
        public static int SortShipHitpoints(Ship a, Ship b)
        {
            float aRate = (float)a.HitPoints / (float)a.HullDesign.HullStrength;
            float bRate = (float)b.HitPoints / (float)b.HullDesign.HullStrength;
            return bRate.CompareTo(aRate);
        }
        #endregion

        #region events and custom code

        /// <summary>
        /// The order of these values must match the order of the buttons in sortButtonsA and
        /// sortButtonsB, because a button's list index is cast straight to Sorting.
        /// </summary>
        public enum Sorting { HullDesign, HullClasses, Role, Hitpoints };

        /// <summary>
        /// Hull class filter buttons in index order; a button's position equals the HullClasses
        /// value it filters on, and UpdateFleetInfos indexes back into this list with the filter
        /// value.
        /// </summary>
        private List<Button> shipClassButtonsA = new List<Button>();
        private List<Button> shipClassButtonsB = new List<Button>();

        /// <summary>
        /// Sort buttons in Sorting order: design, class, role, health.
        /// </summary>
        private List<Button> sortButtonsA = new List<Button>();
        private List<Button> sortButtonsB = new List<Button>();


        /// <summary>
        /// Builds the index-ordered button lists and attaches every handler. The buttons are added
        /// in numeric order rather than layout order, so that IndexOf in the handlers yields the
        /// class or sort value. The fleets stay unset until the request_mergeFleets event calls
        /// ShowWindow, and every handler that reads fleetA or fleetB depends on that event having
        /// fired.
        /// </summary>
        private void SetupEvents()
        {
            shipClassButtonsA.Add(btnSortShipA0);
            shipClassButtonsA.Add(btnSortShipA1);
            shipClassButtonsA.Add(btnSortShipA2);
            shipClassButtonsA.Add(btnSortShipA3);
            shipClassButtonsA.Add(btnSortShipA4);
            shipClassButtonsA.Add(btnSortShipA5);
            shipClassButtonsA.Add(btnSortShipA6);
            shipClassButtonsA.Add(btnSortShipA7);
            foreach (Button btn in shipClassButtonsA)
            {
                btn.Released += new Gadget.Event(buttonA_Released);
            }
            shipClassButtonsB.Add(btnSortShipB0);
            shipClassButtonsB.Add(btnSortShipB1);
            shipClassButtonsB.Add(btnSortShipB2);
            shipClassButtonsB.Add(btnSortShipB3);
            shipClassButtonsB.Add(btnSortShipB4);
            shipClassButtonsB.Add(btnSortShipB5);
            shipClassButtonsB.Add(btnSortShipB6);
            shipClassButtonsB.Add(btnSortShipB7);
            foreach (Button btn in shipClassButtonsB)
            {
                btn.Released += new Gadget.Event(buttonB_Released);
            }
            btnEntireFleetA.Released += new Gadget.Event(btnEntireFleetA_Released);
            btnEntireFleetB.Released += new Gadget.Event(btnEntireFleetB_Released);
            lbShipsA.ItemsShowed = 0;
            lbShipsA.Changed += new Gadget.Event(lbShipsA_Changed);
            lbShipsB.ItemsShowed = 0;
            lbShipsB.Changed += new Gadget.Event(lbShipsB_Changed);
            // The template row is hidden; only its clones in the lists are shown.
            imgElem.Visible = false;
            btnClose.Released += new Gadget.Event(btnClose_Released);
            btnAssignFleet.Released += new Gadget.Event(btnAssignFleet_Released);
            btnAssignSystem.Released += new Gadget.Event(btnAssignSystem_Released);
            Button.Released += new Gadget.Event(button_Released);
            this.WindowHidden += new WindowEventWithSender(TransferShipsWindow_WindowHidden);
            tbAssignCount.Changed += new Gadget.Event(tbAssignCount_Changed);
            sortButtonsA.Add(btnSortHullDesignA);
            sortButtonsA.Add(btnSortHullClassA);
            sortButtonsA.Add(btnSortRoleA);
            sortButtonsA.Add(btnSortHealthA);
            foreach (Button btn in sortButtonsA)
            {
                btn.Released += new Gadget.Event(sortA_Released);
            }
            sortButtonsB.Add(btnSortHullDesignB);
            sortButtonsB.Add(btnSortHullClassB);
            sortButtonsB.Add(btnSortRoleB);
            sortButtonsB.Add(btnSortHealthB);
            foreach (Button btn in sortButtonsB)
            {
                btn.Released += new Gadget.Event(sortB_Released);
            }
            // Registration for the event that supplies the two fleets; ShowWindow then rebuilds
            // the whole display.
            GameData.gameEventsManager.Register(GameEvents.request_mergeFleets, ShowWindow);            
        }

        /// <summary>
        /// Merges fleetB into fleetA. Every ship is added to fleetA, and the whole of fleetB's
        /// troop count is added to fleetA's. Then fleetB is removed from the game and the window
        /// hides.
        /// </summary>
        private void button_Released(Gadget source, float x, float y)
        {
            foreach (Ship ship in fleetB)
            {
                fleetA.AddShip(ship);
            }
            // RemoveAllShips runs after the loop rather than inside it, so fleetB is not altered
            // while the foreach walks it.
            fleetB.RemoveAllShips();
            fleetA.army.Size += fleetB.army.Size;
            Fleet.KillFleet(fleetB);
            this.Visible = false;
        }

        /// <summary>
        /// When the window hides, a fleet left with no ships is removed, for example fleetB after
        /// its last ship was clicked over to fleetA.
        /// </summary>
        private void TransferShipsWindow_WindowHidden(Window sender)
        {
            if (fleetA.IsEmpty) { Fleet.KillFleet(fleetA); }
            if (fleetB.IsEmpty) { Fleet.KillFleet(fleetB); }
        }

        /// <summary>
        /// A click on a row in fleetA's list moves that ship to fleetB. The row's Data is the Ship
        /// stored by AddShipToList. Clicks are ignored while isFillingListBoxes is set or while
        /// nothing is selected. UpdateFleetInfos resets the selection to -1, so each click moves
        /// exactly one ship.
        /// </summary>
        private void lbShipsA_Changed(Gadget source, float x, float y)
        {
            if ((lbShipsA.SelectedIndex >  -1) && !isFillingListBoxes)
            {
                fleetA.RemoveShip(lbShipsA.SelectedItem.Data as Ship);
                fleetB.AddShip(lbShipsA.SelectedItem.Data as Ship);
                EqualizeTroopCount();
                UpdateFleetInfos();
            }
        }

        /// <summary>
        /// Mirror of lbShipsA_Changed: the clicked ship moves from fleetB to fleetA, then troops
        /// are rebalanced and both lists are rebuilt.
        /// </summary>
        private void lbShipsB_Changed(Gadget source, float x, float y)
        {
            if ((lbShipsB.SelectedIndex > -1) && !isFillingListBoxes)
            {
                fleetB.RemoveShip(lbShipsB.SelectedItem.Data as Ship);
                fleetA.AddShip(lbShipsB.SelectedItem.Data as Ship);
                EqualizeTroopCount();
                UpdateFleetInfos();
            }
        }

        /// <summary>
        /// Pushes troops above a fleet's getMaxArmy into the other fleet, first from A to B and
        /// then from B to A. The second check uses the sizes left by the first. For example, with A
        /// at 14 of 10 and B at 3 of 5, 4 troops go to B, making it 7. Then B's overflow of 2 goes
        /// back, leaving A at 12.
        /// </summary>
        private void EqualizeTroopCount()
        {
            if (fleetA.army.Size > fleetA.getMaxArmy())
            {
                int tranferCount = fleetA.army.Size - fleetA.getMaxArmy();
                fleetB.army.Size += tranferCount;
                fleetA.army.Size -= tranferCount;
            }
            if (fleetB.army.Size > fleetB.getMaxArmy())
            {
                int tranferCount = fleetB.army.Size - fleetB.getMaxArmy();
                fleetA.army.Size += tranferCount;
                fleetB.army.Size -= tranferCount;
            }
        }

        /// <summary>
        /// A value of -1 means no hull class filter, so the whole fleet is shown. Any other value
        /// is both a HullClasses value and an index into the matching class button list.
        /// </summary>
        HullClasses hullClassFilterA = (HullClasses)(-1);
        HullClasses hullClassFilterB = (HullClasses)(-1);

        /// <summary>
        /// Clears fleetB's class filter and rebuilds the lists.
        /// </summary>
        private void btnEntireFleetB_Released(Gadget source, float x, float y)
        {
            hullClassFilterB = (HullClasses)(-1);
            UpdateFleetInfos();
        }

        private void btnEntireFleetA_Released(Gadget source, float x, float y)
        {
            hullClassFilterA = (HullClasses)(-1);
            UpdateFleetInfos();
        }

        /// <summary>
        /// The pressed button's position in shipClassButtonsA becomes the filter; btnSortShipA3
        /// gives (HullClasses)3. If the source is not in the list, IndexOf returns -1, which is the
        /// no-filter value.
        /// </summary>
        private void buttonA_Released(Gadget source, float x, float y)
        {
            hullClassFilterA = (HullClasses)(shipClassButtonsA.IndexOf(source as Button));
            UpdateFleetInfos();
        }

        /// <summary>
        /// Same as buttonA_Released, for fleetB's class buttons and filter.
        /// </summary>
        private void buttonB_Released(Gadget source, float x, float y)
        {
            hullClassFilterB = (HullClasses)(shipClassButtonsB.IndexOf(source as Button));
            UpdateFleetInfos();
        }
        

        private void btnClose_Released(Gadget source, float x, float y)
        {
            this.Visible = false;
        }        

        /// <summary>
        /// Event handler for request_mergeFleets: the current fleet becomes fleetA and the event
        /// data becomes fleetB. If the data is not a Fleet, the as-cast gives null.
        /// </summary>
        private void ShowWindow(GameEvents gameEvent, object data)
        {
            UpdateFleetInfos(modInitiate.CurrentFleet, data as Fleet);
        }

        /// <summary>
        /// Number of troops requested per assign click. It stays at 0 until the text box raises
        /// Changed, and the assign handlers cap it further.
        /// </summary>
        private int transferCount = 0;
        /// <summary>
        /// IsNumeric returns true for an empty string, so the length check is needed before
        /// parsing. ForceNumeric strips any non-digit characters and falls back to "1" when
        /// nothing is left, so the text that gets parsed is never empty. A text that still does not
        /// parse (too large, or non-ASCII numerals) keeps the previous count.
        /// </summary>
        private void tbAssignCount_Changed(Gadget source, float x, float y)
        {
            if (!IsNumeric(tbAssignCount.Text) || tbAssignCount.Text.Length == 0)
            {
                tbAssignCount.Text = ForceNumeric(tbAssignCount.Text);
            }
            int parsedCount;
            if (int.TryParse(tbAssignCount.Text, out parsedCount)) transferCount = parsedCount;
        }

        /// <summary>
        /// Moves troops from fleetA to fleetB. The amount is the smallest of: fleetA's troops,
        /// fleetB's free room, and the requested count in the field this.transferCount, which the
        /// local variable shadows. For example, with A at 20, B at 25 of 30 (room 5) and a request
        /// of 8, 5 troops move. Fleet_ChangedData lets other listeners see the new sizes.
        /// </summary>
        private void btnAssignSystem_Released(Gadget source, float x, float y)
        {
            int transferCount = Math.Min(fleetA.army.Size, Math.Min(fleetB.getMaxArmy() - fleetB.army.Size, this.transferCount));
            fleetB.army.Size += transferCount;
            fleetA.army.Size -= transferCount;
            GameData.gameEventsManager.RaiseEvent(GameEvents.Fleet_ChangedData, null);
            UpdateFleetInfos();
        }

        /// <summary>
        /// Reverse of btnAssignSystem_Released: troops move from fleetB to fleetA, capped by
        /// fleetB's troops, fleetA's free room and the requested count.
        /// </summary>
        private void btnAssignFleet_Released(Gadget source, float x, float y)
        {
            int transferCount = Math.Min(fleetB.army.Size, Math.Min(fleetA.getMaxArmy() - fleetA.army.Size, this.transferCount));
            fleetA.army.Size += transferCount;
            fleetB.army.Size -= transferCount;
            GameData.gameEventsManager.RaiseEvent(GameEvents.Fleet_ChangedData, null);
            UpdateFleetInfos();
        }

        /// <summary>
        /// Set only through UpdateFleetInfos(Fleet, Fleet); fleetA is the current fleet and fleetB
        /// is the other fleet.
        /// </summary>
        private Fleet fleetA;
        private Fleet fleetB;
        /// <summary>
        /// Active sort per side; its numeric value is also the index of the sort button shown as
        /// toggled.
        /// </summary>
        Sorting currentSortA = Sorting.HullDesign;
        Sorting currentSortB = Sorting.HullDesign;

        /// <summary>
        /// The base class loads the layout named by the path. The three calls that follow must keep
        /// this order: fields, then button lists and handlers, then texts, because the language
        /// loop walks the class button lists.
        /// </summary>
        public TransferShipsWindow(Player player, Gui gui) : base(player, gui, @"Configuration\Interface\Merge&Split.xml")
        {
            ReadControls();
            SetupEvents();
            this.transferShipsWindow_loadLanguage();
            btnHelp.Released += new Gadget.Event(btnHelp_Released);

        }

        void btnHelp_Released(Gadget source, float x, float y)
        {
            GameData.tutorialManager.ShowHelp(TutorialWindows.fleetTransfer);
        }

        /// <summary>
        /// Stores the two fleets that every handler acts on, then rebuilds the whole display.
        /// </summary>
        private void UpdateFleetInfos(Fleet fleetA, Fleet fleetB)
        {
            this.fleetA = fleetA;
            this.fleetB = fleetB;
            UpdateFleetInfos();
        }

        /// <summary>
        /// Set for the duration of a rebuild; the list Changed handlers do nothing while it is
        /// true, so refilling or deselecting never moves ships.
        /// </summary>
        bool isFillingListBoxes = false;

        /// <summary>
        /// Redraws both sides from the current fleets, filters and sorts. The button toggles are
        /// cleared and then set again, so exactly one class or entire-fleet button and one sort
        /// button are lit on each side. The ship lists are emptied and refilled in sorted order,
        /// then their selection is cleared.
        /// </summary>
        private void UpdateFleetInfos()
        {
            isFillingListBoxes = true;
            // Troop labels read as size over capacity, for example "12/20".
            lblTroopsFleetA.Text = fleetA.army.Size + "/" + fleetA.getMaxArmy();
            lblTroopsFleetB.Text = fleetB.army.Size + "/" + fleetB.getMaxArmy();
            // Proposes a quarter of all troops as the transfer amount, never less than 1. For
            // example, 10 + 7 = 17 gives 17 / 4 = 4 under integer division, and 0 + 2 gives 0,
            // which is raised to 1.
            tbAssignCount.Text = Math.Max(1, (fleetA.army.Size + fleetB.army.Size) / 4) + "";
            lbFleetANameValue.Text = fleetA.Name;
            lblFleetBNameValue.Text = fleetB.Name;
            lblFleetATroopNameValue.Text = fleetA.Name;
            lblFleetBTroopNameValue.Text = fleetB.Name;
            lblOffensiveStrengthAValue.Text = fleetA.AttackPower.ToString();
            lblDefensiveStrengthAValue.Text = fleetA.DefensivePower.ToString();
            lblElectronicStregthAValue.Text = fleetA.ElectroniWarfarePower.ToString();
            lblRangeAValue.Text = fleetA.Range.ToString();
            lblSpeedAValue.Text = fleetA.Speed.ToString();
            lblOffensiveStrengthBValue.Text = fleetB.AttackPower.ToString();
            lblDefensiveStrengthBValue.Text = fleetB.DefensivePower.ToString();
            lblElectronicStregthBValue.Text = fleetB.ElectroniWarfarePower.ToString();
            lblRangeBValue.Text = fleetB.Range.ToString();
            lblSpeedBValue.Text = fleetB.Speed.ToString();

            List<Ship> shipList = new List<Ship>();
            foreach (Button btn in shipClassButtonsA) { btn.Toggle = false; }
            lbShipsA.ClearItems();
            if ((int)hullClassFilterA > -1)
            {
                btnEntireFleetA.Toggle = false;
                // The filter value is used as an index into the button list. It can only come from
                // IndexOf on that list, so it stays within the list's eight entries.
                shipClassButtonsA[(int)hullClassFilterA].Toggle = true;
                foreach (Ship ship in fleetA)
                {
                    if (ship.HullDesign.HullClass == hullClassFilterA)
                    {
                        shipList.Add(ship);
                    }
                }
            }
            else
            {
                btnEntireFleetA.Toggle = true;
                foreach (Ship ship in fleetA)
                {
                    shipList.Add(ship);
                }
            }
            foreach (Button btn in sortButtonsA) { btn.Toggle = false; }

            // Fleet A's ships are ordered by currentSortA. List.Sort is not stable, so ships with
            // equal keys can appear in any order between rebuilds.
            switch (currentSortA)
            {
                case Sorting.HullDesign:
                    shipList.Sort(SortShipHullDesign);
                    break;
                case Sorting.HullClasses:
                    shipList.Sort(SortShipHullClass);
                    break;
                case Sorting.Role:
                    shipList.Sort(SortShipRole);
                    break;
                case Sorting.Hitpoints:
                    shipList.Sort(SortShipHitpoints);
                    break;
            }

            foreach (Ship ship in shipList)
            {
                AddShipToList(ship, lbShipsA);
            }
            sortButtonsA[(int)currentSortA].Toggle = true;
            // Clearing the selection lets a click on any row, including the last row that was
            // clicked, register as a change.
            lbShipsA.SelectedIndex = -1;

            // Fleet B's side repeats the same steps with its own filter, sort and buttons.
            shipList = new List<Ship>();
            foreach (Button btn in shipClassButtonsB) { btn.Toggle = false; }
            lbShipsB.ClearItems();
            if ((int)hullClassFilterB > -1)
            {
                btnEntireFleetB.Toggle = false;
                shipClassButtonsB[(int)hullClassFilterB].Toggle = true;
                foreach (Ship ship in fleetB)
                {
                    if (ship.HullDesign.HullClass == hullClassFilterB)
                    {
                        shipList.Add(ship);
                    }
                }
            }
            else
            {
                btnEntireFleetB.Toggle = true;
                foreach (Ship ship in fleetB)
                {
                    shipList.Add(ship);
                }
            }
            foreach (Button btn in sortButtonsB) { btn.Toggle = false; }

            switch (currentSortB)
            {
                case Sorting.HullDesign:
                    shipList.Sort(SortShipHullDesign);
                    break;
                case Sorting.HullClasses:
                    shipList.Sort(SortShipHullClass);
                    break;
                case Sorting.Role:
                    shipList.Sort(SortShipRole);
                    break;
                case Sorting.Hitpoints:
                    shipList.Sort(SortShipHitpoints);
                    break;
            }

            foreach (Ship ship in shipList)
            {
                AddShipToList(ship, lbShipsB);
            }
            sortButtonsB[(int)currentSortB].Toggle = true;
            lbShipsB.SelectedIndex = -1;
            isFillingListBoxes = false;
        }

        /// <summary>
        /// The pressed button's position in sortButtonsA is cast to Sorting, which is why that list
        /// must keep the enum's order.
        /// </summary>
        private void sortA_Released(Gadget source, float x, float y)
        {
            currentSortA = (Sorting)sortButtonsA.IndexOf(source as Button);
            UpdateFleetInfos();
        }

        /// <summary>
        /// Same as sortA_Released, for fleetB's sort buttons and currentSortB.
        /// </summary>
        private void sortB_Released(Gadget source, float x, float y)
        {
            currentSortB = (Sorting)sortButtonsB.IndexOf(source as Button);
            UpdateFleetInfos();
        }

        /// <summary>
        /// Fixed prefix this window reports to the base Window class.
        /// </summary>
        public override string GadgetAdressPrefix
        {
            get { return "TransferShips"; }
        }

        #region Hilfsservice
        /// <summary>
        /// Char.IsNumber is true for any Unicode numeric character, such as '½' or superscript
        /// digits, not only '0' to '9'. That is why text that passes this check can still fail
        /// int.TryParse.
        /// </summary>
        private bool IsNumeric(string input)
        {
            char[] chars = input.ToCharArray();
            foreach (char c in chars)
            {
                if (!Char.IsNumber(c)) return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps only numeric characters in their original order, so "a1b2" becomes "12". When none
        /// remain, it returns "1", so "abc" becomes "1".
        /// </summary>
        private string ForceNumeric(string input)
        {
            StringBuilder returnString = new StringBuilder();
            char[] chars = input.ToCharArray();
            for (int index = 0; index < chars.Length; index++)
            {
                if (Char.IsNumber(chars[index])) returnString.Append(chars[index]);
            }
            if (returnString.Length == 0) returnString.Append('1');
            return returnString.ToString();
        }
        #endregion

        /// <summary>
        /// Fills every text from the LANG_FleetTransfer sheet for the current language. The
        /// Headlines and Sort sections and each key used here must exist in that sheet.
        /// </summary>
        private void transferShipsWindow_loadLanguage()
        {
            Dictionary<string, SheetSectionLanguage> section = SheetSectionLanguage.LoadAllSectionsLanguage(GameData.FormSheets["LANG_FleetTransfer"], GameData.Language);
            Dictionary<string, string> map;

            map = section["Headlines"].LanguageList;
            Label.Text = map["WindowTitle"];
            lblHeading.Text = map["TransferTroops"];
            Button.Text = map["MergeFleets"];
            btnClose.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Close);
            btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);
            btnEntireFleetA.Text = map["EntireFleet"];
            btnEntireFleetB.Text = map["EntireFleet"];
          
            
            map = section["Sort"].LanguageList;
            btnSortHullDesignA.Text = map["HullDesigns"];
            btnSortHullDesignB.Text = map["HullDesigns"];
            btnSortHullClassA.Text = map["HullClasses"];
            btnSortHullClassB.Text = map["HullClasses"];
            btnSortRoleA.Text = map["Role"];
            btnSortRoleB.Text = map["Role"];
            btnSortHealthA.Text = map["Hitpoints"];
            btnSortHealthB.Text = map["Hitpoints"];

            // Walks indices 0 up to shipClassButtonsA.Count and uses each one for both lists, so
            // SetupEvents must already have filled both lists with the same count. Each index is
            // cast to HullClasses to look up the class name.
            for (int index = 0; index < shipClassButtonsA.Count; index++)
            {
                this.shipClassButtonsA[index].Text = LanguageData.getHullClassName((HullClasses)index, GameData.Language);
                this.shipClassButtonsB[index].Text = LanguageData.getHullClassName((HullClasses)index, GameData.Language);
            }

            // Both sides get the same stat captions; only the value labels differ per fleet.
            lblOffensiveStrengthA.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.offensiveStrength, GameData.Language);
            lblDefensiveStrengthA.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.defensiveStrength, GameData.Language);
            lblElectronicStregthA.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.electronicStrength, GameData.Language);
            lblSpeedA.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.interstellarSpeed, GameData.Language);
            lblRangeA.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.range, GameData.Language);

            lblOffensiveStrengthB.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.offensiveStrength, GameData.Language);
            lblDefensiveStrengthB.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.defensiveStrength, GameData.Language);
            lblElectronicStregthB.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.electronicStrength, GameData.Language);
            lblSpeedB.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.interstellarSpeed, GameData.Language);
            lblRangeB.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.range, GameData.Language);
        }

        #endregion

        /// <summary>
        /// Creates one list row for a ship by cloning the hidden template, making the clone visible
        /// and giving it four fixed state colours. The ship is stored in the row's Data, which the
        /// list Changed handlers read back to know which ship to move.
        /// </summary>
        private void AddShipToList(Ship ship, ListBox listBox)
        {
            Image image = (Image)this.imgElem.Clone();
            image.Visible = true;
            image.SetStateColors(
                new Color(28, 32, 66, 255),
                new Color(53, 91, 120, 255),
                new Color(53, 91, 120, 255),
                new Color(0, 0, 0, 255));
            image.Data = ship;

            // Child labels are matched by name, and any other child is left as cloned.
            foreach (Gadget gadget in image.Children)
            {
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
                    case "lblHitpointsElem":
                        // The health fraction is shown with the "###%" format, which multiplies by
                        // 100 and rounds. For example, 0.756 shows as "76%" and 1.0 as "100%". A
                        // fraction of 0 shows as just "%", because # placeholders print no zero
                        // digits.
                        float strenth = (float)ship.HitPoints / (float)ship.HullDesign.HullStrength;
                        (gadget as Label).Text = strenth.ToString("###%");
                        break;
                    default:
                        break;
                }
            }

            listBox.AddItem(image);
        }

    }
}
