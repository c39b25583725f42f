/*
 * Runs the ship build screen. The player picks a hull class, an approved hull design, a colonised
 * system as building site and a destination fleet, then orders the ship into that system's build
 * queue. Controls are looked up by name in the base window's controls table, and events are wired
 * once in the constructor. Each showing clears the fleet choice, selects the scout class and picks
 * a building site. The current choices live in fields that the update methods read, so each setter
 * assigns its field before refreshing labels. Two display rooms render the ship and the site's
 * main planet into textures for image gadgets.
 */
#region Using Statements

using System;

using LostEmpire;
using LostEmpire.NewForms.NewStarMap;
using LostEmpire.NewForms.Dialog;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.HullDesigner;
using LostEmpire.Sound;
using LostEmpire.NewForms.Design;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.Ships;
using LostEmpire.NewStarmapStuff.GalaxyRendering;

using Pollux.MDXEngine;
using ExcelLoader;

using GameUI;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using System.Collections.Generic;
using LostEmpire.GameLogic.Tutorials;

#endregion Using Statements


namespace LostEmpire.NewForms.Build
	{
		class BuildWindow : Window
		{
			#region Fields

			//Texts for new images
			private string lang_CreateNewFleet;
			private string lang_headline_ShipDesigns;
			private string lang_turns;
			private string lang_OffensiveStrength;
			private string lang_PopulationCost;
			private string lang_OnlyForConstructionPlanet;
			/// <summary>
			/// Language code from the last BuildWindow_loadLanguage call; SelectHullClass uses it
			/// to name the class in the design heading.
			/// </summary>
			private string currentLanguage;
			private string lang_MinumumHullSizeLevel;
			/// <summary>
			/// Title and body of the dialog that SelectHullClass opens when the chosen class has no
			/// approved design; filled from the "Strings" language section.
			/// </summary>
			private string lang_DialogNoHullDesign_Head = "";
			private string lang_DialogNoHullDesign_Describ = "";

			// region: Create Controls
			private Panel buildPanel;
			private Button btnDesign;
			private Button btnClose;
			private Label lblBuild;
			private GameUI.Frame frame;

			private Label lblShipDesignsHeading;
			private Button btnOrder;
			private ListBox lBoxDesigns;

			private DropDown ddDestinationFleet;
			private Button btnFindDestinationFleet;
			private Label lblDestinationFleet;

			private GameUI.Frame pnlHullDesign;
			private Label lblTimeToBuild;
			private Label lblTurnsToBuild;
			private Label lblTimeToBuildSystem;
			private Label lblTimeToArriveAtFleet;
			private Label lblTimeToArriveFleet;
			private Label lblTimeToArrive;
			private Image imgShip;

			private GameUI.Frame pnlDesignInfo;
			private Label lblShipData;
			private Label lblHullSize;
			private Label lblOffensiveStrength;
			private Label lblHitpoints;
			private Label lblInterstellarSpeed;
			private Label lblRange;
			private Label lblCombatSpeed;
			private Label lblCost;
			private Label lblUpkeep;

			private Label lblCostValue;
			private Label lblUpkeepValue;
			private Label lblHullSizeValue;
			private Label lblOffensiveStrengthValue;
			private Label lblHitPointsValue;
			private Label lblInterstellarSpeedValue;
			private Label lblRangeValue;
			private Label lblCombatSpeedValue;
			private Label lblDefensiveStrength;
			private Label lblElectronicStrength;
			private Label lblDefensiveStrengthValue;
			private Label lblElectronicStrengthValue;

			private GameUI.Frame pnlBuildingSite;
			private Label lblBuildingSite;
			private Button btnFindBuildingSite;
			private DropDown ddBuildingSite;

			private Label lblBuildQueue_FleetName;
			private Label lblBuildQueue_HullClassName;
			private Label lblBuildQueue_HullDesign;
			private Label lblBuildQueue_Status;
			private Button btnDelete;
			private ListBox lstBuildQueue;

			private LevelBar lBarConstructionCapacity;
			private Image imgConstructionCapacity;

			private Image imageSystem;

			private Image imgBuildQueueElement;
			private Label lblBuildQueueDestinationFleet;
			private Label lblBuildQueueClass;
			private Label lblBuildQueueDesign;
			private Label lblBuildQueueCost;

			private GameUI.Frame pnlBuildQueue;

			private Button btnShipClass1;
			private Button btnShipClass6;
			private Button btnShipClass5;
			private Button btnShipClass4;
			private Button btnShipClass3;
			private Button btnShipClass2;
			private Button btnShipClass7;
			private Button btnShipClass0;
			private Label lblHullClasses;

			private Image imgShipClass0;
			private Label lblHullName0;
			private Label lblClassSizes0;

			private Image imgShipClass1;
			private Label lblHullName1;
			private Label lblClassSizes1;

			private Image imgShipClass2;
			private Label lblHullName2;
			private Label lblClassSizes2;

			private Image imgShipClass3;
			private Label lblHullName3;
			private Label lblClassSizes3;

			private Image imgShipClass4;
			private Label lblHullName4;
			private Label lblClassSizes4;

			private Image imgShipClass5;
			private Label lblHullName5;
			private Label lblClassSizes5;

			private Image imgShipClass6;
			private Label lblHullName6;
			private Label lblClassSizes6;

			private Image imgShipClass7;
			private Label lblHullName7;
			private Label lblClassSizes7;
			private Button btnHelp;
			private Image imgDesignListElement;
			private Label lblDesignListElement;
			private Image imgEquipElement;
			private Image imgEquipElement_Image;
			// endregion: Create Controls

			private Label lblImgEquipElement;
			/// <summary>
			/// Popup anchored on imgShip that element_Enter fills with the equipment of a hovered
			/// slot and element_Exit hides.
			/// </summary>
			private EquipPopup equipPopup;

			/// <summary>
			/// Slot positions read from the design window's data sheet, keyed by hull class, then
			/// by slot type, then by slot index. Each SlotCoord holds fractions of the design
			/// area's width and height.
			/// </summary>
			private Dictionary<HullClasses, Dictionary<HullPlaceType, List<SlotCoord>>> slotPositionData;
			/// <summary>
			/// Hull class whose designs fill lBoxDesigns. setSlot also uses it to look up slot
			/// positions, so it has to match the class of chosenHullDesign.
			/// </summary>
			private HullClasses chosenHullClass;
			private HullDesign chosenHullDesign;
			private ShipDisplayRoom displayRoom;
			private PlanetDisplayRoom pDisplayRoom;

			/// <summary>
			/// Building site whose queue, capacity bar and planet picture are shown; null when the
			/// player has no colonised system.
			/// </summary>
			private PlanetarySystem selectedSystem;
			/// <summary>
			/// Fleet that new ships join; null means the "create new fleet" entry, and OrderShip
			/// then creates a fleet at the building site.
			/// </summary>
			private Fleet chosenDestinationFleet;

			private Sheet DataSheet;
			private Sheet LanguageSheet;
			private bool updatetingWindow = false;
			/// <summary>
			/// Destination fleet saved by findPlanetBackup before a map search for a system, and
			/// put back by findPlanetRestore when the result arrives.
			/// </summary>
			private Fleet findPlanetBackupFleet;
			/// <summary>
			/// Building site saved by findFleetBackup before a map search for a fleet, and put back
			/// by findFleetRestore when the result arrives.
			/// </summary>
			private PlanetarySystem findFleetBackupPlanet;
			/// <summary>
			/// True once the player has picked the "create new fleet" entry. It is reset every time
			/// the window is shown and when a fleet is found on the map.
			/// </summary>
			private bool hasChosenNewFleet;
			
			/// <summary>
			/// Ship class buttons in hull class order; the list index of a button equals the
			/// HullClasses value it selects, which both SelectHullClass and btnShipClass_Released
			/// rely on.
			/// </summary>
			private List<Button> shipClassButtons = new List<Button>(8);
			#endregion Fields

			#region constructors
			/// <summary>
			/// Setup order matters: controls must be read before anything touches them, and the
			/// class buttons must be in shipClassButtons before setEvents hooks them. The language
			/// sheet has to be assigned before the first BuildWindow_loadLanguage call. A missing
			/// sheet key in sheetData throws KeyNotFoundException. BuildWindow_WindowShown is
			/// subscribed after setEvents has added startMusic to the same event.
			/// </summary>
			public	BuildWindow(Player player, Gui gui, String fileMenu, Dictionary<String, Sheet> sheetData, IRenderBank renderBank, InstancedPlanetRenderer planetRenderer, AtmosphereRenderer atmosphereRenderer):
				base(player,gui, fileMenu)
			{
				// region: Read in Controls
                ReadControls();

			    shipClassButtons.Add(btnShipClass0);
			    shipClassButtons.Add(btnShipClass1);
			    shipClassButtons.Add(btnShipClass2);
			    shipClassButtons.Add(btnShipClass3);
			    shipClassButtons.Add(btnShipClass4);
			    shipClassButtons.Add(btnShipClass5);
			    shipClassButtons.Add(btnShipClass6);
			    shipClassButtons.Add(btnShipClass7);
				// imgEquipElement is only a template that setSlot configures and clones, so the
				// template itself stays hidden.
				imgEquipElement.Visible = false;
				equipPopup = new EquipPopup(imgShip, player);
				slotPositionData = SlotCoord.GetSlotKoordsFromSheet (sheetData["DATA_DESIGNWINDOW"]);

				setEvents();
				DataSheet = sheetData["DATA_BUILDWINDOW"];
				LanguageSheet = sheetData["LANG_BUILDWINDOW"];
				BuildWindow_loadLanguage(GameData.Language);
				WindowShown += BuildWindow_WindowShown;
				
				setDesigns();
				setDisplayRoom(renderBank, planetRenderer, atmosphereRenderer);
				setControls();

				btnHelp.Released += btnHelp_Released;
			}

			/// <summary>
			/// Opens the tutorial help page for the build window.
			/// </summary>
			void btnHelp_Released(Gadget source, float x, float y)
			{
				GameData.tutorialManager.ShowHelp(TutorialWindows.build);
			}

			#endregion constructors

			#region Methods

			/// <summary>
			/// Casts each named entry of the base window's controls table to its gadget type; a
			/// missing name or a gadget of another type throws here.
			/// </summary>
			private void ReadControls()
			{
				buildPanel = (Panel)controls["BuildPanel"];
				btnDesign = (Button)controls["btnDesign"];
				btnClose = (Button)controls["btnClose"];
				lblBuild = (Label)controls["lblBuild"];
				frame = (GameUI.Frame)controls["Frame"];
				lblShipDesignsHeading = (Label)controls["lblShipDesignsHeading"];
				btnOrder = (Button)controls["btnOrder"];
				lBoxDesigns = (ListBox)controls["lBoxDesigns"];
				ddDestinationFleet = (DropDown)controls["ddDestinationFleet"];
				btnFindDestinationFleet = (Button)controls["btnFindDestinationFleet"];
				lblDestinationFleet = (Label)controls["lblDestinationFleet"];
				pnlHullDesign = (GameUI.Frame)controls["pnlHullDesign"];
				lblTimeToBuild = (Label)controls["lblTimeToBuild"];
				lblTurnsToBuild = (Label)controls["lblTurnsToBuild"];
				lblTimeToBuildSystem = (Label)controls["lblTimeToBuildSystem"];
				lblTimeToArriveAtFleet = (Label)controls["lblTimeToArriveAtFleet"];
				lblTimeToArriveFleet = (Label)controls["lblTimeToArriveFleet"];
				lblTimeToArrive = (Label)controls["lblTimeToArrive"];
				imgShip = (Image)controls["imgShip"];
				pnlDesignInfo = (GameUI.Frame)controls["pnlDesignInfo"];
				lblShipData = (Label)controls["lblShipData"];
				lblHullSize = (Label)controls["lblHullSize"];
				lblOffensiveStrength = (Label)controls["lblOffensiveStrength"];
				lblHitpoints = (Label)controls["lblHitpoints"];
				lblInterstellarSpeed = (Label)controls["lblInterstellarSpeed"];
				lblRange = (Label)controls["lblRange"];
				lblCombatSpeed = (Label)controls["lblCombatSpeed"];
				lblCost = (Label)controls["lblCost"];
				lblUpkeep = (Label)controls["lblUpkeep"];
				lblCostValue = (Label)controls["lblCostValue"];
				lblUpkeepValue = (Label)controls["lblUpkeepValue"];
				lblHullSizeValue = (Label)controls["lblHullSizeValue"];
				lblOffensiveStrengthValue = (Label)controls["lblOffensiveStrengthValue"];
				lblHitPointsValue = (Label)controls["lblHitPointsValue"];
				lblInterstellarSpeedValue = (Label)controls["lblInterstellarSpeedValue"];
				lblRangeValue = (Label)controls["lblRangeValue"];
				lblCombatSpeedValue = (Label)controls["lblCombatSpeedValue"];
				lblDefensiveStrength = (Label)controls["lblDefensiveStrength"];
				lblElectronicStrength = (Label)controls["lblElectronicStrength"];
				lblDefensiveStrengthValue = (Label)controls["lblDefensiveStrengthValue"];
				lblElectronicStrengthValue = (Label)controls["lblElectronicStrengthValue"];
				pnlBuildingSite = (GameUI.Frame)controls["pnlBuildingSite"];
				lblBuildingSite = (Label)controls["lblBuildingSite"];
				btnFindBuildingSite = (Button)controls["btnFindBuildingSite"];
				ddBuildingSite = (DropDown)controls["ddBuildingSite"];
				lblBuildQueue_FleetName = (Label)controls["lblBuildQueue_FleetName"];
				lblBuildQueue_HullClassName = (Label)controls["lblBuildQueue_HullClassName"];
				lblBuildQueue_HullDesign = (Label)controls["lblBuildQueue_HullDesign"];
				lblBuildQueue_Status = (Label)controls["lblBuildQueue_Status"];
				btnDelete = (Button)controls["btnDelete"];
				lstBuildQueue = (ListBox)controls["lstBuildQueue"];
				lBarConstructionCapacity = (LevelBar)controls["lBarConstructionCapacity"];
				imgConstructionCapacity = (Image)controls["imgConstructionCapacity"];
				imageSystem = (Image)controls["ImageSystem"];
				imgBuildQueueElement = (Image)controls["imgBuildQueueElement"];
				lblBuildQueueDestinationFleet = (Label)controls["lblBuildQueueDestinationFleet"];
				lblBuildQueueClass = (Label)controls["lblBuildQueueClass"];
				lblBuildQueueDesign = (Label)controls["lblBuildQueueDesign"];
				lblBuildQueueCost = (Label)controls["lblBuildQueueCost"];
				pnlBuildQueue = (GameUI.Frame)controls["pnlBuildQueue"];
				btnShipClass1 = (Button)controls["btnShipClass1"];
				btnShipClass6 = (Button)controls["btnShipClass6"];
				btnShipClass5 = (Button)controls["btnShipClass5"];
				btnShipClass4 = (Button)controls["btnShipClass4"];
				btnShipClass3 = (Button)controls["btnShipClass3"];
				btnShipClass2 = (Button)controls["btnShipClass2"];
				btnShipClass7 = (Button)controls["btnShipClass7"];
				btnShipClass0 = (Button)controls["btnShipClass0"];
				lblHullClasses = (Label)controls["lblHullClasses"];
				imgShipClass0 = (Image)controls["imgShipClass0"];
				lblHullName0 = (Label)controls["lblHullName0"];
				lblClassSizes0 = (Label)controls["lblClassSizes0"];
				imgShipClass1 = (Image)controls["imgShipClass1"];
				lblHullName1 = (Label)controls["lblHullName1"];
				lblClassSizes1 = (Label)controls["lblClassSizes1"];
				imgShipClass2 = (Image)controls["imgShipClass2"];
				lblHullName2 = (Label)controls["lblHullName2"];
				lblClassSizes2 = (Label)controls["lblClassSizes2"];
				imgShipClass3 = (Image)controls["imgShipClass3"];
				lblHullName3 = (Label)controls["lblHullName3"];
				lblClassSizes3 = (Label)controls["lblClassSizes3"];
				imgShipClass4 = (Image)controls["imgShipClass4"];
				lblHullName4 = (Label)controls["lblHullName4"];
				lblClassSizes4 = (Label)controls["lblClassSizes4"];
				imgShipClass5 = (Image)controls["imgShipClass5"];
				lblHullName5 = (Label)controls["lblHullName5"];
				lblClassSizes5 = (Label)controls["lblClassSizes5"];
				imgShipClass6 = (Image)controls["imgShipClass6"];
				lblHullName6 = (Label)controls["lblHullName6"];
				lblClassSizes6 = (Label)controls["lblClassSizes6"];
				imgShipClass7 = (Image)controls["imgShipClass7"];
				lblHullName7 = (Label)controls["lblHullName7"];
				lblClassSizes7 = (Label)controls["lblClassSizes7"];
				btnHelp = (Button)controls["btnHelp"];
				imgDesignListElement = (Image)controls["imgDesignListElement"];
				lblDesignListElement = (Label)controls["lblDesignListElement"];
				imgEquipElement = (Image)controls["imgEquipElement"];
				imgEquipElement_Image = (Image)controls["imgEquipElement_Image"];
				lblImgEquipElement = (Label)controls["lblImgEquipElement"];
			}

			/// <summary>
			/// Sizes each render target to its image gadget scaled by the GUI input scales; for
			/// example, an imgShip 300 units wide with a horizontal scale of 1.5 gives a 450 pixel
			/// texture.
			/// </summary>
			private void setDisplayRoom(IRenderBank renderBank, InstancedPlanetRenderer planetRenderer, AtmosphereRenderer atmosphereRenderer)
			{
				displayRoom = new ShipDisplayRoom(renderBank, (int)(imgShip.Width * gui.InputScales[0]), (int)(imgShip.Height * gui.InputScales[1]));
				pDisplayRoom = new PlanetDisplayRoom(planetRenderer,atmosphereRenderer,(int)(imageSystem.Width*gui.InputScales[0]), (int)(imageSystem.Height * gui.InputScales[1]));
			}

			/// <summary>
			/// Each class image gets a design name made of the player's race and the class name, so
			/// the art differs per race.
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
			/// Both list templates are taken out of the window and styled here; updateDesignList
			/// and updateBuildQueue then clone them for every list row.
			/// </summary>
			private void setControls()
			{
				//Template für Liste im Baumenü
				imgDesignListElement.Remove();
				imgDesignListElement.SetDesign("science");
				imgDesignListElement.SetStateColors(new Color(28, 32, 66, 255),//inactive
													new Color(53, 91, 120, 255),//result of mouse headover
													new Color(53, 91, 120, 255),//selected
													new Color(0, 0, 0, 255));//disabled
				//Template für buildQueueElement
				imgBuildQueueElement.Remove();
				imgBuildQueueElement.SetDesign("science");
				imgBuildQueueElement.SetStateColors(new Color(28, 32, 66, 255),//inactive
													new Color(53, 91, 120, 255),//result of mouse headover
													new Color(53, 91, 120, 255),//selected
													new Color(0, 0, 0, 255));//disabled
				//Komponenten nach fertigem DesignModell anpassen.
				ddBuildingSite.ListSize = 350;
				ddBuildingSite.SetTextStateColors(new Color(200, 200, 200),
												new Color(255,255,255),
												new Color(230,230,230),
												new Color(100,100,100));
				ddDestinationFleet.ListSize = 350;
				ddDestinationFleet.SetTextStateColors(new Color(200, 200, 200),
												new Color(255, 255, 255),
												new Color(230, 230, 230),
												new Color(100, 100, 100));

				lstBuildQueue.ItemsShowed = 0;
				lBoxDesigns.ItemsShowed = 0;
			}

			/// <summary>
			/// Skips rendering while hidden. The ship texture is handed to imgShip again after
			/// every render, so the image shows the latest frame.
			/// </summary>
			public void Render(Device device)
			{
				if (this.Visible)
				{
					displayRoom.Render(device);
					pDisplayRoom.Render(device);

					imgShip.SetDesign(displayRoom.RenderedTexture);
				}
			}

			/// <summary>
			/// Advances both display rooms every call, whether or not the window is visible.
			/// </summary>
			public void Update(GameTime gameTime)
			{
				displayRoom.Update(gameTime);
				pDisplayRoom.Update(gameTime);
			}

			/// <summary>
			/// Forwards device content loading to both display rooms; the window itself holds no
			/// device resources.
			/// </summary>
			public void LoadGraphicsContent(Device device, bool loadAllContent)
			{
				displayRoom.LoadGraphicsContent(device, loadAllContent);
				pDisplayRoom.LoadGraphicsContent(device, loadAllContent);
			}

			public void UnloadGraphicsContent(bool unloadAllContent)
			{
				displayRoom.UnloadGraphicsContent(unloadAllContent);
				pDisplayRoom.UnloadGraphicsContent(unloadAllContent);
			}

			/// <summary>
			/// Prefix "Build" that the base window uses for this window's gadget addresses.
			/// </summary>
			public override string GadgetAdressPrefix
			{
				get { return "Build"; }
			}

			private void findFleetBackup()
			{
				findFleetBackupPlanet = selectedSystem;
			}

			private void findPlanetBackup()
			{
				findPlanetBackupFleet = chosenDestinationFleet;
			}

			/// <summary>
			/// Reselects the saved building site (selectBuildSite picks the first list entry when
			/// the backup is null) and clears the backup.
			/// </summary>
			private void findFleetRestore()
			{
				selectBuildSite(findFleetBackupPlanet);
				findFleetBackupPlanet = null;
			}
			
			/// <summary>
			/// Puts back the saved destination fleet, which also refreshes the order button and
			/// timings through selectDestinationFleet, then clears the backup.
			/// </summary>
			private void findPlanetRestore()
			{
				selectDestinationFleet(findPlanetBackupFleet);
				findPlanetBackupFleet = null;
			}

			#region events

			/// <summary>
			/// Every class button shares one handler, which finds the class by the button's
			/// position in shipClassButtons.
			/// </summary>
			private void setEvents()
			{
				foreach (Button button in shipClassButtons)
				{
					button.Released += btnShipClass_Released;
				}
				btnClose.Released += btnClose_Released;
				btnDesign.Released += btnDesign_Released;
				btnOrder.Released += btnOrder_Released;
				btnDelete.Released += btnDelete_Released;
				btnFindBuildingSite.Released += btnFindBuildingSite_Click;
				btnFindDestinationFleet.Released += btnFindDestinationFleet_Click;
				WindowShown += startMusic;
				loadLanguage += BuildWindow_loadLanguage;
				newDataReceived += BuildWindow_newDataReceived;
				lBoxDesigns.Changed += lBoxDesigns_Changed;
				lBoxDesigns.DblClickedItem += lBoxDesigns_DblClickedItem;
				lstBuildQueue.Changed += lstBuildQueue_Changed;
				ddBuildingSite.Changed += ddBuildingSite_Changed;
				ddDestinationFleet.Changed += ddDestinationFleet_Changed;
			}

			/// <summary>
			/// Also clears hasChosenNewFleet, so each showing starts without the "create new fleet"
			/// choice held over.
			/// </summary>
			private void startMusic(Window sender)
			{
				hasChosenNewFleet = false;
				changeMusic(MusicType.build);
			}

			/// <summary>
			/// Rebuilds the queue list for a system and then restores a selection. With
			/// selectNewlyOrderedShip false, the previously selected order is reselected if it is
			/// still queued; otherwise the entry before its old index is chosen. For example,
			/// deleting the order at index 3 selects index 2, and a previous index of 0 or -1
			/// selects index 0. With true, the last entry, which is the new order, is selected. An
			/// empty queue leaves nothing selected.
			/// </summary>
			private void updateBuildQueue(PlanetarySystem system, Boolean selectNewlyOrderedShip)
			{
				//Bufering data
				BuildQueueItem buildOrder = null;
				int bufferBuildOrderIndex = -1;
				// The selected order and its index are captured before ClearItems, because the
				// list loses its selection when it is cleared.
				if (lstBuildQueue.SelectedItem != null)
				{
					buildOrder = lstBuildQueue.SelectedItem.Data as BuildQueueItem;
					bufferBuildOrderIndex = lstBuildQueue.SelectedIndex;
				}
				lstBuildQueue.ClearItems();
				if (system == null) return;
				if (system.BuildQueue == null) return;
				// Stays false when the queue is empty, which leaves btnDelete disabled.
				bool everythingOk = false;

				foreach (BuildQueueItem item in system.BuildQueue)
				{

					(imgBuildQueueElement.Children[0] as Label).Text = item.DestinationFleet.Name;
					(imgBuildQueueElement.Children[1] as Label).Text = item.HullDesign.HullClass.ToString();
					(imgBuildQueueElement.Children[2] as Label).Text = item.HullDesign.Name;
					// Progress and remaining turns are computed per order. For example, 30 of 120
					// points done with a system capacity of 20 reads "25% (5t )": 30/120 is 25
					// percent, and the 90 points left divided by 20 is 4.5, which rounds up to 5
					// turns.
					float percent = (float)item.ConstructionDone / item.ConstructionPointsNeeded;

					(imgBuildQueueElement.Children[3] as Label).Text = percent.ToString("0% ")
						+ "(" + Math.Ceiling((float)(item.ConstructionPointsNeeded - item.ConstructionDone) / system.ConstructionCapacity) + "t )";
					
					Gadget newItem = imgBuildQueueElement.Clone();
					newItem.Data = item;
					lstBuildQueue.AddItem(newItem);
					everythingOk = true;
				}
				btnDelete.Enabled = everythingOk;
				//Setting off Bufered data
				if (lstBuildQueue.Items.Count > 0)
				{
					if (selectNewlyOrderedShip == false)
					{
						foreach (Gadget gadget in lstBuildQueue.Items)
						{
							if (gadget.Data == buildOrder)
							{
								lstBuildQueue.SelectedItem = gadget;
								return;
							}
						}
						// The chosen Build Queue was not found --> select the preceding item.

						if(bufferBuildOrderIndex > 0)
							lstBuildQueue.SelectedIndex = bufferBuildOrderIndex - 1;
						else
							lstBuildQueue.SelectedIndex = 0;

						return;
					}
				}
				if (selectNewlyOrderedShip == true)
				{
					lstBuildQueue.SelectedIndex = lstBuildQueue.Items.Count - 1;
				}
				return;
			}

			/// <summary>
			/// A class button is enabled only when the player's hull size research level reaches
			/// the class minimum. Battleships additionally need the building site to be a
			/// construction system.
			/// </summary>
			private void setbtnShipsEnable(HullClassInfo info, Button button)
			{
				if (player.SciHullEquip[Sci_HullEquipment.HullSize].Level >= info.MinHullSize)
				{
					if (info.HullClass != HullClasses.Battleship || selectedSystem.SystemType == SystemTypes.Construction)
					{
						button.Enabled = true;
						return;
					}
				}
				button.Enabled = false;
			}

			/// <summary>
			/// Entry i of modInitiate.Hullclasses is paired with class button i and size label i,
			/// so that table must list classes in the same order as the buttons.
			/// </summary>
			private void updateHullClassRanges()
			{
				HullClassInfo info = modInitiate.Hullclasses[0];
				setHullSizeLabel(lblClassSizes0, btnShipClass0, info);
				setbtnShipsEnable(info, btnShipClass0);

				info = modInitiate.Hullclasses[1];
				setHullSizeLabel(lblClassSizes1, btnShipClass1, info);
				setbtnShipsEnable(info, btnShipClass1);

                info = modInitiate.Hullclasses[2];
				setHullSizeLabel(lblClassSizes2, btnShipClass2, info);
				setbtnShipsEnable(info, btnShipClass2);

				info = modInitiate.Hullclasses[3];
				setHullSizeLabel(lblClassSizes3, btnShipClass3, info);
				setbtnShipsEnable(info, btnShipClass3);

				info = modInitiate.Hullclasses[4];
				setHullSizeLabel(lblClassSizes4, btnShipClass4, info);
				setbtnShipsEnable(info, btnShipClass4);

				info = modInitiate.Hullclasses[5];
				setHullSizeLabel(lblClassSizes5, btnShipClass5, info);
				setbtnShipsEnable(info, btnShipClass5);

				info = modInitiate.Hullclasses[6];
				setHullSizeLabel(lblClassSizes6, btnShipClass6, info);
				setbtnShipsEnable(info, btnShipClass6);

				info = modInitiate.Hullclasses[7];
				setHullSizeLabel(lblClassSizes7, btnShipClass7, info);
				setbtnShipsEnable(info, btnShipClass7);
			}

			/// <summary>
			/// Besides the tooltip text, the gadget is enabled and made not hollow.
			/// </summary>
			private void setToolTip(Gadget gadget, string toolTip)
			{
				gadget.ToolTip = toolTip;
				gadget.Enabled = true;
				gadget.Hollow = false;
			}

			/// <summary>
			/// Returns:
			/// b.ConstructionCapacity - a.ConstructionCapacity (descending order).
			/// </summary>
			/// <param name="a"></param>
			/// <param name="b"></param>
			/// <returns></returns>
			private int SortSystemsAfterConstructionCapacity(PlanetarySystem a, PlanetarySystem b)
			{
				if (a == b)
					return 0;
				// A positive result puts b first, so a system with capacity 30 is listed before
				// one with 10 (30 - 10 = 20 > 0).
				return b.ConstructionCapacity - a.ConstructionCapacity;
			}

			/// <summary>
			/// Refills the site drop-down with all colonised systems, highest construction capacity
			/// first, and reselects selectedSystem. When that system is not among them the index is
			/// -1.
			/// </summary>
			private void updateBuildingSiteList()
			{
				//Set Items. Index yet to be determined anew.
				int count = 0;
				int newSelectedIndex = -1;
				ddBuildingSite.ClearItems();
				
				List<PlanetarySystem> l = new List<PlanetarySystem>();
				foreach (PlanetarySystem item in player.ColonizedSystems.Values)
				{
					l.Add(item);
				}
				l.Sort(SortSystemsAfterConstructionCapacity);
				foreach (PlanetarySystem system in l)
				{
					ddBuildingSite.AddItem(system.Name, "tahoma", 20f).Data = system;
					if (system == selectedSystem)
					{
						newSelectedIndex = count;
					}
					count++;
				}
				ddBuildingSite.SelectedIndex = newSelectedIndex;
			}
			
			private void selectBuildSite(PlanetarySystem system)
			{
				if (system == null)
				{
					// A null argument picks the first list entry, or no site when the list is
					// empty (no colonised systems).
					selectedSystem = ddBuildingSite.Items.Count > 0 ? ddBuildingSite.Items[0].Data as PlanetarySystem : null;
				}
				else
				{
					selectedSystem = system;
				}
				foreach (Gadget item in ddBuildingSite.Items)
				{
					if ((PlanetarySystem)item.Data == selectedSystem)
					{
						ddBuildingSite.SelectedItem = item;
						break;
					}
				}
			}

			private void updateDestinationFleetList(Dictionary<int,Fleet> fleetList)
			{
				// The flag is saved before ClearItems and put back afterwards, so whatever
				// clearing the drop-down does to it does not last.
				bool hasNotChosenBefore = hasChosenNewFleet;

				ddDestinationFleet.ClearItems();
				
				//Set the flags.
				hasChosenNewFleet = hasNotChosenBefore;
				
				// With no fleet dictionary the list stays empty, without even the "create new
				// fleet" entry.
				if (fleetList == null) return;

				// Entry 0 is always "create new fleet" with null Data; real fleets follow in
				// dictionary order.
				Gadget createFleetItem = ddDestinationFleet.AddItem(lang_CreateNewFleet, "tahoma", 20f);
				createFleetItem.Data = null;

				foreach (Fleet fleet in fleetList.Values)
				{
					ddDestinationFleet.AddItem(fleet.Name, "tahoma", 20f).Data = fleet;
				}
				// Unless the player chose "create new fleet", the entry matching
				// chosenDestinationFleet is reselected. A null chosen fleet matches entry 0
				// through its null Data, and a fleet missing from the list also falls back to
				// entry 0.
				if (ddDestinationFleet.Items.Count > 0 && !hasChosenNewFleet)
				{
					bool found = false;
					for (int i = 0; i < ddDestinationFleet.Items.Count; i++)
					{
						if ((Fleet)ddDestinationFleet.Items[i].Data == chosenDestinationFleet)
						{
							ddDestinationFleet.SelectedIndex = i;
							found = true;
							break;
						}
					}
					if (!found)
						ddDestinationFleet.SelectedIndex = 0;
					hasChosenNewFleet = false;
				}
				else
				{
					ddDestinationFleet.SelectedIndex = 0;
				}
			}

			/// <summary>
			/// Assigns the field first because both refresh methods read chosenDestinationFleet
			/// rather than a parameter.
			/// </summary>
			private void selectDestinationFleet(Fleet fleet)
			{
				chosenDestinationFleet = fleet;
				updateOrderButtonStatus();
				updateTimeToBuild();
			}

			/// <summary>
			/// The order button depends only on a building site existing. updateDesignList also
			/// sets this button, so whichever of the two runs last decides its state.
			/// </summary>
			private void updateOrderButtonStatus()
			{
				if (selectedSystem != null)
					btnOrder.Enabled = true;
				else
					btnOrder.Enabled = false;
			}

			/// <summary>
			/// Shows the class size range, for example "3 - 6", and builds the button tooltip from
			/// the minimum hull size level; the battleship tooltip gets a second line about
			/// construction planets.
			/// </summary>
			private void setHullSizeLabel(Label label, Button button, HullClassInfo info)
			{
				label.Text = info.MinHullSize + " - " + info.MaxHullSize;

				if (info.HullClass == HullClasses.Battleship)
				{
					button.ToolTip = lang_MinumumHullSizeLevel + info.MinHullSize + '\n' + lang_OnlyForConstructionPlanet;
				}
				else
				{
					button.ToolTip = lang_MinumumHullSizeLevel + info.MinHullSize;
				}
			}

            /// <summary>
            /// Detaches the Enter and Exit handlers from each slot gadget, then removes the
            /// gadgets. They are collected into a separate list first, so removal does not happen
            /// while the parent's Children collection is being enumerated.
            /// </summary>
            private void removeAllChildren(Gadget parent)
            {
                List<Gadget> children = new List<Gadget>();
                foreach (Gadget child in parent.Children)
                {
                    child.Enter -= element_Enter;
                    child.Exit -= element_Exit;
                    children.Add(child);
                }
                foreach (Gadget child in children)
                {
                    child.Remove();
                }
            }

			/// <summary>
			/// Clears the previous slot gadgets from imgShip even when no design is chosen, then
			/// rebuilds one gadget per slot of every slot type from the design's hull designer.
			/// </summary>
			private void updateEquipDesign()
			{
				Gadget container_designArea = imgShip;
				container_designArea.Enabled = true;
                removeAllChildren(container_designArea);

				HullDesign hullDesign = chosenHullDesign;
				if (hullDesign == null)
				{
					return;
				}
                HullDesigner designer = hullDesign.hullDesigner;
                // The designer is brought up to date with the design before its slots are read.
                designer.updateFromHullDesign();
                foreach (HullPlaceType item in Enum.GetValues(typeof(HullPlaceType)))
                {
                    setSlot(hullDesign, item, container_designArea);
                }
			}

			/// <summary>
			/// sets all equipments of one slot type
			/// </summary>
			/// <param name="type"></param>
			/// <param name="container_designArea"></param>
			private void setSlot(HullDesign design, HullPlaceType type, Gadget container_designArea)
			{	
				if (type == HullPlaceType.Undefined)
				{
					return;
				}
				List<ISlot> slots = design.hullDesigner.getSlots(type);
				for (int i = 0; i < slots.Count; i++)
				{
					setSlot(slots[i], slotPositionData[chosenHullClass][type][i], type, design,container_designArea);
				}
			}

			/// <summary>
			/// Unlisted slot types, including Undefined, keep the white default.
			/// </summary>
			private Color getSlotTypeColor(HullPlaceType slotType)
			{
				Color color = new Color(255, 255, 255);
				switch (slotType)
				{
					case HullPlaceType.Engine:
						color = new Color(9, 16, 79);				// blue
						break;
					case HullPlaceType.HullSize:
						color = new Color(208, 73, 14);				// orange
						break;
					case HullPlaceType.HullArmor:
						color = new Color(5, 78, 126);				// cyanwish
						break;
					case HullPlaceType.Electronics:
						color = new Color(120, 1, 63);				// purple
						break;
					case HullPlaceType.Equipment:
						color = new Color(171, 18, 16);				// burgundy
						break;
					case HullPlaceType.PointDefense:
						color = new Color(88, 72, 64);				// brown
						break;
					case HullPlaceType.SmallWeapon:
						color = new Color(124, 133, 9);				// olive
						break;
					case HullPlaceType.MediumWeapon:
						color = new Color(32, 83, 27);			// green
						break;
					case HullPlaceType.LargeWeapon:
						color = new Color(10, 59, 55);				// turkish/dark greenish
						break;
				}

				return color;
			}

			/// <summary>
			/// Configures the shared template for one slot, then clones it onto the design area.
			/// The slot coordinates are fractions that the element is centered on; for example, x
			/// 0.25 on a 400 wide area with a 40 wide element gives X = 100 - 20 = 80. Filled slots
			/// show their equipment icon and value, except engine slots, which show no value.
			/// </summary>
			private void setSlot(ISlot slot, SlotCoord slotCoord, HullPlaceType type, HullDesign design, Gadget container_designArea)
			{
				imgEquipElement.Color = getSlotTypeColor(type);
                imgEquipElement.Opacity = 0.7f;
                if (!slot.Empty)
				{
					imgEquipElement_Image.SetDesign(design.AllEquipment[slot.EquipmentID].SciData.Icon);
                    imgEquipElement_Image.Visible = true;
					lblImgEquipElement.Text = slot.Value.ToString();
					if (type == HullPlaceType.Engine)
					{
						lblImgEquipElement.Text = "";
					}
                }
                else
                {
                    imgEquipElement_Image.Visible = false;
                    lblImgEquipElement.Text = "";
                    imgEquipElement.ToolTip = "";
                }
				Gadget slotElement = imgEquipElement.Clone();
				slotElement.Parent = container_designArea;
				slotElement.X = slotCoord.x * container_designArea.Width - slotElement.Width / 2;
				slotElement.Y = slotCoord.y *container_designArea.Height - slotElement.Height / 2;

				// Children are made hollow and the clone itself not hollow. Data keeps the slot so
				// element_Enter can read it back.
				foreach (Gadget child in slotElement.Children)
				{
					child.Hollow = true;
				}

				slotElement.Enabled = true;
                slotElement.Hollow = false;
                slotElement.Data = slot;
				
				slotElement.Enter += element_Enter;
				slotElement.Exit += element_Exit;
			}

			/// <summary>
			/// Presents the information about th equipment of a slot.
			/// </summary>
			/// <param name="source"></param>
			/// <param name="x"></param>
			/// <param name="y"></param>
			void element_Enter(Gadget source, float x, float y)
			{
				// A negative equipment ID marks a slot without equipment, and no popup is shown
				// for it.
				ISlot slot = source.Data as ISlot;
				if (slot.EquipmentID < 0)
				{
					return;
				}
				equipPopup.Show(chosenHullDesign.AllEquipment[slot.EquipmentID], source);
			}

			void element_Exit(Gadget source, float x, float y)
			{
				equipPopup.Hide();
			}

			#endregion events

			#region set/update Data

			/// <summary>
			/// Passes the selected row's design to ChoseHullDesign, or null when nothing is
			/// selected, which clears the ship data panel.
			/// </summary>
			private void lBoxDesigns_Changed(Gadget source, float x, float y)
			{
				HullDesign design = null;
				if (lBoxDesigns.SelectedItem != null)
				{
					design = lBoxDesigns.SelectedItem.Data as HullDesign;
				}
				ChoseHullDesign(design);
			}

			/// <summary>
			/// Lists only designs of chosenHullClass that the hull designer approves with
			/// ApproveAnswer.ok. The first row is selected when any exist; otherwise ordering and
			/// destination fleet controls are disabled.
			/// </summary>
			private void updateDesignList()
			{
				int count = 0;
				lBoxDesigns.ClearItems();
				foreach (HullDesign design in player.HullDesigns[chosenHullClass])
				{
					if (design.hullDesigner.DesignApproved() == HullDesigner.ApproveAnswer.ok)
					{
						lblDesignListElement.Text = design.Name;
						imgDesignListElement.Data = design;
						lBoxDesigns.AddItem(imgDesignListElement.Clone());
						count++;
					}
				}
				if (lBoxDesigns.Items.Count > 0)
				{
					btnOrder.Enabled = true;
					ddDestinationFleet.Enabled = true;
					btnFindDestinationFleet.Enabled = true;
					lBoxDesigns.SelectedIndex = 0;
				}
				else
				{
					lBoxDesigns.SelectedIndex = -1;
					btnOrder.Enabled = false;
					ddDestinationFleet.Enabled = false;
					btnFindDestinationFleet.Enabled = false;
				}
			}

			/// <summary>
			/// Stores the design first, because updateTimeToBuild and updateEquipDesign read
			/// chosenHullDesign rather than a parameter.
			/// </summary>
			private void ChoseHullDesign(HullDesign hullDesign)
			{
				chosenHullDesign = hullDesign;
				updateShipData(hullDesign);
				updateTimeToBuild();
				updateEquipDesign();
			}

			/// <summary>
			/// Sets selectedSystem and refreshes the site panel. With null, the name, capacity bar,
			/// tooltip and planet picture are cleared; otherwise the tooltip reads capacity over
			/// limit (for example "20/50"), and the main planet is shown. Class button ranges are
			/// only refreshed when a system exists.
			/// </summary>
			private void updateBuildSite(PlanetarySystem system)
			{
				selectedSystem = system;
				if (system == null)
				{
					lblTimeToBuildSystem.Text = "-";
					lBarConstructionCapacity.MaxLevel = 0;
					lBarConstructionCapacity.Level = 0;
					setToolTip(lBarConstructionCapacity, null);
					imageSystem.SetDesign((Texture)null);
				}
				else
				{
					lblTimeToBuildSystem.Text = system.Name;
					int maxConstructionVolume = modInitiate.MaxConstructionCapacity;
					int constructionLimit = system.MaxTotalConstructionCapacity;
					int constructionCapacity = system.ConstructionCapacity;
					setToolTip(lBarConstructionCapacity, constructionCapacity + "/" + constructionLimit);
					//update planet picture
					pDisplayRoom.Start(selectedSystem.Planets[selectedSystem.MainPlanet]);
					imageSystem.SetDesign(pDisplayRoom.RenderedTexture);
					
					// TopLevel is the global maximum capacity, MaxLevel this system's limit and
					// Level its current capacity, so bars of different systems share one scale.
					lBarConstructionCapacity.TopLevel = maxConstructionVolume;// means: scaling 1:1
					lBarConstructionCapacity.MaxLevel = constructionLimit;
					lBarConstructionCapacity.Level = constructionCapacity;
					updateHullClassRanges();
				}
			}

			/// <summary>
			/// Shows build and arrival turns for the chosen design, site and fleet. For example, a
			/// build time of 45 at capacity 10 is ceil(4.5) = 5 turns. A fleet 50 units away (dx
			/// 30, dy 40) with speed 20 gives 2.5, truncated to 2, so arrival reads 7 turns. A site
			/// with zero capacity shows "-" for both turn counts, which avoids a division by zero.
			/// </summary>
			private void updateTimeToBuild()
			{
				PlanetarySystem tempSelectedSystem = selectedSystem;
				Fleet destinationFleet = chosenDestinationFleet;

				HullDesign hullDesign = chosenHullDesign;
				
				if (destinationFleet != null)
				{
					lblTimeToArriveFleet.Text = destinationFleet.Name;
				}
				else
				{
					lblTimeToArriveFleet.Text = "-";
				}

				if (tempSelectedSystem != null)
				{
					lblTimeToBuildSystem.Text = tempSelectedSystem.Name;
				}
				else
				{
					lblTimeToBuildSystem.Text = "-";
				}
			    if (hullDesign != null)
			    {
			        if (tempSelectedSystem != null)
			        {
			            if (tempSelectedSystem.ConstructionCapacity == 0)
			            {
			                lblTurnsToBuild.Text = "-";
			                lblTimeToArrive.Text = "-";
			                return;
			            }
			            int timeToBuild = (int)Math.Ceiling((float)hullDesign.BuildTime/tempSelectedSystem.ConstructionCapacity);
			            lblTurnsToBuild.Text = timeToBuild + " " + lang_turns;
			            if (destinationFleet != null)
			            {
			                int timeToArrive = 0;

			                float distance = (float)Math.Sqrt(
			                    Math.Pow(tempSelectedSystem.X - destinationFleet.X, 2) +
			                    Math.Pow(tempSelectedSystem.Y - destinationFleet.Y, 2));
			                // The cast to int truncates the travel time, while the build time is
			                // rounded up.
			                timeToArrive = (int)(distance/hullDesign.Speed);
			                lblTimeToArrive.Text = (timeToArrive + timeToBuild) + " " + lang_turns;
			            }
			            else
			            {
			                lblTimeToArrive.Text = "-";

			            }
			            return;
			        }
			    }
			    lblTurnsToBuild.Text = "-";
			    lblTimeToArrive.Text = "-";
			}

			/// <summary>
			/// Fills the design data panel; without a design every value shows "-". For colony
			/// ships the offensive row is relabelled as population cost and shows that value
			/// instead of attack power.
			/// </summary>
			private void updateShipData(HullDesign hullDesign)
			{
				if (hullDesign != null)
				{
					{
						lblCostValue.Text = hullDesign.BuildCost.ToString();
						lblUpkeepValue.Text = hullDesign.CreditsUpkeep.ToString();
						lblHullSizeValue.Text = hullDesign.HullSize.ToString();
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
						// The "0" format rounds to a whole number, so a speed of 12.6 shows as 13.
						lblInterstellarSpeedValue.Text = hullDesign.Speed.ToString("0");
						lblRangeValue.Text = hullDesign.Range.ToString("0");
						lblCombatSpeedValue.Text = hullDesign.CombatSpeed.ToString("0");
					}
					return;
				}
				lblCostValue.Text = "-";
				lblUpkeepValue.Text = "-";
				lblHullSizeValue.Text = "-";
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
			#endregion set/update Data
			#endregion Methods

			#region Language-Switch
			/// <summary>
			/// Reads the language sheet sections "Headlines", "Buttons", "Strings" and "Tooltips"
			/// for the given language. Texts that are put together later, such as turn counts or
			/// the "create new fleet" entry, are kept in lang_ fields instead of being written to
			/// labels. A missing section or key throws KeyNotFoundException.
			/// </summary>
			private void BuildWindow_loadLanguage(String language)
			{
				currentLanguage = language;
				Dictionary <String, SheetSectionLanguage> d_languageSectionData = ExcelLoader.SheetSectionLanguage.LoadAllSectionsLanguage(LanguageSheet, language);

				Dictionary <String,String> language_List = d_languageSectionData["Headlines"].LanguageList;
				lblBuild.Text = language_List["Build"];
				lblBuildingSite.Text = language_List["BuildingSite"];
				lblBuildQueue_FleetName.Text = language_List["FleetName"];
				lblBuildQueue_HullClassName.Text = language_List["HullClass"];
				lblBuildQueue_HullDesign.Text = language_List["HullDesign"];
				lblBuildQueue_Status.Text = language_List["Status"];
				lblHullClasses.Text = language_List["HullClasses"];
				lang_headline_ShipDesigns = language_List["ShipDesigns"];
				lblDestinationFleet.Text = language_List["DestinationFleet"];
				lblShipData.Text = language_List["ShipData"];
				//
				language_List = d_languageSectionData["Buttons"].LanguageList;
				btnClose.Text = language_List["Close"];
                btnHelp.Text = LanguageData.GetCommonButtonName(LanguageData.CommonButton.Help);
				btnOrder.Text = language_List["Order"];
				btnFindBuildingSite.Text = language_List["FindBuildingSite"];
				btnDesign.Text = language_List["DesignWindow"];
				btnFindDestinationFleet.Text = language_List["FindDestinationFleet"];
				//
				language_List = d_languageSectionData["Strings"].LanguageList;
				lang_CreateNewFleet = language_List["CreateNewFleet"];
				lblTimeToBuild.Text = language_List["TimeToBuild"];
				lblTimeToArriveAtFleet.Text = language_List["TimeToArrive"];
				lang_turns = language_List["Turns"];
				lang_PopulationCost = language_List["PopulationCost"];
				lang_DialogNoHullDesign_Head = language_List["warningHead"];
				lang_DialogNoHullDesign_Describ = language_List["warningBody"];
				//
				language_List = d_languageSectionData["Tooltips"].LanguageList;
				setToolTip(ddBuildingSite, language_List["ChoseBuildSite"]);
				setToolTip(btnFindBuildingSite, language_List["FindBuildSite"]);
				setToolTip(btnDelete, language_List["DeleteFromQueue"]);
				setToolTip(imgConstructionCapacity, language_List["ConstructionCapacity"]);
				setToolTip(btnShipClass0, language_List["SelectHullClass"]);
				setToolTip(btnShipClass1, language_List["SelectHullClass"]);
				setToolTip(btnShipClass2, language_List["SelectHullClass"]);
				setToolTip(btnShipClass3, language_List["SelectHullClass"]);
				setToolTip(btnShipClass4, language_List["SelectHullClass"]);
				setToolTip(btnShipClass5, language_List["SelectHullClass"]);
				setToolTip(btnShipClass6, language_List["SelectHullClass"] + '\n' + lang_OnlyForConstructionPlanet);
				setToolTip(btnShipClass7, language_List["SelectHullClass"]);
				setToolTip(ddDestinationFleet, language_List["SelectDestinationFleet"]);
				setToolTip(btnFindDestinationFleet, language_List["FindDestionationFleet"]);
				setToolTip(btnOrder, language_List["OrderShip"]);
				lang_OnlyForConstructionPlanet = language_List["OnlyForConstructionPlanet"];
				lang_MinumumHullSizeLevel = language_List["MinumumHullSizeLevel"];
				btnDesign.ToolTip = language_List["GoToDesign"];
				//
				lblCost.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.cost, language);
				lblUpkeep.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.upkeep, language);
				lblHullSize.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.hullSize, language);
				lang_OffensiveStrength = LanguageData.getShipDataNames(LanguageData.ShipDataType.offensiveStrength, currentLanguage);
				lblDefensiveStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.defensiveStrength, language);
				lblElectronicStrength.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.electronicStrength, language);
				lblHitpoints.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.hitPoints, language);
				lblInterstellarSpeed.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.interstellarSpeed, language);
				lblRange.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.range, language);
				lblCombatSpeed.Text = LanguageData.getShipDataNames(LanguageData.ShipDataType.combatSpeed, language);
				//
				lblHullName0.Text = LanguageData.getHullClassName(HullClasses.Scout, language);
				lblHullName1.Text = LanguageData.getHullClassName(HullClasses.Patrol, language);
				lblHullName2.Text = LanguageData.getHullClassName(HullClasses.Frigate, language);
				lblHullName3.Text = LanguageData.getHullClassName(HullClasses.Destroyer, language);
				lblHullName4.Text = LanguageData.getHullClassName(HullClasses.Cruiser, language);
				lblHullName5.Text = LanguageData.getHullClassName(HullClasses.Battleship, language);
				lblHullName6.Text = LanguageData.getHullClassName(HullClasses.Colonyship, language);
				lblHullName7.Text = LanguageData.getHullClassName(HullClasses.Starbase, language);

			}

			#endregion

			#region ControlsEvents

			/// <summary>
			/// Hiding the window is all that closing does; selections stay in their fields until
			/// the next showing resets them.
			/// </summary>
			private void btnClose_Released(Gadget source, float x, float y)
			{
				Visible = false;
			}

			/// <summary>
			/// Hides this window and opens the design window with the current design, which may be
			/// null.
			/// </summary>
			private void btnDesign_Released(Gadget source, float x, float y)
			{
				Visible = false;
				OpenNewWindow(WindowTypes.design, chosenHullDesign);
			}

			#endregion

			/// <summary>
			/// Resets the window for a new showing: the destination becomes "create new fleet", the
			/// scout class is selected and the site list is rebuilt. The building site is the
			/// system selected on the map when it is the player's own colonised system; otherwise
			/// it is the first list entry, which has the highest capacity, or no site at all.
			/// </summary>
			void BuildWindow_WindowShown(Window sender)
			{
				updatetingWindow = true;
				//Initialize Ship viewer
				chosenDestinationFleet = null;
				SelectHullClass(HullClasses.Scout);
				updateBuildingSiteList();

				if (SelectManager.MapSelectionType == SelectionType.PlanetarySystem &&
					modInitiate.CurrentPlanetarySystem != null &&
					modInitiate.CurrentPlanetarySystem.Owner == player &&
					modInitiate.CurrentPlanetarySystem.IsColonized)
				{
					selectBuildSite(modInitiate.CurrentPlanetarySystem);
				}
				else
				{
					if (ddBuildingSite.Items.Count > 0)
						selectBuildSite(ddBuildingSite.Items[0].Data as PlanetarySystem);
					else
					{
						selectedSystem = null;
						ShowSelectedBuilSite();
					}
				}

				updateHullClassRanges();
				updatetingWindow = false;
			}

			/// <summary>
			/// Saves the current building site so that BuildWindow_fleetFound can restore it after
			/// the map search.
			/// </summary>
			private void btnFindDestinationFleet_Click(Gadget source, float x, float y)
			{
				findFleetBackup();
				FindFleet();
			}

			/// <summary>
			/// Cancels the selected order and rebuilds the queue without selecting a new order, so
			/// the selection moves to the preceding entry.
			/// </summary>
			private void btnDelete_Released(Gadget source, float x, float y)
			{
				if (lstBuildQueue.SelectedItem == null)
					return;

				BuildQueueItem order = lstBuildQueue.SelectedItem.Data as BuildQueueItem;
				if (order == null)
					return;

				selectedSystem.BuildQueue.CancelOrder(order);
				updateBuildQueue(selectedSystem, false);
			}

			/// <summary>
			/// Switches to the hull class of the selected order and selects its design in the
			/// design list. A design missing from the rebuilt list, which only shows approved
			/// designs, leaves the selection made by updateDesignList.
			/// </summary>
			private void lstBuildQueue_Changed(Gadget source, float x, float y)
			{
				if (lstBuildQueue.SelectedItem != null)
				{
					HullDesign d = (lstBuildQueue.SelectedItem.Data as BuildQueueItem).HullDesign;
					SelectHullClass(d.HullClass);
					foreach (Gadget item in lBoxDesigns.Items)
					{
						if ((HullDesign)item.Data == d)
						{
							lBoxDesigns.SelectedItem = item;
							break;
						}
					}
				}
			}



			/// <summary>
			/// Creates a new fleet and places it at the given system.
			/// </summary>
			/// <returns></returns>
			private Fleet createFleet(PlanetarySystem system)
			{
				Fleet destination = Fleet.CreateFleet(player.Index);
				destination.Position = system.GetNewFleetPosition();
				return destination;
			}

			/// <summary>
			/// Saves the current destination fleet so that BuildWindow_systemFound can restore it
			/// after the map search.
			/// </summary>
			private void btnFindBuildingSite_Click(Gadget source, float x, float y)
			{
				findPlanetBackup();
				FindSystem();
			}

			/// <summary>
			/// Restores the saved fleet before validating the result, then selects the found system
			/// and rebuilds the site list around it. A null system throws ArgumentException.
			/// </summary>
			private void BuildWindow_systemFound(PlanetarySystem system)
			{
				findPlanetRestore();
				if (system == null)
				{
					throw new ArgumentException();
				}
				selectBuildSite(system);
				updateBuildingSiteList();
			}
			/// <summary>
			/// One method for all new passed data.
			/// </summary>
			/// <param name="data"></param>
			void BuildWindow_newDataReceived(object data)
			{
				if (data is Fleet)
				{
					BuildWindow_fleetFound(data as Fleet);
				}
				if (data is PlanetarySystem)
				{
					BuildWindow_systemFound(data as PlanetarySystem);
				}
			}

			/// <summary>
			/// Restores the saved building site first, then makes the found fleet the destination.
			/// The flag is cleared so the fleet drop-down reselects that fleet instead of "create
			/// new fleet". A null fleet throws ArgumentException after the site has been restored.
			/// </summary>
			private void BuildWindow_fleetFound(Fleet fleet)
			{
				findFleetRestore();
				if (fleet == null)
				{
					throw new ArgumentException();
				}
				updateBuildingSiteList();
				selectDestinationFleet(fleet);
				hasChosenNewFleet = false;
				updateDestinationFleetList(player.OwnedFleets);

			}

			private void btnOrder_Released(Gadget source, float x, float y)
			{
				OrderShip();
			}

			/// <summary>
			/// Orders the selected design at selectedSystem. Without a destination fleet, a new one
			/// is created at the site and becomes the destination. The queue is then rebuilt with
			/// the new order selected, and the fleet list is refreshed so a created fleet appears.
			/// </summary>
			private void OrderShip()
			{
				if (lBoxDesigns.SelectedItem != null)
				{
					HullDesign design = lBoxDesigns.SelectedItem.Data as HullDesign;
					if (design != null)
					{
						if (chosenDestinationFleet == null)
						{
							Fleet destination = createFleet(selectedSystem);
							//Adds another fleet for this player.
							selectDestinationFleet(destination);
						}
						selectedSystem.BuildQueue.OrderShip(design, chosenDestinationFleet);
						updateBuildQueue(selectedSystem, true);
						updateDestinationFleetList(player.OwnedFleets);
					}
				}
			}

			/// <summary>
			/// Entry 0 is "create new fleet": choosing it sets the flag and, through its null Data,
			/// clears the destination fleet, so OrderShip creates a fleet.
			/// </summary>
			private void ddDestinationFleet_Changed(Gadget source, float x, float y)
			{
				Gadget selectedItem = ddDestinationFleet.SelectedItem;

				//For updades the flag must be set to false to avoid creation of a new fleet anytime the gui is updated.
				if (ddDestinationFleet.SelectedIndex == 0)
				{
					hasChosenNewFleet = true;
				}
				else
				{
					hasChosenNewFleet = false;
				}

				if (selectedItem != null)
				{
					Fleet fleet = ddDestinationFleet.SelectedItem.Data as Fleet;
					selectDestinationFleet(fleet);
				}
			}

			/// <summary>
			/// Chooses the design carried in the source gadget's Data and ignores sources without a
			/// HullDesign.
			/// </summary>
			private void ddDesign_Changed(Gadget source, float x, float y)
			{
				HullDesign design = source.Data as HullDesign;
				if (design != null)
				{
					ChoseHullDesign(design);
				}
			}

			/// <summary>
			/// Double-clicking a design row orders it just as the order button does.
			/// </summary>
			void lBoxDesigns_DblClickedItem(Gadget source, float x, float y)
			{
				OrderShip();
			}

            /// <summary>
            /// An index of -1 means nothing is selected and is ignored; otherwise the chosen system
            /// becomes the site and the whole site view is refreshed.
            /// </summary>
            private void ddBuildingSite_Changed(Gadget source, float x, float y)
            {
                int selectedIndex = ddBuildingSite.SelectedIndex;
                if (selectedIndex > -1)
                {
                    selectedSystem = (PlanetarySystem)ddBuildingSite.Items[selectedIndex].Data;
                    ShowSelectedBuilSite();
                }
            }

			/// <summary>
			/// Maps a class button's index to its hull class; any index outside 0 to 7, such as -1
			/// from IndexOf, selects nothing.
			/// </summary>
			private void btnShipClass_Group_Released(int buttonNo, Gadget source, float x, float y)
			{
				switch (buttonNo)
				{
					case 0: SelectHullClass(HullClasses.Scout); break;
					case 1: SelectHullClass(HullClasses.Patrol); break;
					case 2: SelectHullClass(HullClasses.Frigate); break;
					case 3: SelectHullClass(HullClasses.Destroyer); break;
					case 4: SelectHullClass(HullClasses.Cruiser); break;
					case 5: SelectHullClass(HullClasses.Battleship); break;
					case 6: SelectHullClass(HullClasses.Colonyship); break;
					case 7: SelectHullClass(HullClasses.Starbase); break;
				}
			}

			/// <summary>
			/// Makes hullClass current, rebuilds the design list and restarts the ship view for it.
			/// A dialog is shown when the class has no approved design. Only the button for this
			/// class stays toggled, found by the enum value as an index into shipClassButtons.
			/// </summary>
			private void SelectHullClass(HullClasses hullClass)
			{
				chosenHullClass = hullClass;
				lblShipDesignsHeading.Text = lang_headline_ShipDesigns + " " + LanguageData.getHullClassName(hullClass, currentLanguage);
				updateDesignList();
				displayRoom.Start(chosenHullClass, player);

			    if (lBoxDesigns.Items.Count == 0)
			    {
			        DialogWindow.getInstance().showDialogWindow(lang_DialogNoHullDesign_Head, lang_DialogNoHullDesign_Describ, DialogWindow.dialogButtons.ok, null);
			    }

				foreach (Button item in shipClassButtons)
				{
                    item.Toggle = false;
				}
				shipClassButtons[(int)hullClass].Toggle = true;
			}

			/// <summary>
			/// Creates an empty design of the given class for this player and adds it to the
			/// player's designs.
			/// </summary>
			public HullDesign addNewHullDesign(HullClasses hullClass)
			{
				HullDesign newDesign = new HullDesign(hullClass, player.Index);
				player.HullDesigns.AddHullDesign(newDesign);
                return newDesign;
			}

			private void btnShipClass_Released(Gadget source, float x, float y)
			{
				btnShipClass_Group_Released(shipClassButtons.IndexOf(source as Button), source, x, y);
			}

			/// <summary>
			/// Refreshes everything that depends on the building site. updateBuildSite runs first
			/// because it sets selectedSystem, which the later calls read.
			/// </summary>
			private void ShowSelectedBuilSite()
			{
				updateBuildSite(this.selectedSystem);
				updateBuildQueue(this.selectedSystem, false);
				updateDestinationFleetList(player.OwnedFleets);
				updateOrderButtonStatus();
				updateTimeToBuild();

			}
		}
	}
