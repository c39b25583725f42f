/*
 * Runs two kinds of tutorial: an ordered initial sequence and one help tutorial per window type,
 * both built by TutorialLoader from a sheet. Game events registered in the constructor are turned
 * into TutorialNextConditions and passed to the current tutorial through newNextCondition. Window
 * shown and hidden events open a window's help the first time that window appears in tutorial
 * mode, and notify listeners through WindowTutorialShow and WindowTutorialHide. A requirements
 * table, with every entry true at start, lets a tutorial step be skipped once its requirement
 * turns false. Visited windows and the tutorial mode flag round-trip through CreateData and
 * InitFromData.
 */
using System;
using System.Collections.Generic;
using ExcelLoader;

namespace LostEmpire.GameLogic.Tutorials
{
    /// <summary>
    /// Manages all tutorials
    /// </summary>
    class TutorialManager
    {
        #region Event Handling
        /// <summary>
        /// Listeners receive the window type; startTheTutorial raises it with TutorialWindows.none
        /// to signal the initial tutorial instead of a window help.
        /// </summary>
        public delegate void WindowTutorialEventHandler(TutorialWindows windowType);
        /// <summary>
        /// ShowHelp invokes this without checking for subscribers, so a handler must be attached
        /// before any window help is shown; startTheTutorial does check for null.
        /// </summary>
        public event WindowTutorialEventHandler WindowTutorialShow;
        /// <summary>
        /// Raised from windowHidden only while no initial tutorial is running.
        /// </summary>
        public event WindowTutorialEventHandler WindowTutorialHide;
        #endregion
        #region Inner Variables
        /// <summary>
        /// Off after construction. It gates automatic window help in windowShown and is stored by
        /// CreateData.
        /// </summary>
        protected bool tutorialMode;
        /// <summary>
        /// Set only by InitFromData, so it is true only when state was restored from saved data.
        /// </summary>
        protected bool gameLoaded;
        private GameEvent gameEventCallBack;
        //tutorials
        private List<Tutorial> tutorialList;
        /// <summary>
        /// Holds one tutorial for each TutorialWindows value except none; LoadWindowTutorials skips
        /// none, so looking up none here throws.
        /// </summary>
        private Dictionary<TutorialWindows, Tutorial> windowTutorials;
        //conditions
        private Dictionary<TutorialWindows, bool> windowVisited;
        //states
        private Tutorial currentTutorial;
        /// <summary>
        /// Titles of the initial tutorials, in the sheet's TutorialOrder row order.
        /// </summary>
        private List<string> tutorialNames;
        //queue for storing tutorials
        private Queue<Tutorial> tutoriaQueue;
        //general requirements
        private Dictionary<Requirements, bool> requirements;
        #endregion

        #region ConstructionAndInitialisation

        /// <summary>
        /// Constructor for TutorialManager
        /// </summary>
        /// <param name="tutorialSheet">Sheet</param>
        public TutorialManager(Sheet tutorialSheet)
        {
            // The initial tutorials follow the TutorialOrder rows, and each window tutorial is
            // read from a section named after its enum value. A cell that Enum.Parse or
            // float.Parse cannot read throws during construction.
            tutorialList = TutorialLoader.LoadTutorials(tutorialSheet);
            windowTutorials = TutorialLoader.LoadWindowTutorials(tutorialSheet);

            // Every window type, including none, starts unvisited. CreateData reads an entry for
            // every enum value, so each one must be present.
            windowVisited = new Dictionary<TutorialWindows, bool>();
            foreach (TutorialWindows t in Enum.GetValues(typeof(TutorialWindows)))
            {
                windowVisited[t] = false;
            }
            // Every requirement starts true, so no step is skipped until a check sets one false.
            InitRequirements();

            tutorialNames = new List<string>();
            foreach (Tutorial tutorial in tutorialList)
            {
                tutorialNames.Add(tutorial.Title);
            }

            //events
            GameEvent gameEventCallBack = new GameEvent(GameEventsManager_NewGameEvent);
            // One shared handler covers the star map, fleet, minimap, turn and colonization events
            // and maps them to tutorial conditions in GameEventsManager_NewGameEvent.
            GameData.gameEventsManager.Register(GameEvents.starMap_ScrolledLeft, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_ScrolledDown, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_ScrolledRight, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_ScrolledUp, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_MouseScrolled, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.fleet_Selected, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.fleet_wayPointSet, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.fleet_givenOrder, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.planetarySystem_Selected, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.fleet_Switched, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.planetarySystem_DoubleClicked, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.fleet_DoubleClicked, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_ZoomedIn, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_ZoomedOut, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_RotateLeft, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.starMap_RotateRight, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.turnCalc_Begin, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.miniMap_Clicked, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.miniMap_ZoomedIn, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.miniMap_ZoomedOut, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.request_centerStarMap, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.systemColonized, gameEventCallBack);
            GameData.gameEventsManager.Register(GameEvents.planetarySystem_TypeSelected, gameEventCallBack);

            // Window visibility gets its own handlers because they need the window object to look
            // up its tutorial type.
            GameData.gameEventsManager.Register(GameEvents.windowShown, new GameEvent(windowShown));
            GameData.gameEventsManager.Register(GameEvents.windowHidden, new GameEvent(windowHidden));
                        
            // Tutorial mode stays off until EnableTutorial or InitFromData turns it on.
            tutorialMode = false;
        }


        public void EnableTutorial()
        {
            tutorialMode = true;
        }

        public void DisableTutorial()
        {
            tutorialMode = false;
        }
        #endregion

        #region Storing and loading states

        /// <summary>
        /// inits the manager from data
        /// </summary>
        /// <param name="data"></param>
        public void InitFromData(LoadSave.DataElements.TutorialManagerData data)
        {
            // Rebuilds the table from the saved data, reading one entry per TutorialWindows value,
            // so already-visited windows do not show their help again.
            windowVisited = new Dictionary<TutorialWindows, bool>();
            foreach (TutorialWindows t in Enum.GetValues(typeof(TutorialWindows)))
            {
                windowVisited[t] = data.windowVisited[t];
            }

            // The restored mode decides whether windowShown opens help after loading.
            tutorialMode = data.tutorialMode;

            // Marks the state as restored; the constructor never sets this.
            gameLoaded = true;
        }

        /// <summary>
        /// returns true when the game is loaded
        /// </summary>
        public bool GameLoaded
        {
            get { return gameLoaded; }
        }

        /// <summary>
        /// returns a data element containing the datamembers
        /// </summary>
        /// <returns></returns>
        public LoadSave.DataElements.TutorialManagerData CreateData()
        {
            LoadSave.DataElements.TutorialManagerData data = new LoadSave.DataElements.TutorialManagerData();
            // A new serializable dictionary is filled with the flag values instead of handing out
            // the live one, so later visits do not change the saved data.
            data.windowVisited = new LoadSave.SerializationHelpers.SerializableDictionary<TutorialWindows,bool>();
            foreach (TutorialWindows t in Enum.GetValues(typeof(TutorialWindows)))
            {
                data.windowVisited[t] = windowVisited[t];                
            }
            data.tutorialMode = tutorialMode;
            return data;
        }
        #endregion

        #region windows showing and hiding

        /// <summary>
        /// callback when window is shown
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="data"></param>
        public void windowShown(GameEvents eventType, Object data)
        {
            // The event data must be a Window, or the cast throws. Windows with no tutorial map to
            // none and are ignored.
            TutorialWindows type = GetTutorialTypeFromWindow((LostEmpire.NewForms.Window)data);
            if (type == TutorialWindows.none)
            {
                return;
            }

            // Help opens only in tutorial mode and only for a window not yet visited; ShowHelp
            // then marks it visited, so each window opens its help once automatically.
            if (!windowVisited[type] && tutorialMode)
            {
                ShowHelp(type);
            }
        }

        /// <summary>
        /// Callback when otividual tutorial window is hidden
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="data"></param>
        public void windowHidden(GameEvents eventType, Object data)
        {
            // While the initial tutorial runs, window hide notifications are not forwarded to
            // listeners.
            if(!modInitiate.InitialTutorialRunning)
            {
                TutorialWindows type = GetTutorialTypeFromWindow((LostEmpire.NewForms.Window)data);
                if (type == TutorialWindows.none)
                {
                    return;
                }

                if (WindowTutorialHide != null)
                {
                    WindowTutorialHide(type);
                }                        
            }            
        }

        /// <summary>
        /// Shows tutorial for window type
        /// </summary>
        /// <param name="windowType">tutorial window type</param>
        public void ShowHelp(TutorialWindows windowType)
        {
            // Listeners are notified before the current tutorial is replaced and started.
            // windowType must not be none, because windowTutorials has no entry for it.
            WindowTutorialShow(windowType);
            currentTutorial = windowTutorials[windowType];
            currentTutorial.startTutorial();
            // Also covers direct calls, so a help shown manually does not open again
            // automatically.
            windowVisited[windowType] = true;            
        }

        /// <summary>
        /// returns the type of the window type
        /// </summary>
        /// <param name="window"></param>
        /// <returns></returns>
        protected TutorialWindows GetTutorialTypeFromWindow(LostEmpire.NewForms.Window window)
        {
            // The checks run in order and the first match wins. A window class derived from a
            // listed class gets the tutorial of the first listed type it matches.
            if (window is LostEmpire.NewForms.SystemOverview.SystemOverviewWindow)
            {
                return TutorialWindows.systemOverview;
            }
            else if (window is LostEmpire.NewForms.Empire.EmpireScreen)
            {
                return TutorialWindows.empire;
            }
            else if (window is LostEmpire.NewForms.FleetOverview.FleetOverviewWindow)
            {
                return TutorialWindows.fleetOverview;
            }
            else if (window is LostEmpire.NewForms.TransferWindow.TransferShipsWindow)
            {
                return TutorialWindows.fleetTransfer;
            }
            else if (window is LostEmpire.NewForms.FleetOrganization.FleetOrganizationWindow)
            {
                return TutorialWindows.fleetTactics;
            }
            else if (window is LostEmpire.NewForms.Science.ScienceWindow)
            {
                return TutorialWindows.science;
            }
            else if (window is LostEmpire.NewForms.Leaders.LeadersWindow)
            {
                return TutorialWindows.leaders;
            }
            else if (window is LostEmpire.NewForms.Build.BuildWindow)
            {
                return TutorialWindows.build;
            }
            else if (window is LostEmpire.NewForms.Design.DesignWindow)
            {
                return TutorialWindows.design;
            }
            else if (window is LostEmpire.NewForms.Battle.BattleWindow)
            {
                return TutorialWindows.battleview;
            }
            else if (window is LostEmpire.NewForms.Diplomacy.DiplomacyWindow)
            {
                return TutorialWindows.diplomacy;
            }
            // Any other window, or null, has no tutorial.
            return TutorialWindows.none;
        }

        #endregion

        #region Tutorial related logic

        /// <summary>
        /// Returns true if tutorial mode is true
        /// </summary>
        public bool TutorialMode
        {
            get { return tutorialMode; }
        }

        /// <summary>
        /// Returns the dictionary of conditions
        /// </summary>
        /// <returns>Dictionary with conditions</returns>
        public Dictionary<Requirements, bool> GetRequirements()
        {
            // Returns the live dictionary, so changes made by a caller take effect in the skip
            // checks directly.
            return requirements;
        }

        /// <summary>
        /// Initializes game requirements
        /// </summary>
        private void InitRequirements()
        {
            requirements = new Dictionary<Requirements, bool>();
            foreach (Requirements requirement in Enum.GetValues(typeof(Requirements)))
            {
                // True means the step that needs this requirement can still run; a false value
                // makes TurnUpdate or UpdateRequiemrents skip that step.
                requirements[requirement] = true;
            }
        }

        /// <summary>
        /// New turn update. Check for conditions.
        /// </summary>
        public void TurnUpdate()
        {
            //skip tutorial if tutorial step no longer valid
            if(currentTutorial!=null)
            {
            // Each turn, the current step's requirement is looked up. If it has turned false, the
            // step is advanced with the skip condition. No requirement is recomputed here, so this
            // only acts on values set elsewhere, such as noSystemsColonized being cleared when the
            // player colonizes.
            if (!requirements[currentTutorial.CurrentTutorialData.requirement])
                {
                    currentTutorial.next(TutorialNextConditions.skip);
                }               
            }
        }

        /// <summary>
        /// Updates requirements
        /// </summary>
        /// <param name="nextCondition">new next condition</param>
        /// <param name="newTutorial">new tutorial</param>
        private void UpdateRequiemrents(TutorialNextConditions nextCondition, bool newTutorial)
        {
            //check requirements for current tutorial
            //noColonizeWaypoints
            if (currentTutorial.CurrentTutorialData.requirement == Requirements.noColonizerWaypoints)
            {
                //other checks unnecessary
                if (!newTutorial || nextCondition == TutorialNextConditions.fleetWayPointSet)
                {
                    // For a step that needs noColonizerWaypoints, the requirement is recomputed on
                    // every call made with newTutorial false. After a step change, it is
                    // recomputed only when the condition was a waypoint being set.
                    UpdateNoColonizerWaypointsRequiemrents();
                    if (!requirements[currentTutorial.CurrentTutorialData.requirement])
                    {
                        // A step whose requirement is now false is skipped at once instead of
                        // waiting for TurnUpdate.
                        currentTutorial.next(TutorialNextConditions.skip);
                    }
                }
            }
        }

        /// <summary>
        /// Updates general requirements
        /// </summary>
        private void UpdateRequiemrents()
        {
        }

        /// <summary>
        /// Updates requirement noColonizerWaypoints
        /// </summary>
        private void UpdateNoColonizerWaypointsRequiemrents()
        {
            // With no selected fleet, the requirement keeps its previous value.
            if (modInitiate.CurrentFleet == null)
            {
                return;
            }
            //check if we have a colonizer            
            bool hasColonizer=false;
           
            // Looks through every fleet of the current player for a colony ship; the loop does not
            // stop at the first one found.
            foreach (Fleet fleet in modInitiate.CurrentPlayer.OwnedFleets.Values)
            {
                foreach (Ship ship in fleet)
                {
                    if (ship.HullDesign.HullClass == HullClasses.Colonyship)
                    {
                        hasColonizer = true;
                    }
                }
            }

            //no colonizer -> no restrictions            
            if (!hasColonizer)
            {
                // With no colony ship anywhere, the requirement becomes false, so the step that
                // depends on it is skipped.
                requirements[Requirements.noColonizerWaypoints] = false;
                return;
            }

            //has colonizer, check for current fleet
            bool currentFleetHasColonizer = false;
            // Stops at the first colony ship, since one is enough to check the selected fleet's
            // waypoints.
            foreach (Ship ship in modInitiate.CurrentFleet)
            {
                if (ship.HullDesign.HullClass == HullClasses.Colonyship)
                {
                    currentFleetHasColonizer = true;
                    break;
                }
            }

            //current fleet has colonizer => check waypoints
            bool hasColonizedSystemInWaypoints = false;
            if (currentFleetHasColonizer)
            {
                // Each waypoint is probed with a 50-unit sphere. The flag becomes true when any
                // system found near any waypoint is not colonized.
                foreach (Fleet.Waypoint wp in modInitiate.CurrentFleet.WayPoints)
                {
                    List<PlanetarySystem> systems = modInitiate.QuadTree.GetItemsInRange<PlanetarySystem>(new NewStarmapStuff.CollisionDetection.BoundingSphere(wp.Position,50));
                    foreach (PlanetarySystem system in systems)
                    {
                        if (!system.IsColonized)
                        {
                            hasColonizedSystemInWaypoints = true;
                        }
                    }
                }
            }

            //has uncolonized system in waypoints
            if (hasColonizedSystemInWaypoints)
            {
                // For example, a selected fleet with a colony ship that already has a waypoint
                // next to an uncolonized system makes the requirement false. A selected fleet
                // without a colony ship, while another fleet has one, falls through and leaves it
                // true.
                requirements[Requirements.noColonizerWaypoints] = false;
                return;
            }

            //everything valid
            requirements[Requirements.noColonizerWaypoints] = true;           
        }

        #endregion

        #region Everyframe call

        /// <summary>
        /// Update tutorial
        /// </summary>
        /// <param name="gameTime">GameTime object</param>
        public void Update(Pollux.MDXEngine.GameTime gameTime)
        {
            if ( currentTutorial != null)
            {
                // The per-frame update goes to whichever tutorial is current, whether a step of
                // the initial sequence or a window help.
                currentTutorial.Update(gameTime);
            }
        }
        #endregion

        #region Tutorial logic
        /// <summary>
        /// Called at the start of the game
        /// </summary>
        public void startTheTutorial()
        {
            // Marks the initial tutorial as running, which also stops WindowTutorialHide, and
            // copies the list into a new queue. currentTutorial stays null until nextTutorial
            // dequeues the first entry.
            modInitiate.InitialTutorialRunning = true;
            tutoriaQueue = new Queue<Tutorial>(tutorialList);
            currentTutorial=null;            
            if (WindowTutorialShow != null)
            {
                // none tells listeners that the initial tutorial, not a window help, is starting.
                WindowTutorialShow(TutorialWindows.none);
            }
        }

        /// <summary>
        /// Returns current tutorial
        /// </summary>
        public Tutorial CurrentTutorial
        {
            get { return currentTutorial; }
        }

        /// <summary>
        /// Stops the current running tutorial
        /// </summary>
        public void CloseCurrentTutorial()
        {
            // Before startTheTutorial there is no queue and nothing changes. Clearing the queue
            // makes the next nextTutorial call return null; currentTutorial itself is left set.
            if (tutoriaQueue != null)
            {
                tutoriaQueue.Clear();
                modInitiate.InitialTutorialRunning = false;
            }
        }

        /// <summary>
        /// Goes to next tutorial
        /// </summary>
        /// <returns>new tutorial</returns>
        public Tutorial nextTutorial()
        {
            if (tutoriaQueue != null)
            {
                // Tutorials come out in TutorialOrder row order, one per call.
                if (tutoriaQueue.Count > 0)
                {
                    currentTutorial = tutoriaQueue.Dequeue();
                    return currentTutorial;
                }
                else
                {
                    // An empty queue ends the initial tutorial and returns null, but
                    // currentTutorial still holds the last tutorial.
                    modInitiate.InitialTutorialRunning = false;
                }
            }
            return null;
        }

        /// <summary>
        /// Return single tutorial for a window type
        /// </summary>
        /// <param name="windowType">window type</param>
        /// <returns>tutorial</returns>
        public Tutorial GetWindowTutorial(TutorialWindows windowType)
        {
            // Guards the none case, which windowTutorials does not contain.
            if (windowType != TutorialWindows.none)
            {
                return windowTutorials[windowType];
            }
            return null;
        }

        /// <summary>
        /// New condition happened
        /// </summary>
        /// <param name="nextCondition">the new condition</param>
        public void newNextCondition(TutorialNextConditions nextCondition)
        {
            if (currentTutorial != null)
            {
                // When next returns true, requirements are checked with newTutorial set. Every
                // call then checks them again with it cleared, so a waypoint-dependent step is
                // re-evaluated after any condition.
                if (currentTutorial.next(nextCondition))
                {
                    UpdateRequiemrents(nextCondition, true);
                }
                UpdateRequiemrents(nextCondition, false);
            }
        }


        #endregion
        #region game event stuff
        /// <summary>
        /// The relevant events
        /// </summary>
        /// <param name="gameEvent">event happened</param>
        /// <param name="data">auxiliary data</param>
        private void GameEventsManager_NewGameEvent(GameEvents gameEvent, object data)
        {
            // Each registered event becomes one or more tutorial conditions; some need checks on
            // the event data first.
            switch (gameEvent)
            {
                case GameEvents.starMap_ScrolledLeft:
                case GameEvents.starMap_ScrolledUp:
                case GameEvents.starMap_ScrolledRight:
                case GameEvents.starMap_ScrolledDown:
                case GameEvents.starMap_MouseScrolled:
                    newNextCondition(TutorialNextConditions.scrolled);
                    break;
                case GameEvents.fleet_Selected:
                    newNextCondition(TutorialNextConditions.fleetselected);
                    break;
                case GameEvents.fleet_wayPointSet:
                    newNextCondition(TutorialNextConditions.fleetWayPointSet);
                    break;
                case GameEvents.fleet_givenOrder:
                    // The data must be the Fleet. An explore order counts only if the fleet holds
                    // at least one scout, while a colonize order always counts.
                    Fleet fleet = (Fleet)data;
                    if (fleet.Order == FleetOrders.Explore)
                    {
                        bool hasScout = false;
                        foreach (Ship ship in fleet)
                        {
                            if (ship.HullDesign.HullClass == HullClasses.Scout)
                            {
                                hasScout = true;
                            }
                        }
                        if (hasScout)
                        {
                            newNextCondition(TutorialNextConditions.fleetExploreOrderGiven);
                        }
                    }
                    else if (fleet.Order == FleetOrders.Colonize)
                    {
                        newNextCondition(TutorialNextConditions.fleetColonizeOrderGiven);
                    }
                    break;
                case GameEvents.planetarySystem_Selected:
                    {
                        // Every system selection sends planetselected and then exactly one of
                        // colonizedSystemSelected or uncolonizedSystemSelected, so one click can
                        // give the tutorial two conditions.
                        newNextCondition(TutorialNextConditions.planetselected);

                        if (((PlanetarySystem)data).IsColonized)
                        {
                            newNextCondition(TutorialNextConditions.colonizedSystemSelected);
                        }
                        else
                        {
                            newNextCondition(TutorialNextConditions.uncolonizedSystemSelected);
                        }
                        
                        break;
                    }
                case GameEvents.fleet_Switched:
                    newNextCondition(TutorialNextConditions.fleetselectedTwice);
                    break;
                case GameEvents.starMap_ZoomedIn:
                case GameEvents.starMap_ZoomedOut:
                    newNextCondition(TutorialNextConditions.zoom);
                    break;
                case GameEvents.starMap_RotateLeft:
                case GameEvents.starMap_RotateRight:
                    newNextCondition(TutorialNextConditions.rotateStarMap);
                    break;
                case GameEvents.miniMap_Clicked:
                    newNextCondition(TutorialNextConditions.minimapClick);
                    break;
                case GameEvents.miniMap_ZoomedIn:
                case GameEvents.miniMap_ZoomedOut:
                    newNextCondition(TutorialNextConditions.miniMapZoom);
                    break;
                case GameEvents.request_centerStarMap:                    
                    float cenX = ((CenterStarMapData)data).X;
                    float cenY = ((CenterStarMapData)data).Y;
                    // Counts as a home press only when the requested centre equals the current
                    // player's capital coordinates exactly.
                    if (cenX == modInitiate.CurrentPlayer.Capital.X && cenY == modInitiate.CurrentPlayer.Capital.Y)
                    {
                        newNextCondition(TutorialNextConditions.homePress);
                    }
                    break;
                case GameEvents.turnCalc_Begin:
                    newNextCondition(TutorialNextConditions.endTurn);
                    break;
                case GameEvents.systemColonized:
                    // Only the current player's colonizations count. The first one clears
                    // noSystemsColonized for good, which lets TurnUpdate skip steps that need it.
                    if (((PlanetarySystem)data).Owner == modInitiate.CurrentPlayer)
                    {
                        newNextCondition(TutorialNextConditions.systemColonized);
                        if (requirements[Requirements.noSystemsColonized])
                        {
                            requirements[Requirements.noSystemsColonized] = false;
                        }
                    }
                    break;
                case GameEvents.planetarySystem_TypeSelected:
                    if (((PlanetarySystem)data).Owner == modInitiate.CurrentPlayer)
                    {
                        // Choosing a type for the capital sends no condition.
                        if (((PlanetarySystem)data).SystemType != SystemTypes.Capital)
                        {
                            newNextCondition(TutorialNextConditions.systemTypeSelected);
                        }
                    }
                    break;
                //Not required:                                    
                case GameEvents.fleet_wayPointRemove:
                    break;
                case GameEvents.fleet_DoubleClicked:
                    break;
                case GameEvents.fleet_Constructor:
                    break;
                case GameEvents.fleet_KillFleet:
                    break;
                case GameEvents.fleet_shipAdded:
                    break;
                case GameEvents.fleet_shipRemoved:
                    break;
                case GameEvents.fleet_positionChanged:
                    break;
                case GameEvents.fleet_nameChanged:
                    break;
                case GameEvents.ship_newRole:
                    break;
                case GameEvents.AddTarget_Fleet:
                    break;
                case GameEvents.RemoveTarget_Fleet:
                    break;
                case GameEvents.AddTarget_System:
                    break;
                case GameEvents.RemoveTarget_System:
                    break;
                case GameEvents.planetarySystem_DoubleClicked:
                    break;
                case GameEvents.planetarySystem_ChangePriority:
                    break;
                case GameEvents.planetarySystem_TerraformingSet:
                    break;
                case GameEvents.planetarySystem_NameChanged:
                    break;
            }
        }
        #endregion
    }
}
