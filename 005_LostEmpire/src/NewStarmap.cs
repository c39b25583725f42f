// NewStarmap.cs
// This is the main Starmap class
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using Device = Microsoft.DirectX.Direct3D.Device;

using Oblato.GalaxyGeneration;
using Pollux.MDXEngine;

using LostEmpire.NewForms;
using LostEmpire.NewForms.Dialog;
using LostEmpire.NewForms.EndTurnPanel;
using LostEmpire.NewForms.NewStarMap;
using LostEmpire.NewForms.News;
using LostEmpire.NewForms.OwnerWindowInfo;
using LostEmpire.NewForms.WindowManagment;
using LostEmpire.NewForms.FleetPanelForm;

using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.GalaxyRendering;
using LostEmpire.NewStarmapStuff.Ships;
using LostEmpire.NewStarmapStuff.Icons;
using LostEmpire.NewStarmapStuff.Bloom;
using LostEmpire.NewStarmapStuff.CollisionDetection;

using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Tutorials;
using LostEmpire.GameLogic.Missions;
using LostEmpire.GameLogic.Diplomacy;
using GameUI;
using GameUI.Rendering;
using PolluxNet.Gamelevel.Turnbased.Commands;
using LostEmpire.NewForms.SystemPanelForm;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.Network.LostEmpireCommands;

namespace LostEmpire
{
    using Window = LostEmpire.NewForms.Window;
    using Color = System.Drawing.Color;
    /// <summary>
    /// The strategic star map game state, which owns the camera, every star-map renderer, the GUI
    /// panels and the turn flow. The constructor only subscribes to events. Initialize builds the
    /// camera, the renderers and the GUI. LoadGraphicsContent then creates the device resources for
    /// objects that exist only after Initialize, so Initialize has to run first. Each frame, Update
    /// polls the turn thread, handles input and camera movement, and culls the visible systems and
    /// fleets into lists. Render reads those lists to draw the scene.
    /// </summary>
    internal class NewStarmap : GameState
    {
        /// <summary>
        /// Every renderer, the picking code, the select manager, the window manager and the minimap
        /// share this one camera, so moving it moves every view.
        /// </summary>
        private RTSCamera camera;
        private Framework framework;
        /// <summary>
        /// Here all incoming inputs go
        /// </summary>
        private InputManager inputManager;
        /// <summary>
        /// Runs modTurnCalc.TurnCalc for a single-player turn. changeTurn assigns a new Thread
        /// before each start because a .NET Thread can only be started once.
        /// </summary>
        private System.Threading.Thread turnCalculationsThread = new Thread(modTurnCalc.TurnCalc);
        /// <summary>
        /// Set by returnToMainMenu and acted on at the end of Update, so the state is popped only
        /// after that frame's updates have finished.
        /// </summary>
        private bool wantToExit;
        /// <summary>
        /// Set by RequestLoadGame and cleared in Update just before LoadNewGame runs, so a pending
        /// load is carried out exactly once.
        /// </summary>
        private bool wantToLoad;
        /// <summary>
        /// True while the single-player turn thread is running. While it is set, Render draws
        /// nothing, Update only polls the thread, and every input handler returns at once.
        /// </summary>
        private bool calculatingTurn;

        /// <summary>
        /// Holds the save chosen in the load menu until Update picks it up through wantToLoad.
        /// </summary>
        private LoadSave.StoredGameData dataToLoad;

        InstancedPlanetRenderer iPlanetRenderer;
        AtmosphereRenderer atmosphereRenderer;
        PlanetRingsRenderer ringsRenderer;
        TradeRouteRenderer tradeRenderer;
        SunRenderer sunRenderer;
        ShipRenderManager shipRenderManager;
        BloomSM2 bloom;
        StardustRenderer stardustRenderer;
        StardustRenderer nebulaRenderer;
        CircleRenderer rangeRenderer;
        CircleRenderer dsRenderer;
        CircleRenderer csRenderer;
        DestinationRenderer destinationRenderer;

        FleetIcons fleetIcons;
        PlanetIcons planetIcons;
        StarmapText starmapText;

        NewsFrame newsFrame;

        SelectManager selectManager;
        GalaxyPicking galaxyPicking;

        /// <summary>
        /// Filled fresh each Update by quadtree frustum culling. The scanned lists below are the
        /// subsets the current player has scanned, and only those subsets are passed to the
        /// renderers.
        /// </summary>
        private List<IShip> visibleShips = new List<IShip>();
        private List<IShip> scannedVisibleShips = new List<IShip>();
        private List<Fleet> scannedVisibleFleets = new List<Fleet>();
        /// <summary>
        /// Both system lists are pre-sized to the galaxy's star count, because culling can add at
        /// most every system.
        /// </summary>
        private List<PlanetarySystem> visibleSystems = new List<PlanetarySystem>(modInitiate.NumberOfSystems);
        private List<PlanetarySystem> scannedVisibleSystems = new List<PlanetarySystem>(modInitiate.NumberOfSystems);

        #region drawdistances
        /// <summary>
        /// Indexed by (int)GFXSetting.PlanetDistance, so that setting must be 0 to 4. Each value is
        /// compared against the camera's height (ViewInverse.M42). At setting 1, for example,
        /// planets, trade routes, atmospheres and rings are drawn and updated only while the camera
        /// is below 1500.
        /// </summary>
        public static int[] PlanetDrawDistances = new int[] { 500, 1500, 2500, 4500, 7000 };
        /// <summary>
        /// Indexed by the nebula density setting and multiplied by the star count to give the
        /// number of stardust particles. For example, 200 stars at index 2 gives (int)(200 * 0.3) =
        /// 60.
        /// </summary>
        public static float[] StarDustAmount = new float[] { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f };
        /// <summary>
        /// Indexed by the same nebula density setting and passed to nebulaRenderer.BuildMesh in
        /// Initialize.
        /// </summary>
        public static float[] NebuleaAmount = new float[] { 0.1f, 0.25f, 0.5f, 0.75f, 1f };
        #endregion

        private Microsoft.DirectX.Vector3 shipPost = new Microsoft.DirectX.Vector3(0, 0, 0);
        private Mesh skyboxMesh;
        private Mesh skysphereMesh;
        private Viewport viewPort;

        NewForms.WindowManagment.WindowManager windowManager;
        GameUI.Gui gui;
        SystemPanel systemPanel;
        FleetPanel fleetPanel;
        EndTurnPanel endTurnPanel;
        ChangeSystemType changeSystemTypePanel;
        TransferTroops transferTroops;
        OwnerWindow ownerWindow;
        /// <summary>
        /// The scene is drawn into this off-screen target, which has the back buffer's size and the
        /// anti-alias multisample setting. Bloom or StretchRectangle then moves the image to
        /// backBuffer.
        /// </summary>
        private Surface renderSurface;
        private Surface renderDepthStencil;
        /// <summary>
        /// A reference to the swap chain's back buffer. It is released in UnloadGraphicsContent,
        /// and Update binds it again as render target 0 before leaving the state.
        /// </summary>
        private Surface backBuffer;
        MiniMap miniMap;
        
        /// <summary>
        /// Stored on every Render call so that the F11 screenshot handler in KeyUp has a device to
        /// use.
        /// </summary>
        Device device;
        /// <summary>
        /// Despite its name, this holds a running average of the frame time, not a frame rate.
        /// Update moves it one twentieth of the way toward each new ElapsedTime. For example, 0.02
        /// with a frame of 0.04 becomes 0.021.
        /// </summary>
        float fps = 0;
        Label lblFps;

        StarMapModeManager starMapModeManager;

        Skybox skyBox;

        /// <summary>
        /// Copied from the GUI in every Update. While it is true, keyboard panning, zoom, rotation
        /// and the hotkeys are ignored so that typing goes into the text box.
        /// </summary>
        private bool isTextBoxActive;
        GUIPointer GuiPointer;

        /// <summary>
        /// Set only while a client restores the host's game data. While it is true, the
        /// battle-finished handler does not append records to battlesThisTurn.
        /// </summary>
        private bool ignoreNewBattleEvents = false;
        /// <summary>
        /// Four flags, all starting true, indexed by MapOptions. ToggleMapOptions sets them, and
        /// RenderCircles reads the range, deep-space and comm scanner entries.
        /// </summary>
        private ConfigArray<bool, MapOptionsIndexer, MapOptions> mapOptions = new ConfigArray<bool, MapOptionsIndexer, MapOptions>(new bool[] { true, true, true, true });

        /// <summary>
        /// The constructor only subscribes to events; the scene itself is not built until
        /// Initialize. The network, battle, GUI enable/disable and sound handlers are registered on
        /// the GameEventsManager singleton here, so they are in place as soon as the object exists.
        /// </summary>
        public NewStarmap(Framework framework)
        {
            this.framework = framework;
            starMapModeManager = new StarMapModeManager();
            GameEventsManager.Instance.Register(GameEvents.networkClient_CommandReceived, networkHandlerClient_newGameCommand);
            GameEventsManager.Instance.Register(GameEvents.networkClient_ConnectionLost, networkHandlerClient_connectionLost);
            GameEventsManager.Instance.Register(GameEvents.battleCalculator_BattleFinished, gameeventsManager_battleCalculator_BattleFinished_Data);
            // Lets closing the window become a confirmation dialog while the star map is the
            // current state.
            framework.FormClosing += framework_FormClosing;
            GameEventsManager.Instance.Register(GameEvents.request_gameUIDisable, gameEventsManager_disableGUI);
            GameEventsManager.Instance.Register(GameEvents.request_gameUIEnable, gameEventsManager_enableGUI);

            //Sound
            GameEventsManager.Instance.Register(GameEvents.planetarySystem_Selected, SoundSystem.SoundManager.GameEventsManager_planetarySystemSelected);
            GameEventsManager.Instance.Register(GameEvents.fleet_Selected, SoundSystem.SoundManager.GameEventsManager_fleetSelected);
        }

        /// <summary>
        /// The GUI is switched off and on by request events, which lets other code block star-map
        /// GUI input without holding a reference to this class.
        /// </summary>
        private void gameEventsManager_disableGUI(GameEvents gameEvent, object data)
        {
            gui.Enabled = false;
        }

        private void gameEventsManager_enableGUI(GameEvents gameEvent, object data)
        {
            gui.Enabled = true;
        }

        /// <summary>
        /// Battle results are recorded only in single-player and only while ignoreNewBattleEvents
        /// is false. The payload is cast with as and appended to modInitiate.battlesThisTurn.
        /// </summary>
        private void gameeventsManager_battleCalculator_BattleFinished_Data(GameEvents gameEvent, object data)
        {
            if (ignoreNewBattleEvents == false && GameData.GameMode == GameModes.singlePlayer)
            {
                LoadSave.DataElements.battleCalculator_BattleFinished_Data battData = data as LoadSave.DataElements.battleCalculator_BattleFinished_Data;
                modInitiate.battlesThisTurn.Add(battData);
            }
        }

        /// <summary>
        /// When the star map is active, the close is cancelled and request_exitGame is raised
        /// instead, which leads to the yes/no dialog in gameEventsManager_NewEvent. quitGame
        /// removes this handler before the real shutdown so that the final close goes through.
        /// </summary>
        private void framework_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (framework.GameStateManager.GetCurrentState() == this)
            {
                // The GUI is re-enabled so that the exit dialog can be clicked even if it was
                // disabled at the time.
                gui.Enabled = true;
                e.Cancel = true;
                GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.request_exitGame, null);
            }
        }

        /// <summary>
        /// On a lost network connection the game continues as single-player. A new MissionManager
        /// is created, and every other human player is handed to the AI.
        /// </summary>
        private void networkHandlerClient_connectionLost(GameEvents eventType, object command)
        {
            GameData.GameMode = GameModes.singlePlayer;
            modInitiate.MissionManager = new MissionManager();
            // Null slots in the players array are skipped. The current player stays human, and
            // players who are already AI are left unchanged.
            foreach (Player player in modInitiate.players)
            {
                if (player != null)
                {
                    if (player.Active == PlayerType.Human)
                    {
                        if (player != modInitiate.CurrentPlayer)
                        {
                            player.Active = PlayerType.AI;
                        }
                    }
                }
            }
            // Any open dialog is hidden first, for example the turn-wait dialog from changeTurn,
            // and then the OK notice is shown in its place.
            NewForms.Dialog.DialogWindow.getInstance().Visible = false;
            {
                string title, message;
                LanguageData.getDialogConnectionLostSwitchSinglePlayer(out title, out message);
                NewForms.Dialog.DialogWindow.getInstance().showDialogWindow(title, message, NewForms.Dialog.DialogWindow.dialogButtons.ok, null);
            }
        }

        /// <summary>
        /// Dispatches incoming network commands by type. The host receives every client's end-turn
        /// commands and calculates the turn. A client receives the host's computed game state. A
        /// disconnect hands the named player slot to the AI. Other command types are ignored.
        /// </summary>
        private void networkHandlerClient_newGameCommand(GameEvents eventType, object command)
        {
            PolluxNet.Gamelevel.Commands.GameCommand gCommand = command as PolluxNet.Gamelevel.Commands.GameCommand;

            switch (gCommand.GameCommandType)
            {
                // Only the game host receives this command. It carries the end-turn command lists
                // of all clients.
                case PolluxNet.Gamelevel.Commands.GameCommandTypes.ToGamehostDoCalculations:
                    PolluxNet.Gamelevel.Turnbased.Commands.command_ToGamehostDoCalculations cComm = command as PolluxNet.Gamelevel.Turnbased.Commands.command_ToGamehostDoCalculations;
                    this.changeTurnMultiplayerHost(cComm.AllClientTurnCommands);
                    break;
                // Clients receive this command; its saveGame field replaces their local game state
                // in changeTurnMultiPlayerClient.
                case PolluxNet.Gamelevel.Commands.GameCommandTypes.GamehostCalculations:
                    command_LostEmpireGamehostCalculations gFinishData = command as command_LostEmpireGamehostCalculations;
                    this.changeTurnMultiPlayerClient(gFinishData.saveGame);
                    break;
                // PlayerNo is used directly as the index into modInitiate.players.
                case PolluxNet.Gamelevel.Commands.GameCommandTypes.disconnectPlayer:
                    PolluxNet.Gamelevel.Commands.command_DisconnectPlayerNo discPlayerData = command as PolluxNet.Gamelevel.Commands.command_DisconnectPlayerNo;
                    modInitiate.players[discPlayerData.PlayerNo].Active = PlayerType.AI;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Prepares freshly loaded game data before the new scene is handed to the state manager,
        /// as LoadNewGame does. It creates player shields, runs a turn update on each fleet, redoes
        /// scanning and the maximum stats, builds each star's renderable objects, and updates
        /// victory conditions.
        /// </summary>
        public void LoadGame()
        {
            modBattleVars.dxResources.CreatePlayerShields();

            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                fleet.TurnUpdate();
            }


            // Scanning and maximum stats are recomputed after the fleet turn updates and before
            // any render data is built.
            modTurnCalc.DoFleetandStarScanning();
            modTurnCalc.CalcMaxStats();

            // Only this path calls BuildRenderableObjects. After a network turn change, the client
            // path calls only TurnRenderOptimaization.
            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                star.BuildRenderableObjects();
                star.TurnRenderOptimaization();
            }
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                fleet.TurnRenderOptimaization();
            }
            modInitiate.VictoryConditionManager.TurnUpdate();
        }

        /// <summary>
        /// The order of construction matters. windowManager and the ship, planet and atmosphere
        /// renderers must exist before LoadGUI, which passes them on. LoadGUI creates fleetPanel
        /// and systemPanel, which SelectManager then receives. The galaxy loop builds a nebula and
        /// a stardust radius from modInitiate.GalaxyParam; the game's own stars come from
        /// modInitiate.Stars.
        /// </summary>
        public override void Initialize()
        {
            // Music switches to the star-map track only when the sound system is active.
            if (SoundSystem.SoundManager.Active)
                SoundSystem.MusicManager.PushMusicState(LostEmpire.Sound.MusicType.starmap);
            // Window sounds stay off for the whole setup below and are turned back on near the end
            // of Initialize.
            SoundSystem.SoundManager.WindowSoundsEnabled = false;
            inputManager = framework.InputManager;
            // The camera gets the configured screen size and a maximum zoom of 400 before it is
            // positioned on the capital.
            camera = new RTSCamera(GameSettings.GFXSetting.Width, GameSettings.GFXSetting.Height);
            camera.MaxZoom = 400f;
            camera.SetStartBehavior();
            

            // The window manager is also published through GameData, so code outside this class
            // uses the same instance.
            windowManager = new NewForms.WindowManagment.WindowManager();
            GameData.windowManager = windowManager;
            // These five request and turn events are all routed to gameEventsManager_NewEvent,
            // which switches on the event type.
            GameData.gameEventsManager.Register(GameEvents.request_centerStarMap, gameEventsManager_NewEvent);
            GameData.gameEventsManager.Register(GameEvents.request_endTurn, gameEventsManager_NewEvent);
            GameData.gameEventsManager.Register(GameEvents.turnCalc_End, gameEventsManager_NewEvent);
            GameData.gameEventsManager.Register(GameEvents.request_exitGame, gameEventsManager_NewEvent);
            GameData.gameEventsManager.Register(GameEvents.request_backToMainMenu, gameEventsManager_NewEvent);

            // The game starts centred on the current player's capital. SetStartBehavior is called
            // again after the position is set.
            camera.Position = modInitiate.CurrentPlayer.Capital.Position;
            camera.SetStartBehavior();

            #region Starmap graphic init
            // These renderers must exist before LoadGUI, because it hands shipRenderManager,
            // iPlanetRenderer and atmosphereRenderer to the window manager and the panels.
            iPlanetRenderer = new InstancedPlanetRenderer(camera);
            atmosphereRenderer = new AtmosphereRenderer(camera);
            ringsRenderer = new PlanetRingsRenderer(camera);
            tradeRenderer = new TradeRouteRenderer(camera);
            sunRenderer = new SunRenderer(camera);
            sunRenderer.BuildStars(modInitiate.Stars);
            shipRenderManager = new ShipRenderManager(camera);
            // Creates gui, the windows, the panels and newsFrame. Everything below that uses them
            // has to come after this call.
            LoadGUI();
            // RGBA colours for the three circle sets drawn by RenderCircles: green for fleet
            // range, blue for deep-space scanners and yellow for comm scanners.
            rangeRenderer = new CircleRenderer(camera, new Microsoft.DirectX.Vector4(0.000f, 0.710f, 0.082f, 1));
            dsRenderer = new CircleRenderer(camera, new Microsoft.DirectX.Vector4(0.200f, 0.400f, 1.000f, 1));
            csRenderer = new CircleRenderer(camera, new Microsoft.DirectX.Vector4(1.000f, 0.950f, 0.300f, 1));
            destinationRenderer = new DestinationRenderer(camera);
            #endregion

            #region Events

            // Each handler below returns at once while a turn is being calculated or a multiplayer
            // turn change is pending.
            inputBroadcaster.KeyDownEvent += InputManager_KeyDownEvent;
            inputBroadcaster.KeyUpEvent += InputManager_KeyUpEvent;
            inputBroadcaster.KeyPressedEvent += InputManager_KeyPressedEvent;
            inputBroadcaster.MouseWheelEvent += InputManager_MouseWheelEvent;
            inputBroadcaster.MouseDownEvent += InputManager_MouseDownEvent;
            inputBroadcaster.MousePressedEvent += InputManager_MousePressedEvent;
            #endregion
            // Needs gui and the diplomacy contact window, both of which LoadGUI created.
            ownerWindow = new OwnerWindow(modInitiate.CurrentPlayer, gui, windowManager.getWindow(WindowTypes.diploContact) as NewForms.Contact.ContactWindow);

            #region Gadgets

            // Stardust and nebula use the same fog texture with different meshes. The nebula is
            // built from the generated galaxy, and the stardust from a particle count and a
            // radius.
            stardustRenderer = new StardustRenderer(camera, modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "single starfog test.dds"), 1, 1);
            fleetIcons = new FleetIcons(camera);
            planetIcons = new PlanetIcons(camera);
            starmapText = new StarmapText(camera, modBattleVars.dxResources.GuiDesign.Fonts["verdanaBold"], modBattleVars.dxResources.GuiDesign.Textures[0]);
            #endregion

            nebulaRenderer = new StardustRenderer(camera, modBattleVars.dxResources.GetTexture(ResourceGroup.Starmap, "single starfog test.dds"), 1, 1);
            galaxyPicking = new GalaxyPicking(camera);

            // Receives the fleet and system panels made in LoadGUI, so it cannot be built before
            // that call.
            selectManager = new SelectManager(fleetPanel, systemPanel, framework.InputManager, camera, galaxyPicking, starMapModeManager, destinationRenderer,ownerWindow);
            Oblato.GalaxyGeneration.GalaxyGenerator generator = new Oblato.GalaxyGeneration.GalaxyGenerator();
            Oblato.GalaxyGeneration.GenerationParameters para = modInitiate.GalaxyParam;

            // This generated galaxy is used only for the nebula mesh and the stardust radius.
            Oblato.GalaxyGeneration.Galaxy galaxy = null;

            // Generation is repeated with the same parameters until the result reports success.
            while (galaxy == null || !galaxy.SuccessfullyGenerated)//We just ensure that the galaxy was successfully generated...
            {
                galaxy = generator.Generate(para, false);
            }
            // Nebula density comes from NebuleaAmount, indexed by the graphics nebula density
            // setting.
            nebulaRenderer.BuildMesh(galaxy, NebuleaAmount[(int)GameSettings.GFXSetting.NebuleaDensity], new Colour(0, 60, 100));
            // Holds the largest squared distance of a generated system from the origin, so only
            // one square root is needed afterwards. For example, a furthest system at (300, 400)
            // gives 250000 and a radius of 500.
            float dist = 0;
            foreach (Oblato.GalaxyGeneration.GalaxySystem sys in galaxy.systems)
            {
                Microsoft.DirectX.Vector2 point = sys.Position;
                // Squared length of the system's 2D position vector.
                float d = point.X * point.X + point.Y * point.Y;
                if (d > dist)
                {
                    dist = d;
                }
            }

            // The stardust is centred on the origin, and its radius reaches the furthest generated
            // system. The particle count is the star count times StarDustAmount at the density
            // index.
            stardustRenderer.BuildMesh(new Microsoft.DirectX.Vector3(0, 0, 0), (int)(modInitiate.Stars.Length * StarDustAmount[(int)GameSettings.GFXSetting.NebuleaDensity]), (float)Math.Sqrt(dist), 100f, new Colour(80, 80, 80), false, true);


            // A change to a system's data recalculates the maximum stats.
            GameData.gameEventsManager.Register(GameEvents.System_ChangedData, SystemType_Changed);

            // A 128 by 128 minimap that follows the shared camera. The interface window shows its
            // texture.
            miniMap = new MiniMap(128, 128, camera);
            (windowManager.getWindow(WindowTypes.interfacescreen) as NewForms.InterfaceWindow.Interface).SetMiniMap(miniMap);

            // Each Initialize call creates a new influence map on modInitiate.
            modInitiate.InfluenceMap = new InfluenceMap();

            // A cube-textured skybox of size 13000. Render moves it to the camera position every
            // frame so it never appears to get closer.
            skyBox = new Skybox(camera, modBattleVars.dxResources.GetCubeTexture("spacebox.dds"), 13000);


            // All four map-option toggles share one handler, which tells them apart by the event
            // type.
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsWaypoints, ToggleMapOptions);
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsRange, ToggleMapOptions);
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsDS, ToggleMapOptions);
            GameEventsManager.Instance.Register(GameEvents.toggle_MapOptionsCS, ToggleMapOptions);
            SoundSystem.SoundManager.WindowSoundsEnabled = true;
            {
                // Loads the current player's diplomatic messages into the contact window and
                // refreshes the news, matching what TurnUpdate does after a turn.
                NewForms.Contact.ContactWindow contactWindows = windowManager.getWindow(WindowTypes.diploContact) as NewForms.Contact.ContactWindow;
                contactWindows.SetDiplomaticMessages(modInitiate.CurrentPlayer.Messages);
                newsFrame.TurnUpdate();
            }
        }
        /// <summary>
        /// Stores a map-option flag. The data payload must be a boxed bool, otherwise the cast
        /// throws.
        /// </summary>
        private void ToggleMapOptions(GameEvents gameEvent, object data)
        {
            // Each toggle event writes one MapOptions flag. Any other event reaching this handler
            // changes nothing.
            switch (gameEvent)
            {
                case GameEvents.toggle_MapOptionsWaypoints:
                    mapOptions[MapOptions.ShowAllWaypoints] = (bool)data;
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
                    break;//Wrong data passed, because wrong function called!
            }
        }

        /// <summary>
        /// Recalculates the maximum stats whenever a system's data has changed.
        /// </summary>
        private void SystemType_Changed(GameEvents gameEvent, object data)
        {
            modTurnCalc.CalcMaxStats();
        }


        /// <summary>
        /// The system panel and the fleet panel are shown one at a time. Selecting one kind hides
        /// the other panel.
        /// </summary>
        private void interfaceWindow_NewSystemSelectedEvent()
        {
            systemPanel.UpdateSystemInfo(modInitiate.CurrentPlanetarySystem);
            fleetPanel.Visible = false;
            systemPanel.Visible = true;
        }

        /// <summary>
        /// Refreshes the fleet panel from modInitiate.CurrentFleet before showing it.
        /// </summary>
        private void interfaceWindow_NewFleetSelectedEvent()
        {
            fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
            fleetPanel.Visible = true;
            systemPanel.Visible = false;
        }

        /// <summary>
        /// Turns the wheel delta into a positive zoom amount. A delta of 120 raises ZoomedIn with
        /// 1.2, and a delta of -120 raises ZoomedOut with 1.2. A delta of 0 falls into the zoom-out
        /// branch with 0.
        /// </summary>
        private void InputManager_MouseWheelEvent(int deltaValue, int value, SpecialKeys specialKeys)
        {
            if (waitingForMultiPlayerChangeTurn || calculatingTurn)
                return;
            // Both branches negate as needed so that listeners always receive a non-negative
            // magnitude.
            if (deltaValue > 0)
            {
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ZoomedIn, (-deltaValue * -0.01f));
            }
            else
            {
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ZoomedOut, (deltaValue * -0.01f));
            }


        }

        /// <summary>
        /// A right-button drag starts before the window and GUI checks, so the map can be dragged
        /// even while the pointer is over a window. Selection clicks reach the select manager only
        /// when no window is visible, the GUI was not hit, and the current map mode accepts that
        /// button.
        /// </summary>
        private void InputManager_MouseDownEvent(MouseButton mouseButton, SpecialKeys specialKeys)
        {
            if (calculatingTurn || waitingForMultiPlayerChangeTurn) return;

            int mx = framework.InputManager.MouseX;
            int my = framework.InputManager.MouseY;
            // Marks the drag start. MousePressed then moves the camera while the right button
            // stays down.
            if (mouseButton == MouseButton.Right)
            {
                camera.DragStart(mx, my);
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_MouseScrolled, null);
            }

            // Clicks are not passed to map selection while any managed window is open.
            if (windowManager.AnyWindowsVisible)
                return;

            // A click that lands on a GUI gadget belongs to the GUI and is not passed to map
            // selection.
            if (gui.IsHit) return;

            //Can we do anything with this mousebutton?
            if (!starMapModeManager.allowMouseButton(mouseButton))
                return;//Nop, ignore this mousebutton

            // Repeats the same turn-state check as at the top of this handler before selection is
            // handled.
            if (waitingForMultiPlayerChangeTurn || calculatingTurn) return;
            selectManager.MouseDown(mouseButton, mx, my);

        }

        /// <summary>
        /// Called while a button is held down. A held right button keeps the camera drag following
        /// the mouse.
        /// </summary>
        private void InputManager_MousePressedEvent(MouseButton mouseButton, SpecialKeys specialKeys)
        {
            if (waitingForMultiPlayerChangeTurn || calculatingTurn) return;
            if (mouseButton == MouseButton.Right)
            {
                camera.DragMove(framework.InputManager.MouseX, framework.InputManager.MouseY);

            }

        }

        #region graphics load unload
        /// <summary>
        /// Creates device-dependent resources. The render target and depth-stencil surface are
        /// rebuilt on every call at the back buffer's size. With loadAllContent the viewport,
        /// meshes, bloom (if enabled) and the window manager's device are set up. Without it only
        /// the GUI screen size is updated. Every call also rebuilds the minimap stars and refreshes
        /// the interface and panels.
        /// </summary>
        public override void LoadGraphicsContent(bool loadAllContent, Device device)
        {

            // Reading the sizes from the current presentation parameters keeps the off-screen
            // surface equal to the back buffer. Render's StretchRectangle depends on that.
            PresentParameters pp = device.PresentationParameters;
            // Multisample type comes from the anti-alias setting with quality 0, and the surface
            // is not lockable.
            renderSurface = device.CreateRenderTarget(pp.BackBufferWidth, pp.BackBufferHeight, pp.BackBufferFormat, GameSettings.GFXSetting.Antialias, 0, false);
            // A D24S8 format gives RenderCircles a stencil buffer to clear between circle sets.
            // The multisample type matches the render target, and discard is true.
            renderDepthStencil = device.CreateDepthStencilSurface(pp.BackBufferWidth, pp.BackBufferHeight, DepthFormat.D24S8, GameSettings.GFXSetting.Antialias, 0, true);
            // Only a reference to the back buffer is taken here. It is disposed in
            // UnloadGraphicsContent.
            backBuffer = device.GetBackBuffer(0, 0, BackBufferType.Mono);

            nebulaRenderer.LoadGraphicsContent(device, loadAllContent);
            stardustRenderer.LoadGraphicsContent(device, loadAllContent);
            fleetIcons.LoadGraphicsContent(device, loadAllContent);
            planetIcons.LoadGraphicsContent(device, loadAllContent);
            starmapText.LoadGraphicsContent(device, loadAllContent);
            galaxyPicking.LoadGraphicsContent(device, loadAllContent);
            // A full load happens when the device is first created. Otherwise this is a partial
            // reload, where only the GUI needs to know the new back buffer size.
            if (loadAllContent)
            {
                viewPort = device.Viewport;
                skysphereMesh = modBattleVars.dxResources.GetMesh(ResourceGroup.SystemView, "fog.X");
                skyboxMesh = modBattleVars.dxResources.GetMesh(ResourceGroup.SystemView, "sky.X");


                if (GameSettings.GFXSetting.Bloom)
                    bloom = new BloomSM2();
                windowManager.setDevice(device);
            }
            else
            {
                // Only the GUI screen size is updated here. The render surfaces above are rebuilt
                // on every call anyway.
                gui.SetScreenSize(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight, false);
            }

            iPlanetRenderer.LoadGraphicsContent(device, loadAllContent);
            atmosphereRenderer.LoadGraphicsContent(device, loadAllContent);
            ringsRenderer.LoadGraphicsContent(device, loadAllContent);
            tradeRenderer.LoadGraphicsContent(device, loadAllContent);
            sunRenderer.LoadGraphicsContent(device, loadAllContent);
            shipRenderManager.LoadGraphicsContent(device, loadAllContent);
            rangeRenderer.LoadGraphicsContent(device, loadAllContent);
            dsRenderer.LoadGraphicsContent(device, loadAllContent);
            csRenderer.LoadGraphicsContent(device, loadAllContent);
            if (bloom != null)
                bloom.LoadGraphicsContent(device, loadAllContent);
            destinationRenderer.LoadGraphicsContent(device, loadAllContent);
            fleetPanel.LoadGraphicsContent(device, loadAllContent);
            systemPanel.LoadGraphicsContent(device, loadAllContent);
            miniMap.LoadGraphicsContent(device, loadAllContent);

            // Minimap stars are rebuilt for the current player, and the resulting texture is
            // handed to the interface window's minimap gadget.
            miniMap.CreateStars(modInitiate.Stars, modInitiate.players[modInitiate.CurrentPlayerID]);
            (windowManager.interfaceWindow.MiniMap).Texture = miniMap.RenderedTexture;
            skyBox.LoadGraphicsContent(device, loadAllContent);
            windowManager.LoadGraphicsContent(device, loadAllContent);
            windowManager.interfaceWindow.TurnUpdate();
            // After loading, the system panel shows the capital and the fleet panel is visible
            // with the current fleet.
            systemPanel.UpdateSystemInfo(modInitiate.players[modInitiate.CurrentPlayerID].Capital);
            fleetPanel.Visible = true;
            fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
            selectManager.LoadGraphicsContent(device, loadAllContent);

        }

        /// <summary>
        /// Builds the GUI and configures the window manager in a fixed order. Form sheets, the GUI,
        /// the graphics classes and the camera are set before LoadWindows. newsFrame is constructed
        /// before LoadWindows and initialised last. Every window is registered with the mode
        /// manager, the interface buttons are hooked up, and the panels are created at the
        /// interface panel position.
        /// </summary>
        public void LoadGUI()
        {
            // Uses the shared renderer and GUI design from modBattleVars.dxResources at the
            // configured resolution.
            gui = new Gui(modBattleVars.dxResources.MDXRenderer);
            gui.LoadGui(modBattleVars.dxResources.GuiDesign, GameSettings.GFXSetting.Width, GameSettings.GFXSetting.Height);
            // The FPS label starts hidden.
            lblFps = new Label(gui, "font", 20f, "", 0, 10);
            lblFps.Visible = false;

            // These setters must come before LoadWindows.
            windowManager.setFormSheets(GameData.FormSheets);
            windowManager.setGui(gui);
            windowManager.SetGraphicsClasses(shipRenderManager, iPlanetRenderer, atmosphereRenderer);
            windowManager.setCamera(camera);
            newsFrame = new NewForms.News.NewsFrame(modInitiate.CurrentPlayer, gui, windowManager);
            windowManager.LoadWindows(framework);

            starMapModeManager.setGui(gui);
            // Every loaded window is registered with the mode manager.
            Dictionary<WindowTypes, Window>.ValueCollection windows = windowManager.Windows.Values;
            foreach (Window window in windows)
            {
                starMapModeManager.registerWindow(window);
            }

            // Interface button and selection events are hooked up here, after LoadWindows has
            // created the interface window.
            windowManager.interfaceWindow.MinimapZoomIn.Released += MinimapZoomIn_Released;
            windowManager.interfaceWindow.MinimapZoomOut.Released += MinimapZoomOut_Released;
            windowManager.interfaceWindow.MenuButton.Released += MenuButton_Released;
            windowManager.interfaceWindow.NewFleetSelectedEvent += interfaceWindow_NewFleetSelectedEvent;
            windowManager.interfaceWindow.NewSystemSelectedEvent += interfaceWindow_NewSystemSelectedEvent;
            (windowManager.getWindow(WindowTypes.loadSaveWindow) as LoadMenu).RequestLoadGame += RequestLoadGame;
            // The system and fleet panels load their layouts from XML and share the interface
            // window's panel position. Only one of them is shown at a time.
            systemPanel = new SystemPanel(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/SystemPanel.xml", iPlanetRenderer, atmosphereRenderer, (windowManager.Windows[WindowTypes.diploContact] as LostEmpire.NewForms.Contact.ContactWindow), windowManager.interfaceWindow.PanelX, windowManager.interfaceWindow.PanelY, GameData.FormSheets);
            fleetPanel = new FleetPanel(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/FleetPanel.xml", shipRenderManager, windowManager.interfaceWindow.PanelX, windowManager.interfaceWindow.PanelY, GameData.FormSheets);
            endTurnPanel = new EndTurnPanel(modInitiate.CurrentPlayer, gui, windowManager.interfaceWindow.PanelX, windowManager.interfaceWindow.PanelY);
            endTurnPanel.Visible = false;
            changeSystemTypePanel = new ChangeSystemType(modInitiate.CurrentPlayer, gui);
            transferTroops = new TransferTroops(modInitiate.CurrentPlayer, gui);
            newsFrame.Initialize(gui);
            GuiPointer = new GUIPointer(gui);
            windowManager.AddInterfaceSounds();
        }

        /// <summary>
        /// Loading is deferred. The request is stored and Update carries it out after the current
        /// frame.
        /// </summary>
        private void RequestLoadGame(LoadSave.StoredGameData gameData)
        {
            dataToLoad = gameData;
            wantToLoad = true;
        }
        /// <summary>
        /// Replaces the running game. The current data is destroyed and the save is loaded into the
        /// game state. A fresh NewStarmap is built and prepared with LoadGame, and only then handed
        /// to the state manager.
        /// </summary>
        private void LoadNewGame(LoadSave.StoredGameData gameData)
        {
            GameCreation.DestroyGameData();
            GameCreation.LoadGame(gameData);
            // A new scene instance is used, so none of this object's renderers or GUI carry over
            // into the loaded game.
            NewStarmap scene = new NewStarmap(framework);
            scene.LoadGame();

            // LoadGame runs before this line, so the new scene's data is ready when the state
            // manager receives it.
            framework.GameStateManager.NewState(scene);
        }

        private void MenuButton_Released(Gadget source, float x, float y)
        {
            windowManager.invertVisibility(WindowTypes.inGameMenu);
        }

        /// <summary>
        /// Each button click changes the minimap zoom by 0.1. PageUp and PageDown in MoveCamera
        /// change it by 0.01 per frame.
        /// </summary>
        private void MinimapZoomOut_Released(Gadget source, float x, float y)
        {
            miniMap.MapZoom -= 0.1f;
            GameData.gameEventsManager.RaiseEvent(GameEvents.miniMap_ZoomedOut, null);
        }

        /// <summary>
        /// Zooms the minimap in by 0.1 per click and raises miniMap_ZoomedIn.
        /// </summary>
        private void MinimapZoomIn_Released(Gadget source, float x, float y)
        {
            miniMap.MapZoom += 0.1f;
            GameData.gameEventsManager.RaiseEvent(GameEvents.miniMap_ZoomedIn, null);

        }

        /// <summary>
        /// Returns every star whose distance from current, truncated to an int, is strictly less
        /// than radius. This includes current itself whenever radius is above 0. For example, a
        /// distance of 4.9 with radius 5 becomes 4 and is included, while 5.3 becomes 5 and is
        /// excluded.
        /// </summary>
        public static List<PlanetarySystem> GetNeighbours(PlanetarySystem current, int radius)
        {
            List<PlanetarySystem> planetarySystems = new List<PlanetarySystem>();
            int distance;
            foreach (PlanetarySystem testSystem in modInitiate.Stars)
            {
                // Plain Euclidean distance in the map's X/Y plane, cast down to int.
                distance = (int)Math.Sqrt((testSystem.X - current.X) * (testSystem.X - current.X) + (testSystem.Y - current.Y) * (testSystem.Y - current.Y));
                if (distance < radius)
                {
                    planetarySystems.Add(testSystem);
                }
            }
            return planetarySystems;
        }
        #endregion
        /// <summary>
        /// Draws one frame into renderSurface, then sends it to the back buffer through bloom or a
        /// direct copy. The whole frame, Present included, is skipped while a turn is being
        /// calculated. The drawing order is: skybox, circles, destinations, planets and trade
        /// routes, selection, ships, atmospheres and rings, sun, dust, bloom, icons and text,
        /// panels, windows, GUI, minimap.
        /// </summary>
        public override void Render(Device device, GameTime gameTime)
        {
            this.device = device;
            // Nothing is drawn or presented while the single-player turn thread runs, because the
            // game data is being changed off this thread.
            if (calculatingTurn)
            {
                return;
            }

            device.RenderState.AlphaTestEnable = false;

            device.Transform.View = camera.View;
            device.Transform.Projection = camera.Projection;

            // If bloom is switched on after loading, the effect is created here on first use.
            if (GameSettings.GFXSetting.Bloom)
            {
                // A bloom effect created here is loaded with the full content flag on the spot.
                if (bloom == null)
                {
                    bloom = new BloomSM2();
                    bloom.LoadGraphicsContent(device, true);
                }
                // This clear runs before the render target is switched, so it clears the back
                // buffer that bloom will write into.
                device.Clear(ClearFlags.Target, Color.Black, 1.0f, 0);
                bloom.SetOutputSurface(backBuffer);
            }
            // Everything drawn from here until bloom or StretchRectangle goes into the off-screen
            // surface.
            device.SetRenderTarget(0, renderSurface);
            device.DepthStencilSurface = renderDepthStencil;

            // Colour, depth and stencil are all reset each frame.
            device.Clear(ClearFlags.Target | ClearFlags.ZBuffer | ClearFlags.Stencil, Color.Black, 1.0f, 0);

            device.BeginScene();

            #region skyBoxRendering
            // Rows M41 to M43 of the inverse view matrix hold the camera's world position, so the
            // skybox stays centred on the viewer.
            skyBox.Position = new Microsoft.DirectX.Vector3(camera.ViewInverse.M41, camera.ViewInverse.M42, camera.ViewInverse.M43);
            skyBox.Render(device);

            #endregion

            // These are the lighting, depth and cull states set for the 3D drawing that follows
            // the skybox.
            device.RenderState.Lighting = true;
            device.RenderState.ZBufferEnable = true;
            device.RenderState.CullMode = Cull.CounterClockwise;


            #region #range circlrenderer
            RenderCircles(device);

            #endregion

            #region destinationRenderer
            destinationRenderer.Render(device);
            #endregion

            #region planetRenderer
            // M42 of the inverse view is the camera height. Planets and trade routes are drawn
            // only below the distance chosen by the planet-distance setting.
            if (PlanetDrawDistances[(int)GameSettings.GFXSetting.PlanetDistance] > camera.ViewInverse.M42)
            {
                iPlanetRenderer.RenderSystems(device, scannedVisibleSystems);
                tradeRenderer.Render(device, scannedVisibleSystems);
            }
            #endregion
            selectManager.Render(device);



            #region shipRenderer

            // The three fixed vectors are passed unchanged to the ship renderer for every frame.
            shipRenderManager.RenderShips(device, scannedVisibleShips, new Microsoft.DirectX.Vector3(-0.884f, -0.381f, -0.272f), new Microsoft.DirectX.Vector3(0.983f, 1f, 0.8781f), new Microsoft.DirectX.Vector3(0, 0, 0));
            #endregion

            #region atmosphere and planetring renderer
            // Atmospheres and rings use the same height limit as the planets and are drawn after
            // the ships.
            if (PlanetDrawDistances[(int)GameSettings.GFXSetting.PlanetDistance] > camera.ViewInverse.M42)
            {
                atmosphereRenderer.Render(device, scannedVisibleSystems);
                ringsRenderer.Render(device, scannedVisibleSystems);
            }
            #endregion

            // The sun is drawn every frame, with no height limit.
            sunRenderer.Render(device);


            #region renderStardust
            stardustRenderer.Render(device, false);
            nebulaRenderer.Render(device, true);
            // Bloom writes the processed image to backBuffer, the output surface set above. That
            // is why the direct copy at the end is skipped when bloom is on.
            if (GameSettings.GFXSetting.Bloom)
            {
                bloom.Render(device);
            }
            #endregion

            #region text and icons renderers
            // Icons and text use only the scanned lists, so unscanned systems and fleets get no
            // labels.
            planetIcons.Render(device, scannedVisibleSystems);
            fleetIcons.Render(device, scannedVisibleFleets);
            starmapText.Render(device, scannedVisibleSystems, scannedVisibleFleets);
            #endregion

            fleetPanel.Render(device);
            systemPanel.Render(device);
            windowManager.Render(device);

            //GUI!
            gui.Render();
            // The minimap is centred on the point the camera looks at.
            miniMap.Position = camera.LookAt;
            miniMap.Render();


            // Without bloom, the whole off-screen surface is copied unscaled to the back buffer.
            // Both are the same size, so no filtering is needed.
            if (!GameSettings.GFXSetting.Bloom)
            {
                // The source and destination rectangles both cover the full render surface size.
                device.StretchRectangle(renderSurface, new Rectangle(0, 0, renderSurface.Description.Width, renderSurface.Description.Height), backBuffer, new Rectangle(0, 0, renderSurface.Description.Width, renderSurface.Description.Height), TextureFilter.None);
            }

            device.EndScene();
            device.Present();
        }
        /// <summary>
        /// Draws three circle sets, each with its own stencil clear before it. Range circles are
        /// drawn around every system the current player owns, but only while a fleet is selected.
        /// Deep-space scanner circles cover the current player and every player in a CombinedForces
        /// pact with them. Comm scanner circles cover the current player only. Each set is drawn
        /// only when its map option is on.
        /// </summary>
        private void RenderCircles(Device device)
        {
            // Range circles depend on the selected fleet's range, so none are drawn when no fleet
            // is selected.
            if (modInitiate.CurrentFleet != null)
            {
                //Highlight the range of the current fleet
                if (mapOptions[MapOptions.ShowRangeCircles])
                {
                    List<RangeCircle> playerStarSystemsOutlines = new List<RangeCircle>();
                    foreach (PlanetarySystem system in modInitiate.players[modInitiate.CurrentPlayerID].OwnedSystems.Values)
                    {
                        // Radius is the fleet's range scaled by each system's fuel modifier. For
                        // example, range 100 with modifier 1.5 gives 150.
                        playerStarSystemsOutlines.Add(new RangeCircle(system.X, system.Y, modInitiate.CurrentFleet.Range * system.FuelRangeModifier));
                    }
                    rangeRenderer.Render(device, playerStarSystemsOutlines);
                }

            }
            // The stencil is cleared between circle sets, so each renderer starts with an empty
            // stencil buffer. This clear runs even when the options are off.
            device.Clear(ClearFlags.Stencil, 0, 1.0f, 0);
            List<RangeCircle> dsStarSystemsOutlines = new List<RangeCircle>();
            // Deep-space scanner circles cover colonised systems, plus any fleet that has a
            // positive DSRange and is not empty.
            if (mapOptions[MapOptions.ShowDeepSpaceScanner])
            {
                List<Player> playerWhichTrade = new List<Player>();
                // Allies are players other than the current one who hold a CombinedForces pact
                // with the current player.
                foreach (Player player in modInitiate.ActivePlayers.Values)
                {
                    if (player != modInitiate.CurrentPlayer && player.Diplomacy.HasPactWith(modInitiate.CurrentPlayer.Index, PactTypes.CombinedForces))
                    {
                        playerWhichTrade.Add(player);
                    }
                }

                foreach (Player player in playerWhichTrade)
                {
                    foreach (PlanetarySystem system in player.ColonizedSystems.Values)
                    {
                        dsStarSystemsOutlines.Add(new RangeCircle(system.X, system.Y, system.DSScannerRange));
                    }
                    foreach (Fleet fleet in player.OwnedFleets.Values)
                    {
                        if (fleet.DSRange > 0 && !fleet.IsEmpty)
                        {
                            // Fleets are placed by DrawPosition X and Z. The map plane is X/Z in
                            // world space, while systems store it as X/Y.
                            dsStarSystemsOutlines.Add(new RangeCircle(fleet.DrawPosition.X, fleet.DrawPosition.Z, fleet.DSRange));
                        }
                    }

                }

                // The current player's own systems and fleets are added after the allied ones.
                foreach (PlanetarySystem system in modInitiate.players[modInitiate.CurrentPlayerID].ColonizedSystems.Values)
                {
                    dsStarSystemsOutlines.Add(new RangeCircle(system.X, system.Y, system.DSScannerRange));
                }
                foreach (Fleet fleet in modInitiate.players[modInitiate.CurrentPlayerID].OwnedFleets.Values)
                {
                    if (fleet.DSRange > 0 && !fleet.IsEmpty)
                    {
                        dsStarSystemsOutlines.Add(new RangeCircle(fleet.DrawPosition.X, fleet.DrawPosition.Z, fleet.DSRange));
                    }
                }
            }
            // The list is left empty when the option is off, and the renderer is not called.
            if (mapOptions[MapOptions.ShowDeepSpaceScanner])
                dsRenderer.Render(device, dsStarSystemsOutlines);

            // Clears the stencil again before the comm scanner circles.
            device.Clear(ClearFlags.Stencil, 0, 1.0f, 0);
            List<RangeCircle> csStarSystemsOutlines = new List<RangeCircle>();
            // Comm scanner circles use only the current player's colonised systems and non-empty
            // fleets with a positive CSRange.
            if (mapOptions[MapOptions.ShowCommScanner])
            {
                foreach (PlanetarySystem system in modInitiate.players[modInitiate.CurrentPlayerID].ColonizedSystems.Values)
                {
                    csStarSystemsOutlines.Add(new RangeCircle(system.X, system.Y, system.CSScannerRange));
                }
                foreach (Fleet fleet in modInitiate.players[modInitiate.CurrentPlayerID].OwnedFleets.Values)
                {
                    if (fleet.CSRange > 0 && !fleet.IsEmpty)
                    {
                        csStarSystemsOutlines.Add(new RangeCircle(fleet.DrawPosition.X, fleet.DrawPosition.Z, fleet.CSRange));
                    }
                }
            }

            if (mapOptions[MapOptions.ShowCommScanner])
                csRenderer.Render(device, csStarSystemsOutlines);
        }
        /// <summary>
        /// Releases the device-dependent resources made in LoadGraphicsContent, passing the flag on
        /// to every component.
        /// </summary>
        public override void UnloadGraphicsContent(bool unloadAllContent)
        {

            // These three surfaces are disposed here and recreated on every LoadGraphicsContent
            // call.
            renderDepthStencil.Dispose();
            renderSurface.Dispose();
            backBuffer.Dispose();
            selectManager.UnloadGraphicsContent(unloadAllContent);
            atmosphereRenderer.UnloadGraphicsContent(unloadAllContent);
            ringsRenderer.UnloadGraphicsContent(unloadAllContent);
            tradeRenderer.UnloadGraphicsContent(unloadAllContent);
            sunRenderer.UnloadGraphicsContent(unloadAllContent);
            rangeRenderer.UnloadGraphicsContent(unloadAllContent);
            dsRenderer.UnloadGraphicsContent(unloadAllContent);
            csRenderer.UnloadGraphicsContent(unloadAllContent);
            stardustRenderer.UnloadGraphicsContent(unloadAllContent);
            nebulaRenderer.UnloadGraphicsContent(unloadAllContent);
            iPlanetRenderer.UnloadGraphicsContent(unloadAllContent);
            // Bloom exists only when the setting was on at load or was turned on later in Render.
            if (bloom != null)
            {
                bloom.UnloadGraphicsContent(unloadAllContent);
            }
            windowManager.UnloadGraphicsContent(unloadAllContent);
            miniMap.UnloadGraphicsContent(unloadAllContent);
            skyBox.UnloadGraphicsContent(unloadAllContent);
            shipRenderManager.UnloadGraphicsContent(unloadAllContent);
            fleetPanel.UnloadGraphicsContent(unloadAllContent);
            systemPanel.UnloadGraphicsContent(unloadAllContent);
            fleetIcons.UnloadGraphicsConent(unloadAllContent);
            planetIcons.UnloadGraphicsConent(unloadAllContent);
            destinationRenderer.UnloadGraphicsContent(unloadAllContent);
            starmapText.UnloadGraphicsConent(unloadAllContent);
        }

        #region update
        /// <summary>
        /// Per-frame logic. While the turn thread runs, each call sleeps 50 ms and returns until
        /// the thread has stopped. Once it stops, the minimap is rebuilt and the frame continues.
        /// After that come the GUI and hover updates, camera movement, culling into the visible
        /// lists, updates of every component and fleet, rebuilding of the scanned ship and fleet
        /// lists, event processing, and finally the exit or load request.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // The busy-wait keeps this thread from drawing or changing the game while TurnCalc
            // works on the shared data.
            if (calculatingTurn)
            {
                // Sleeps 50 ms on each poll while the turn thread runs.
                System.Threading.Thread.Sleep(50);
                // Stopped means TurnCalc has returned, so its results can be read safely from this
                // thread.
                if (turnCalculationsThread.ThreadState == ThreadState.Stopped)
                {
                    // The minimap stars are rebuilt for the current player after the turn.
                    calculatingTurn = false;
                    miniMap.CreateStars(modInitiate.Stars, modInitiate.CurrentPlayer);

                }
                else
                {
                    return;
                }
            }
            //Update GUI
            Pollux.MDXEngine.InputManager input = framework.InputManager;

            GameUI.MouseState mState;
            if (!calculatingTurn)
            {
                // The GUI is given twice the real elapsed time.
                mState = new GameUI.MouseState(input.IsMouseButtonDown(MouseButton.Left), input.IsMouseButtonDown(MouseButton.Right), input.IsMouseButtonDown(MouseButton.Middle), input.MouseX, input.MouseY, input.Wheel);
                gui.Update(mState, gameTime.ElapsedTime * 2);
                // Hover highlighting on the map is active only when the pointer is not over the
                // GUI, and not while a multiplayer turn change is pending.
                if (!waitingForMultiPlayerChangeTurn)
                {
                    selectManager.MouseHoverSelections(!gui.IsHit);
                }
            }

            // Frames longer than 0.2 s are clamped to 0.1 s, so a stall does not make the camera
            // jump. This happens after the GUI update, which still got the unclamped time. For
            // example, a 0.5 s hitch pans only 0.2 units.
            if (gameTime.ElapsedTime > 0.2f)//Don't count first second
            {
                gameTime.ElapsedTime = 0.1f;
            }

            // Moves the average one twentieth of the way toward this frame's time.
            fps = fps + (gameTime.ElapsedTime - fps) / 20;
            MoveCamera(gameTime);
            camera.Update();

            #region CullForRender
            visibleShips.Clear();
            visibleSystems.Clear();
            // The frustum comes from the camera's view-projection matrix. The quadtree adds the
            // systems and ships inside it to the two lists cleared just above.
            modInitiate.QuadTree.CullVolumes(new Frustum(camera.ViewProjection), visibleSystems, visibleShips);
            visibleShips.Sort();
            // Keeps only the systems the current player has scanned. Renderers and icons never see
            // the others.
            scannedVisibleSystems.Clear();
            foreach (PlanetarySystem system in visibleSystems)
            {
                if (system.Scanned[modInitiate.CurrentPlayerID])
                {
                    scannedVisibleSystems.Add(system);
                }
            }

            #region updaterenderers
            iPlanetRenderer.Update(gameTime);
            tradeRenderer.Update(gameTime);
            sunRenderer.Update(gameTime);

            // Per-system updates use the same height limit as planet drawing.
            if (PlanetDrawDistances[(int)GameSettings.GFXSetting.PlanetDistance] > camera.ViewInverse.M42)
            {
                foreach (PlanetarySystem system in scannedVisibleSystems)
                {
                    system.Update(gameTime);
                }
            }
            stardustRenderer.Update(gameTime);
            nebulaRenderer.Update(gameTime);
            #endregion

            #endregion
            selectManager.Update(gameTime);
            destinationRenderer.Update(gameTime);
            isTextBoxActive = gui.IsTextBoxActive;
            windowManager.Update(gameTime);
            if (SoundSystem.SoundManager.Active)
                SoundSystem.updateTime(gameTime);
            // Every non-empty fleet is updated each frame, whether or not it is on screen.
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                if (!fleet.IsEmpty) fleet.Update(gameTime);
            }

            shipRenderManager.Update(gameTime);

            fleetPanel.Update(gameTime);
            systemPanel.Update(gameTime);

            newsFrame.Update(gameTime);

            GuiPointer.Update(gameTime);
            GameData.tutorialManager.Update(gameTime);
            // The scanned ship and fleet lists are rebuilt after the component updates, so the
            // next Render uses this frame's culling.
            scannedVisibleShips.Clear();
            scannedVisibleFleets.Clear();
            // Each culled IShip is treated as a Fleet, and each entry goes into both scanned lists
            // when the current player has scanned it.
            foreach (IShip ship in visibleShips)
            {
                Fleet fleet = ship as Fleet;
                if (fleet.Scanned[modInitiate.CurrentPlayerID])
                {
                    scannedVisibleShips.Add(ship);

                    scannedVisibleFleets.Add(fleet);
                }
            }


            GameEventsManager.Instance.update();
            // Leaving the state destroys the game data and binds the back buffer as render target
            // 0 again, because Render leaves renderSurface bound. The state is then popped, and
            // returning here skips any pending load.
            if (wantToExit)
            {
                GameCreation.DestroyGameData();
                // Restores the back buffer as render target 0 after Render had left renderSurface
                // bound.
                device.SetRenderTarget(0, backBuffer);
                // The star map is popped off the state stack after its data has been destroyed.
                framework.GameStateManager.PopState();
                return;
            }
            // The flag is cleared before LoadNewGame, so the load runs once even though the new
            // state replaces this one.
            if (wantToLoad)
            {
                wantToLoad = false;
                LoadNewGame(dataToLoad);
            }
        }

        /// <summary>
        /// Pans the camera with the arrow keys, the numpad or WASD, or by touching a screen edge in
        /// fullscreen. The horizontal and vertical directions are independent, and left takes
        /// priority over right, up over down. The distance is twice the elapsed time, for example
        /// 0.032 at 0.016 s. Zoom, rotation and minimap keys are skipped while a text box is
        /// active.
        /// </summary>
        private void MoveCamera(GameTime gameTime)
        {
            // Because && binds tighter than ||, the text-box check applies only to the keys. Edge
            // scrolling, within 2 pixels of the left edge or beyond width - 3 on the right, still
            // works while typing.
            if ((inputManager.IsKeyDown(Key.LeftArrow) || inputManager.IsKeyDown(Key.NumPad4) || inputManager.IsKeyDown(Key.A)) && !isTextBoxActive
                || (GameSettings.GFXSetting.FullScreen && (inputManager.MouseX < 2)))
            {
                // Negative distance moves the camera left, positive moves it right.
                float dist = -gameTime.ElapsedTime * 2;
                camera.MoveRight(dist);
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ScrolledLeft, dist);
            }
            else if ((inputManager.IsKeyDown(Key.RightArrow) || inputManager.IsKeyDown(Key.NumPad6) || inputManager.IsKeyDown(Key.D)) && !isTextBoxActive
                || ((GameSettings.GFXSetting.FullScreen) && (inputManager.MouseX > (GameSettings.GFXSetting.Width - 3))))
            {
                float dist = gameTime.ElapsedTime * 2;
                camera.MoveRight(dist);
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ScrolledRight, dist);
            }

            // Up moves the camera forward by a positive distance, down by a negative one. The same
            // fullscreen edge rule applies to the top and bottom.
            if ((inputManager.IsKeyDown(Key.UpArrow) || inputManager.IsKeyDown(Key.NumPad8) || inputManager.IsKeyDown(Key.W)) && !isTextBoxActive
                || (GameSettings.GFXSetting.FullScreen && (inputManager.MouseY < 2)))
            {
                float dist = gameTime.ElapsedTime * 2;
                camera.MoveForward(dist);
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ScrolledUp, dist);
            }
            else if ((inputManager.IsKeyDown(Key.DownArrow) || inputManager.IsKeyDown(Key.NumPad2) || inputManager.IsKeyDown(Key.S)) && !isTextBoxActive
                || (GameSettings.GFXSetting.FullScreen && (inputManager.MouseY > (GameSettings.GFXSetting.Height - 3))))
            {
                float dist = -gameTime.ElapsedTime * 2;
                camera.MoveForward(dist);
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ScrolledDown, dist);
            }

            // Zoom, rotation and minimap keys are ignored while typing or while a turn is being
            // calculated.
            if (calculatingTurn || isTextBoxActive)
            {
                return;
            }

            // Keyboard zoom raises the same zoom events as the mouse wheel, with an amount of
            // twenty times the elapsed time.
            if (inputManager.IsKeyDown(Key.NumPadMinus))
            {
                float wheel = gameTime.ElapsedTime * 20;
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ZoomedOut, wheel);
            }
            else if (inputManager.IsKeyDown(Key.NumPadPlus))
            {
                float wheel = gameTime.ElapsedTime * 20;
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_ZoomedIn, wheel);
            }
            // Rotation changes by the elapsed time each frame. Delete and NumPad7 subtract from
            // it, End and NumPad9 add to it.
            if (inputManager.IsKeyDown(Key.Delete) || inputManager.IsKeyDown(Key.NumPad7))
            {
                float angle = gameTime.ElapsedTime;
                camera.Rotation -= angle;
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_RotateLeft, angle);
            }
            else if (inputManager.IsKeyDown(Key.End) || inputManager.IsKeyDown(Key.NumPad9))
            {
                float angle = gameTime.ElapsedTime;
                camera.Rotation += angle;
                GameData.gameEventsManager.RaiseEvent(GameEvents.starMap_RotateRight, angle);
            }

            // PageDown and PageUp change the minimap zoom by 0.01 per frame while held.
            if (inputManager.IsKeyDown(Key.PageDown))
            {
                miniMap.MapZoom = miniMap.MapZoom - 0.01f;
                GameData.gameEventsManager.RaiseEvent(GameEvents.miniMap_ZoomedOut, null);
            }
            else if (inputManager.IsKeyDown(Key.PageUp))
            {
                GameData.gameEventsManager.RaiseEvent(GameEvents.miniMap_ZoomedIn, null);
                miniMap.MapZoom = miniMap.MapZoom + 0.01f;

            }
        }

        #endregion

        /// <summary>
        /// The GUI gets every key first. While a text box is active nothing else happens. F1 to F8
        /// toggle their windows even when other windows are open. Return, Home and Escape act only
        /// when no window is visible.
        /// </summary>
        private void InputManager_KeyDownEvent(Key key, SpecialKeys specialKeys)
        {
            if (waitingForMultiPlayerChangeTurn || calculatingTurn) return;
            // The GUI gets the key before any hotkey handling.
            gui.KeyDown((int)key);
            // Hotkeys are ignored while typing.
            if (isTextBoxActive)
                return;

            //Window-Hotkeys
            switch (key)
            {
                case Key.F1:
                    windowManager.invertVisibility(WindowTypes.systemOverview);
                    break;
                case Key.F2:
                    windowManager.invertVisibility(WindowTypes.empirescreen);
                    break;
                case Key.F3:
                    windowManager.invertVisibility(WindowTypes.leaders);
                    break;
                case Key.F4:
                    windowManager.invertVisibility(WindowTypes.fleetOverview);
                    break;
                case Key.F5:
                    windowManager.invertVisibility(WindowTypes.build);
                    break;
                case Key.F6:
                    windowManager.invertVisibility(WindowTypes.science);
                    break;
                case Key.F7:
                    windowManager.invertVisibility(WindowTypes.Diplomacy);
                    break;
                case Key.F8:
                    windowManager.invertVisibility(WindowTypes.battle);
                    break;
            }
            // Windows opened by F1 to F8 count here too, so toggling one on blocks the map keys
            // below in the same call.
            if (windowManager.AnyWindowsVisible)
                return;

            // Both Enter keys end the turn through request_endTurn, which leads to changeTurn.
            if (key == Key.Return || key == Key.NumPadEnter)
            {
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_endTurn, null);
            }

            // Home centres the map on the capital and also selects it.
            if (key == Key.Home)
            {
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_centerStarMap, new CenterStarMapData(modInitiate.CurrentPlayer.Capital));
                GameData.gameEventsManager.RaiseEvent(GameEvents.request_SelectSystem, modInitiate.CurrentPlayer.Capital);
            }

            // Escape toggles the in-game menu when no window is visible.
            if (key == Key.Escape)
            {
                windowManager.invertVisibility(WindowTypes.inGameMenu);
            }

        }

        /// <summary>
        /// Key-pressed events go only to the GUI.
        /// </summary>
        private void InputManager_KeyPressedEvent(Key key, SpecialKeys specialKeys)
        {
            if (waitingForMultiPlayerChangeTurn || calculatingTurn) return;
            gui.KeyPressed((int)key);
        }

        /// <summary>
        /// F11 saves a screenshot of the back buffer. This runs before the mode manager check, so
        /// only a turn change can block it.
        /// </summary>
        private void InputManager_KeyUpEvent(Key key, SpecialKeys specialKeys)
        {
            if (waitingForMultiPlayerChangeTurn || calculatingTurn) return;
            // F11 uses the device stored by the last Render call.
            if (key == Key.F11)
            {
                SaveScreenShot.SaveScreenshot(device, backBuffer);
            }

            // Keys refused by the current map mode never reach the GUI.
            if (!starMapModeManager.allowKey(key)) return;

            gui.KeyUp((int)key);
            if (isTextBoxActive)
                return;

            if (windowManager.AnyWindowsVisible)
            {
                return;
            }
        }


        /// <summary>
        /// Handles the request and turn events registered in Initialize by event type. Ending a
        /// turn calls changeTurn. Centring needs CenterStarMapData. Exiting and returning to the
        /// menu ask for confirmation first. turnCalc_End refreshes the panels through TurnUpdate.
        /// </summary>
        private void gameEventsManager_NewEvent(GameEvents gameEvent, object data)
        {
            switch (gameEvent)
            {
                case GameEvents.request_endTurn:
                    changeTurn();
                    break;
                case GameEvents.request_centerStarMap:
                    // Centring requests carrying any other payload are ignored.
                    if (data is CenterStarMapData)
                    {
                        CenterStarMapData d = (CenterStarMapData)data;
                        centerStarMap(d.X, d.Y);
                    }
                    break;
                case GameEvents.request_exitGame:
                    NewForms.Dialog.DialogWindow.getInstance().showDialogWindow(LanguageData.getExitGameText(GameData.Language), null, NewForms.Dialog.DialogWindow.dialogButtons.yesNo, quitGame);

                    break;
                case GameEvents.request_backToMainMenu:
                    // A true payload skips the confirmation dialog, as when quitGame has already
                    // asked.
                    if (data is bool && (bool)data == true)
                    {
                        returnToMainMenu(DialogWindow.dialogAnswer.yes);
                        return;//No dialog needed, called from manu...
                    }
                    NewForms.Dialog.DialogWindow.getInstance().showDialogWindow(LanguageData.getExittoMenuText(GameData.Language), null, NewForms.Dialog.DialogWindow.dialogButtons.yesNo, returnToMainMenu);
                    break;
                // Refreshes the fleet panel with the current fleet.
                case GameEvents.fleet_Switched:
                    fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
                    break;
                case GameEvents.request_mergeFleets:
                    break;
                // Raised when turn calculation ends. The client path raises it explicitly.
                case GameEvents.turnCalc_End:
                    TurnUpdate();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves the camera over a map point. The map Y coordinate becomes camera Z, and the camera
        /// height stays the same.
        /// </summary>
        private void centerStarMap(float x, float y)
        {
            Microsoft.DirectX.Vector3 position = camera.Position;
            position.X = x;
            // Map Y maps to world Z.
            position.Z = y;
            camera.Position = position;
        }

        /// <summary>
        /// On yes, sets wantToExit so Update leaves the state at the end of the frame. It also
        /// stops the initial tutorial and announces the return to the main menu.
        /// </summary>
        private void returnToMainMenu(NewForms.Dialog.DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                wantToExit = true;
                modInitiate.InitialTutorialRunning = false;
                GameEventsManager.Instance.RaiseEvent(GameEvents.game_toMainMenu, null);
            }
        }

        /// <summary>
        /// On yes, stops cancelling window closes, shuts down sound, and raises the return to the
        /// main menu without a dialog, then the exit from the main menu.
        /// </summary>
        private void quitGame(NewForms.Dialog.DialogWindow.dialogAnswer answer)
        {
            if (answer == DialogWindow.dialogAnswer.yes)
            {
                // Once this handler is removed, the next close is no longer turned into another
                // exit dialog.
                framework.FormClosing -= framework_FormClosing;

                SoundSystem.SoundManager.ShutDown();


                // Both events are raised through the thread-safe call. The true payload skips the
                // confirmation step in gameEventsManager_NewEvent.
                GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.request_backToMainMenu, true);
                GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.request_exitGameFromMainMenu, true);
            }
        }

        /// <summary>
        /// Set when a client has sent its end-turn commands, and cleared when the host or client
        /// turn change finishes. While it is true, input and hover selection are blocked.
        /// </summary>
        bool waitingForMultiPlayerChangeTurn = false;

        /// <summary>
        /// Runs on the host. The framework is paused, each client's command list is executed for
        /// its player number, and the turn is calculated on this thread. The calculations command
        /// is then sent out, and the wait dialog and pause are cleared.
        /// </summary>
        private void changeTurnMultiplayerHost(List<command_ClientEndTurnData> commands)
        {
            // The framework is paused for the whole turn change and released at the end with
            // Pause(false, false).
            framework.Pause(false, true);
            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataNetworkStart, null);
            // Each client's commands run before TurnCalc, so the turn is calculated from
            // everyone's orders.
            foreach (command_LostEmpireClientEndTurnData playerCommands in commands)
            {
                playerCommands.playerCommands.executeCommands(playerCommands.playerNo);
            }

            // Unlike single-player, the host calculates the turn synchronously here.
            modTurnCalc.TurnCalc();

            {
                // The command is created before DeletedFleetsIDThisRound is cleared and then sent.
                PolluxNet.Gamelevel.Turnbased.Commands.command_GamehostCalculations commandCalcs = new command_LostEmpireGamehostCalculations();
                // Clears this round's deleted fleet IDs before the command is sent.
                modInitiate.DeletedFleetsIDThisRound.Clear();
                GameData.networkManager.networkHandlerClient.sendCommand(commandCalcs);
                GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataNetworkFinish, null);
                NewForms.Dialog.DialogWindow.getInstance().Visible = false;
                waitingForMultiPlayerChangeTurn = false;
                framework.Pause(false, false);
                miniMap.CreateStars(modInitiate.Stars, modInitiate.CurrentPlayer);
            }

        }
        /// <summary>
        /// Runs on a client. The host's game state is restored, old battles are dropped, and
        /// scanning, stats, render optimisation, victory conditions and news are recomputed.
        /// turnCalc_End is raised so the panels refresh, and the wait dialog and pause are then
        /// cleared.
        /// </summary>
        private void changeTurnMultiPlayerClient(LoadSave.StoredGameDataNetworkHost gameData)
        {
            framework.Pause(false, true);
            // Battle events raised during the restore are not recorded as new battles.
            ignoreNewBattleEvents = true;
            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataNetworkStart, null);
            gameData.restoreDataToGame();
            modInitiate.DeletedFleetsIDThisRound.Clear();
            ignoreNewBattleEvents = false;
            // Recorders are first collected and then removed, because removing from the collection
            // during the foreach over it would break the enumeration.
            List<Battleview.BattleRecorder> recordersToKill = new List<Battleview.BattleRecorder>();
            foreach (Battleview.BattleRecorder recorder in modInitiate.Battles)
            {
                // Battles more than 5 turns old are dropped. On turn 12, a recorder from turn 6
                // (difference 6) is removed, while one from turn 7 (difference 5) is kept.
                if ((modInitiate.TurnNo - recorder.TurnNo) > 5)
                {
                    recordersToKill.Add(recorder);
                }
            }
            // Removes the collected old battle recorders.
            foreach (Battleview.BattleRecorder recorder in recordersToKill)
            {
                modInitiate.Battles.Remove(recorder);
            }

            // Scanning and maximum stats are recomputed locally from the restored data.
            modTurnCalc.DoFleetandStarScanning();
            modTurnCalc.CalcMaxStats();

            foreach (PlanetarySystem star in modInitiate.Stars)
            {
                star.TurnRenderOptimaization();
            }
            foreach (Fleet fleet in modInitiate.Fleets.Values)
            {
                fleet.TurnRenderOptimaization();
            }
            modInitiate.VictoryConditionManager.TurnUpdate();
            GameLogic.News.modNews.FindThisTurnsNewsItems();
            // This leads to gameEventsManager_NewEvent and then TurnUpdate, which refreshes the
            // news, interface, contacts and panels.
            GameData.gameEventsManager.RaiseEvent(GameEvents.turnCalc_End, null);

            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataNetworkFinish, null);
            NewForms.Dialog.DialogWindow.getInstance().Visible = false;
            // Input and hover selection start working again from this point.
            waitingForMultiPlayerChangeTurn = false;
            framework.Pause(false, false);
            miniMap.CreateStars(modInitiate.Stars, modInitiate.CurrentPlayer);
        }

        /// <summary>
        /// Ends the local player's turn. The contact window is always hidden first. In
        /// single-player the turn is calculated on a background thread. In multiplayer a
        /// button-less wait dialog is shown and the player's collected commands are sent to the
        /// host.
        /// </summary>
        private void changeTurn()
        {
            (windowManager.getWindow(WindowTypes.diploContact) as NewForms.Contact.ContactWindow).InstaHide();
            // In single-player, calculatingTurn is set before the thread starts, so Render and the
            // input handlers stop at once.
            if (GameData.GameMode == GameModes.singlePlayer)
            {
                calculatingTurn = true;
                framework.Pause(false, true);
                systemPanel.Visible = false;
                fleetPanel.Visible = false;
                // A new thread is needed because a Thread can be started only once.
                turnCalculationsThread = new Thread(modTurnCalc.TurnCalc);
                modInitiate.DeletedFleetsIDThisRound.Clear();
                // The turn is calculated off the UI thread. Update polls this thread's
                // ThreadState and rebuilds the minimap once it has stopped, and Render skips
                // drawing until then.
                turnCalculationsThread.Start();
                framework.Pause(false, false);

            }
            else
            {
                // Shown with no buttons, so it closes only when a turn change or a lost connection
                // hides it.
                NewForms.Dialog.DialogWindow.getInstance().showDialogWindow("Waiting for next turn", null, NewForms.Dialog.DialogWindow.dialogButtons.none, null);
                waitingForMultiPlayerChangeTurn = true;
                // The commands queued this turn are taken out and cleared in one call, then sent
                // to the host.
                PolluxNet.Gamelevel.Turnbased.Commands.command_ClientEndTurnData comm = new command_LostEmpireClientEndTurnData(GameData.networkManager.playerCommandsManager.clearAndGetPlayerCommands());
                GameData.networkManager.networkHandlerClient.sendCommand(comm);
            }

        }

        /// <summary>
        /// Refreshes the turn-dependent UI after a turn: the news frame, the interface window, the
        /// contact window's messages, and the fleet and system panels for the current selections.
        /// </summary>
        private void TurnUpdate()
        {
            newsFrame.TurnUpdate();
            NewForms.Contact.ContactWindow contactWindows = windowManager.getWindow(WindowTypes.diploContact) as NewForms.Contact.ContactWindow;
            windowManager.interfaceWindow.TurnUpdate();
            contactWindows.SetDiplomaticMessages(modInitiate.CurrentPlayer.Messages);
            fleetPanel.UpdateFleetInfo(modInitiate.CurrentFleet);
            systemPanel.UpdateSystemInfo(modInitiate.CurrentPlanetarySystem);

        }
    }
}
