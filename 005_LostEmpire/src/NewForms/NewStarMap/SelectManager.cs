/*
 * Tracks what the current player has selected on the star map, draws the highlight rings for it
 * and turns mouse clicks into selections, waypoints and fleet merges. The constructor subscribes
 * to game events for marking targets, toggling map options, selecting a system on request and
 * ending a turn. The selection list is cleared only at the start of MouseHoverSelections, so that
 * call is expected once per frame before Render, which appends target rings and passes the list to
 * the selection renderer. MouseDown writes the chosen fleet or system into the shared modInitiate
 * state and switches the fleet and system panels. The selection type and last pick are static, so
 * every instance shares them. After a turn ends, Update counts down a timer and then rebuilds
 * waypoints once.
 */
using System;
using System.Collections.Generic;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Key = Microsoft.DirectX.DirectInput.Key;

using Pollux.MDXEngine;

using LostEmpire.GameLogic;

namespace LostEmpire.NewForms.NewStarMap
{
    class SelectManager
    {
        /// <summary>
        /// Built in the constructor from the camera; it draws whatever is in the selections list
        /// each frame.
        /// </summary>
        private NewStarmapStuff.SelectionRenderer selectionRenderer;
        /// <summary>
        /// Rebuilt every frame: MouseHoverSelections clears and refills it, then Render appends
        /// target rings. It starts with room for 100 entries.
        /// </summary>
        private List<NewStarmapStuff.Selection> selections = new List<NewStarmapStuff.Selection>(100);
        /// <summary>
        /// Fleets marked as targets, keyed by Fleet.Index. Dictionary.Add throws on a repeated key,
        /// so the same fleet cannot be added twice without removing it first.
        /// </summary>
        private Dictionary<int, Fleet> FleetTargets = new Dictionary<int, Fleet>();
        /// <summary>
        /// Systems marked as targets, keyed by PlanetarySystem.Index, with the same duplicate rule
        /// as FleetTargets.
        /// </summary>
        private Dictionary<int, PlanetarySystem> SystemTargets = new Dictionary<int, PlanetarySystem>();

        private FleetPanelForm.FleetPanel fleetPanel;
        private SystemPanelForm.SystemPanel systemPanel;

        private InputManager inputManager;
        private ICamera camera;
        private Viewport viewPort;
        private GalaxyPicking galaxyPicking;

        private StarMapModeManager starMapModeManager;

        /// <summary>
        /// All four entries start true, so every map option begins switched on until a toggle event
        /// arrives.
        /// </summary>
        private ConfigArray<bool, MapOptionsIndexer, MapOptions> mapOptions = new ConfigArray<bool,MapOptionsIndexer,MapOptions>(new bool[]{true, true, true, true});

        private NewStarmapStuff.DestinationRenderer destinationRenderer;

        private OwnerWindowInfo.OwnerWindow ownerWindow;

        /// <summary>
        /// Countdown set by NewTurn and reduced in Update; the rebuild fires only when this is
        /// below zero and needToUpdateWaypoints is set.
        /// </summary>
        private float timeLeftToUpdateWaypoints;
        /// <summary>
        /// Cleared by every UpdateWaypoints call, so a rebuild from a click or toggle also cancels
        /// the pending one.
        /// </summary>
        private bool needToUpdateWaypoints;

        /// <summary>
        /// Is to be used with care, there's little sense checking that'll be done here
        /// </summary>
        public SelectManager(FleetPanelForm.FleetPanel fleetPanel, SystemPanelForm.SystemPanel systemPanel, InputManager inputManager, ICamera camera, GalaxyPicking galaxyPicking, StarMapModeManager starmapmodemanager, NewStarmapStuff.DestinationRenderer destinationRenderer, OwnerWindowInfo.OwnerWindow ownerWindow)
        {
            this.fleetPanel = fleetPanel;
            this.systemPanel = systemPanel;
            this.inputManager = inputManager;
            this.galaxyPicking = galaxyPicking;
            this.camera = camera;
            this.destinationRenderer = destinationRenderer;
            this.starMapModeManager = starmapmodemanager;
            this.ownerWindow = ownerWindow;
            // The renderer needs the camera to place the rings; its graphics resources are created
            // later in LoadGraphicsContent.
            selectionRenderer = new LostEmpire.NewStarmapStuff.SelectionRenderer(camera);

            GameData.gameEventsManager.Register(GameEvents.request_SelectSystem, new GameEvent(Request_SelectSystem));

            // The handlers cast the event data with as, so these events must carry a Fleet or
            // PlanetarySystem.
            GameData.gameEventsManager.Register(GameEvents.AddTarget_Fleet, new GameEvent(AddTargetFleet));
            GameData.gameEventsManager.Register(GameEvents.RemoveTarget_Fleet, new GameEvent(RemoveTargetFleet));
            GameData.gameEventsManager.Register(GameEvents.AddTarget_System, new GameEvent(AddTargetSystem));
            GameData.gameEventsManager.Register(GameEvents.RemoveTarget_System, new GameEvent(RemoveTargetSystem));

            // All four toggles share one handler, which tells them apart by the event value it
            // receives.
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsWaypoints, new GameEvent(ToggleMapOptions));
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsRange, new GameEvent(ToggleMapOptions));
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsDS, new GameEvent(ToggleMapOptions));
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsCS, new GameEvent(ToggleMapOptions));

            // Turn end does not rebuild at once; it arms the delayed rebuild in Update.
            GameEventsManager.Instance.Register(GameEvents.turnCalc_End, new GameEvent(NewTurn));
        }

        private void NewTurn(GameEvents gameEvent, object data)
        {
            // Update subtracts each frame's elapsed time from this, so waypoints are rebuilt on
            // the first frame after 2.5 has passed.
            timeLeftToUpdateWaypoints = 2.5f;
            needToUpdateWaypoints = true;
        }

        private void ToggleMapOptions(GameEvents gameEvent, object data)
        {
            switch (gameEvent)
            {
                case GameEvents.toggle_MapOptionsWaypoints:
                    // The event data must be a boxed bool; any other type makes the cast throw.
                    // Only the waypoint option rebuilds at once, because it changes which fleets'
                    // paths are drawn.
                    mapOptions[MapOptions.ShowAllWaypoints] = (bool)data;
                    this.UpdateWaypoints();
                    break;
                case GameEvents.toggle_MapOptionsRange:
                    mapOptions[MapOptions.ShowRangeCircles] = (bool)data;
                    break;
                case GameEvents.toggle_MapOptionsDS:
                    mapOptions[MapOptions.ShowDeepSpaceScanner] = (bool)data;
                    break;
                case GameEvents.toggle_MapOptionsCS:
                    mapOptions[MapOptions.ShowCommScanner] = (bool)data;
                    break;
                default:
                    break;
            }
        }

        public void UpdateWaypoints()
        {
            needToUpdateWaypoints = false;

            // Chooses one of three cases in order: draw every fleet the player owns, draw only the
            // current fleet if it is non-empty and belongs to the current player, or clear all
            // waypoint drawing.
            if (mapOptions[MapOptions.ShowAllWaypoints])
            {
                destinationRenderer.BuildWaypoints(modInitiate.CurrentPlayer.OwnedFleets);
            }
            else if (modInitiate.CurrentFleet != null && (!modInitiate.CurrentFleet.IsEmpty) && modInitiate.CurrentFleet.Owner == modInitiate.CurrentPlayer)
            {
                destinationRenderer.BuildWaypoints(modInitiate.CurrentFleet);
            }
            else
            {
                destinationRenderer.Clear();
            }
        }

        public void Update(GameTime gameTime)
        {
            selectionRenderer.Update(gameTime);

            // The timer keeps falling even when nothing is pending. For example, starting at 2.5
            // with frames of 1.0, it reads 1.5, 0.5, then -0.5, so the third frame rebuilds.
            timeLeftToUpdateWaypoints -= gameTime.ElapsedTime;
            if (timeLeftToUpdateWaypoints < 0 && needToUpdateWaypoints)
            {
                this.UpdateWaypoints();
            }
        }

        public void LoadGraphicsContent(Device device, bool loadAllContent)
        {
            selectionRenderer.LoadGraphicsContent(device, loadAllContent);

            // The viewport is kept for the pick ray in right-click handling, so a right click
            // before the first load uses a default viewport.
            viewPort = device.Viewport;
        }

        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            selectionRenderer.UnloadGraphicsContent(unloadAllContent);
        }

        public void Render(Device device)
        {
            // Target rings are red, radius 30, and are added after the hover rings so they are
            // drawn in the same pass. Calling Render twice without a hover pass adds them again.
            foreach (Fleet f in FleetTargets.Values)
            {
                selections.Add(new LostEmpire.NewStarmapStuff.Selection(LostEmpire.NewStarmapStuff.SelectionGraphics.OrbitSelection2, f.ShowPosition, 30.0f, new LostEmpire.NewStarmapStuff.Colour(255, 0, 0), 0.1f));
            }
            foreach (PlanetarySystem s in SystemTargets.Values)
            {
                selections.Add(new LostEmpire.NewStarmapStuff.Selection(LostEmpire.NewStarmapStuff.SelectionGraphics.OrbitSelection2, s.Position, 30.0f, new LostEmpire.NewStarmapStuff.Colour(255, 0, 0), 0.1f));
            }

            selectionRenderer.Render(device, selections);
        }

        private void Request_SelectSystem(GameEvents gameEvent, object data)
        {
            // Non-system data gives null here, and that null is then stored as the current system.
            PlanetarySystem ps = data as PlanetarySystem;
            // select PLanetarysystem type
            mapSelectionType = SelectionType.PlanetarySystem;
            modInitiate.CurrentPlanetarySystem = ps;
            GameData.gameEventsManager.RaiseEvent(GameEvents.planetarySystem_Selected, ps);
        }

        public void MouseHoverSelections(bool doHoverSelections)
        {
            selections.Clear();

            bool selectionMade = true;
            NewStarmapStuff.CollisionDetection.IVolume obj = null;
            bool retForMergeCursor = false;

            if (doHoverSelections)
            {
                // The third argument is true only in fleet mode, and the fourth is false while the
                // ViewAllShips cheat is on.
                obj = galaxyPicking.PickItem(inputManager.MouseX, inputManager.MouseY, LostEmpire.NewForms.NewStarMap.SelectManager.MapSelectionType == SelectionType.Fleet, !Cheats.cheats[Cheat.ViewAllShips]);
                if (obj != null)
                {
                    // In fleet mode, hovering shows either a fleet or a system. Fleets show if the
                    // current player has scanned them or ViewAllShips is on, and systems show if
                    // scanned or ViewAllSystem is on.
                    if (MapSelectionType == SelectionType.Fleet)
                    {
                        if (obj is Fleet && ((obj as Fleet).Scanned[modInitiate.CurrentPlayerID] || Cheats.cheats[Cheat.ViewAllShips]))
                        {
                            #region Merge-Lines
                            // Shows the merge cursor when the hovered fleet is another fleet owned
                            // by the current player that inMergeRange accepts; retForMergeCursor
                            // then stops the cursor being reset at the end.
                            if (obj is Fleet)
                            {
                                if (modInitiate.CurrentFleet != null)
                                {
                                    Fleet f = obj as Fleet;

                                    if (modInitiate.CurrentFleet !=  f)
                                    {
                                        if (f.ownerID == modInitiate.CurrentPlayerID)
                                        {
                                            if (this.inMergeRange(f, modInitiate.CurrentFleet.AtPlanetarySystem))
                                            {
                                                Program.cursorHandler.setCursor(CursorHandler.cursorTypes.mergeon);
                                                retForMergeCursor = true;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            Fleet fleet = obj as Fleet;
                            showFleetSelection(fleet, true);
                            fleetPanel.UpdateFleetInfo(fleet);
                            fleetPanel.Visible = true;
                            systemPanel.Visible = false;
                            GameData.gameEventsManager.RaiseEvent(GameEvents.request_ChangeSystemTypeClose, null);
                        }
                        else if (obj is PlanetarySystem && ((obj as PlanetarySystem).Scanned[modInitiate.CurrentPlayerID] || Cheats.cheats[Cheat.ViewAllSystem]))
                        {
                            PlanetarySystem system = obj as PlanetarySystem;
                            this.showPlanetSelection(system, true);
                            systemPanel.UpdateSystemInfo(system);
                            systemPanel.Visible = true;
                            fleetPanel.Visible = false;
                            GameData.gameEventsManager.RaiseEvent(GameEvents.request_ChangeSystemTypeClose, null);
                        }
                        else
                        {
                            selectionMade = false;
                        }
                    }
                    else if (obj is PlanetarySystem && (obj as PlanetarySystem).Scanned[modInitiate.CurrentPlayerID] && obj != modInitiate.CurrentPlanetarySystem)
                    {
                        PlanetarySystem system = obj as PlanetarySystem;
                        this.showPlanetSelection(system, true);
                        systemPanel.UpdateSystemInfo(system, system.SystemType);
                        systemPanel.Visible = true;
                        fleetPanel.Visible = false;
                        GameData.gameEventsManager.RaiseEvent(GameEvents.request_ChangeSystemTypeClose, null);
                    }
                    else if (obj is Fleet && (obj as Fleet).Scanned[modInitiate.CurrentPlayerID])
                    {
                        Fleet fleet = obj as Fleet;
                        showFleetSelection(fleet, true);
                        fleetPanel.UpdateFleetInfo(fleet);
                        fleetPanel.Visible = true;
                        systemPanel.Visible = false;
                        GameData.gameEventsManager.RaiseEvent(GameEvents.request_ChangeSystemTypeClose, null);
                    }
                    else
                    {
                        selectionMade = false;
                    }
                }
                else
                {
                    selectionMade = false;
                }
            }

            // When nothing valid is under the mouse, the rings and panel fall back to the current
            // selection, so the panel shows what is picked rather than what was last hovered.
            if (!selectionMade)
            {
                if (MapSelectionType == SelectionType.Fleet)
                {
                    if (modInitiate.CurrentFleet != null)
                    {
                        systemPanel.Visible = false;
                        fleetPanel.Visible = true;
                        showFleetSelection(modInitiate.CurrentFleet, true);
                        fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
                    }
                    else
                    {
                        systemPanel.Visible = false;
                        fleetPanel.Visible = false;
                    }
                }
                else if (mapSelectionType == SelectionType.PlanetarySystem)
                {
                    systemPanel.Visible = true;
                    fleetPanel.Visible = false;
                    this.showPlanetSelection(modInitiate.CurrentPlanetarySystem, true);
                    systemPanel.UpdateSystemInfo(modInitiate.CurrentPlanetarySystem);
                }
                else
                {
                    systemPanel.Visible = false;
                    fleetPanel.Visible = false;
                }
            }
            else
            {
                // When something is hovered, the current selection is also drawn, but without
                // owner data, so the owner window keeps showing the hovered object's owner.
                if (MapSelectionType == SelectionType.Fleet)
                {
                    if (modInitiate.CurrentFleet != null)
                    {
                        // The hovered fleet is already drawn; this adds the current fleet's rings
                        // only when it is a different, non-empty fleet.
                        if (modInitiate.CurrentFleet != obj && !modInitiate.CurrentFleet.IsEmpty)
                        {
                            this.showFleetSelection(modInitiate.CurrentFleet, false);
                        }
                    }
                }
                if (MapSelectionType == SelectionType.PlanetarySystem)
                {
                    if (modInitiate.CurrentPlanetarySystem != null)
                    {
                        if (modInitiate.CurrentPlanetarySystem != obj)
                        {
                            this.showPlanetSelection(modInitiate.CurrentPlanetarySystem, false);
                        }
                    }
                }
            }

            // Resets the cursor every frame unless the merge branch set it during this call.
            if (!retForMergeCursor)
            {
                Program.cursorHandler.setCursor(CursorHandler.cursorTypes.standard);
            }
            return;
        }

        /// <summary>
        /// Adds two rings of radius 30 and 33 whose last arguments have opposite signs. A colonized
        /// fortress also gets a ring sized to its protection range, and the owner window can be
        /// updated.
        /// </summary>
        private void showPlanetSelection(PlanetarySystem system, bool showOwnerData)
        {
            if (system == null)
            {
                return;
            }

            // Returning early on null lets callers pass modInitiate.CurrentPlanetarySystem without
            // checking it first.
            selections.Add(new NewStarmapStuff.Selection(NewStarmapStuff.SelectionGraphics.OrbitSelection1, system.Position, 30.0f, new NewStarmapStuff.Colour(255, 255, 200, 128), 0.5f));
            selections.Add(new NewStarmapStuff.Selection(NewStarmapStuff.SelectionGraphics.OrbitSelection2, system.Position, 33.0f, new NewStarmapStuff.Colour(255, 255, 200, 128), -0.5f));
            if (system.SystemType == SystemTypes.Fortress && system.IsColonized)
            {
                selections.Add(new NewStarmapStuff.Selection(NewStarmapStuff.SelectionGraphics.AttackSelection, system.Position, system.ProtectionRange, new NewStarmapStuff.Colour(60, 166, 255), 0.1f));
            }

            if (showOwnerData)
            {
                ownerWindow.ShowOwnerData(system.Owner);
            }
        }

        /// <summary>
        /// Adds a ring of radius 37 and a circle the size of the fleet's attack range. There is no
        /// null check, so callers must pass a fleet.
        /// </summary>
        private void showFleetSelection(Fleet fleet, bool showOwnerData)
        {
            selections.Add(new NewStarmapStuff.Selection(NewStarmapStuff.SelectionGraphics.SelectFleet, fleet.ShowPosition , 37.0f, new NewStarmapStuff.Colour(200, 255, 200, 128), -0.5f));
            selections.Add(new NewStarmapStuff.Selection(NewStarmapStuff.SelectionGraphics.AttackSelection, fleet.ShowPosition, fleet.AttackRange, new NewStarmapStuff.Colour(255, 50, 50, 255), 0.0f));

            if (showOwnerData)
            {
                ownerWindow.ShowOwnerData(fleet.Owner);            
            }
        }

        /// <summary>
        /// Remembers the last object chosen by a left click, so a second click on the same system
        /// can select a fleet lying there instead.
        /// </summary>
        static private object lastPick;

        /// <summary>
        /// Set directly by MouseDown and Request_SelectSystem, bypassing the property setter so
        /// lastPick is kept.
        /// </summary>
        static private SelectionType mapSelectionType;


        public void MouseDown(MouseButton mouseButton, int x, int y)
        {

            if (mouseButton == MouseButton.Left)
            {
                // Both a fleet and a system are picked at the click, and starMapModeManager gets
                // the first chance to use them.
                Fleet pickedFleet = galaxyPicking.PickFleet(x, y, modInitiate.CurrentFleet, true, modInitiate.CurrentPlayerID);
                PlanetarySystem pickedPlanetarySystem = galaxyPicking.PickPlanetarySystem(x, y);


                // A true return means the current map mode used the click, so normal selection is
                // skipped.
                if (starMapModeManager.handleStarMapMode(pickedFleet, pickedPlanetarySystem, modInitiate.players[modInitiate.CurrentPlayerID]))
                {
                    return;
                }

                #region New Method

                bool newFleetSelection = false;

                // Decides whether a fleet may win over a system at the same spot. For example, the
                // first click on a system selects it and sets lastPick; a second click there makes
                // newFleetSelection true, so a fleet of the player's there is selected instead.
                if (pickedPlanetarySystem == null || MapSelectionType == SelectionType.Fleet)
                {
                    newFleetSelection = true;
                }
                else
                {
                    if (lastPick == pickedPlanetarySystem)
                        newFleetSelection = true;
                    else
                        newFleetSelection = false;
                }
                #endregion                

                // Only fleets owned by the current player can be selected with a left click.
                if (pickedFleet != null && pickedFleet.Owner == modInitiate.players[modInitiate.CurrentPlayerID] && newFleetSelection)
                {
                    // fleet_Switched is raised only on a change, while fleet_Selected below is
                    // raised on every click.
                    if (modInitiate.CurrentFleet != pickedFleet)
                    {
                        GameData.gameEventsManager.RaiseEvent(GameEvents.fleet_Switched, pickedFleet);
                    }
                    // The field is set directly so that the lastPick value assigned below is not
                    // cleared by the property setter.
                    mapSelectionType = SelectionType.Fleet;

                    modInitiate.CurrentFleet = pickedFleet;
                    lastPick = pickedFleet;
                    GameData.gameEventsManager.RaiseEvent(GameEvents.fleet_Selected, pickedFleet);
                    fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
                    fleetPanel.Visible = true;
                    systemPanel.Visible = false;
                    ownerWindow.ShowOwnerData(pickedFleet.Owner);

                    // For an intercept order, SetFleetWayPoint swaps this position for the
                    // intercept point whenever the fleet has a target.
                    if (modInitiate.CurrentFleet.Order == FleetOrders.Intercept)
                    {
                        this.SetFleetWayPoint(modInitiate.CurrentFleet.Position);
                    }

                    this.UpdateWaypoints();
                }
                else if (pickedPlanetarySystem != null && pickedPlanetarySystem.Scanned[modInitiate.CurrentPlayerID])
                {
                    mapSelectionType = SelectionType.PlanetarySystem;
                    modInitiate.CurrentPlanetarySystem = pickedPlanetarySystem;
                    lastPick = pickedPlanetarySystem;
                    GameData.gameEventsManager.RaiseEvent(GameEvents.planetarySystem_Selected, pickedPlanetarySystem);
                    systemPanel.UpdateSystemInfo(modInitiate.CurrentPlanetarySystem);
                    systemPanel.Visible = true;
                    fleetPanel.Visible = false;
                    ownerWindow.ShowOwnerData(pickedPlanetarySystem.Owner);

                }
                else
                {
                    // A click on empty space, an unscanned system or a foreign fleet clears the
                    // fleet, the system, the panels and the owner window.
                    lastPick = null;
                    modInitiate.CurrentFleet = null;
                    modInitiate.CurrentPlanetarySystem = null;
                    GameData.gameEventsManager.RaiseEvent(GameEvents.request_ChangeSystemTypeClose, null);

                    systemPanel.Visible = false;
                    fleetPanel.Visible = false;
                    mapSelectionType = SelectionType.None;
                    ownerWindow.HideOwnerData();
                }
            }
            else if (mouseButton == MouseButton.Right)
            {

                // Right-click orders apply only while a fleet is selected in fleet mode.
                if (modInitiate.CurrentFleet != null && SelectManager.MapSelectionType == SelectionType.Fleet)
                {
                    LostEmpire.NewStarmapStuff.CollisionDetection.Ray pickRay = LostEmpire.NewStarmapStuff.CollisionDetection.Picking.CalculatePickRay(x, y, viewPort, camera);

                    // The plane passes through the origin and is spanned by the X and Z axes, so
                    // this is where the click meets the map plane.
                    Nullable<Vector3> intersectPosition = pickRay.Intersects(new LostEmpire.NewStarmapStuff.CollisionDetection.PPlane(new Vector3(0, 0, 0), new Vector3(100.0f, 0, 0), new Vector3(0, 0, 100.0f)));

                    // This pick excludes no fleet and checks no owner, so any fleet under the
                    // cursor, including the current one, can be found.
                    Fleet pickedFleet = galaxyPicking.PickFleet(x, y, null, false, 0);

                    // Orders proceed unless the click hit the current fleet without Shift. In that
                    // case the else branch removes that fleet's waypoints, because pickedFleet is
                    // then the current fleet.
                    if ((pickedFleet != null && pickedFleet != modInitiate.CurrentFleet)
                        || pickedFleet == null
                        || inputManager.SpecialKeys.Shift == ButtonStatus.Down)
                    {
                        if (intersectPosition != null)
                        {
                            // A right click on another non-empty fleet of the same owner without
                            // Shift merges the two if they are in range, and otherwise sets that
                            // fleet as the target and moves toward the click.
                            if (pickedFleet != null && pickedFleet.Owner == modInitiate.CurrentFleet.Owner && (!pickedFleet.IsEmpty) && ( inputManager.SpecialKeys.Shift != ButtonStatus.Down))
                            {
                                PlanetarySystem sysFleetCur = modInitiate.CurrentFleet.AtPlanetarySystem;
                                if (this.inMergeRange(pickedFleet, sysFleetCur))
                                {
                                    GameData.gameEventsManager.RaiseEvent(GameEvents.request_openNewWindow, WindowTypes.transferShips);
                                    GameData.gameEventsManager.RaiseEvent(GameEvents.request_mergeFleets, pickedFleet);
                                }
                                else
                                {
                                    modInitiate.CurrentFleet.Target = pickedFleet;
                                    // The height is forced to 0 so the waypoint lies on the map
                                    // plane.
                                    SetFleetWayPoint(new Vector3((float)intersectPosition.Value.X, 0.0f, (float)intersectPosition.Value.Z));
                                }
                            }
                            else
                            {
                                // When empty space was clicked, pickedFleet is null, so this also
                                // clears any target the fleet had.
                                modInitiate.CurrentFleet.Target = pickedFleet;
                                SetFleetWayPoint(new Vector3((float)intersectPosition.Value.X, 0.0f, (float)intersectPosition.Value.Z));
                            }
                        }
                    }
                    else
                    {
                        pickedFleet.RemoveWaypoints();
                    }

                    this.UpdateWaypoints();
                }

                // With the all-waypoints option on, every owned fleet's path is rebuilt after the
                // order.
                if (modInitiate.CurrentFleet != null && this.mapOptions[MapOptions.ShowAllWaypoints] == true)
                {
                    this.destinationRenderer.BuildWaypoints(modInitiate.CurrentPlayer.OwnedFleets);
                }
            }
        }

        private bool inMergeRange(Fleet pickedFleet, PlanetarySystem sysFleetCur)
        {
            // Two fleets can merge when CalcDist between their X and Y is strictly below 71, or
            // when both sit at the same non-null system. CurrentFleet must not be null.
            return ((modGam.CalcDist(modInitiate.CurrentFleet.X, modInitiate.CurrentFleet.Y, pickedFleet.X, pickedFleet.Y) < 71f)
                                   || (sysFleetCur == pickedFleet.AtPlanetarySystem && sysFleetCur != null) );
        }

        static public SelectionType MapSelectionType
        {
            get { return SelectManager.mapSelectionType; }
            // Setting the type from outside clears lastPick, so the next click on a system selects
            // the system again before any fleet there.
            set { SelectManager.lastPick = null; SelectManager.mapSelectionType = value; }
        }


        private void SetFleetWayPoint(Vector3 destination)
        {
            Vector3 start;
            // A new leg starts at the fleet's flattened position, unless Shift is held and
            // waypoints exist; then it starts at the last waypoint, so the path is extended.
            if (modInitiate.CurrentFleet.WayPoints.First == null || this.inputManager.SpecialKeys.Shift == ButtonStatus.Up)
            {
                start = new Vector3(modInitiate.CurrentFleet.Position.X, 0, modInitiate.CurrentFleet.Position.Z);
            }
            else
            {
                start = modInitiate.CurrentFleet.WayPoints.Last.Value.Position;
            }

            Vector3 destination2 = destination;
            // Intercept orders ignore the clicked point and head for the position
            // FindInterceptPosition works out for the target.
            if (modInitiate.CurrentFleet.Order == FleetOrders.Intercept && modInitiate.CurrentFleet.Target != null)
            {
                destination2 = modInitiate.CurrentFleet.FindInterceptPosition(modInitiate.CurrentFleet.Target);
            }
            // The territory flag is worked out for this leg only, from start to the final
            // destination.
            bool inTerritory = modInitiate.CurrentFleet.IsLineInTerritory(start, destination2);

            // Either Shift key passes true as the second argument, matching the Shift check that
            // chose the start point.
            modInitiate.CurrentFleet.SetWayPoint(destination2, inputManager.IsKeyDown(Key.RightShift) || inputManager.IsKeyDown(Key.LeftShift), inTerritory);
            // Listeners learn of the new waypoint before the fleet panel is refreshed.
            GameData.gameEventsManager.RaiseEvent(GameEvents.fleet_wayPointSet, modInitiate.CurrentFleet);

            fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
        }


        private void CurrentFleet_MoveFinished()
        {
            // Rebuilds waypoints for every fleet the player owns whenever a fleet is selected,
            // without checking the all-waypoints option.
            if (modInitiate.CurrentFleet != null)
            {
                this.destinationRenderer.BuildWaypoints(modInitiate.CurrentPlayer.OwnedFleets);
            }
        }

        private void AddTargetFleet(GameEvents gameEvent, object data)
        {
            // Null or non-fleet data throws when Index is read, and a fleet already in the
            // dictionary makes Add throw.
            FleetTargets.Add((data as Fleet).Index, data as Fleet);
        }

        private void RemoveTargetFleet(GameEvents gameEvent, object data)
        {
            // Removing a fleet that was never added does nothing, since Dictionary.Remove just
            // returns false.
            FleetTargets.Remove((data as Fleet).Index);
        }

        private void AddTargetSystem(GameEvents gameEvent, object data)
        {
            // Same rules as AddTargetFleet: the data must be a system not already present.
            SystemTargets.Add((data as PlanetarySystem).Index, data as PlanetarySystem);
        }

        private void RemoveTargetSystem(GameEvents gameEvent, object data)
        {
            // Removing a system that is not present does nothing.
            SystemTargets.Remove((data as PlanetarySystem).Index);
        }
    }
}
