/*
 * Creates, registers and coordinates the in-game windows, keyed by WindowTypes in one dictionary.
 * The setters for device, renderers, form sheets, gui and camera must run before LoadWindows.
 * LoadWindows builds each window, gives it a style, centres style_window windows and loads the
 * language, and only then hooks the show and hide events. From then on WindowOpened and
 * WindowClosed keep at most one style_window open, disable interface windows while one is open,
 * and track modal mode, while game events can open a window or pass it data. Render, Update and
 * the graphics-content methods forward to fixed sets of windows and need LoadWindows first.
 */
using System.Collections.Generic;

using LostEmpire.GameLogic;

using LostEmpire.NewForms.InGameMenu;
using ExcelLoader;
using GameUI;
using Microsoft.Xna.Framework;
using LostEmpire.NewForms.News;
using LostEmpire.NewForms.NewStarMap;
using Pollux.MDXEngine;
using Microsoft.DirectX.Direct3D;
using LostEmpire.NewForms.InterfaceWindow;
using LostEmpire.NewForms.FleetOverview;
using LostEmpire.NewForms.Design;
using LostEmpire.NewForms.Build;
using LostEmpire.NewForms.FleetOrganization;
using LostEmpire.NewStarmapStuff.Ships;
using LostEmpire.NewStarmapStuff;
using LostEmpire.NewStarmapStuff.Icons;
using LostEmpire.NewForms.SystemOverview;
using LostEmpire.NewForms.Victory;
using LostEmpire.NewForms.Diplomacy;
using LostEmpire.NewStarmapStuff.GalaxyRendering;
using static LostEmpire.SoundSystem;
using LoadSaveMenu = LostEmpire.NewForms.LoadMenu;

namespace LostEmpire.NewForms.WindowManagment
{
    class WindowManager : IWindowManager
    {
        // Controls are read from configfiles, these paths will probably become obsolete once other windows are being read from .xml as well.
        private const string configurationInterfacePath = "Configuration/Interface/";
        private const string scienceWindowPath = configurationInterfacePath + "ResearchWindow.xml";
        private const string fleetOrganizationWindowPath = configurationInterfacePath + "FleetOrganization.xml";
        private const string designWindowPath = configurationInterfacePath + "DesignWindow.xml";
        private const string buildWindowPath = configurationInterfacePath + "BuildWindow.xml";
        private const string tutorialWindowPath = configurationInterfacePath + "TutorialWindow.xml";
        private const string battleWindowPath = configurationInterfacePath + "BattleWindow.xml";
        /// <summary>
        /// Used by LoadWindows to load the news window's graphics, so setDevice must be called
        /// before it.
        /// </summary>
        private Device device;

        private ShipRenderManager shipRenderManager;
        /// <summary>
        /// Passed to most window constructors; LoadWindows also reads its LANG_NEWS entry directly,
        /// so that key must exist.
        /// </summary>
        private Dictionary<string, ExcelLoader.Sheet> formSheets; // load panel
        private Gui gui;
        private RTSCamera camera;
        private InstancedPlanetRenderer iPlanetRenderer;
        private AtmosphereRenderer atmosphereRenderer;
        /// <summary>
        /// Every window added through addWindow, one per WindowTypes value; Dictionary.Add throws
        /// if a type is registered twice.
        /// </summary>
        private Dictionary<WindowTypes, Window> windows;

        public InterfaceWindow.Interface interfaceWindow;
        
        private Design.DesignWindow designWindow;
        private Build.BuildWindow buildWindow;
        private FleetOverviewWindow fleetOverviewWindow;
        private FleetOrganizationWindow fleetOrganizationWindow;
        private Science.ScienceWindow scienceWindow;
        private Leaders.LeadersWindow leadersWindow;
        private Missions.MissionsWindow missionsWindow;
        private Scores.ScoreWindow scoresWindow;
        private Scores.ScorePanel scoresPanel;
        private Victory.VictoryWindow victoryWindow;
        private SystemOverviewWindow systemOverviewWindow;
        private NewsWindow newsWindow;
        private Empire.EmpireScreen empireWindow;
        private Diplomacy.DiplomacyWindow diplomacyWindow;
        private Contact.ContactWindow diploContactWindow;
        private Stories.StoryWindow storyWindow;

        // ingame only:
        private CheatWindoww.CheatWindow cheatWindow;
        private Tutorials.TutorialWindow tutorialWindow;
        private Battle.BattleWindow battleWindow;
        private Dialog.DialogWindow dialogWindow;
        private InGameMenu.InGameMenuWindow inGameMenu;
        private LoadSaveMenu loadWindow;
        private MainMenu.OptionsMenu optionsMenu;

        private TransferWindow.TransferShipsWindow transferWindow;

        // Adding a gadget adressing class for some cool features.
        GadgetAdressing.GadgetAdressingAccesor gadgetAdressingAccesor;

        /// <summary>
        /// True from a modal window being shown until a modal window is hidden; each change is
        /// broadcast as window_InModalMode.
        /// </summary>
        bool inModalMode = false;

        public void setDevice(Device device)
        {
            this.device = device;
        }

        public void SetGraphicsClasses(ShipRenderManager shipRenderManager, InstancedPlanetRenderer iPlanetRenderer, AtmosphereRenderer aRenderer)
        {
            this.iPlanetRenderer = iPlanetRenderer;
            this.atmosphereRenderer = aRenderer;
            this.shipRenderManager = shipRenderManager;
        }
        public void setFormSheets(Dictionary<string, Sheet> formSheets)
        {
            this.formSheets = formSheets;
        }

        public void setGui(Gui gui)
        {
            this.gui = gui;
        }

        public void setCamera(RTSCamera camera)
        {
            this.camera = camera;
        }
        
        /// <summary>
        /// Subscribes one handler to both request events, so requests arriving before LoadWindows
        /// find an empty dictionary and are ignored.
        /// </summary>
        public WindowManager()
        {
            windows = new Dictionary<WindowTypes, Window>();
            gadgetAdressingAccesor = new GadgetAdressing.GadgetAdressingAccesor();

            GameEventsManager.Instance.Register(GameEvents.request_openNewWindow, new GameEvent(gameEventsManager_NewEvent));
            GameEventsManager.Instance.Register(GameEvents.request_passDataToWindow, new GameEvent(gameEventsManager_NewEvent));
        }

        private void gameEventsManager_NewEvent(GameEvents gameEvent, object optionalData)
        {
            switch (gameEvent)
            {
                case GameEvents.request_openNewWindow:
                    gameEvent_handleOpenNewWindow(optionalData);
                    break;

                case GameEvents.request_passDataToWindow:
                    gameEvent_handlePassDataToWindow(optionalData);
                    break;
            }
        }

        private void gameEvent_handlePassDataToWindow(object optionalData)
        {
            // Payloads other than OpenWindowData, and window types not yet added, are ignored
            // without error.
            if (optionalData is OpenWindowData)
            {
                OpenWindowData tempOpen = (OpenWindowData)optionalData;
                if (windows.ContainsKey(tempOpen.windowType))
                {
                    Window tempWind = getWindow(tempOpen.windowType);
                    // The window is made visible first and only then given the payload.
                    tempWind.Visible = true;
                    tempWind.newData(tempOpen.optionalData);
                }
            }
        }

        private void gameEvent_handleOpenNewWindow(object optionalData)
        {
            // Expects the boxed WindowTypes value itself; any other payload, or a type with no
            // window, is ignored, and this only ever shows a window, never hides it.
            if (optionalData is WindowTypes)
            {
                WindowTypes windowType = (WindowTypes)optionalData;
                if (windows.ContainsKey(windowType))
                {
                    Window tempWind = getWindow(windowType);
                    tempWind.Visible = true;
                }
            }
        }

        public IGadgetAdressingAccesor getGadgetAdressingAccesor() { return gadgetAdressingAccesor; }

        /// <summary>
        /// Forwards the language to each registered window; it is called at the end of LoadWindows
        /// and can be called again later.
        /// </summary>
        public void loadLanguage(string language)
        {
            foreach (Window window in windows.Values)
            {
                window.LoadLanguage(language);
            }
        }

        /// <summary>
        /// Called last in LoadWindows, so the Visible = true calls made while building the contact
        /// and interface windows do not go through WindowOpened.
        /// </summary>
        private void setEvents()
        {
            // Register the windows to the correct events.
            foreach (Window wind in windows.Values)
            {
                wind.WindowHidden += new Window.WindowEventWithSender(WindowClosed);
                wind.WindowShown += new Window.WindowEventWithSender(WindowOpened);
            }
        }

        /// <summary>
        /// Hands the gui's whole child list to the sound manager, so gadgets created by LoadWindows
        /// only get sounds if this runs after it.
        /// </summary>
        public void AddInterfaceSounds()
        {
            SoundManager.addInterfaceSoundsToGadgetsAndChildren(gui.Children);
        }

        // purely for Update and loadgraphicsContent and Rendering stuff
        public void Render(Microsoft.DirectX.Direct3D.Device device)
        {
            // Only these three windows get a device render pass here; the fields are null until
            // LoadWindows has run.
            buildWindow.Render(device);
            designWindow.Render(device);
            fleetOrganizationWindow.Render(device);
        }

        /// <summary>
        /// Each of these fields is assigned in LoadWindows, so calling this earlier throws a
        /// NullReferenceException.
        /// </summary>
        public void LoadGraphicsContent(Microsoft.DirectX.Direct3D.Device device, bool loadAllContent)
        {
            buildWindow.LoadGraphicsContent(device, loadAllContent);
            newsWindow.LoadGraphicsContent(device);
            designWindow.LoadGraphicsContent(device, loadAllContent);
            fleetOrganizationWindow.LoadGraphicsContent(device, loadAllContent);
            victoryWindow.LoadGraphicsContent(device);
            optionsMenu.LoadGraphicsContent(device, loadAllContent);
        }

        private void addWindow(Window window, WindowTypes type, WindowStyles windowStyle)
        {
            // The style set here decides how CenterWindows, AnyWindowsVisible and the open and
            // close handlers treat the window.
            windows.Add(type, window);
            window.WindowStyle = windowStyle;
            gadgetAdressingAccesor.AddGadgetAdressor(window);
        }

        // this assumes all are read from .xml -- this isn't neccesarily always true! Note, a gadget can be comprised of several other gadgets.
        public void LoadWindows(Framework framework)
        {
            // Every window here is bound to the player who is current when LoadWindows runs.
            scienceWindow = new Science.ScienceWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, scienceWindowPath, formSheets);
            // Closing this window, like the others hooked to PlayRaceTheme, schedules the starmap
            // music.
            scienceWindow.WindowHidden += new Window.WindowEventWithSender(PlayRaceTheme);
            addWindow(scienceWindow, WindowTypes.science, WindowStyles.style_window);

            fleetOrganizationWindow = new FleetOrganizationWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, fleetOrganizationWindowPath, formSheets, iPlanetRenderer, atmosphereRenderer);
            fleetOrganizationWindow.WindowHidden += new Window.WindowEventWithSender(PlayRaceTheme);
            addWindow(fleetOrganizationWindow, WindowTypes.fleetOrganization, WindowStyles.style_window);

            designWindow = new DesignWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, designWindowPath, formSheets, shipRenderManager);
            designWindow.WindowHidden += new Window.WindowEventWithSender(PlayRaceTheme);
            addWindow(designWindow, WindowTypes.design, WindowStyles.style_window);

            buildWindow = new BuildWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, buildWindowPath, formSheets, shipRenderManager, iPlanetRenderer, atmosphereRenderer);
            buildWindow.WindowHidden += new Window.WindowEventWithSender(PlayRaceTheme);
            addWindow(buildWindow, WindowTypes.build, WindowStyles.style_window);

            fleetOverviewWindow = new FleetOverviewWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/FleetOverview.xml", formSheets);
            fleetOverviewWindow.WindowHidden += new Window.WindowEventWithSender(PlayRaceTheme);
            addWindow(fleetOverviewWindow, WindowTypes.fleetOverview, WindowStyles.style_window);

            leadersWindow = new Leaders.LeadersWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/LeadersWindow.xml", formSheets);
            addWindow(leadersWindow, WindowTypes.leaders, WindowStyles.style_window);

            systemOverviewWindow = new SystemOverviewWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/SystemOverview.xml", formSheets);
            addWindow(systemOverviewWindow, WindowTypes.systemOverview, WindowStyles.style_window);

            // The news window receives only the LANG_NEWS sheet and loads its graphics
            // immediately, using the device from setDevice.
            newsWindow = new NewsWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, camera, formSheets["LANG_NEWS"]);
            newsWindow.LoadGraphicsContent(device);

            addWindow(newsWindow, WindowTypes.news, WindowStyles.style_window);

            diploContactWindow = new LostEmpire.NewForms.Contact.ContactWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui);
            diploContactWindow.Visible = true; // so that it can send messages as soon as the game is loaded
            addWindow(diploContactWindow, WindowTypes.diploContact, WindowStyles.style_interface);

            // The diplomacy window is handed the contact window, so the contact window must be
            // built first.
            diplomacyWindow = new DiplomacyWindow(modInitiate.CurrentPlayer, gui, diploContactWindow, formSheets);
            diplomacyWindow.Visible = false;
            addWindow(diplomacyWindow, WindowTypes.Diplomacy, WindowStyles.style_window);

            empireWindow = new Empire.EmpireScreen(modInitiate.CurrentPlayer, gui, "Configuration/Interface/empireWindow.xml", formSheets);
            addWindow(empireWindow, WindowTypes.empirescreen, WindowStyles.style_window);

            storyWindow = new Stories.StoryWindow(modInitiate.CurrentPlayer, gui, "Configuration/Interface/StoryLineWindow.xml", formSheets);
            storyWindow.WindowHidden += new Window.WindowEventWithSender(PlayRaceTheme);
            addWindow(storyWindow, WindowTypes.storyWindow, WindowStyles.style_window);


            // The layout file is chosen from the widescreen setting.
            interfaceWindow = new LostEmpire.NewForms.InterfaceWindow.Interface(modInitiate.players[modInitiate.CurrentPlayerID], gui, 
                GameSettings.GFXSetting.IsWideScreen ? @"Configuration\Interface\InterfaceWidescreen.xml" : @"Configuration\Interface\Interface.xml", formSheets);
            interfaceWindow.Visible = true;
            addWindow(interfaceWindow, WindowTypes.interfacescreen, WindowStyles.style_interface);
            interfaceWindow.toFront();

            scoresWindow = new LostEmpire.NewForms.Scores.ScoreWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/ScoreWindow.xml", formSheets);
            addWindow(scoresWindow, WindowTypes.scores, WindowStyles.style_interface);

            victoryWindow = new VictoryWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/VictoryWindow.xml", formSheets);
            addWindow(victoryWindow, WindowTypes.victory, WindowStyles.style_window);

            scoresWindow.ShowScore += new LostEmpire.NewForms.Scores.ScoreWindow.ShowScoreHandler(scoresWindow_ShowScore);
            scoresWindow.HideScore += new LostEmpire.NewForms.Scores.ScoreWindow.ShowScoreHandler(scoresWindow_HideScore);
            // The panel is placed at the interface window's PanelX and PanelY, so the interface
            // must exist first; the score window's show and hide events just forward to it.
            scoresPanel = new LostEmpire.NewForms.Scores.ScorePanel(modInitiate.players[modInitiate.CurrentPlayerID], gui, "Configuration/Interface/ScorePanel.xml", interfaceWindow.PanelX, interfaceWindow.PanelY, formSheets);
            addWindow(scoresPanel, WindowTypes.scoresPanel, WindowStyles.style_interface);

            cheatWindow = new LostEmpire.NewForms.CheatWindoww.CheatWindow(modInitiate.CurrentPlayer, gui);
            addWindow(cheatWindow, WindowTypes.cheat, WindowStyles.style_window);

            dialogWindow = new LostEmpire.NewForms.Dialog.DialogWindow(modInitiate.CurrentPlayer, gui, "Configuration/Interface/dialogWindow.xml");
            // Dialog uses style_default, so it is neither centred nor hidden when another window
            // opens, and it is the one window left enabled in modal mode.
            addWindow(dialogWindow, WindowTypes.dialog, WindowStyles.style_default);

            tutorialWindow = new LostEmpire.NewForms.Tutorials.TutorialWindow(modInitiate.CurrentPlayer, gui, tutorialWindowPath, formSheets);
            addWindow(tutorialWindow, WindowTypes.tutorial, WindowStyles.style_default);

            battleWindow = new LostEmpire.NewForms.Battle.BattleWindow(modInitiate.CurrentPlayer, gui, battleWindowPath, formSheets, framework);
            addWindow(battleWindow, WindowTypes.battle, WindowStyles.style_window);

            missionsWindow = new LostEmpire.NewForms.Missions.MissionsWindow(modInitiate.players[modInitiate.CurrentPlayerID], gui, camera, "Configuration/Interface/MissionsWindow.xml", formSheets);
            addWindow(missionsWindow, WindowTypes.missions, WindowStyles.style_interface);

            transferWindow = new LostEmpire.NewForms.TransferWindow.TransferShipsWindow(modInitiate.CurrentPlayer, gui);
            addWindow(transferWindow, WindowTypes.transferShips, WindowStyles.style_window);

            inGameMenu = new LostEmpire.NewForms.InGameMenu.InGameMenuWindow(modInitiate.CurrentPlayer, gui);
            addWindow(inGameMenu, WindowTypes.inGameMenu, WindowStyles.style_window);

            loadWindow = new LoadSaveMenu(gui);
            addWindow(loadWindow,WindowTypes.loadSaveWindow,WindowStyles.style_window);

            optionsMenu = new LostEmpire.NewForms.MainMenu.OptionsMenu(gui, framework);
            addWindow(optionsMenu, WindowTypes.optionsWindow, WindowStyles.style_window);
            
            // Windows are being positioned in ingame, because of resolution changes etc etc.
            CenterWindows();

            // Language is loaded after every window exists, since loadLanguage only reaches
            // registered windows.
            loadLanguage(GameData.Language);

            setEvents();
        }

        void scoresWindow_HideScore(LostEmpire.GameLogic.PlayerScore score)
        {
            scoresPanel.HideScores();
        }

        void scoresWindow_ShowScore(LostEmpire.GameLogic.PlayerScore score)
        {
            scoresPanel.ShowScores(score);
        }

        /// <summary>
        /// Returns null for an unregistered type, unlike invertVisibility, getWindowVisible and
        /// setWindowVisible, which index the dictionary directly and throw KeyNotFoundException.
        /// </summary>
        public Window getWindow(WindowTypes type)
        {
            if (windows.ContainsKey(type))
            {
                return windows[type];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Exposes the live dictionary itself, so anything added through it skips addWindow's style
        /// and addressing setup.
        /// </summary>
        public Dictionary<WindowTypes, Window> Windows { get { return windows; } }

        /// <summary>
        /// Releases graphics held by these four windows; the flag goes to those that take one.
        /// </summary>
        public void UnloadGraphicsContent(bool unloadAllContent)
        {
            newsWindow.UnloadGraphicsContent();
            buildWindow.UnloadGraphicsContent(unloadAllContent);
            designWindow.UnloadGraphicsContent(unloadAllContent);
            fleetOrganizationWindow.UnloadGraphicsContent(unloadAllContent);
        }

        /// <summary>
        /// Ticks this fixed set of windows every frame whether or not they are visible; other
        /// windows get no per-frame update from the manager.
        /// </summary>
        public void Update(Pollux.MDXEngine.GameTime gameTime)
        {
            diploContactWindow.Update(gameTime);
            missionsWindow.Update(gameTime);
            diplomacyWindow.Update();
            buildWindow.Update(gameTime);
            interfaceWindow.Update();
            fleetOrganizationWindow.Update(gameTime);
            victoryWindow.Update();
            designWindow.Update(gameTime);
           
            optionsMenu.Update();

        }

        /// <summary>
        /// Centres style_window windows horizontally only and leaves Y as loaded; for a 1280-wide
        /// screen and a 400-wide window, X = 640 - 200 = 440.
        /// </summary>
        public void CenterWindows()
        {
            foreach (Window tempWind in windows.Values)
            {
                if (tempWind.WindowStyle == WindowStyles.style_window)
                {
                    tempWind.MainGadget.X = gui.ScreenWidth / 2f - tempWind.MainGadget.Width / 2f;
                }
            }
        }


        /// <summary>
        /// Toggles one window and throws if the type is not registered.
        /// </summary>
        public void invertVisibility(WindowTypes type)
        {
            Window tempWind = windows[type];

            // When diplomacy is about to become visible, the contact window is hidden instantly
            // first.
            if (type == WindowTypes.Diplomacy && !tempWind.Visible)
            {
                (windows[WindowTypes.diploContact] as Contact.ContactWindow).InstaHide();
            }
            tempWind.Visible = !tempWind.Visible;
        }

        public bool getWindowVisible(WindowTypes type)
        {
            Window tempWind = windows[type];
            return tempWind.Visible;
        }

        public void setWindowVisible(WindowTypes type)
        {
            Window tempWind = windows[type];
            tempWind.Visible = true;
        }

        // Switch back to the starmap music.
        private void PlayRaceTheme(Window sender)
        {
            // Nothing is scheduled while sound is inactive.
            if (SoundManager.Active)
            {
                MusicManager.ScheduleMusicTypeChange(LostEmpire.Sound.MusicType.starmap);
            }
        }

        /// <summary>
        /// True when at least one style_window window is visible; interface and default windows
        /// never count, so with none open this is false.
        /// </summary>
        public bool AnyWindowsVisible
        {
            get
            {
                bool visible = false;
                foreach (Window wind in windows.Values)
                {
                    if (wind.WindowStyle == WindowStyles.style_window)
                    {
                        visible |= wind.Visible;
                    }
                }
                return visible;
            }
        }

        private void WindowClosed(Window sender)
        {
            // Logs the prefix of the closing window, for example "WindowManager-Close-Cheat" for
            // the cheat window.
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_writeMainLog, "WindowManager-Close-" + sender.GadgetAdressPrefix);

            // Read once before the loop so every window is judged against the same answer.
            bool anyWindowsVisible = AnyWindowsVisible;

            foreach (Window wind in windows.Values)
            {
                // if this window is not an interface and we hide one, understand that.
                if (wind.WindowStyle != WindowStyles.style_interface || !anyWindowsVisible)
                {
                    // Non-interface windows are always re-enabled, interface windows only when no
                    // style_window remains visible; nothing is disabled here.
                    wind.Enabled = true;
                }
            }

            // if the close was modal
            if (inModalMode && sender.ViewMode == ViewModes.modal)
            {
                // Cleared only when the flag is set and the closing window is itself modal, so
                // closing a normal window leaves modal mode on.
                inModalMode = false;
                GameEventsManager.Instance.RaiseEvent(GameEvents.window_InModalMode, inModalMode);
            }
        }

        private void WindowOpened(Window sender)
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_writeMainLog, "WindowManager-Open-" + sender.GadgetAdressPrefix);

            // Opening a style_window hides every other style_window, keeping at most one open, and
            // disables the interface windows; default-style windows are untouched.
            if (sender.WindowStyle == WindowStyles.style_window)
            {
                foreach (Window wind in windows.Values)
                {
                    if (wind != sender)
                    {
                        if (wind.WindowStyle == WindowStyles.style_interface)
                        {
                            wind.Enabled = false;
                        }
                        else if (wind.WindowStyle == WindowStyles.style_window)
                        {
                            wind.Visible = false;
                        }
                    }
                }
            }

            // Modal mode disables every registered window except dialogWindow and broadcasts the
            // new state.
            if (sender.ViewMode == ViewModes.modal)
            {
                foreach (Window wind in windows.Values)
                {
                    if (wind != dialogWindow)
                    {
                        wind.Enabled = false;
                    }
                }
                inModalMode = true;
                GameEventsManager.Instance.RaiseEvent(GameEvents.window_InModalMode, inModalMode);

                
            }
            else // is normal
            {
                // For a normal window, alwaysOnTop windows are raised again so the newly opened
                // one does not cover them.
                foreach (Window wind in Windows.Values)
                {
                    if (wind.ViewMode == ViewModes.alwaysOnTop)
                    {
                        wind.toFront();
                    }
                }
            }
        }
    }
}
