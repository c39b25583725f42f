/*
 * Shows one fleet: name, hull health, attack power, ETA, speed, troops, a count per hull class and
 * a rendered image of its largest ship, with a drop-down of the orders the fleet can be given.
 * UpdateFleetInfo rebuilds the controls from a Fleet and caches the shown values, so a repeat call
 * with nothing changed only makes the panel visible. Fleet change events refresh it while it is
 * visible, and turn calculation events force it hidden through the Visible override. The second
 * partial class binds the controls by name, and ReadControls must run before anything touches
 * them.
 */
using System;
using System.Collections.Generic;
using GameUI;
using LostEmpire.GameLogic;
using LostEmpire.NewStarmapStuff;
using Pollux.MDXEngine;
using Device = Microsoft.DirectX.Direct3D.Device;
using ExcelLoader;
using LostEmpire.NewStarmapStuff.Ships;

namespace LostEmpire.NewForms.FleetPanelForm
{
    partial class FleetPanel : Window
    {
        /// <summary>
        /// Parallel to shipClassCount. Slot i in both lists stands for hull class i, from 0 to 7.
        /// </summary>
        private List<Image> shipClassItems = new List<Image>();
        private List<Label> shipClassCount = new List<Label>();
        /// <summary>
        /// Display names of the orders, indexed by FleetOrders and sized to the number of enum
        /// values. FleetPanel_loadLanguage fills it, and UpdateFleetInfo reads from it when it
        /// builds the drop-down.
        /// </summary>
        private ConfigArray<string, FleetOrderIndexer, FleetOrders> fleetOrderStrings = new ConfigArray<string, FleetOrderIndexer, FleetOrders>(Enum.GetValues(typeof(FleetOrders)).Length);
        private Sheet languageSheet;
        private string cantransfer;
        private string cannottransfer;
        /// <summary>
        /// The fleet shown by the last UpdateFleetInfo call, possibly null. Together with the
        /// cached values it decides whether a rebuild can be skipped.
        /// </summary>
        private Fleet lastSelectedFleet;

        /// <summary>
        /// The order of steps matters. ReadControls binds the fields that every later line uses.
        /// The display room needs fleetImage's size, and the language load needs languageSheet.
        /// Both lists are filled in slot order so that index i matches HullClasses i in the update
        /// loop.
        /// </summary>
        public FleetPanel(Player player, Gui gui, string fileMenu, IRenderBank renderBank, float x, float y, Dictionary<string,Sheet> sheetData)
            : base(player, gui, fileMenu)
        {
            ReadControls();
            this.PositionControls(x, y);
            fleetOrder.SetTextStateColors(new Color((byte)255, (byte)255, (byte)255), new Color((byte)86, (byte)182, (byte)255), new Color((byte)76, (byte)147, (byte)255), new Color((byte)127, (byte)127, (byte)127));

            // The render target is the image size scaled by the GUI input scales and truncated.
            // For example, a width of 128 at scale 1.5 gives 192 pixels.
            displayRoom = new ShipDisplayRoom(renderBank, (int)(fleetImage.Width * gui.InputScales[0]), (int)(fleetImage.Height * gui.InputScales[1]));

            // Throws KeyNotFoundException if the sheet data lacks this key.
            languageSheet = sheetData["LANG_FLEETPANEL"];
            FleetPanel_loadLanguage(GameData.Language);

            fleetOrder.Changed += new Gadget.Event(fleetOrder_Changed);
            fleetName.Changed += new Gadget.Event(fleetName_Changed);
            fleetGoto.Click += new Gadget.Event(fleetGoto_Click);
            fleetName.FontSize = 20f;
            shipClassCount.Add(shipClassCount0);
            shipClassCount.Add(shipClassCount1);
            shipClassCount.Add(shipClassCount2);
            shipClassCount.Add(shipClassCount3);
            shipClassCount.Add(shipClassCount4);
            shipClassCount.Add(shipClassCount5);
            shipClassCount.Add(shipClassCount6);
            shipClassCount.Add(shipClassCount7);

            shipClassItems.Add(shipClassItem0);
            shipClassItems.Add(shipClassItem1);
            shipClassItems.Add(shipClassItem2);
            shipClassItems.Add(shipClassItem3);
            shipClassItems.Add(shipClassItem4);
            shipClassItems.Add(shipClassItem5);
            shipClassItems.Add(shipClassItem6);
            shipClassItems.Add(shipClassItem7);

            button.Released += new Gadget.Event(button_Released);

            // Fleet change events reach FleetDataChanged. Turn calculation begin and end events
            // both reach TurnCalculations, which tells them apart by the event value.
            GameEventsManager.Instance.Register(GameEvents.Fleet_ChangedData, new GameEvent(FleetDataChanged));
            GameEventsManager.Instance.Register(GameEvents.turnCalc_Begin, new GameEvent(TurnCalculations));
            GameEventsManager.Instance.Register(GameEvents.turnCalc_End, new GameEvent(TurnCalculations));
            Quiet = true;
        }

        /// <summary>
        /// Refreshes with the fleet already shown. If none of the cached values changed,
        /// UpdateFleetInfo only marks the panel visible again.
        /// </summary>
        private void FleetDataChanged(GameEvents gameEvent, object data)
        {
            if (Visible)
                UpdateFleetInfo(fleet);
        }
        /// <summary>
        /// True from turnCalc_Begin until any other registered turn event arrives. Setting it does
        /// not hide the panel by itself. It only takes effect the next time Visible is set.
        /// </summary>
        private bool forceHidden;

        private void TurnCalculations(GameEvents gameEvent, object data)
        {
            switch (gameEvent)
            {
                case GameEvents.turnCalc_Begin:
                    forceHidden = true;
                    break;
                default:
                    forceHidden = false;
                    break;
            }
        }

        /// <summary>
        /// While forceHidden is set, every assignment stores false. As a result, the Visible = true
        /// calls in UpdateFleetInfo cannot show the panel during turn calculation.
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
                    base.Visible = false;
                else
                    base.Visible = value;
            }
        }

        /// <summary>
        /// Only raises a request for the troop transfer window. UpdateFleetInfo enables this button
        /// only for an own fleet at an own colonized system.
        /// </summary>
        private void button_Released(Gadget source, float x, float y)
        {
            GameData.gameEventsManager.RaiseEvent(GameEvents.request_TransferTroopsOpen, null);
        }



        /// <summary>
        /// Every key is read with the indexer, so a missing entry in the FleetPanel section throws.
        /// Setting Hollow to false on the labels goes together with giving them tooltips.
        /// </summary>
        void FleetPanel_loadLanguage(string data)
        {
            Dictionary<string,SheetSectionLanguage> sections = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet,data);
            Dictionary<string,string> language = sections["FleetPanel"].LanguageList;
            
            orderText.Text = language["order"];
            attackPowerText.Text = language["attackPower"];
            etaText.Text = language["eta"];
            speedText.Text = language["speed"];
            shipCountText1 = language["ShipCount1"];
            shipCountText2 = language["ShipCount2"];
            cantransfer = language["TransferTroops"];
            cannottransfer = language["CannotTransferTroops"];

            fleetHitpoints.ToolTip = language["FleetHealth"];
            armiesCount.ToolTip = language["Troops"];
            fleetGoto.ToolTip = language["GoToFleetOverview"];
            
            orderText.ToolTip = language["ChangeOrder"];
            orderText.Hollow = false;
            fleetOrder.ToolTip = language["ChangeOrder"];
            armiesCount.ToolTip = language["ArmiesInFleet"];
            armiesCount.Hollow = false;
            attackPowerText.ToolTip = language["attackPower"];
            attackPowerText.Hollow = false;
            attackPower.ToolTip = language["attackPower"];
            attackPower.Hollow = false;
            etaText.ToolTip = language["ETAFull"];
            etaText.Hollow = false;
            eta.ToolTip = language["ETAFull"];
            eta.Hollow = false;
            speedText.ToolTip = language["SpeedFull"];
            speedText.Hollow = false;
            speed.ToolTip = language["speed"];
            speed.Hollow = false;
            fleetName.ToolTip = language["FleetName"];


            // Empties the drop-down so that it holds no stale orders; UpdateFleetInfo refills it
            // for each fleet.
            fleetOrder.ClearItems();
            fleetOrder.ItemsShowed = 0;
            fleetOrder.ListBox.Panel.BorderSize = 0f;
            // Casting each index to FleetOrders relies on the enum values running from 0 up
            // without gaps.
            for (int i = 0; i < Enum.GetNames(typeof(FleetOrders)).Length; i++)
            {
                fleetOrderStrings[i] = LanguageData.getFleetOrderName((FleetOrders)i, GameData.Language);
                
            }
            

        }

        

        /// <summary>
        /// Acts on modInitiate.CurrentFleet, not on the panel's own fleet, and does nothing when
        /// that is null. The window is opened first, and then the fleet is passed to it through an
        /// event.
        /// </summary>
        void fleetGoto_Click(Gadget source, float x, float y)
        {
            if(modInitiate.CurrentFleet!=null)
            {
                OpenNewWindow(WindowTypes.fleetOrganization, modInitiate.CurrentFleet);
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_passDataToWindow, new OpenWindowData(WindowTypes.fleetOrganization, modInitiate.CurrentFleet));
             }
        }


        /// <summary>
        /// This method and the three below forward to the display room made in the constructor,
        /// which renders the ship image used by fleetImage.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            displayRoom.Update(gameTime);
        }

        public void Render(Device device)
        {
            displayRoom.Render(device);
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            displayRoom.LoadGraphicsContent(device, loadAllContent);
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            displayRoom.UnloadGraphicsContent(unloadAllContent);
        }

        /// <summary>
        /// Guards against re-entry, because writing fleetName.Text inside the handler raises
        /// Changed again.
        /// </summary>
        bool ignoreFleetNameChanged = false;

        /// <summary>
        /// A name of up to 15 characters is copied to the fleet. Longer text loses its last
        /// character instead, so typing a 16th character drops it and the fleet keeps its previous
        /// name. Edits with no fleet shown are ignored.
        /// </summary>
        void fleetName_Changed(Gadget source, float x, float y)
        {
            if (!ignoreFleetNameChanged)
            {
                if (fleet == null)
                    return;
                ignoreFleetNameChanged = true;
                if (fleetName.Text.Length <= 15)
                    fleet.Name = fleetName.Text;
                else
                    fleetName.Text = fleetName.Text.Substring(0, fleetName.Text.Length - 1);
                ignoreFleetNameChanged = false;
            }
        }

        /// <summary>
        /// While UpdateFleetInfo is refilling the list, selection changes come from the rebuild and
        /// not the user. fillingFleetOrders keeps them from overwriting fleet.Order.
        /// </summary>
        private void fleetOrder_Changed(Gadget source, float x, float y)
        {
            if (fleet == null)
                return;
            if (!fillingFleetOrders)
                fleet.Order = (FleetOrders)fleetOrder.SelectedItem.Data;
        }

        /// <summary>
        /// Reports whether the name box has keyboard focus.
        /// </summary>
        public bool TextBoxIsActive
        {
            get
            {
                return fleetName.HasFocus;
            }
        }

        /// <summary>
        /// Set only while UpdateFleetInfo rebuilds the order list. The fields below cache the
        /// values last shown, for the skip check.
        /// </summary>
        private bool fillingFleetOrders = false;
        private float speedVal;
        private int strengthVal;
        private int etaVal;
        private int hitpointsVal;
        private int troopStrengthVal;
        private string shipCountText1;
        private string shipCountText2;
        /// <summary>
        /// Skips the rebuild when the same fleet object is passed and it is not empty, and ETA,
        /// speed, strength, health and troop size all equal the cached values. In that case the
        /// panel is only made visible. A null fleet or one without ships hides the panel. The cache
        /// is written only on a rebuild, and lastSelectedFleet is updated on both the rebuild and
        /// the hide path.
        /// </summary>
        public void UpdateFleetInfo(Fleet fleet)
        {
            if (ReferenceEquals(lastSelectedFleet, fleet) && fleet != null && !fleet.IsEmpty && etaVal == fleet.ETA && speedVal == fleet.Speed && strengthVal == fleet.FleetStrength && hitpointsVal == fleet.FleetHealth())
            {
                if (troopStrengthVal == (fleet.army != null ? fleet.army.Size : 0))
                {
                    Visible = true;
                    return;
                }
            }
            this.fleet = fleet;
            if (fleet!=null&&fleet.ShipCount>0)
            {
                fillingFleetOrders = true;
                    Visible = true;
                    fleetName.Text = fleet.Name;
                    fleetHitpoints.MinProgress = 0f;
                fleetHitpoints.MaxProgress = fleet.FleetHullStrength();
                    fleetHitpoints.Progress = fleet.FleetHealth();
                    fleetHitpointsNumber.Text = fleet.FleetHealth() + " / " + fleet.FleetHullStrength();
                    

                    // The offered orders come from the fleet's abilities. MoveTo, Explore and
                    // Patrol need speed above 0, Colonize needs a colony ship, Invade needs
                    // troops, OrbitalBombardment needs planetary weapons, and Intercept and
                    // Eliminate need ship-to-ship weapons. Repair appears only when health is
                    // below hull strength. For example, a fleet with speed 0, full health and only
                    // colony ships gets just Colonize.
                    fleetOrder.ClearItems();
                   
                    if (fleet.Speed > 0)
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.MoveTo], "tahoma", 17f).Data = FleetOrders.MoveTo;
                    if (fleet.ClassCount(HullClasses.Colonyship) > 0)
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Colonize], "tahoma", 17f).Data = FleetOrders.Colonize; 
                    if (fleet.Speed > 0)
                    {
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Explore], "tahoma", 17f).Data = FleetOrders.Explore;
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Patrol], "tahoma", 17f).Data = FleetOrders.Patrol;
                    }
                    if (fleet.HasTroops)
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Invade], "tahoma", 17f).Data = FleetOrders.Invade;
                    if (fleet.HasPlanetaryWeapons)
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.OrbitalBombardment], "tahoma", 17f).Data = FleetOrders.OrbitalBombardment;
                    if (fleet.HasShipToShipWeapons)
                    {
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Intercept], "tahoma", 17f).Data = FleetOrders.Intercept;
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Eliminate], "tahoma", 17f).Data = FleetOrders.Eliminate;
                    }

                    if (fleet.FleetHealth() < fleet.FleetHullStrength())
                        fleetOrder.AddItem(fleetOrderStrings[(int)FleetOrders.Repair], "tahoma", 17f).Data = FleetOrders.Repair;

                    // The selection is cleared and then matched to the fleet's current order. If
                    // that order is not offered, such as MoveTo after speed dropped to 0, nothing
                    // stays selected.
                    fleetOrder.SelectedIndex = -1;
                    foreach (Gadget gadget in fleetOrder.Items)
                    {
                        if ((FleetOrders)gadget.Data == fleet.Order)
                        {
                            fleetOrder.SelectedItem = gadget;
                            break;
                        }
                    }

                    // The controls for changing the fleet, and the troop count, appear only for
                    // the current player's fleets.
                    if (fleet.Owner == modInitiate.CurrentPlayer)
                    {
                        this.fleetOrder.Visible = true;
                        this.orderText.Visible = true;
                        fleetName.Enabled = true;
                        button.Visible = true;
                        armiesCount.Visible = true;
                    }
                    else
                    {
                        this.fleetOrder.Visible = false;
                        this.orderText.Visible = false;
                        fleetName.Enabled = false;
                        button.Visible = false;
                        armiesCount.Visible = false;
                    }

                    attackPower.Text = fleet.FleetStrength.ToString();
                    // The ETA is shown with a "t" suffix, so 3 is shown as "3t".
                    eta.Text = fleet.ETA.ToString() + "t";
                    speed.Text = fleet.Speed.ToString();
                    strengthVal = fleet.FleetStrength;
                    hitpointsVal = fleet.FleetHealth();
                                       // The troop size counts as 0 without an army, both for the
                                       // cache and for the label below.
                                       troopStrengthVal = fleet.army!=null?fleet.army.Size:0;
                    etaVal = fleet.ETA;
                    speedVal = fleet.Speed;
                    if (fleet.army != null)
                    {
                        armiesCount.Text = fleet.army.Size.ToString();
                    }
                    else
                    {
                        armiesCount.Text = "0";
                    }

                    PlanetarySystem atSystem = fleet.AtPlanetarySystem;
                    // Troop transfer is allowed only when the current player owns the fleet and
                    // the fleet sits at a colonized system with the same owner. Otherwise the
                    // button is disabled with the other tooltip.
                    if (fleet.Owner == modInitiate.CurrentPlayer && atSystem != null && atSystem.Owner == fleet.Owner && atSystem.IsColonized)
                    {
                        this.button.ToolTip = cantransfer;
                        this.button.Enabled = true;
                    }
                    else
                    {
                        this.button.ToolTip = cannottransfer;
                        this.button.Enabled = false;
                    }

                    // The eight slots are mapped to HullClasses 0 to 7. A design name joins the
                    // owner's race name with the class name, and minor races use the prefix
                    // "Minorraces" instead. Slots whose class count is 0 are hidden.
                    for (int i = 0; i < 8; i++)
                    {
                        if (fleet.Owner.Active == PlayerType.MinorRace)
                        {
                            shipClassItems[i].SetDesign("Minorraces" + ((HullClasses)i).ToString());
                        }
                        else
                        {
                            shipClassItems[i].SetDesign(fleet.Owner.Race.ToString() + ((HullClasses)i).ToString());
                        }
                        int n = fleet.ClassCount((HullClasses)i);
                        if (n == 0)
                        {
                            shipClassCount[i].Visible = false;
                            shipClassItems[i].Visible = false;
                        }
                        else
                        {
                            shipClassCount[i].Visible = true;
                            shipClassItems[i].Visible = true;
                            shipClassItems[i].Hollow = false;
                            shipClassCount[i].Text = n.ToString();
                        }
                    }

                    // The preview is the largest ship's hull design, rendered by the display room
                    // into the texture that fleetImage shows.
                    displayRoom.Start(fleet.LargestShip.HullDesign);
                    fleetImage.SetDesign(displayRoom.RenderedTexture);
                    // Cleared only after the selection has been restored, so that every change
                    // made during the rebuild is ignored by fleetOrder_Changed.
                    fillingFleetOrders = false;
                
            }
            else
            {
                Visible = false;
            }
            lastSelectedFleet = fleet;
        }

        private ShipDisplayRoom displayRoom;

        private LostEmpire.GameLogic.Fleet fleet;

        /// <summary>
        /// Only the fleetPanel background image is moved to the given position.
        /// </summary>
        private void PositionControls(float x, float y)
        {
            fleetPanel.X = x;
            fleetPanel.Y = y;
        }

        public override string GadgetAdressPrefix
        {
            get
            {
                return "FleetPanel";
            }
        }
    }


    partial class FleetPanel : Window
    {
        /// <summary>
        /// Bound from the controls dictionary by ReadControls.
        /// </summary>
        private Image fleetPanel;


        private Frame frame1;
        private Image fleetImage;
        private ProgressBar fleetHitpoints;
        private Label fleetHitpointsNumber;
        private TextBox fleetName;
        private Button fleetGoto;
        private Frame frame;
        private Image shipClassItem0;
        private Label shipClassCount0;
        private Image shipClassItem1;
        private Label shipClassCount1;
        private Image shipClassItem2;
        private Label shipClassCount2;
        private Image shipClassItem3;
        private Label shipClassCount3;
        private Image shipClassItem4;
        private Label shipClassCount4;
        private Image shipClassItem5;
        private Label shipClassCount5;
        private Image shipClassItem6;
        private Label shipClassCount6;
        private Image shipClassItem7;
        private Label shipClassCount7;

        private Frame frame2;
        private Label armiesCount;
        private Label attackPowerText;
        private Label attackPower;
        private Label etaText;
        private Label speedText;
        private Label speed;
        private Label orderText;
        private Label eta;
        private DropDown fleetOrder;
        private Button button;

        /// <summary>
        /// Each control is looked up by its exact key, such as "Frame1" or "Button", and cast to
        /// its type. A missing key throws, and so does a control of a different type.
        /// </summary>
        private void ReadControls()
        {
            fleetPanel = (Image)controls["fleetPanel"];

            frame1 = (Frame)controls["Frame1"];
            fleetImage = (Image)controls["fleetImage"];
            fleetHitpoints = (ProgressBar)controls["fleetHitpoints"];
            fleetHitpointsNumber = (Label)controls["fleetHitpointsNumber"];
            fleetName = (TextBox)controls["fleetName"];
            fleetGoto = (Button)controls["fleetGoto"];

            frame = (Frame)controls["Frame"];
            shipClassItem0 = (Image)controls["shipClassItem0"];
            shipClassCount0 = (Label)controls["shipClassCount0"];
            shipClassItem1 = (Image)controls["shipClassItem1"];
            shipClassCount1 = (Label)controls["shipClassCount1"];
            shipClassItem2 = (Image)controls["shipClassItem2"];
            shipClassCount2 = (Label)controls["shipClassCount2"];
            shipClassItem3 = (Image)controls["shipClassItem3"];
            shipClassCount3 = (Label)controls["shipClassCount3"];
            shipClassItem4 = (Image)controls["shipClassItem4"];
            shipClassCount4 = (Label)controls["shipClassCount4"];
            shipClassItem5 = (Image)controls["shipClassItem5"];
            shipClassCount5 = (Label)controls["shipClassCount5"];
            shipClassItem6 = (Image)controls["shipClassItem6"];
            shipClassCount6 = (Label)controls["shipClassCount6"];
            shipClassItem7 = (Image)controls["shipClassItem7"];
            shipClassCount7 = (Label)controls["shipClassCount7"];

            frame2 = (Frame)controls["Frame2"];
            armiesCount = (Label)controls["armiesCount"];
            attackPowerText = (Label)controls["attackPowerText"];
            attackPower = (Label)controls["attackPower"];
            etaText = (Label)controls["etaText"];
            speedText = (Label)controls["speedText"];
            speed = (Label)controls["speed"];
            orderText = (Label)controls["orderText"];
            eta = (Label)controls["eta"];
            fleetOrder = (DropDown)controls["fleetOrder"];
            button = (Button)controls["Button"];
        }
    }
}
