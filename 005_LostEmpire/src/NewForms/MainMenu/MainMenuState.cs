/*
 * Runs the main menu as a game state: it builds the menu windows on the GUI, renders a generated
 * galaxy behind them, and starts single-player, tutorial, loaded, multiplayer or editor sessions
 * by pushing new states onto the framework's GameStateManager or handing off to GameCreation.
 * Initialize must run before LoadGraphicsContent, because the latter uses the gui and
 * galaxyDisplayRoom it creates; the windows themselves exist only after a LoadGraphicsContent call
 * with loadAllContent true. Windows that start a game request a galaxy through the shared
 * GalaxySelection window, and startGameType records the requester so the chosen galaxy is routed
 * back to it. A credits sequence scrolls labels over cross-fading artwork until it ends or Escape
 * is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pollux.MDXEngine;
using Microsoft.DirectX.Direct3D;
using Microsoft.DirectX.DirectInput;
using System.Windows.Forms;
using Oblato.GalaxyGeneration;
using GameUI;
using Label = GameUI.Label;

using LostEmpire;
using LostEmpire.NewForms;
using LostEmpire.GameLogic;
using LostEmpire.NewForms.StartNewGame;
using LostEmpire.LoadSave;

using LostEmpire.NewForms.CustomGame;
using LostEmpire.NewForms.GameBrowser;
using LostEmpire.NewForms.LoadingScreenWindow;
using LostEmpire.NewForms.Dialog;
using LostEmpire.NewForms.MultiplayerStartGame;
using LostEmpire.Sound;
using LostEmpire.NewStarmapStuff;

namespace LostEmpire.NewForms.MainMenu
{
	internal class MainMenuState : GameState
	{
		/// <summary>
		/// Identifies which window opened the galaxy selection, so
		/// galaxySelectionWindow_GalaxyChosen knows where to deliver the result.
		/// </summary>
		enum StartGameType
		{
			StartNewGame,
			CustomGame,
			startServer,
		}

		/// <summary>
		/// Set by each ChooseGalaxy handler just before the selection window is shown, and read
		/// once the galaxy is chosen.
		/// </summary>
		StartGameType startGameType;

		private Framework framework;
		KeyEvent keyUpEvent;

		private Gui gui;
		FrontMenu frontMenu;
		LoadMenu loadMenu;
		OptionsMenu optionsMenu;
		StartNewGameWindow startNewGameWindow;
		CustomGameWindow customGame;
		GameBrowserWindow gameBrowser;
		MultiplayerStartGameWindow multiPlayerWindow;
		LoadingScreen loadingScreen;
		GalaxyDisplayroom galaxyDisplayRoom;
		/// <summary>
		/// Shared with galaxySelectionWindow and also used by Initialize to build the background
		/// galaxy.
		/// </summary>
		public GalaxyGenerator galaxyGenerator = new GalaxyGenerator();
		GalaxySelection galaxySelectionWindow;
		/// <summary>
		/// Fixed English texts for the no-network dialog shown by MultiPlayer_Released; they are
		/// not read from the language sheets.
		/// </summary>
		string lang_NetworkNoNetworkDetected_Title = "No Network Detected";
		string lang_NetworkNoNetworkDetected_Description = "A network card was not detected. Multiplayer can not be started";

        /// <summary>
        /// Registers the handlers before Initialize runs. Events that use the window fields assume
        /// LoadGraphicsContent(true) has already created those windows.
        /// </summary>
        public MainMenuState(Framework framework)
		{
			this.framework = framework;
			keyUpEvent = new KeyEvent(InputManager_KeyUpEvent);

			GameEventsManager.Instance.RegisterNoReset(GameEvents.request_openNewWindow, gameEvent_openNewWindow);
			GameEventsManager.Instance.RegisterNoReset(GameEvents.request_pushGameState, gameEventsManager_requestPushGameState);
			GameEventsManager.Instance.RegisterNoReset(GameEvents.request_exitGameFromMainMenu, gameEvent_RequestExitGameFromMainMenu);
			framework.FormClosing += framework_FormClosing;
		}

		/// <summary>
		/// Reacts only while this state is on top of the stack, so closing the form during another
		/// state leaves the shutdown to that state.
		/// </summary>
		void framework_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (framework.GameStateManager.GetCurrentState() == this)
			{
				SoundSystem.SoundManager.ShutDown();
				framework.Exit();
			}
		}

		void gameEvent_RequestExitGameFromMainMenu(GameEvents gameEvent, object data)
		{
			framework.Exit();
		}

		/// <summary>
		/// Ignores data that is not a GameState. After the push, the menu windows are hidden so
		/// they do not reappear when this state becomes current again.
		/// </summary>
		void gameEventsManager_requestPushGameState(GameEvents gameEvent, object data)
		{
			GameState state = data as GameState;
            if (state == null) return;

			framework.GameStateManager.PushState(state);

			multiPlayerWindow.Visible = false;
			optionsMenu.Visible = false;
			startNewGameWindow.Visible = false;
			gameBrowser.Visible = false;
			loadingScreen.Visible = false;
			galaxySelectionWindow.Visible = false;
		}

		void gameEvent_openNewWindow(GameEvents gameEvent, object data)
		{
			// Only WindowTypes.customGame is handled; any other window type is ignored.
			if (data is WindowTypes)
			{
				WindowTypes type = (WindowTypes)data;
				switch (type)
				{
					case WindowTypes.customGame:
						customGame.Visible = true;
						customGame.toFront();
						break;
				}
			}
		}

		/// <summary>
		/// Creates the gui and galaxyDisplayRoom that LoadGraphicsContent depends on, so it must be
		/// called first.
		/// </summary>
		public override void Initialize()
		{
			framework.ShowInTaskbar = true;

			modBattleVars.framework = framework;
			gui = new Gui(modBattleVars.dxResources.MDXRenderer);
			galaxyDisplayRoom = new GalaxyDisplayroom();

			// Main-title music and its return-to-menu hook are set up only when the sound system
			// is active.
			if (SoundSystem.SoundManager.Active)
			{
				SoundSystem.MusicManager.PushMusicState(MusicType.mainTitle);
				GameData.gameEventsManager.RegisterNoReset(GameEvents.game_toMainMenu, SoundSystem.MusicManager.GameEventsManager_toMainMenu);
			}

			inputBroadcaster.KeyDownEvent += InputManager_KeyDownEvent;
			inputBroadcaster.KeyUpEvent += new KeyEvent(InputManager_KeyUpEvent);
			inputBroadcaster.KeyPressedEvent += new KeyEvent(InputManager_KeyPressedEvent);
			
			// Generates the galaxy that galaxyDisplayRoom renders as the menu background; its
			// texture is fed to frontMenu on every Update.
			var galaxy = this.galaxyGenerator.Generate(GenerationParameters.LoadFromXML("Configuration\\Galaxies\\4spirals_large_dist"), false);

			galaxyDisplayRoom.ShowGalaxy(galaxy, false);
		}

		private void InputManager_KeyPressedEvent(Key key, SpecialKeys specialKeys)
		{
			gui.KeyPressed((int)key);
		}

		void InputManager_KeyDownEvent(Key key, SpecialKeys specialKeys)
		{
			gui.KeyDown((int)key);
		}

		void InputManager_KeyUpEvent(Key key, SpecialKeys specialKeys)
		{
			gui.KeyUp((int)key);
			if (key == Key.Escape)
				if (creditsRolling) TurnofCredits();
		}

		/// <summary>
		/// Stores the device in modBattleVars before anything else, because LoadCredits later loads
		/// textures through modBattleVars.Device.
		/// </summary>
		public override void LoadGraphicsContent(bool loadAllContent, Device device)
		{
			modBattleVars.Device = device;

			galaxyDisplayRoom.LoadGraphicsContent(device, loadAllContent);

			// A full load loads the GUI design first, since every window below is built on it.
			// Otherwise only the screen size changes, and the existing windows are kept.
			if (loadAllContent)
			{
				gui.LoadGui(modBattleVars.dxResources.GuiDesign, device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight);
				loadMenu = new LoadMenu(gui);
				loadMenu.RequestLoadGame += loadMenu_RequestLoadGame;

				optionsMenu = new OptionsMenu(gui, framework);
				optionsMenu.GraphicsSettingsChanged += optionsMenu_GraphicsSettingsChanged;

				startNewGameWindow = new StartNewGameWindow(
                    null,
					gui, 
					"Configuration/Interface/StartNewGame.xml", 
					GameData.FormSheets,
					framework);
                startNewGameWindow.LoadLanguage(GameData.Language);
				startNewGameWindow.ChooseGalaxy += startNewGameWindow_ChooseGalaxy;

				customGame = new CustomGameWindow(
                    null,
					gui,
					"Configuration\\Interface\\CustomGame.xml",
					GameData.FormSheets,
					framework);
                customGame.LoadLanguage(GameData.Language);
				customGame.ChooseGalaxy += customGame_ChooseGalaxy;				

				loadingScreen = new LoadingScreen(gui,
					"Configuration\\Interface\\LoadingScreen.xml",
					GameData.FormSheets["LANG_LOADINGSCREEN"], framework);
                loadingScreen.LoadLanguage(GameData.Language);
			
				multiPlayerWindow = new MultiplayerStartGameWindow(gui,
					"Configuration\\Interface\\MultiplayerGame.xml",
					GameData.FormSheets["LANG_MULTIPLAYERGAME"], framework);
				multiPlayerWindow.ChooseGalaxy += multiPlayerWindow_ChooseGalaxy;
				multiPlayerWindow.LoadLanguage(GameData.Language);

				gameBrowser = new GameBrowserWindow(gui,
					"Configuration\\Interface\\GameBrowser.xml",
					GameData.FormSheets["LANG_MULTIPLAYERBROWSER"]);
				gameBrowser.LoadLanguage(GameData.Language);

                // The instance is not stored here; MultiPlayer_Released reaches the main-menu
                // dialog through DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).
                new DialogWindow(
                    null,
                    gui,
                    "Configuration/Interface/dialogWindow.xml",
                    DialogWindow.instanceType.mainmenu);

				galaxySelectionWindow = new GalaxySelection(
                    null,
					gui, 
					"Configuration/Interface/GalaxySelection.xml", 
					GameData.FormSheets, 
					framework, 
					galaxyGenerator,
					inputBroadcaster);
				// This single selection window serves all three game-setup windows; startGameType
				// tells it apart from the others.
				galaxySelectionWindow.GalaxyChosen += galaxySelectionWindow_GalaxyChosen;

				frontMenu = new FrontMenu(gui,
					"Configuration\\Interface\\FrontMenu.xml",
					GameData.FormSheets["LANG_MENU"]);
				frontMenu.Visible = true; //Is behind all windows and only shows if no other window is visible
				frontMenu.toBack();
				frontMenu.StartNewGame.Released += new Gadget.Event(StartNewGame_Released);
				frontMenu.Tutorial.Released += new Gadget.Event(Tutorial_Released);
				frontMenu.MultiPlayer.Released += new Gadget.Event(MultiPlayer_Released);
				frontMenu.LoadGame.Released += new Gadget.Event(LoadGame_Released);
				frontMenu.CustomGame.Released += new Gadget.Event(CustomGame_Released);
				frontMenu.GameOptions.Released += new Gadget.Event(GameOptions_Released);
				frontMenu.Intro.Released += new Gadget.Event(Intro_Released);
				frontMenu.Exit.Released += new Gadget.Event(Exit_Released);
				frontMenu.BattleView.Released += new Gadget.Event(BattleView_Released);
				frontMenu.ShipEditor.Released += new Gadget.Event(ShipEditor_Released);
				frontMenu.Credits.Released += new Gadget.Event(Credits_Released);

                // Runs only after every window has been added, so all gadgets that exist at this
                // point get the interface sounds.
                SoundSystem.SoundManager.addInterfaceSoundsToGadgetsAndChildren(gui.Children);

				frontMenu.BattleView.Text = "Battle Editor";

				// Must come last, because it reads MainGadget from every window created above.
				CenterWindows();
			}
			else
			{
				gui.SetScreenSize(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight, false);
			}
			
			// These two run for both full and partial loads, so the first call must have had
			// loadAllContent true, or the fields are still null.
			optionsMenu.LoadGraphicsContent(device, loadAllContent);
			galaxySelectionWindow.LoadGraphicsContent(loadAllContent, device);

			SoundSystem.SoundManager.WindowSoundsEnabled = true;
		}

		void multiPlayerWindow_ChooseGalaxy(Galaxy currentGalaxy, GenerationParameters param)
		{
			startGameType = StartGameType.startServer;
			galaxySelectionWindow.Visible = true;

			// The multiplayer and custom-game paths pass true, 0 to Show, while the new-game path
			// passes false, 6.
			galaxySelectionWindow.Show(true, 0, currentGalaxy, param);
		}

		void customGame_ChooseGalaxy(Galaxy currentGalaxy, GenerationParameters param)
		{
			startGameType = StartGameType.CustomGame;
			galaxySelectionWindow.Visible = true;

			galaxySelectionWindow.Show(true, 0, currentGalaxy, param);
		}

		void startNewGameWindow_ChooseGalaxy(Galaxy galaxy, GenerationParameters param)
		{
			startGameType = StartGameType.StartNewGame;

			galaxySelectionWindow.Visible = true;
			galaxySelectionWindow.Show(false, 6, galaxy, param);
		}

		/// <summary>
		/// Hides the selector and hands the galaxy back to the window named by startGameType. For
		/// startServer the multiplayer window only receives the galaxy; its visibility is not
		/// changed here.
		/// </summary>
		void galaxySelectionWindow_GalaxyChosen(Galaxy galaxy, GenerationParameters param)
		{
			galaxySelectionWindow.Visible = false;

			switch (startGameType)
			{
				case StartGameType.StartNewGame:
					startNewGameWindow.Visible = true;
					startNewGameWindow.SetGalaxy(galaxy, param);
					break;
				case StartGameType.startServer:
					multiPlayerWindow.SetGalaxy(galaxy, param);
					break;
				case StartGameType.CustomGame:
					customGame.Visible = true;
					customGame.SetGalaxy(galaxy, param);
					break;
			}
		}

		/// <summary>
		/// The order matters: GameCreation.LoadGame applies the stored data first, then
		/// NewStarmap.LoadGame builds the starmap from it, and only then is the starmap pushed as
		/// the current state.
		/// </summary>
		private void loadMenu_RequestLoadGame(StoredGameData gameData)
		{
			GameCreation.LoadGame(gameData);

			NewStarmap starmap = new NewStarmap(framework);
			starmap.LoadGame();
			
			framework.GameStateManager.PushState(starmap);
		}

		/// <summary>
		/// After a resolution change, the menu and all windows are repositioned for the new screen
		/// size.
		/// </summary>
		private void optionsMenu_GraphicsSettingsChanged()
		{
			frontMenu.PositionMenu();
			CenterWindows();
		}

		/// <summary>
		/// Centres each window by subtracting half its width and height from the screen centre; for
		/// example, a 1920-wide screen and an 800-wide window give X = 960 - 400 = 560. The galaxy
		/// selection window is not centred on its own size but placed at the start-new-game
		/// window's corner.
		/// </summary>
		private void CenterWindows()
		{
			frontMenu.MainGadget.X = gui.ScreenWidth / 2 - frontMenu.MainGadget.Width / 2;
			frontMenu.MainGadget.Y = gui.ScreenHeight / 2 - frontMenu.MainGadget.Height / 2;

			optionsMenu.MainGadget.X = gui.ScreenWidth / 2 - optionsMenu.MainGadget.Width / 2;
			optionsMenu.MainGadget.Y = gui.ScreenHeight / 2 - optionsMenu.MainGadget.Height / 2;

			loadMenu.MainGadget.X = gui.ScreenWidth / 2 - loadMenu.MainGadget.Width / 2;
			loadMenu.MainGadget.Y = gui.ScreenHeight / 2 - loadMenu.MainGadget.Height / 2;

			startNewGameWindow.MainGadget.X = gui.ScreenWidth / 2 - startNewGameWindow.MainGadget.Width / 2;
			startNewGameWindow.MainGadget.Y = gui.ScreenHeight / 2 - startNewGameWindow.MainGadget.Height / 2;
			galaxySelectionWindow.MainGadget.X = startNewGameWindow.MainGadget.X;
			galaxySelectionWindow.MainGadget.Y = startNewGameWindow.MainGadget.Y;

			customGame.MainGadget.X = gui.ScreenWidth / 2 - customGame.MainGadget.Width / 2;
			customGame.MainGadget.Y = gui.ScreenHeight / 2 - customGame.MainGadget.Height / 2;

			loadingScreen.MainGadget.X = gui.ScreenWidth / 2 - loadingScreen.MainGadget.Width / 2;
			loadingScreen.MainGadget.Y = gui.ScreenHeight / 2 - loadingScreen.MainGadget.Height / 2;

			multiPlayerWindow.MainGadget.X = gui.ScreenWidth / 2 - multiPlayerWindow.MainGadget.Width / 2;
			multiPlayerWindow.MainGadget.Y = gui.ScreenHeight / 2 - multiPlayerWindow.MainGadget.Height / 2;

			gameBrowser.MainGadget.X = gui.ScreenWidth / 2 - gameBrowser.MainGadget.Width / 2;
			gameBrowser.MainGadget.Y = gui.ScreenHeight / 2 - gameBrowser.MainGadget.Height / 2;
		}

		void ShipEditor_Released(Gadget source, float x, float y)
		{
			// The system count is initialized before the editor is constructed and pushed.
			modInitiate.InitializeNumberOfSystems(5000);
			Battleview.ShipEditor shipEditor = new Battleview.ShipEditor(framework);
			framework.GameStateManager.PushState(shipEditor);
		}

		void BattleView_Released(Gadget source, float x, float y)
		{
			// The battle editor is started through its own Start method and is not pushed onto the
			// state stack here.
			Battleview.BattleEditor.BattleEditor battleView = new Battleview.BattleEditor.BattleEditor(framework);
			battleView.Start();
		}

		void Exit_Released(Gadget source, float x, float y)
		{
			framework.Exit();
		}

		void Intro_Released(Gadget source, float x, float y)
		{
			framework.GameStateManager.PushState(new Presentation(framework, false));
		}

		void GameOptions_Released(Gadget source, float x, float y)
		{
			optionsMenu.Visible = true;
		}

		void CustomGame_Released(Gadget source, float x, float y)
		{
			GameData.GameMode = GameModes.singlePlayer;
			customGame.Visible = true;
			customGame.ShowFromMenu();
		}

		void LoadGame_Released(Gadget source, float x, float y)
		{
			loadMenu.Visible = true;
		}

		void MultiPlayer_Released(Gadget source, float x, float y)
		{
			// Without an IP the player only sees an OK dialog, and the game mode is left
			// unchanged.
			if (!GameData.networkManager.HasIP)
            {
                DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow
            (
                this.lang_NetworkNoNetworkDetected_Title,
                this.lang_NetworkNoNetworkDetected_Description,
                DialogWindow.dialogButtons.ok,
                null
            );
			}
			else
			{
				GameData.GameMode = GameModes.network;
				gameBrowser.Visible = true;
			}
		}

		void StartNewGame_Released(Gadget source, float x, float y)
		{
			GameData.GameMode = GameModes.singlePlayer;
			startNewGameWindow.Visible = true;

			startNewGameWindow.ShowFromMenu();
		}

		void Tutorial_Released(Gadget source, float x, float y)
		{
			GameData.GameMode = GameModes.singlePlayer;
			// Skips the setup windows entirely: the tutorial settings are built in code and passed
			// straight to GameCreation.
			SinglePlayerGameCreationInfo info = this.CreateTutorialGameInfo();
			GameCreation.StartSinglePlayer(info, this.framework);
		}

		/// <summary>
		/// Builds fixed tutorial settings: a human player against one easy Horde AI, a galaxy from
		/// the tutorial parameter file, and elimination as the only active victory condition.
		/// </summary>
		private SinglePlayerGameCreationInfo CreateTutorialGameInfo()
		{
			// Player Race
			Race playerRace = Race.Human;
			// Race values and their string names are passed as parallel arguments, so each list
			// has one entry per race in the same order.
			string race = Race.Human.ToString();

			// AI Race
			List<Race> hordeRaceList = new List<Race>();
			hordeRaceList.Add(Race.Horde);
			List<string> strHordeList = new List<string>();
			strHordeList.Add(Race.Horde.ToString());

			// Difficulties
			List<Difficulties> difficultyList = new List<Difficulties>();
			difficultyList.Add(Difficulties.Easy);

			//Player colors
			List<PlayerColors> raceColoursList = new List<PlayerColors>();
			// Colours are ordered player first, then AI, matching the race order above.
			raceColoursList.Add(GameCreation.GetDefaultRaceColour(Race.Human));
			raceColoursList.Add(GameCreation.GetDefaultRaceColour(Race.Horde));

			GenerationParameters galaxyParameters = GenerationParameters.LoadFromXML("Configuration/Galaxies\\tutorial");
			GalaxyGenerator gg = new GalaxyGenerator();

			Galaxy galaxy = null;
			bool success = false;
			// There is no retry limit, so the method returns only once a generation reports
			// SuccessfullyGenerated.
			while (!success)
			{
				galaxy = gg.Generate(galaxyParameters, true);
				success = galaxy.SuccessfullyGenerated;
			}

			Dictionary<VictoryCondition, bool> victoryConditions = new Dictionary<VictoryCondition, bool>();

			victoryConditions[VictoryCondition.Transcendence] = false;
			victoryConditions[VictoryCondition.Domination] = false;
			victoryConditions[VictoryCondition.Elimination] = true;
			victoryConditions[VictoryCondition.Economy] = false;
			victoryConditions[VictoryCondition.Research] = false;
			victoryConditions[VictoryCondition.CapitalDefeat] = false;

			SinglePlayerGameCreationInfo info = new SinglePlayerGameCreationInfo(playerRace, race, hordeRaceList, strHordeList, difficultyList,
				raceColoursList, galaxyParameters, galaxy, victoryConditions, true);
			return info;
		}

		public override void Render(Device device, GameTime gameTime)
		{
			// Clears only the render target, to colour 0, before drawing the background galaxy.
			device.Clear(ClearFlags.Target, 0, 1.0f, 0);

			device.BeginScene();
			galaxyDisplayRoom.Render(device, true);
			// The 3D galaxy selection view is drawn only while its window is open, and it draws
			// before the GUI so the GUI appears on top.
			if (galaxySelectionWindow.Visible)
				galaxySelectionWindow.Render(device, gameTime);

			// The depth-stencil surface is unbound so the GUI is drawn without depth testing
			// against the 3D scene.
			device.DepthStencilSurface = null;
			gui.Render();

			device.EndScene();
			device.Present();
		}

		/// <summary>
		/// Only the components that loaded graphics content directly are unloaded; the GUI windows
		/// are left as they are.
		/// </summary>
		public override void UnloadGraphicsContent(bool unloadAllContent)
		{
			galaxyDisplayRoom.UnloadGraphicsContent(unloadAllContent);
			optionsMenu.UnloadGraphicsContent(unloadAllContent);
			galaxySelectionWindow.UnloadGraphicsContent(unloadAllContent);
		}

		#region credits
		/// <summary>
		/// nameLabelHeight doubles as the row spacing unit in Credits_Released.
		/// </summary>
		const float nameFontSize = 30f;
		const float nameLabelHeight = 35f;
		const float sectionFontSize = 50f;

		private bool creditsRolling = false;
		/// <summary>
		/// in two halfes one for black and one for white
		/// </summary>
		private Dictionary<Label, List<Label>> LoadCredits()
		{
			creditsLabels = new Dictionary<Label, List<Label>>();
			creditsLabelsBlack = new Dictionary<Label, List<Label>>();

			ExcelLoader.Sheet credits = GameData.CreditsSheet["DATA_TUTORIALS"];
			for (int j = 1; j >= 0; j--)
			{
				int i = 1;
				while (credits.Sections.ContainsKey("headLine" + i))
				{
					ExcelLoader.SheetSection headline = credits.Sections["headLine" + i];
					// Headlines use the current language column of row 0; names use the name
					// column.
					Label klabel = new Label(gui, "tahoma", sectionFontSize, headline[GameData.Language, "0"], 0 - (j * 2), 2000 - (j * 2));
					klabel.Height = nameLabelHeight;
					klabel.Width = gui.ScreenWidth;
					klabel.HAlign = Label.HAlignment.Center;
					klabel.Visible = true;
					klabel.Opacity = 0f;
					if (j == 1)
					{
						klabel.Color = new GameUI.Color((byte)0, (byte)0, (byte)0);
						creditsLabelsBlack[klabel] = new List<Label>();
					}
					else
					{
						klabel.Color = new GameUI.Color((byte)255, (byte)255, (byte)255);
						creditsLabels[klabel] = new List<Label>();
					}
					ExcelLoader.SheetSection names = credits.Sections["nameList" + i];
					for (int sec = 0; names.RowNames.Contains("" + sec); sec++)
					{
						Label klabel2 = new Label(gui, "tahoma", nameFontSize, names["name", sec.ToString()], 0 - (j * 2), 2000 - (j * 2));
						klabel2.Height = nameLabelHeight;
						klabel2.Width = gui.ScreenWidth;
						klabel2.HAlign = Label.HAlignment.Center;
						klabel2.Visible = true;
						klabel2.Opacity = 0f;

						if (j == 1)
						{
							creditsLabelsBlack[klabel].Add(klabel2);
						}
						else
						{
							creditsLabels[klabel].Add(klabel2);
						}
						if (j == 1)
						{
							klabel2.Color = new GameUI.Color((byte)0, (byte)0, (byte)0);
						}
						else
						{
							klabel2.Color = new GameUI.Color((byte)255, (byte)255, (byte)255);
						}
					}
					i = i + 1;
				}
			}
			//creditImage
			creditsImageFront = new Image(gui, 0, 0, gui.ScreenWidth, gui.ScreenHeight, "");
			creditsImageBack = new Image(gui, 0, 0, gui.ScreenWidth, gui.ScreenHeight, "");

			creditsImageFront.ToBack();
			creditsImageBack.ToBack();

			//textures
			artworkFileNames = new List<string>();
			artworkFileNames.Add("Content/Artwork/Alkiths.DDS");
			artworkFileNames.Add("Content/Artwork/CrystalSpirit.DDS");
			artworkFileNames.Add("Content/Artwork/Horde.DDS");
			artworkFileNames.Add("Content/Artwork/Human.DDS");
			artworkFileNames.Add("Content/Artwork/Megalanians.DDS");
			artworkFileNames.Add("Content/Artwork/Tritons.DDS");
			arworkTextures = new List<Texture>();
			foreach (string s in artworkFileNames)
				arworkTextures.Add(TextureLoader.FromFile(modBattleVars.Device, s));

			// Callers rely on the fields set above; the returned dictionary is the same object as
			// creditsLabels.
			return creditsLabels;
		}

		private Dictionary<Label, List<Label>> creditsLabels, creditsLabelsBlack;
		private Image creditsImageFront,creditsImageBack;
		
		private List<string> artworkFileNames;
		private List<Texture> arworkTextures;
		private int artNo = 0;
		private Texture tex, nextTex;
		private bool nextTextureIsSet = false;

		private float creditsSecondsLength = 0;
		private float secondsTillNextPicture = 0;
		/// <summary>
		/// Pixels per second used to estimate the total credits duration; the labels themselves
		/// move at sectionFontSize pixels per second in UpdateCredits.
		/// </summary>
		private const float creditsSpeed = 30f;
		private bool loadingTexture = false;
		

		/// <summary>
		/// Rebuilds all labels and textures whenever creditsLabels is null, which TurnofCredits
		/// ensures after every run.
		/// </summary>
		private void Credits_Released(Gadget source, float x, float y)
		{
			creditsRolling = true;
			frontMenu.Visible = false;
			if (creditsLabels == null)
				LoadCredits();

			//adjust Location of credits lables
			float i = 0;
			Label lastLabel = null;
			foreach (Label kL in creditsLabels.Keys)
			{
				kL.Y = gui.ScreenHeight + (i * 2) * nameLabelHeight + nameLabelHeight-2;
				lastLabel = kL;
				i += 1.5f;
				foreach (Label l in creditsLabels[kL])
				{
					l.Y = gui.ScreenHeight + (i * 2) * nameLabelHeight-2;
					i += 0.75f;
					lastLabel = l;
				}
				i += 0.75f;
			}

			i = 0;
			// Uses the same layout without the -2 shift, so each black label sits 2 pixels below
			// its white twin.
			foreach (Label kL in creditsLabelsBlack.Keys)
			{
				kL.Y = gui.ScreenHeight + (i * 2) * nameLabelHeight + nameLabelHeight;
				i += 1.5f;
				foreach (Label l in creditsLabelsBlack[kL])
				{
					l.Y = gui.ScreenHeight + (i * 2) * nameLabelHeight;
					i += 0.75f;
				}
				i += 0.75f;
			}
			
			// The duration is the distance the last white label must scroll divided by
			// creditsSpeed. It is split into six equal picture slots, one for each artwork file.
			creditsSecondsLength = (lastLabel.Y - gui.ScreenHeight) / creditsSpeed;
			secondsTillNextPicture = creditsSecondsLength / 6;

			// The first artwork is shown at once at full opacity; artNo = 1 makes UpdateCredits
			// queue the second one.
			tex = arworkTextures[0];
			creditsImageFront.SetDesign(tex);
			creditsImageFront.Opacity = 1;

			artNo = 1;
			loadingTexture = false;
			nextTextureIsSet = false;
			loadNext = true;
		}

		public void SetNextTexture(Texture texture)
		{
			nextTex = texture;
			nextTextureIsSet = true;
		}

		/// <summary>
		/// Near the top, a label fades out in proportion to its bottom edge: a bottom edge at 100
		/// gives opacity 0.5. Above the screen it is hidden. While it is still rising into view, it
		/// fades in over 200 pixels: with a screen height of 1080, a height of 35 and Y = 945,
		/// opacity is 0.5.
		/// </summary>
		private void SetTextOpacity(Label l)
		{
			if (l.Y + l.Height >= 0 && l.Y + l.Height < 200 && l.Opacity > 0)
			{
				l.Opacity = Math.Max((l.Y + l.Height) / 200f, 0);
			}
			else
			{
				if (l.Y < 0)
					l.Opacity = 0;
				else
					if (l.Y < gui.ScreenHeight && l.Opacity < 1)
						l.Opacity = Math.Min(1, (gui.ScreenHeight - l.Height - l.Y) / 200f);
			}
		}

		/// <summary>
		/// Scrolls both label sets and runs the artwork cross-fade. Each picture is queued into
		/// nextTex, set on the back image when four seconds remain, and faded in while the front
		/// fades out. It is then swapped to the front, and the old texture is disposed. The credits
		/// end when the last white label leaves the top of the screen.
		/// </summary>
		private void UpdateCredits(GameTime gameTime)
		{
			Label lastLabel = null;
			foreach (Label l in creditsLabels.Keys)
			{
				l.Y -= sectionFontSize * gameTime.ElapsedTime;
				SetTextOpacity(l);
				lastLabel = l;
				foreach (Label l2 in creditsLabels[l])
				{
					l2.Y -= sectionFontSize * gameTime.ElapsedTime;
					SetTextOpacity(l2);
					lastLabel = l2;
				}
			}
			foreach (Label l in creditsLabelsBlack.Keys)
			{
				l.Y -= sectionFontSize * gameTime.ElapsedTime;
				SetTextOpacity(l);
				foreach (Label l2 in creditsLabelsBlack[l])
				{
					l2.Y -= sectionFontSize * gameTime.ElapsedTime;
					SetTextOpacity(l2);
				}
			}
			secondsTillNextPicture -= gameTime.ElapsedTime;

			if (loadNext)
			{
				// Once all six textures are used, artNo is moved past Count with nextTextureIsSet
				// true, which marks the final slot as a fade to an empty image.
				if (artNo < artworkFileNames.Count)
				{
					SetNextTexture(arworkTextures[artNo]);
					loadNext = false;
					loadingTexture = true;
					artNo++;
				}
				else
				{
					nextTextureIsSet = true;
					artNo++;
				}
			}

			// With four seconds left in a slot, the queued texture goes onto the hidden back image
			// at opacity 0.
			if (loadingTexture && secondsTillNextPicture <= 4 && nextTextureIsSet)
			{
				if (artNo <= artworkFileNames.Count)
				{
					loadingTexture = false;
					creditsImageBack.SetDesign(nextTex);
					creditsImageBack.Opacity = 0;
					creditsImageBack.ToBack();
					creditsImageBack.Visible = true;
				}
				else
				{
					loadingTexture = false;
				}
			}
			// The front fades linearly over the last four seconds: at 2 seconds left, front is 0.5
			// and back is 0.5. In the final slot only the front fades.
			if (!loadingTexture && secondsTillNextPicture <= 4 && nextTextureIsSet)
			{
				creditsImageFront.Opacity = secondsTillNextPicture * 0.25f;
				if (artNo <= artworkFileNames.Count)
				{
					creditsImageBack.Opacity = 1 - secondsTillNextPicture * 0.25f;
				}
			}
			if (!loadingTexture && secondsTillNextPicture <= 0)
			{
				// The swap waits until the back is almost fully opaque, unless no picture remains,
				// so the cross-fade finishes before the slot timer restarts.
				if (creditsImageBack.Opacity > 0.99f || artNo > artworkFileNames.Count)
				{
					if (nextTextureIsSet)
					{
						secondsTillNextPicture = creditsSecondsLength / 6;
						if (artNo <= artworkFileNames.Count)
						{
							creditsImageFront.SetDesign(creditsImageBack.Design);
						}
						else
						{
							creditsImageFront.SetDesign((GuiDesign)null);
						}
						creditsImageFront.Opacity = 1;

						creditsImageBack.SetDesign((GuiDesign)null);
						creditsImageBack.Opacity = 0;

						// The outgoing front texture is disposed once its image no longer shows
						// it.
						tex.Dispose();
						if (artNo <= artworkFileNames.Count)
						{
							loadNext = true;
							tex = nextTex;
						}
					}
				}
			}

			if (lastLabel.Y < 0 - lastLabel.Height - 5)
			{
				TurnofCredits();
			}

		}

		/// <summary>
		/// Set by Credits_Released and by each completed swap, and cleared when the next texture is
		/// queued.
		/// </summary>
		private bool loadNext = true;

		/// <summary>
		/// Also reached by releasing Escape. Labels and images are removed and every artwork
		/// texture is disposed. creditsLabels is set to null so the next Credits_Released calls
		/// LoadCredits to build everything again.
		/// </summary>
		private void TurnofCredits()
		{
			creditsRolling = false;
			frontMenu.Visible = true;
			creditsImageFront.SetDesign((GuiDesign)null);
			creditsImageBack.SetDesign((GuiDesign)null);
			loadingTexture = false;
			loadNext = false;
			foreach (Texture t in arworkTextures)
			{
				t.Dispose();
			}
			foreach (KeyValuePair<Label, List<Label>> d in creditsLabels)
			{
				d.Key.Remove();
				foreach (Label l in d.Value)
				{
					l.Remove();
				}
			}
			foreach (KeyValuePair<Label, List<Label>> d in creditsLabelsBlack)
			{
				d.Key.Remove();
				foreach (Label l in d.Value)
				{
					l.Remove();
				}
			}

			creditsLabels = null;

			creditsImageBack.Remove();
			creditsImageFront.Remove();
		}

		#endregion

		/// <summary>
		/// The credits advance before the GUI update, so label positions and opacities changed this
		/// frame are already in place.
		/// </summary>
		public override void Update(GameTime gameTime)
		{
			if (creditsRolling)
				UpdateCredits(gameTime);

			GameEventsManager.Instance.update();
			optionsMenu.Update();
			loadingScreen.update(gameTime);
			galaxyDisplayRoom.Update(gameTime, true);
			galaxySelectionWindow.Update(gameTime);

			InputManager input = framework.InputManager;
            
			MouseState mouse = new MouseState(
                input.IsMouseButtonDown(Pollux.MDXEngine.MouseButton.Left), 
                input.IsMouseButtonDown(Pollux.MDXEngine.MouseButton.Right),
                input.IsMouseButtonDown(Pollux.MDXEngine.MouseButton.Middle), 
                input.MouseX, 
                input.MouseY, 
                input.Wheel
            );
			// The front menu's background is replaced each frame with the display room's latest
			// rendered galaxy texture.
			frontMenu.SetBackground(galaxyDisplayRoom.RenderedTexture);
			// GUI time advances at twice the frame's elapsed time.
			gui.Update(mouse, gameTime.ElapsedTime * 2);
		}
	}
}
