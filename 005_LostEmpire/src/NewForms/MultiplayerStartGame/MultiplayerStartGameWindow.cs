/*
 * Runs a multiplayer lobby window. The host picks a galaxy, victory conditions and slot states,
 * then opens a server, and each connected client keeps its own playerList in step through network
 * commands. Each player row in lstPlayers is a clone of the imgPlayerListElement template. Every
 * child of a row carries its slot index in Data, so change handlers know which playerList entry to
 * edit. The showMode field decides which controls are enabled. The updatingPlayerList flag stops
 * handlers from reacting to changes the window makes itself.
 */
using System;
using System.Collections.Generic;
using GameUI;
using Pollux.MDXEngine;
using PolluxNet;
using ExcelLoader;
using LostEmpire.NewForms.Dialog;
using LostEmpire.Network;
using LostEmpireCommands = LostEmpire.Network.LostEmpireCommands;
using Oblato.GalaxyGeneration;
using System.IO;

namespace LostEmpire.NewForms.MultiplayerStartGame
{
	/// <summary>
	/// Window for setting up a multiplayer game
	/// </summary>
	class MultiplayerStartGameWindow: Window
	{
		/// <summary>
		/// Raised by the choose-galaxy button with the current selection; SetGalaxy is how a chosen
		/// galaxy is fed back into this window.
		/// </summary>
		public delegate void ChooseGalaxyHandler(Galaxy currentGalaxy,GenerationParameters param);
		public event ChooseGalaxyHandler ChooseGalaxy;
		/// <summary>
		/// Filled by initGalaxy when a server is being set up, or by SetGalaxy, including from the
		/// host's setup on clients.
		/// </summary>
		Galaxy currentGalaxy;
		GenerationParameters currentGalaxyParameters;
		GalaxyGenerator generator;
		/// <summary>
		/// One entry per slot. The list index is the player number used in row Data, network
		/// packets and localPlayerNo. A new list is created when setting up a server and on
		/// connectOK.
		/// </summary>
		List<PlayerStartupInfo> playerList;
		/// <summary>
		/// This machine's slot, taken from connectOK. Until then it keeps the default 0, so row 0
		/// gets the highlight colour during server setup.
		/// </summary>
		int localPlayerNo;
		/// <summary>
		/// Slot types offered before the server is opened: only Open or Closed.
		/// </summary>
		List<PlayerStartupInfo.PlayerType> startServerPlayerTypesList;
		/// <summary>
		/// Slot types offered in the running lobby: Open or one of the AI levels.
		/// </summary>
		List<PlayerStartupInfo.PlayerType> gameModePlayerTypesList;
		List<Race> racesList;
		Framework framework;
		Sheet languageSheet;
		/// <summary>
		/// Starts as startServer, the first enum value, and changes on show requests and on
		/// connectOK and assignGameHost.
		/// </summary>
		CurrentShowModes showMode;
		/// <summary>
		/// Re-entrancy guard. Setting a gadget's value in code fires its Changed event, and the
		/// handlers return early while this is true.
		/// </summary>
		bool updatingPlayerList;
		/// <summary>
		/// Font and size for dropdown entries and chat lines added through addTextToDropDown and
		/// lstChat.AddItem.
		/// </summary>
		string listFont = "tahoma";
		int listFontSize = 20;

		/// <summary>
		/// Stores a galaxy chosen elsewhere and refreshes the labels. This also resizes playerList,
		/// so slot edits beyond the new count are lost.
		/// </summary>
		public void SetGalaxy(Galaxy galaxy,GenerationParameters param)
		{
			currentGalaxy = galaxy;
			currentGalaxyParameters = param;
			chosenGalaxyChanged();
		}
		/// <summary>
		/// Refreshes the galaxy labels, then resizes playerList to the count stored at
		/// playerParameters[0]. The resize also re-deals colors and rebuilds every row.
		/// </summary>
		private void chosenGalaxyChanged()
		{
			lblGalaxyName.Text = currentGalaxyParameters.GetDescription(GameData.Language).descriptionName;
			lblNumberOfSystemsVal.Text = "" + currentGalaxyParameters.numberOfSystems;
			lblMinorRacesVal.Text = "" + calcNumberOfMinorRaces();
			lblDistanceVal.Text = StartNewGame.GalaxySelection.GetDistanceDescription(currentGalaxyParameters.CalcPlayerDistance());
			// Probably a good idea to seed the list to as many players as possible
			galaxyGenerator_AllowedPlayersChanged((int)currentGalaxyParameters.playerParameters[0].numberOfPlayers);
		}
		/// <summary>
		/// Adds up every player type except Player, using the enum value as the index into
		/// playerParameters. This means the array must have an entry for each enum value.
		/// </summary>
		int calcNumberOfMinorRaces()
		{
			int numberOfPlayers=0;
			foreach (GenerationPlayerTypes type in Enum.GetValues(typeof(GenerationPlayerTypes)))
			{
				// Example: with minor-race counts of 3 and 2 and a Player count of 4, the label
				// shows 5.
				if (type != GenerationPlayerTypes.Player)
					numberOfPlayers +=(int)currentGalaxyParameters.playerParameters[(int)type].numberOfPlayers;
			}
			return numberOfPlayers;
		}

		/// <summary>
		/// Only enabled in startServer mode, through updateWindowShowMode.
		/// </summary>
		void btnChooseGalaxy_Released(Gadget source, float x, float y)
		{
			ChooseGalaxy(currentGalaxy, currentGalaxyParameters);
		}
		/// <summary>
		/// Gets a default generator, galaxy and parameters by reference from the new-game window,
		/// then applies them, which also sizes playerList.
		/// </summary>
		void initGalaxy()
		{
			StartNewGame.StartNewGameWindow.GetInitGalaxy(ref generator, ref currentGalaxy, ref currentGalaxyParameters);
			chosenGalaxyChanged();
		}
		/// <summary>
		/// Fills tooltips and texts from the "tooltips", "Headlines", "buttons" and "labels"
		/// sections of the language sheet. A missing section or key throws KeyNotFoundException
		/// from the dictionary indexer.
		/// </summary>
		void MultiplayerStartGameWindow_loadLanguage(string data)
		{
			// Every Label on the window is made non-hollow before texts are assigned.
			foreach (Gadget g in controls.Values)
			{
				if (g is GameUI.Label) 
					g.Hollow=false;
			}
			Dictionary<string,SheetSectionLanguage> sections = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet,data);

			Dictionary<string,string> Tooltips = sections["tooltips"].LanguageList;

			lblPlayerType.ToolTip = Tooltips["playertype"];
			lblName.ToolTip = Tooltips["playername"];
			lblRace.ToolTip = Tooltips["playerrace"];
			lblColor.ToolTip = Tooltips["playercolor"];
			lblStatus.ToolTip = Tooltips["playerready"];
			
			ddPlayerListElement_Difficulty.ToolTip = Tooltips["playertypeselection"];
			txtPlayerListElement_Name.ToolTip = Tooltips["playernameselection"];
			ddPlayerListElement_Race.ToolTip = Tooltips["playerraceselection"];
			ddColor.ToolTip = Tooltips["playercolorselection"];
			chkPlayerListElement_Ready.ToolTip = Tooltips["playerreadyselection"];

			txtChat.ToolTip = Tooltips["txtchat"];
			// The caption next to the chat box shares the chat box's tooltip.
			lblType.ToolTip = Tooltips["txtchat"];

			lblStartServer1.ToolTip = Tooltips["serverinfo"];

			lblUniverse.ToolTip = Tooltips["galaxyselection"];
			lblGalaxyType.ToolTip = Tooltips["galaxychosenforgame"];
			lblNumberOfSystems.ToolTip = Tooltips["numberofsystems"];
			lblMinorRaces.ToolTip = Tooltips["numberofminorraces"];
			lblDistance.ToolTip = Tooltips["startingdistance"];
			btnChooseGalaxy.ToolTip = Tooltips["chosegalaxy"];

			lblVictoryConditions.ToolTip = Tooltips["victorycondition"];
			lblVictoryCondition1.ToolTip = Tooltips["score"];
			lblVictoryCondition2.ToolTip = Tooltips["elimination"];
			lblVictoryCondition3.ToolTip = Tooltips["economic"];
			lblVictoryCondition4.ToolTip = Tooltips["science"];
			lblVictoryCondition5.ToolTip = Tooltips["homeworldking"];

			lblStartServer.ToolTip = Tooltips["startserverhead"];
			lblLocalAdress.ToolTip = Tooltips["localadress"];
			lblLocalHostName.ToolTip = Tooltips["localhostname"];
			lblServerPort.ToolTip = Tooltips["serverport"];
			lblGameName.ToolTip = Tooltips["gamename"];
			lblInternetServer.ToolTip = Tooltips["internetserver"];
			lblDedicatedServer.ToolTip = Tooltips["dedicatedserver"];
			// The value labels and input boxes reuse the tooltip keys of their captions.
			lblLocalAdressIP.ToolTip = Tooltips["localadress"];
			lblLocalHostNameName.ToolTip = Tooltips["localhostname"];
			txtServerPort.ToolTip = Tooltips["serverport"];
			txtGameName.ToolTip = Tooltips["gamename"];
			chkInternetServer.ToolTip = Tooltips["internetserver"];
			chkDedicatedServer.ToolTip = Tooltips["dedicatedserver"];
			
			btnOpenServer.ToolTip = Tooltips["startserver"];
			btnClose.ToolTip = Tooltips["close"];
			btnStartNewGame.ToolTip = Tooltips["startgame"];
			lblChat.ToolTip = Tooltips["chatform"];
			lblPlayers.ToolTip = Tooltips["players"];

			lblGalaxyName.ToolTip = Tooltips["galaxychosenforgame"];
			lblNumberOfSystemsVal.ToolTip = Tooltips["numberofsystems"];
			lblMinorRacesVal.ToolTip = Tooltips["numberofminorraces"];
			lblDistanceVal.ToolTip = Tooltips["startingdistance"];

			chkVictoryCondition1.ToolTip = Tooltips["score"];
			chkVictoryCondition2.ToolTip = Tooltips["elimination"];
			chkVictoryCondition3.ToolTip = Tooltips["economic"];
			chkVictoryCondition4.ToolTip = Tooltips["science"];
			chkVictoryCondition5.ToolTip = Tooltips["homeworldking"];

			


			// Keys are matched exactly, and their case differs between sections, such as
			// "Headlines" and "MultipLayergame" against the lowercase keys elsewhere.
			Dictionary<string,string> Headlines = sections["Headlines"].LanguageList;
			lblPlayers.Text = Headlines["Players"];
			lblPlayerType.Text = Headlines["PlayerType"];
			lblName.Text = Headlines["Name"];
			lblRace.Text = Headlines["Race"];
			lblColor.Text = Headlines["Color"];
			lblStatus.Text = Headlines["Ready"];

			lblStartServer1.Text = Headlines["ServerInfo"];

			lblUniverse.Text = Headlines["GalaxySelection"];
			lblVictoryConditions.Text = Headlines["VictoryConditions"];
			lblStartServer.Text = Headlines["StartServer"];

			lblChat.Text = Headlines["Chat"];

			lblHeadline.Text = Headlines["MultipLayergame"];

			Dictionary<string,string> buttons = sections["buttons"].LanguageList;
			btnOpenServer.Text = buttons["startserver"];
			btnClose.Text = buttons["close"];
			btnStartNewGame.Text = buttons["startgame"];
			btnChooseGalaxy.Text = buttons["choosegalaxy"];

			Dictionary<string,string> labels = sections["labels"].LanguageList;
			lblType.Text = labels["type"];
			lblGalaxyType.Text = labels["chosengalaxy"];
			lblNumberOfSystems.Text = labels["Numberofsystems"];
			lblMinorRaces.Text = labels["numberofminorraces"];
			lblDistance.Text = labels["startingdistance"];
			
			lblVictoryCondition1.Text = labels["score"];
			lblVictoryCondition2.Text = labels["elimination"];
			lblVictoryCondition3.Text = labels["economic"];
			lblVictoryCondition4.Text = labels["science"];
			lblVictoryCondition5.Text = labels["homeworldking"];
			lblLocalAdress.Text = labels["localadress"];
			lblLocalHostName.Text = labels["localhostname"];
			lblServerPort.Text = labels["serverport"];
			lblGameName.Text = labels["gamename"];
			lblInternetServer.Text = labels["internetserver"];
			lblDedicatedServer.Text = labels["dedicatedserver"];
		}
		#region Controls
		/// <summary>
		/// Gadget references looked up by name in ReadControls. imgPlayerListElement and colorImage
		/// are taken off the window after lookup and used only as clone templates.
		/// </summary>
		private Panel panel;
		private Frame frmPlayers;
		private Label lblPlayers;
		private ListBox lstPlayers;
		private Label lblName;
		private Label lblPlayerType;
		private Label lblRace;
		private Label lblStatus;
		private Image imgPlayerListElement;
		private TextBox txtPlayerListElement_Name;
		private DropDown ddPlayerListElement_Difficulty;
		private CheckBox chkPlayerListElement_Ready;
		private DropDown ddPlayerListElement_Race;
		private DropDown ddColor;
		private Label lblColor;
		private Button btnStartNewGame;
		private Label lblHeadline;
		private Button btnClose;
		private Frame frame;
		private Frame frmVictoryConditions;
		private Label lblVictoryConditions;
		private Frame frmVictoryCondition_1;
		private Label lblVictoryCondition1;
		private Label lblVictoryCondition2;
		private Label lblVictoryCondition3;
		private CheckBox chkVictoryCondition1;
		private CheckBox chkVictoryCondition2;
		private CheckBox chkVictoryCondition3;
		private Label lblVictoryCondition4;
		private CheckBox chkVictoryCondition4;
		private Frame frmVictoryCondition_2;
		private Label lblVictoryCondition5;
		private CheckBox chkVictoryCondition5;
		private Frame frmUniverse;
		private Label lblUniverse;
		private Button btnChooseGalaxy;
		private Label lblGalaxyType;
		private Label lblGalaxyName;
		private Label lblNumberOfSystems;
		private Label lblNumberOfSystemsVal;
		private Label lblMinorRaces;
		private Label lblMinorRacesVal;
		private Label lblDistanceVal;
		private Label lblDistance;
		private Frame frmStartServer;
		private Button btnOpenServer;
		private Label lblStartServer;
		private TextBox txtGameName;
		private Label lblGameName;
		private Label lblServerPort;
		private TextBox txtServerPort;
		private Label lblInternetServer;
		private CheckBox chkInternetServer;
		private Label lblLocalAdress;
		private Label lblLocalAdressIP;
		private CheckBox chkDedicatedServer;
		private Label lblDedicatedServer;
		private Label lblLocalHostName;
		private Label lblLocalHostNameName;
		private Label lblStartServer1;
		private Frame frmChat;
		private TextBox txtChat;
		private Label lblType;
		private Label lblChat;
		private ListBox lstChat;
		private Image colorImage;
		#endregion



		/// <summary>
		/// Initializes the window
		/// </summary>
		public MultiplayerStartGameWindow(Gui gui, string fileMenu, Sheet languageSheet, Framework framework)
			: base(null, gui, fileMenu)
		{
			this.languageSheet = languageSheet;
            this.framework = framework;
            playerList = new List<PlayerStartupInfo>();			
			// Must run before anything else here touches a gadget field.
			ReadControls();
			// The row template is removed from the window; FullUpdatePlayerList clones it once per
			// slot.
			imgPlayerListElement.Remove();


			// These subscriptions are not tied to visibility. The window handles network commands
			// even while hidden, and connectOK is what makes it visible on a client.
			GameEventsManager.Instance.RegisterNoReset(GameEvents.request_passDataToWindow
				, new GameEvent(this.gameEvents_DataPassedToWindow));

			GameEventsManager.Instance.RegisterNoReset(GameEvents.networkClient_CommandReceived
				, new GameEvent(gameClient_CommandReceived));

			GameEventsManager.Instance.RegisterNoReset(GameEvents.networkClient_ConnectionLost
				, new GameEvent(gameClient_connectionLostEvent));

			// setupEvents clones colorImage into the color list, so colorImage is removed only
			// after that.
			setupEvents();
			setLists();

			lstChat.Enabled = true;
			colorImage.Remove();
		}
		

		/// <summary>
		/// Builds the fixed choice lists. The races are loaded once into the template race
		/// dropdown, and per-row race dropdowns are only given a selection later, never refilled.
		/// </summary>
		void setLists()
		{
			startServerPlayerTypesList = new List<PlayerStartupInfo.PlayerType>();
			startServerPlayerTypesList.Add(PlayerStartupInfo.PlayerType.Open);
			startServerPlayerTypesList.Add(PlayerStartupInfo.PlayerType.Closed);
			
			gameModePlayerTypesList = new List<PlayerStartupInfo.PlayerType>();
			gameModePlayerTypesList.Add(PlayerStartupInfo.PlayerType.Open);
			gameModePlayerTypesList.Add(PlayerStartupInfo.PlayerType.AIVeryEasy);
			gameModePlayerTypesList.Add(PlayerStartupInfo.PlayerType.AIEasy);
			gameModePlayerTypesList.Add(PlayerStartupInfo.PlayerType.AINormal);
			gameModePlayerTypesList.Add(PlayerStartupInfo.PlayerType.AIHard);
			gameModePlayerTypesList.Add(PlayerStartupInfo.PlayerType.AIVeryHard);

			racesList = new List<Race>();
			racesList.Add(Race.Human);
			racesList.Add(Race.Triton);
			racesList.Add(Race.Horde);
			racesList.Add(Race.Megalanian);
			racesList.Add(Race.CrystalSpirit);
			racesList.Add(Race.Alkith);
			addToDropDown(this.ddPlayerListElement_Race,racesList);


		}
		
		/// <summary>
		/// Resizes playerList to playersAllowed and re-deals colors. Example: with 2 entries and 4
		/// allowed, it appends "Player 1" and "Player 2", because numbering restarts from the loop
		/// counter and not the slot, and slots 0 to 3 then get the first four PlayerColors values.
		/// </summary>
		void galaxyGenerator_AllowedPlayersChanged(int playersAllowed)
		{

			Queue<PlayerColors> colors = new Queue<PlayerColors>();

			foreach (PlayerColors color in Enum.GetValues(typeof(PlayerColors)))
			{
				colors.Enqueue(color);
			}


			// Create new players
			if (playerList.Count > playersAllowed)
			{
				playerList.RemoveRange(playersAllowed,playerList.Count-playersAllowed);
			}
			else
			{

				int numberOfPlayersToCreate = playersAllowed - playerList.Count;
				for (int c=0;c<numberOfPlayersToCreate;c++)
				{
					PlayerStartupInfo playerInfo = new PlayerStartupInfo(PlayerStartupInfo.PlayerType.Open);

					playerInfo.playerName = "Player " + (c+1);
					playerInfo.chosenRace = Race.Human;
					playerList.Add(playerInfo);
				}
				
			}
			// Assign a color to all players
			foreach (PlayerStartupInfo info in playerList)
			{
				// Colors are dealt in enum order and overwrite any earlier choice. If there are
				// more slots than PlayerColors values, the queue runs empty and Dequeue throws
				// InvalidOperationException.
				info.color = colors.Dequeue();
			}
			// Update player list
			FullUpdatePlayerList();
		}
		
		/// <summary>
		/// Sets up all events
		/// </summary>
		void setupEvents()
		{
			btnClose.Released += new Gadget.Event(closeEvent);
			btnChooseGalaxy.Released += new Gadget.Event(btnChooseGalaxy_Released);
			WindowShown += new WindowEventWithSender(MultiplayerStartGameWindow_WindowShown);
			btnOpenServer.Released += new Gadget.Event(btnOpenServer_Released);
			btnStartNewGame.Released += new Gadget.Event(btnStartNewGame_Released); 
			loadLanguage += new WindowEventString(MultiplayerStartGameWindow_loadLanguage);

			// Player list events
			ddPlayerListElement_Difficulty.Changed += new Gadget.Event(ddPlayerListElement_Difficulty_Changed);
			// Configures the template dropdowns before FullUpdatePlayerList clones them into rows.
			ddPlayerListElement_Difficulty.ItemsShowed = 0;
			ddPlayerListElement_Difficulty.SelectedIndex = 0;
			ddPlayerListElement_Difficulty.ListSize = 75;
			ddPlayerListElement_Race.ItemsShowed = 0;
			ddPlayerListElement_Race.SelectedIndex = 0;
			ddPlayerListElement_Race.ListSize = 75;

			// One tinted clone of colorImage is added per PlayerColors value, with the color in
			// Data. updatePlayerColorElement and ddColor_Changed look colors up through that Data.
			ddColor.ClearItems();
			ddColor.ItemsShowed = 0;
			ddColor.ListSize = 100;

			foreach (PlayerColors pc in Enum.GetValues(typeof(PlayerColors)))
			{
				Image img = (Image)colorImage.Clone();
				img.Enabled= true;
				img.Hollow = false;
				img.Data = pc;

				img.Color = modBattleVars.dxResources.GetRGBFromPlayerColor(pc);

				img.Visible = true;

				ddColor.AddItem(img);
				// Preselects the default Human color in the template.
				if (pc == GameLogic.GameCreation.GetDefaultRaceColour(Race.Human))
				{
					ddColor.SelectedIndex=ddColor.Items.Count-1;
				}
			}

			lstChat.ItemsShowed = 0;
			lstChat.SelectedIndex = 0;

			// Chat is sent when the text box loses focus.
			txtChat.LostFocus += new Gadget.Event(txtChat_LostFocus); 
		}

		/// <summary>
		/// In startServer mode the choice is applied locally through NewColorChosen. Otherwise only
		/// a request is sent, and the playerList color changes when the requestColorChange or
		/// colorChange command is handled in gameClient_CommandReceived.
		/// </summary>
		private void ddColor_Changed(Gadget source, float x, float y)
		{
			// Ignores the selection changes updatePlayerColorElement makes itself.
			if (updatingPlayerList)
				return;

			if (source == null)
				return;
			DropDown list = source as DropDown;

			PlayerColors newColor = (PlayerColors)list.SelectedItem.Data;
			if (showMode == CurrentShowModes.startServer)
			{
				// Chosing for the host
				NewColorChosen((int)source.Data, newColor);
			}
			else
			{
				// Chosing color for client
				if (source.Data is int)
				{


					int playerIndex = (int)source.Data;
					PolluxNet.Gamelevel.Commands.command_RequestColorChange packet =
						new PolluxNet.Gamelevel.Commands.command_RequestColorChange((int)newColor,playerIndex);

					sendGameCommand(packet);
				}
			}
		}

		/// <summary>
		/// Gives playerIndex the new color. If another slot already holds it, that slot gets a
		/// random color no one holds. Example: slots hold A, B, C out of colors A to E; choosing B
		/// for slot 0 moves slot 1 to D or E, then slot 0 becomes B.
		/// </summary>
		private void NewColorChosen(int playerIndex, PlayerColors newColor)
		{
			// First find if color was used
			bool usedColor=false;
			int playerToCahngeColor=-1;
			// Find player using the new color
			for (int c=0;c<playerList.Count;c++)
			{
				// If several other slots share the color, only the last match is moved.
				if (c!=playerIndex && playerList[c].color == newColor)
				{
					playerToCahngeColor = c;
					usedColor=true;
				}
			}

			if (usedColor)
			{
				List<PlayerColors> unusedColors = new List<PlayerColors>();
				foreach (PlayerColors color in Enum.GetValues(typeof(PlayerColors)))
				{
					unusedColors.Add(color);
				}
				for (int c=0;c<playerList.Count;c++)
				{
					if (unusedColors.Contains(playerList[c].color))
						unusedColors.Remove(playerList[c].color);
				}

				playerList[playerToCahngeColor].color = unusedColors[modInitiate.Random.Next(0,unusedColors.Count)];
			}
			playerList[playerIndex].color = newColor;
			// Update player list

			updatePlayerColorElement(playerIndex);
			// playerToCahngeColor stays -1 when no slot was displaced. findListGadget returns null
			// for -1, so this call does nothing.
			updatePlayerColorElement(playerToCahngeColor);

			// Each chat Label's Data holds its sender's slot, so existing lines are recoloured to
			// match the new assignment.
			foreach (Label label in lstChat.Items)
			{
				int labelNo = (int) label.Data;
				label.SetStateColors(new GameUI.Color(255,255,255,255), new GameUI.Color(255, 255, 255, 255), new GameUI.Color(255, 255, 255, 255), modBattleVars.dxResources.GetRGBFromPlayerColor(playerList[labelNo].color));
			}

		}
		
		/// <summary>
		/// Only asks the server to start. The game is built when requestStartGame comes back
		/// through gameClient_CommandReceived.
		/// </summary>
		void btnStartNewGame_Released(Gadget source, float x, float y)
		{
			PolluxNet.Gamelevel.Commands.command_RequestStartGame command = new PolluxNet.Gamelevel.Commands.command_RequestStartGame();
			sendGameCommand(command);
		}
		
		/// <summary>
		/// Disconnects from the network and hides the window
		/// </summary>
		void closeEvent(Gadget source, float x, float y)
		{
			GameData.networkManager.networkHandlerClient.disconnect();
			GameData.networkManager.networkHandlerServer.disconnect();
			
			Visible = false;
		}


		private void sendGameCommand(PolluxNet.Gamelevel.Commands.GameCommand command)
		{
			GameData.networkManager.networkHandlerClient.sendCommand(command);
		}

		/// <summary>
		/// Sends with sender -1 and adds nothing to lstChat here; lines appear only when a gameChat
		/// command arrives with a valid sender index.
		/// </summary>
		void txtChat_LostFocus(Gadget source, float x, float y)
		{
			if (txtChat.Text.Length > 0)
			{
				// Send it to players List
				PolluxNet.Gamelevel.Commands.command_GameChat packet = new PolluxNet.Gamelevel.Commands.command_GameChat(-1 ,txtChat.Text);
				txtChat.Text = "";
                GameData.networkManager.networkHandlerClient.sendCommand(packet);
			}
		}



		/// <summary>
		/// Packs slot states, victory conditions and galaxy into a server setup and starts the
		/// server. Unless the server is dedicated, this client then joins it. Example: a port of
		/// "8889" parses, while "70000" or "abc" fails UInt16.TryParse and only re-enables the
		/// button, with no message.
		/// </summary>
		void btnOpenServer_Released(Gadget source, float x, float y)
		{
			bool dedicatedServer = chkDedicatedServer.Checked;

			// Stays disabled after a successful start; it is re-enabled only on a bad port or a
			// failed start.
			btnOpenServer.Enabled = false;	// Disable button in Start new game and this offers the player not to make a mistake
			UInt16 serverPort;
			bool result = UInt16.TryParse(txtServerPort.Text,out serverPort);
			if (result)
			{
				// One flag per slot in playerList order; only the Closed type counts as closed.
				List<bool> closedSlotsList = new List<bool>();
				foreach (PlayerStartupInfo info in this.playerList)
				{
					if (info.playerType == PlayerStartupInfo.PlayerType.Closed)
						closedSlotsList.Add(true);
					else
						closedSlotsList.Add(false);
				}



				LostEmpireCommands.WinningConditions conditions = new LostEmpire.Network.LostEmpireCommands.WinningConditions(
							this.chkVictoryCondition1.Checked, 
							this.chkVictoryCondition2.Checked, 
							this.chkVictoryCondition3.Checked, 
							this.chkVictoryCondition4.Checked, 
							this.chkVictoryCondition5.Checked);

				LostEmpireCommands.LostEmpireServerSetup setup = new LostEmpireCommands.LostEmpireServerSetup(playerList.Count,closedSlotsList,currentGalaxy,currentGalaxyParameters,conditions);

				PolluxNet.Gamelevel.Turnbased.Server.ServerStartupInfo startupInfo;
				string gameName = this.txtGameName.Text;
				// With the internet option, the lobby server address and port from the settings
				// are passed as well.
				if (chkInternetServer.Checked)
				{
					startupInfo = new PolluxNet.Gamelevel.Turnbased.Server.ServerStartupInfo(
						gameName,
						serverPort,
						(PolluxNet.Gamelevel.Turnbased.Server.ServerSetup)setup,
						GameSettings.NetSetting.LobbyServerAdress,
						GameSettings.NetSetting.LobbyServerPort);
				}
				else
				{
					startupInfo = new PolluxNet.Gamelevel.Turnbased.Server.ServerStartupInfo(
						gameName,
						serverPort,
						(PolluxNet.Gamelevel.Turnbased.Server.ServerSetup)setup);
				}

				try
				{
					GameData.networkManager.networkHandlerServer.startServer(
						startupInfo,
						dedicatedServer,
						Program.programVersion,
						Program.programAssemblyName
						);

					if (!dedicatedServer)
					{
						// The host joins its own server over loopback, so its slot arrives through
						// connectOK like any client's.
						GameData.networkManager.networkHandlerClient.connect("127.0.0.1",serverPort);
					}
				}
				catch
				{
					// Any exception from startServer or connect lands here and raises
					// networkServer_CreateFailed for other listeners.
					GameEventsManager.Instance.RaiseEvent(GameEvents.networkServer_CreateFailed, null);
					DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow("Failed to start server", null, DialogWindow.dialogButtons.ok, null);
					btnOpenServer.Enabled = true;
				}
			}
			else
			{
				btnOpenServer.Enabled = true;
			}
		}

		/// <summary>
		/// Maps the five checkboxes to VictoryCondition keys: checkbox 1 (the "score" label) to
		/// Domination, through to checkbox 5 to CapitalDefeat. Transcendence is always off.
		/// localPlayerNo and the current playerList go in as they stand.
		/// </summary>
		private LostEmpire.GameLogic.MultiPlayerGameCreationInfo CreateMultiPlayerGameSetup()
		{
			Dictionary<GameLogic.VictoryCondition, bool> conditions = new Dictionary<LostEmpire.GameLogic.VictoryCondition, bool>();
			conditions[GameLogic.VictoryCondition.Transcendence] = false;
			conditions[GameLogic.VictoryCondition.Domination] = this.chkVictoryCondition1.Checked;
			conditions[GameLogic.VictoryCondition.Elimination] = this.chkVictoryCondition2.Checked;
			conditions[GameLogic.VictoryCondition.Economy] = this.chkVictoryCondition3.Checked;
			conditions[GameLogic.VictoryCondition.Research] = this.chkVictoryCondition4.Checked;
			conditions[GameLogic.VictoryCondition.CapitalDefeat] = this.chkVictoryCondition5.Checked;

			return new GameLogic.MultiPlayerGameCreationInfo(localPlayerNo, playerList, currentGalaxyParameters, currentGalaxy, conditions);
		}


		#region Window show

		void MultiplayerStartGameWindow_WindowShown(Window sender)
		{
			// These defaults overwrite any earlier edits each time the window is shown.
			txtServerPort.Text = "" + 8889;
			txtGameName.Text = "Game Name";
			lblLocalHostNameName.Text = GameData.networkManager.LocalHostName;
			lblLocalAdressIP.Text = GameData.networkManager.LocalIP;
		}

		/// <summary>
		/// Only OpenWindowData whose optionalData is boolean true opens the window for server
		/// setup; anything else is ignored.
		/// </summary>
		public void gameEvents_DataPassedToWindow(GameEvents events, Object optionalData)
		{
			if (!(optionalData is OpenWindowData))
				return;
			OpenWindowData data = (OpenWindowData)optionalData;
			
			if (data.optionalData is Boolean && (Boolean)data.optionalData)
			{
				Visible = true;
				// The list is emptied before initGalaxy, so the resize creates every slot fresh
				// with default names, Human race and Open type.
				playerList = new List<PlayerStartupInfo>();
				// Ok we want to start a server
				initGalaxy();
				
				showMode = CurrentShowModes.startServer;
				updateWindowShowMode();
			}
		}

		/// <summary>
		/// startServer: the host is editing before opening a server. client: joined as an ordinary
		/// player. gameHost: the player assigned to start the game. dedicatedServer: view-only.
		/// </summary>
		private enum CurrentShowModes { startServer, client, gameHost,dedicatedServer}

		/// <summary>
		/// Enables and disables frames and buttons per mode, then rebuilds all rows. The
		/// dedicatedServer case returns early, so rows are not rebuilt for it.
		/// </summary>
		void updateWindowShowMode()
		{
			toFront();
			switch (showMode)
			{
				case CurrentShowModes.client:
					// Disable user gadgets
					frmUniverse.Enabled = false;
					frmVictoryConditions.Enabled = false;
					frmStartServer.Enabled = false;
					frmChat.Enabled = true;
					frmStartServer.Visible = false;
					btnOpenServer.Enabled=false;
					btnChooseGalaxy.Enabled=false;
					break;
				case CurrentShowModes.gameHost:
					frmUniverse.Enabled = false;
					frmVictoryConditions.Enabled = false;
					frmStartServer.Enabled = false;
					frmChat.Enabled = true;
					frmStartServer.Visible = true;
					btnOpenServer.Enabled = false;
					btnChooseGalaxy.Enabled = false;
					break;
				case CurrentShowModes.startServer:
					// Enable all user gadgets for game info
					frmUniverse.Enabled = true;
					frmVictoryConditions.Enabled = true;
					frmStartServer.Enabled = true;
					frmChat.Enabled = false;
					frmStartServer.Visible = true;
					btnOpenServer.Enabled = true;
					btnChooseGalaxy.Enabled = true;
					break;
				case CurrentShowModes.dedicatedServer:
					frmUniverse.Enabled = false;
					frmVictoryConditions.Enabled = false;
					frmStartServer.Enabled = false;
					frmChat.Enabled = false;
					btnStartNewGame.Enabled = false;
					frmStartServer.Visible = true;
					btnChooseGalaxy.Enabled = false;
					btnClose.Enabled=true;
					return;
			}
			FullUpdatePlayerList();
		}

		#endregion





		#region Player handling

		/// <summary>
		/// Skips slots without a row. Each helper takes the updatingPlayerList guard in turn, so if
		/// the guard is already set, every helper returns without change.
		/// </summary>
		private void updatePlayerListElement(int playerNo)
		{
			if (lstPlayers.Items.Count <= playerNo)
				return;
			updatePlayerColorElement(playerNo);
			updatePlayerNameElement(playerNo);
			updatePlayerRaceElement(playerNo);
			updatePlayerReadyElement(playerNo);
			updatePlayerTypeElement(playerNo);
			updateReadyButton();
		}
		
		/// <summary>
		/// Sets the ready box per mode. Only a client's own box is editable. Any slot not of type
		/// Player (Open, Closed, AI) is then forced to checked and locked.
		/// </summary>
		private void updatePlayerReadyElement(int playerNo)
		{
			if (updatingPlayerList)
				return;
			// Setting Checked below fires Changed; the guard makes
			// chkPLayerListElement_Ready_Changed ignore it.
			updatingPlayerList = true;
			CheckBox chkReady = findListGadget("chkPlayerListElement_Ready", playerNo) as CheckBox;
			
			if (chkReady == null)
			{
				updatingPlayerList = false;
				return;
			}
			PlayerStartupInfo.PlayerType type = playerList[playerNo].playerType;
			
			switch (showMode)
			{
				case CurrentShowModes.client:
					chkReady.Checked = playerList[playerNo].ready;
					if (playerNo == localPlayerNo)
						chkReady.Enabled = true;
					else
						chkReady.Enabled = false;
					break;
				case CurrentShowModes.dedicatedServer:
					chkReady.Enabled = false;
					chkReady.Checked = false;
					break;
				
				case CurrentShowModes.gameHost:
					chkReady.Checked = playerList[playerNo].ready;
					chkReady.Enabled = false;
					break;
					
				case CurrentShowModes.startServer:
					chkReady.Enabled = false;
					chkReady.Checked = false;
					break;
				
			}
			
			if (type != PlayerStartupInfo.PlayerType.Player)
			{
				 chkReady.Checked = true;
				 chkReady.Enabled = false;
			}
			
			updatingPlayerList = false;
		}

		/// <summary>
		/// Finds a child of row playerNo by its template name. Returns null for a negative index,
		/// one past the rows, or a name not found.
		/// </summary>
		private Gadget findListGadget(string name, int playerNo)
		{
			if (lstPlayers.Items.Count <= playerNo || playerNo < 0)
				return null;
			foreach (Gadget gadget in this.lstPlayers.Items[playerNo].Children)
			{
				if (gadget.Name == name)
					return gadget;
			}
			return null;
		}
		
		/// <summary>
		/// Locks the dropdown first, then selects the index whose Data in the template ddColor
		/// matches the slot's color. This relies on row dropdowns listing colors in the template's
		/// order.
		/// </summary>
		private void updatePlayerColorElement(int playerNo)
		{
			if (this.updatingPlayerList)
				return;
			updatingPlayerList = true;
			DropDown dropDown = findListGadget("ddColor", playerNo) as DropDown;
			if (dropDown == null)
			{
				updatingPlayerList = false;
				return;
			}
			
			dropDown.Enabled = false;
			for (int c=0;c<ddColor.Items.Count;c++)
			{
				PlayerColors pc = (PlayerColors)ddColor.Items[c].Data;
				if (pc == this.playerList[playerNo].color)
				{
					dropDown.SelectedIndex = c;
					break;
				}
			}
			if (dropDown == null)
			{
				updatingPlayerList = false;
				return;
			}
			switch (showMode)
			{
				// A client may only change its own color.
				case CurrentShowModes.client:
					// Can only switch own color
					if (playerNo == localPlayerNo)
						dropDown.Enabled = true;
					break;
				// The game host may change its own color and that of any slot not of type Player.
				case CurrentShowModes.gameHost:
					if (playerNo == localPlayerNo)
						dropDown.Enabled = true;
					if (playerList[playerNo].playerType != PlayerStartupInfo.PlayerType.Player)
						dropDown.Enabled = true;
					break;
				case CurrentShowModes.startServer:
					dropDown.Enabled = true;
					break;
				case CurrentShowModes.dedicatedServer:
					// No possibility to change colors
					break;
			}
			updatingPlayerList = false;
		}


		/// <summary>
		/// The name box is editable for the own slot as client or host, and for every slot during
		/// server setup.
		/// </summary>
		private void updatePlayerNameElement(int playerNo)
		{
			if (updatingPlayerList)
				return;
			updatingPlayerList = true;
			TextBox txtName = findListGadget("txtPlayerListElement_Name", playerNo) as TextBox;
			if (txtName == null)
			{
				updatingPlayerList = false;
				return;
			}
			
			txtName.Text = playerList[playerNo].playerName;
			txtName.Enabled = false;
			switch (showMode)
			{
				case CurrentShowModes.client:
				case CurrentShowModes.gameHost:
					if (playerNo == localPlayerNo)
						txtName.Enabled = true;
					break;
				case CurrentShowModes.dedicatedServer:
					txtName.Enabled = false;
					break;
				case CurrentShowModes.startServer:
					txtName.Enabled = true;
					break;
			}
			updatingPlayerList = false;
		}


		/// <summary>
		/// Refills the type dropdown from the list for the mode and selects the slot's current
		/// type. In client and gameHost modes, Closed and Player slots are reduced to a single
		/// locked entry.
		/// </summary>
		private void updatePlayerTypeElement(int playerNo)
		{
			if (updatingPlayerList)
				return;
			updatingPlayerList = true;
			DropDown dropDown = findListGadget("ddPlayerListElement_Difficulty", playerNo) as DropDown;
			if (dropDown == null)
			{
				updatingPlayerList = false;
				return;
			}
			dropDown.Enabled = true;
			switch (showMode)
			{
				case CurrentShowModes.client:

					addToDropDown(dropDown,gameModePlayerTypesList);
					setSelectedItemOnDropDownFromDataObject(dropDown,playerList[playerNo].playerType);
					dropDown.Enabled = false;

					if (playerList[playerNo].playerType == PlayerStartupInfo.PlayerType.Closed)
					{
                        dropDown.ClearItems();
						addTextToDropDown(dropDown, PlayerStartupInfo.PlayerType.Closed.ToString(), PlayerStartupInfo.PlayerType.Closed);
						dropDown.Enabled = false;
						dropDown.SelectedIndex=0;
					}
					if (playerList[playerNo].playerType == PlayerStartupInfo.PlayerType.Player)
					{
						dropDown.ClearItems();
						addTextToDropDown(dropDown, PlayerStartupInfo.PlayerType.Player.ToString(), PlayerStartupInfo.PlayerType.Closed);
						dropDown.Enabled = false;
						dropDown.SelectedIndex=0;						
					}

					break;
				case CurrentShowModes.dedicatedServer:
					dropDown.Enabled = false;
					break;
				case CurrentShowModes.gameHost:
					addToDropDown(dropDown,gameModePlayerTypesList);
					setSelectedItemOnDropDownFromDataObject(dropDown,playerList[playerNo].playerType);
					if (playerList[playerNo].playerType == PlayerStartupInfo.PlayerType.Player)
						dropDown.Enabled = false;
					if (playerList[playerNo].playerType == PlayerStartupInfo.PlayerType.Closed)
					{
						dropDown.ClearItems();
						addTextToDropDown(dropDown, PlayerStartupInfo.PlayerType.Closed.ToString(), PlayerStartupInfo.PlayerType.Closed);
						dropDown.Enabled = false;
						dropDown.SelectedIndex=0;
					}
					if (playerList[playerNo].playerType == PlayerStartupInfo.PlayerType.Player)
					{
						dropDown.ClearItems();
						addTextToDropDown(dropDown, PlayerStartupInfo.PlayerType.Player.ToString(), PlayerStartupInfo.PlayerType.Closed);
						dropDown.Enabled = false;
						dropDown.SelectedIndex=0;						
					}
					break;
				case CurrentShowModes.startServer:
					addToDropDown(dropDown, startServerPlayerTypesList);
					setSelectedItemOnDropDownFromDataObject(dropDown, playerList[playerNo].playerType);
					break;
			}
			updatingPlayerList = false;
		}


		/// <summary>
		/// Only moves the selection to the slot's race; the items come from the template.
		/// </summary>
		private void updatePlayerRaceElement(int playerNo)
		{
			if (updatingPlayerList)
				return;
			updatingPlayerList = true;
			DropDown dropDown = findListGadget("ddPlayerListElement_Race", playerNo) as DropDown;
			if (dropDown == null)
			{
				updatingPlayerList = false;
				return;
			}
			setSelectedItemOnDropDownFromDataObject(dropDown, playerList[playerNo].chosenRace);
			updatingPlayerList = false;
		}


		/// <summary>
		/// Updates the whole player list
		/// </summary>
		private void FullUpdatePlayerList()
		{
			// Rebuilds every row from scratch. Handlers are attached by child name, and each
			// child's Data is set to the slot index, which all row handlers cast back to int.
			lstPlayers.ClearItems();
			for (int c = 0; c < playerList.Count; c++)
			{
				Gadget gad = imgPlayerListElement.Clone();
				
				lstPlayers.AddItem(gad);
				
				foreach (Gadget childGad in gad.Children)
				{
					if (childGad.Name == "ddPlayerListElement_Race")
						childGad.Changed += new Gadget.Event(ddPlayerListElement_Race_Changed);
					if (childGad.Name == "txtPlayerListElement_Name")
						childGad.LostFocus += new Gadget.Event(txtPlayerListElement_Name_Changed);
					if (childGad.Name == "ddPlayerListElement_Difficulty")
						childGad.Changed += new Gadget.Event(ddPlayerListElement_Difficulty_Changed);
					if (childGad.Name == "chkPlayerListElement_Ready")
						childGad.Changed += new Gadget.Event(this.chkPLayerListElement_Ready_Changed);
					if (childGad.Name == "ddColor")
						childGad.Changed += new Gadget.Event(this.ddColor_Changed);
					childGad.Data = c;
				}
				gad.Enabled = true;
				gad.Data = c;
				// The local slot's row gets the lighter background colour.
				if (c == localPlayerNo)
					gad.Color = new Color(53, 91, 120, 255);
				else
					gad.Color = new Color(28, 32, 66, 255);
				updatePlayerListElement(c);
			}
		}
		/// <summary>
		/// Start is enabled only for the game host, when at least one Player slot exists and every
		/// other Player slot is ready; the host's own flag is ignored. Example: host, ready Player,
		/// Open gives enabled; an unready second Player gives disabled.
		/// </summary>
		private void updateReadyButton()
		{
			if (showMode != CurrentShowModes.gameHost)
			{
				btnStartNewGame.Enabled = false;
				return;
			}
			bool result=true;
			bool foundPlayer = false;
			for (int c = 0; c < playerList.Count; c++)
			{
				PlayerStartupInfo playerInfo = playerList[c];
				if (playerInfo.playerType == PlayerStartupInfo.PlayerType.Player)
				{
					foundPlayer = true;
					if (localPlayerNo != c)
						result &= playerInfo.ready;
				}
			}

			btnStartNewGame.Enabled = (result && foundPlayer);
		}
		#endregion //Player handling

		#region event handling
		/// <summary>
		/// All row handlers follow the same steps. Skip while the guard is set, read the slot from
		/// Data, update playerList, and broadcast unless in startServer mode, where changes stay
		/// local until the setup is sent.
		/// </summary>
		void chkPLayerListElement_Ready_Changed(Gadget source, float x, float y)
		{
			if (updatingPlayerList)
				return;
			int playerNo = (int)source.Data;
			playerList[playerNo].ready = (source as CheckBox).Checked;
			updatePlayerReadyElement(playerNo);
			updateReadyButton();
			if (showMode != CurrentShowModes.startServer)
				sendPlayerUpdate(playerNo);
		}
		void ddPlayerListElement_Difficulty_Changed(Gadget source, float x, float y)
		{
			if (updatingPlayerList)
				return;
			// The template dropdown wired in setupEvents also reaches here. This check and the
			// SelectedItem check skip calls without a slot index or selection.
			if (source.Data == null)
				return;
			int playerNo = (int)source.Data;
			if ((source as DropDown).SelectedItem == null)
				return;
			playerList[playerNo].playerType = (PlayerStartupInfo.PlayerType)(source as DropDown).SelectedItem.Data;
			if (showMode != CurrentShowModes.startServer)
				sendPlayerUpdate(playerNo);
		}

		void txtPlayerListElement_Name_Changed(Gadget source, float x, float y)
		{
			if (updatingPlayerList)
				return;
			int playerNo = (int)source.Data;
			playerList[playerNo].playerName = (source as TextBox).Text;
			if (showMode != CurrentShowModes.startServer)
				sendPlayerUpdate(playerNo);
		}

		void ddPlayerListElement_Race_Changed(Gadget source, float x, float y)
		{
			if (updatingPlayerList)
				return;
			int playerNo = (int)source.Data;
			playerList[playerNo].chosenRace = (Race)(source as DropDown).SelectedItem.Data;
			if (showMode != CurrentShowModes.startServer)
				sendPlayerUpdate(playerNo);
		}
		/// <summary>
		/// Adds Playertype list to drop down
		/// </summary>
		/// <param name="dd"></param>
		/// <param name="list"></param>
		
		private void addToDropDown(DropDown dd, List<PlayerStartupInfo.PlayerType> list)
		{
			dd.ClearItems();
			foreach (PlayerStartupInfo.PlayerType type in list)
			{
				addTextToDropDown(dd, type.ToString(), type);
			}
		}
		/// <summary>
		/// Shows each race's name from modInitiate.RaceDesc, with the Race value in Data.
		/// </summary>
		private void addToDropDown(DropDown dd, List<Race> list)
		{
			dd.ClearItems();
			
			foreach (Race race in list)
			{
				addTextToDropDown(dd, modInitiate.RaceDesc[race].Name, race);
			}
		}
		/// <summary>
		/// Leaves the selection unchanged when no item matches.
		/// </summary>
		private void setSelectedItemOnDropDownFromDataObject(DropDown dd, Race dataToCompare)
		{
			for (int c = 0; c < dd.Items.Count; c++)
			{
				if ((Race)dd.Items[c].Data == dataToCompare)
				{
					dd.SelectedIndex = c;
					return;
				}
			}
		}
		private void setSelectedItemOnDropDownFromDataObject(DropDown dd, PlayerStartupInfo.PlayerType dataToCompare)
		{
			for (int c = 0; c < dd.Items.Count; c++)
			{
				if ((PlayerStartupInfo.PlayerType)dd.Items[c].Data == dataToCompare)
				{
					dd.SelectedIndex = c;
					return;
				}
			}
		}

		/// <summary>
		/// Stores the value in the new item's Data, which the selection helpers and change handlers
		/// cast back.
		/// </summary>
		private void addTextToDropDown(DropDown dropDown,string text, object data)
		{
			dropDown.AddItem(text, listFont, listFontSize);
			dropDown.Items[dropDown.Items.Count - 1].Data = data;
		}

		/// <summary>
		/// Sends name, type, race and ready for one slot; color has its own commands. Receivers
		/// skip updates addressed to their own slot.
		/// </summary>
		private void sendPlayerUpdate(int playerNo)
		{
			string name= playerList[playerNo].playerName;
			PlayerStartupInfo.PlayerType type=playerList[playerNo].playerType;
			Race race=playerList[playerNo].chosenRace;
			bool ready = playerList[playerNo].ready;
			LostEmpireCommands.command_LostEmpireUpdatePlayerInfo packet = new LostEmpireCommands.command_LostEmpireUpdatePlayerInfo(playerNo,name,type,race,ready);
			GameData.networkManager.networkHandlerClient.sendCommand(packet);
		}


		#endregion
		/// <summary>
		/// Applies the host's setup on a client. SetGalaxy first sizes playerList from the galaxy,
		/// then the checkboxes and closed flags follow. Slots beyond either list keep their
		/// defaults.
		/// </summary>
		private void setupFromServerSetup(LostEmpireCommands.LostEmpireServerSetup setup)
		{
			SetGalaxy(setup.galaxy,setup.galaxyParameters);
			chkVictoryCondition1.Checked = setup.winningConditions.vic_Score;
			chkVictoryCondition2.Checked= setup.winningConditions.vic_Elimination;
			chkVictoryCondition3.Checked= setup.winningConditions.vic_Economic;
			chkVictoryCondition4.Checked= setup.winningConditions.vic_Science;
			chkVictoryCondition5.Checked= setup.winningConditions.vic_HomeworldKing;
			
			
			for (int c=0;c< setup.closedSlotsList.Count && c < playerList.Count;c++)
			{
				if (setup.closedSlotsList[c])
					playerList[c].playerType = PlayerStartupInfo.PlayerType.Closed;
				else
					playerList[c].playerType = PlayerStartupInfo.PlayerType.Open;
			}
			
		}



		#region Events. cleanup on disconnection! 

		/// <summary>
		/// Reports the loss and hides the window only when it is showing.
		/// </summary>
		private void gameClient_connectionLostEvent(GameEvents events, Object optionalData)
		{
			if (this.Visible)
			{
				DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow(lang_ConnectionLost_Headline, null, DialogWindow.dialogButtons.ok, null);
				Visible = false;
			}
		}
		string lang_ConnectionLost_Headline = "Connection to server lost";

		/// <summary>
		/// Guards every slot index that arrives from the network before it indexes playerList.
		/// </summary>
		private bool isPlayerIndex(int playerNo)
		{
			return playerNo >= 0 && playerNo < playerList.Count;
		}




		/// <summary>
		/// Synchronized locks on this instance, so concurrent calls are handled one at a time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void gameClient_CommandReceived(GameEvents events, Object optionalData)
		{
			PolluxNet.Gamelevel.Commands.GameCommand command = optionalData as PolluxNet.Gamelevel.Commands.GameCommand;

			switch (command.GameCommandType)
			{
				// Starts from an empty list, rebuilt from the server setup. The local slot becomes
				// Player, and the mode becomes client unless this machine is already game host.
				// The slot is then announced to the others.
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.connectOK:
					Visible = true;
					toFront();
					playerList = new List<PlayerStartupInfo>();
					localPlayerNo = ((PolluxNet.Gamelevel.Commands.command_ConnectOK)command).PlayerNo;
					setupFromServerSetup((LostEmpireCommands.LostEmpireServerSetup)((PolluxNet.Gamelevel.Commands.command_ConnectOK)command).setup);
					if (!isPlayerIndex(localPlayerNo))
						break;
					//local playerlist changed - now sending update
					playerList[localPlayerNo].playerType = PlayerStartupInfo.PlayerType.Player;
					if (showMode != CurrentShowModes.gameHost)
						showMode = CurrentShowModes.client;
					updateWindowShowMode();
					sendPlayerUpdate(localPlayerNo);
					break;
				// Promotes this machine to game host, which unlocks the Start button logic and
				// host edit rights.
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.assignGameHost:
					showMode = CurrentShowModes.gameHost;
					updateWindowShowMode();
					break;
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.gameChat:

					PolluxNet.Gamelevel.Commands.command_GameChat chat = command as PolluxNet.Gamelevel.Commands.command_GameChat;
					if (chat == null || !isPlayerIndex(chat.fromPlayer))
						break;
					// Lines show the sender's index and the text, coloured with the sender's
					// color. Data keeps the index so that NewColorChosen can recolour the line
					// later.
					Label lblChat = lstChat.AddItem(chat.fromPlayer + ": " + chat.text, listFont, listFontSize) as Label;
					
					lblChat.Enabled = false;
					lblChat.HAlign = Label.HAlignment.Left;
					lblChat.SetStateColors(new GameUI.Color(255, 255, 255, 255), new GameUI.Color(255, 255, 255, 255), new GameUI.Color(255, 255, 255, 255), modBattleVars.dxResources.GetRGBFromPlayerColor(playerList[chat.fromPlayer].color));
					lblChat.Data = chat.fromPlayer;
					lstChat.Scroll = 1f;
						
					break;
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.updatePlayerInfo:
					LostEmpireCommands.command_LostEmpireUpdatePlayerInfo infoUpdates = command as LostEmpireCommands.command_LostEmpireUpdatePlayerInfo;
					if (infoUpdates == null)
						break;
					int player = infoUpdates.playerNo;
					// Updates for the own slot are skipped, so an echo does not overwrite local
					// edits.
					if (player == localPlayerNo || !isPlayerIndex(player))
						break;
					playerList[player].chosenRace = infoUpdates.race;
					playerList[player].playerName = infoUpdates.name;
					playerList[player].playerType = infoUpdates.playerType;
					playerList[player].ready = infoUpdates.ready;
					updatePlayerListElement(player);
					break;
				// Builds the game from this window's current playerList and settings and starts it
				// as host.
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.requestStartGame:
					LostEmpire.GameLogic.MultiPlayerGameCreationInfo multiPlayer = CreateMultiPlayerGameSetup();

					LostEmpire.GameLogic.GameCreation.StartGameMultiPlayerHost(multiPlayer,framework);
					
					break;
				// Client side: reads the game state from the received bytes, stamps its own slot
				// number into the info, then starts.
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.hostStartGameLoadDone:
					LostEmpireCommands.command_LostEmpireHostStartGameLoadDone clientCommand = (LostEmpireCommands.command_LostEmpireHostStartGameLoadDone) command;
					System.IO.MemoryStream stream = new MemoryStream(clientCommand.data);

					LostEmpire.LoadSave.StoredGameData loadedData = LostEmpire.LoadSave.LoadSaveGame.Load(stream);
					clientCommand.info.localPlayerNo = localPlayerNo;
					LostEmpire.GameLogic.GameCreation.StartGameMultiPlayerClient(clientCommand.info, loadedData,framework);
					
					break;
				// Reopens the departed slot and broadcasts the change.
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.disconnectPlayer:
					// PlayerHasDisconnected
					PolluxNet.Gamelevel.Commands.command_DisconnectPlayerNo clientDisconnects = command as PolluxNet.Gamelevel.Commands.command_DisconnectPlayerNo;
					if (clientDisconnects == null || !isPlayerIndex(clientDisconnects.PlayerNo))
						break;
					playerList[clientDisconnects.PlayerNo].playerType = PlayerStartupInfo.PlayerType.Open;
					sendPlayerUpdate(clientDisconnects.PlayerNo);
					break;
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.waitForGameHostStartGameLoadDone:
					GameEventsManager.Instance.RaiseEvent(GameEvents.client_WaitForHostLoad,null);
					break;

				// Settles a color request through NewColorChosen, then broadcasts the full color
				// list indexed by slot.
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.requestColorChange:
					PolluxNet.Gamelevel.Commands.command_RequestColorChange colorChange = command as PolluxNet.Gamelevel.Commands.command_RequestColorChange;
					if (colorChange == null || !isPlayerIndex(colorChange.playerNo))
						break;
					NewColorChosen(colorChange.playerNo,(PlayerColors)colorChange.colorID);
					List<int> newList = new List<int>();
					foreach (PlayerStartupInfo info in playerList)
						newList.Add((int)info.color);
					sendGameCommand(new PolluxNet.Gamelevel.Commands.command_ColorChange(newList));
					break;
				case PolluxNet.Gamelevel.Commands.GameCommandTypes.colorChange:
					PolluxNet.Gamelevel.Commands.command_ColorChange newColorList = command as PolluxNet.Gamelevel.Commands.command_ColorChange;
					if (newColorList == null || newColorList.playerColorIDs == null)
						break;
					// Applies colors up to the shorter of the two lists.
					for (int c=0;c<newColorList.playerColorIDs.Count && c<playerList.Count;c++)
					{
						playerList[c].color=(PlayerColors)newColorList.playerColorIDs[c];
						updatePlayerColorElement(c);
					}
					
					break;
			}
		}
		#endregion



        public override string GadgetAdressPrefix
        {
            get { return "MultiplayerStartGame"; }
        }



        /// <summary>
        /// Casts each named control. A missing name or a wrong type throws here, during
        /// construction.
        /// </summary>
        private void ReadControls()
        {
            panel        =  ((Panel)controls["Panel"]);
            frmPlayers        =  ((Frame)controls["frmPlayers"]);
            lblPlayers        =  ((Label)controls["lblPlayers"]);
            lstPlayers        =  ((ListBox)controls["lstPlayers"]);
            lblName        =  ((Label)controls["lblName"]);
            lblPlayerType        =  ((Label)controls["lblPlayerType"]);
            lblRace        =  ((Label)controls["lblRace"]);
            lblStatus        =  ((Label)controls["lblStatus"]);
            imgPlayerListElement        =  ((Image)controls["imgPlayerListElement"]);
            txtPlayerListElement_Name        =  ((TextBox)controls["txtPlayerListElement_Name"]);
            ddPlayerListElement_Difficulty        =  ((DropDown)controls["ddPlayerListElement_Difficulty"]);
            chkPlayerListElement_Ready        =  ((CheckBox)controls["chkPlayerListElement_Ready"]);
            ddPlayerListElement_Race        =  ((DropDown)controls["ddPlayerListElement_Race"]);
            ddColor        =  ((DropDown)controls["ddColor"]);
            lblColor        =  ((Label)controls["lblColor"]);
            btnStartNewGame        =  ((Button)controls["btnStartNewGame"]);
            lblHeadline        =  ((Label)controls["lblHeadline"]);
            btnClose        =  ((Button)controls["btnClose"]);
            frame        =  ((Frame)controls["Frame"]);
            frmVictoryConditions        =  ((Frame)controls["frmVictoryConditions"]);
            lblVictoryConditions        =  ((Label)controls["lblVictoryConditions"]);
            frmVictoryCondition_1        =  ((Frame)controls["frmVictoryCondition_1"]);
            lblVictoryCondition1        =  ((Label)controls["lblVictoryCondition1"]);
            lblVictoryCondition2        =  ((Label)controls["lblVictoryCondition2"]);
            lblVictoryCondition3        =  ((Label)controls["lblVictoryCondition3"]);
            chkVictoryCondition1        =  ((CheckBox)controls["chkVictoryCondition1"]);
            chkVictoryCondition2        =  ((CheckBox)controls["chkVictoryCondition2"]);
            chkVictoryCondition3        =  ((CheckBox)controls["chkVictoryCondition3"]);
            lblVictoryCondition4        =  ((Label)controls["lblVictoryCondition4"]);
            chkVictoryCondition4        =  ((CheckBox)controls["chkVictoryCondition4"]);
            frmVictoryCondition_2        =  ((Frame)controls["frmVictoryCondition_2"]);
            lblVictoryCondition5        =  ((Label)controls["lblVictoryCondition5"]);
            chkVictoryCondition5        =  ((CheckBox)controls["chkVictoryCondition5"]);
            frmUniverse        =  ((Frame)controls["frmUniverse"]);
            lblUniverse        =  ((Label)controls["lblUniverse"]);
            btnChooseGalaxy        =  ((Button)controls["btnChooseGalaxy"]);
            lblGalaxyType        =  ((Label)controls["lblGalaxyType"]);
            lblGalaxyName        =  ((Label)controls["lblGalaxyName"]);
            lblNumberOfSystems        =  ((Label)controls["lblNumberOfSystems"]);
            lblNumberOfSystemsVal        =  ((Label)controls["lblNumberOfSystemsVal"]);
            lblMinorRaces        =  ((Label)controls["lblMinorRaces"]);
            lblMinorRacesVal        =  ((Label)controls["lblMinorRacesVal"]);
            lblDistanceVal        =  ((Label)controls["lblDistanceVal"]);
            lblDistance        =  ((Label)controls["lblDistance"]);
            frmStartServer        =  ((Frame)controls["frmStartServer"]);
            btnOpenServer        =  ((Button)controls["btnOpenServer"]);
            lblStartServer        =  ((Label)controls["lblStartServer"]);
            txtGameName        =  ((TextBox)controls["txtGameName"]);
            lblGameName        =  ((Label)controls["lblGameName"]);
            lblServerPort        =  ((Label)controls["lblServerPort"]);
            txtServerPort        =  ((TextBox)controls["txtServerPort"]);
            lblInternetServer        =  ((Label)controls["lblInternetServer"]);
            chkInternetServer        =  ((CheckBox)controls["chkInternetServer"]);
            lblLocalAdress        =  ((Label)controls["lblLocalAdress"]);
            lblLocalAdressIP        =  ((Label)controls["lblLocalAdressIP"]);
            chkDedicatedServer        =  ((CheckBox)controls["chkDedicatedServer"]);
            lblDedicatedServer        =  ((Label)controls["lblDedicatedServer"]);
            lblLocalHostName        =  ((Label)controls["lblLocalHostName"]);
            lblLocalHostNameName        =  ((Label)controls["lblLocalHostNameName"]);
            lblStartServer1        =  ((Label)controls["lblStartServer1"]);
            frmChat        =  ((Frame)controls["frmChat"]);
            txtChat        =  ((TextBox)controls["txtChat"]);
            lblType        =  ((Label)controls["lblType"]);
            lblChat        =  ((Label)controls["lblChat"]);
            lstChat        =  ((ListBox)controls["lstChat"]);
            colorImage        =  ((Image)controls["colorImage"]);
        }

	}
}
