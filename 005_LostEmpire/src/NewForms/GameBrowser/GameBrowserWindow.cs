/*
 * Shows a multiplayer browser window that lists game servers reported by a lobby browser and lets
 * the player join one of them, type an address and port directly, or open the start-game window in
 * server mode. Pressing Update, or showing the window, asks the lobby browser for a list. That
 * list comes back later through the lobbyBrowser_serverListUpdate game event, is stored in
 * currentServerList, and is turned into list rows grouped by the chosen sort key. Any connect
 * attempt disables both connect buttons, and they are enabled again only by the network client's
 * success or failure events. Texts and tooltips are filled from a language sheet whenever the
 * loadLanguage event fires.
 */
using System.Collections.Generic;
using ExcelLoader;
using GameUI;
using LostEmpire.Network.LostEmpireCommands;
using PolluxNet.Gamelevel.Lobby;
using PolluxNet.Gamelevel.Lobby.Commands;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PolluxNet.Gamelevel.Commands;
using PolluxNet.CommandLevel.Command;
using LostEmpire.NewForms.Dialog;

namespace LostEmpire.NewForms.GameBrowser
{
	class GameBrowserWindow : Window
	{
		#region Constructors

		/// <summary>
		/// Chooses which value updateServerListFromCurrentServerList uses as the grouping and
		/// sorting key: the server's own status fields for name and connectedPlayers, and the
		/// deserialized setup for the rest.
		/// </summary>
		enum SortModes 
		{
			name,
			connectedPlayers,
			galaxy,
			score,
			elimination,
			economic,
			science,
			homeworldking
		}

		/// <summary>
		/// Starts at name, so the first list received is ordered by server name until a sort button
		/// is pressed.
		/// </summary>
		private SortModes currentSortMode = SortModes.name;
		/// <summary>
		/// Stays null until the first server list event arrives, and is kept afterwards so that
		/// changing the sort mode can rebuild the rows without asking the lobby again.
		/// </summary>
		private List<ServerStatus> currentServerList;

		private Panel panel;
		private Frame frmConnectDirectly;
		private Label lblConnectDirectlyServerAdress;
		private Label lblConnectDirectly;
		private TextBox txtConnectDirectlyServerAdress;
		private TextBox txtConnectDirectlyServerPort;
		private Label lblConnectDirectlyServerPort;
		private Button btnConnectDirectly;
		private Frame frmInternetGameBrowser;
		private Label lblInternetGameBrowser;
		private ListBox lstInternetGameBrowser;
		private Button btnInternetGameBrowserConnect;
		private Label lblWinningConditions;
		private Button btnSort_GameName;
		private Button btnSort_ConnectedPlayers;
		private Button btnSortElimination;
		private Button btnSort_Economic;
		private Button btnSort_Science;
		private Button btnSort_HomeworldKing;
		private Button btnSort_Score;
		private Button btnSort_GalaxyType;
		private Image imgInternetBrowserListElement;
		private Label lblListElementGameName;
		private Label lblListElementConnectedPlayers;
		private Label lblListElementGalaxyType;
		private Label lblListElementWinningScore;
		private Label lblListElementWinningScience;
		private Label lblListElementWinningEconomic;
		private Label lblListElementWinningElimination;
		private Label lblListElementWinningHomeworldKing;
		private Button btnInternetGameBrowserUpdate;
		private Frame frmCreateServer;
		private Button btnStartInternetBrowser;
		private Label lblCreateServer;
		private Button btnClose;
		private Label lblHeadline;

		private Sheet languageSheet;

		private void GameBrowserWindow_WindowHidden(Window sender)
		{
		}

		private void GameBrowserWindow_WindowShown(Window sender)
		{
			// updateList disables the list connect button. Rows left over from an earlier list
			// enable it again just below, so the player can join a known server while the new list
			// is still on its way.
			updateList();
			btnConnectDirectly.Enabled = true;
			if (lstInternetGameBrowser.Items.Count > 0)
			{
				btnInternetGameBrowserConnect.Enabled = true;
			}
		}

		/// <summary>
		/// Shared by all eight sort buttons and told apart by gadget Name. A source that matches
		/// none of them leaves the mode as it was, but the rows are still rebuilt.
		/// </summary>
		private void btnSort_Released(Gadget source, float x, float y)
		{
			if (btnSort_GameName.Name == source.Name)
			{
				currentSortMode = SortModes.name;
			}
			else if (btnSort_ConnectedPlayers.Name == source.Name)
			{
				currentSortMode = SortModes.connectedPlayers;
			}
			else if (btnSort_GalaxyType.Name == source.Name)
			{
				currentSortMode = SortModes.galaxy;
			}
			else if (btnSort_Score.Name == source.Name)
			{
				currentSortMode = SortModes.score;
			}
			else if (btnSortElimination.Name == source.Name)
			{
				currentSortMode = SortModes.elimination;
			}
			else if (btnSort_Economic.Name == source.Name)
			{
				currentSortMode = SortModes.economic;
			}
			else if (btnSort_Science.Name == source.Name)
			{
				currentSortMode = SortModes.science;
			}
			else if (btnSort_HomeworldKing.Name == source.Name)
			{
				currentSortMode = SortModes.homeworldking;
			}
			// Re-sorts the stored list straight away and sends no new request to the lobby.
			updateServerListFromCurrentServerList();
		}

		private void btnStartInternetBrowser_Released(Gadget source, float x, float y)
		{
			// Passes true, so the start-game window opens in server mode.
			openMultiPlayerGameWindow(true);
		}

		private void btnInternetGameBrowserUpdate_Released(Gadget source, float x, float y)
		{
			updateList();
		}

		/// <summary>
		/// uses the last ServerList to fill in the servers
		/// </summary>
		private void updateServerListFromCurrentServerList()
		{
			// Clears the rows first, so a null list leaves the box empty. In that case the early
			// return leaves the connect button as it was.
			lstInternetGameBrowser.ClearItems();

			if (currentServerList == null)
			{
				return;
			}

			if (currentServerList.Count > 0)
			{
				btnInternetGameBrowserConnect.Enabled = true;
			}
			else
			{
				btnInternetGameBrowserConnect.Enabled = false;
			}

			// Maps each sort key to every server that has that key. The SortedList orders keys
			// with the default string comparer, so boolean conditions become "False" and "True",
			// and servers without the condition come first. Servers with equal keys keep the order
			// in which the lobby sent them.
			SortedList<string, List<ServerStatus>> serverlist = new SortedList<string, List<ServerStatus>>();


			foreach (ServerStatus serverStatus in currentServerList)
			{
				// customData holds a serialized LostEmpireServerSetup. It is read here to get the
				// sort key, and the display loop reads it again for each row.
				MemoryStream customDataStream = new MemoryStream(serverStatus.customData);
				LostEmpireServerSetup serverSetup = new BinaryFormatter { Binder = new CommandBinder(typeof(LostEmpireServerSetup)) }.Deserialize(customDataStream) as LostEmpireServerSetup;

				// Every case of the switch assigns a key, so the empty start value is only left if
				// a new sort mode is added without a case.
				string sortkey = "";
				switch (currentSortMode)
				{
					case SortModes.name:
						sortkey = serverStatus.Name;
						break;
					case SortModes.connectedPlayers:
						sortkey = serverStatus.ConnectedPlayers.ToString();
						break;
					case SortModes.galaxy:
						sortkey = serverSetup.galaxyParameters.GetDescription(GameData.Language).descriptionName;
						break;
					case SortModes.score:
						sortkey = serverSetup.winningConditions.vic_Score.ToString();
						break;
					case SortModes.elimination:
						sortkey = serverSetup.winningConditions.vic_Elimination.ToString();
						break;
					case SortModes.economic:
						sortkey = serverSetup.winningConditions.vic_Economic.ToString();
						break;
					case SortModes.science:
						sortkey = serverSetup.winningConditions.vic_Science.ToString();
						break;
					case SortModes.homeworldking:
						sortkey = serverSetup.winningConditions.vic_HomeworldKing.ToString();
						break;
				}
				
				if (!serverlist.ContainsKey(sortkey))
				{
					List<ServerStatus> tmplist = new List<ServerStatus>();
					tmplist.Add(serverStatus);
					serverlist.Add(sortkey, tmplist);
				}
				else
				{// if the key already exists we will add directly to the existig list contained in the dictionary
					serverlist[sortkey].Add(serverStatus);
				}
			}

			// Walking the values of the SortedList gives the groups in ascending key order. This
			// second pass is what puts the rows in sorted order.
			foreach (List<ServerStatus> list in serverlist.Values)
			{
				foreach (ServerStatus serverStatus in list)
				{
					// The shared template labels are filled before Clone is called, so the clone
					// is taken from the template in its filled state. Each server must be written
					// and cloned before the next server overwrites the labels.
					lblListElementGameName.Text = serverStatus.Name;

					MemoryStream customDataStream = new MemoryStream(serverStatus.customData);
					LostEmpireServerSetup serverSetup = new BinaryFormatter { Binder = new CommandBinder(typeof(LostEmpireServerSetup)) }.Deserialize(customDataStream) as LostEmpireServerSetup;

					// Shows the count as connected players over the maximum from the setup, e.g. 3
					// of 8 gives "3/8".
					lblListElementConnectedPlayers.Text = serverStatus.ConnectedPlayers.ToString() + "/" + serverSetup.maxPlayers;
					lblListElementGalaxyType.Text = serverSetup.galaxyParameters.GetDescription(GameData.Language).descriptionName;
					// Each winning-condition label is shown only when that condition is on in the
					// server's setup.
					lblListElementWinningEconomic.Visible = serverSetup.winningConditions.vic_Economic;
					lblListElementWinningElimination.Visible = serverSetup.winningConditions.vic_Elimination;
					lblListElementWinningHomeworldKing.Visible = serverSetup.winningConditions.vic_HomeworldKing;
					lblListElementWinningScience.Visible = serverSetup.winningConditions.vic_Science;
					lblListElementWinningScore.Visible = serverSetup.winningConditions.vic_Score;

					Gadget tempImage = imgInternetBrowserListElement.Clone();
					// The ServerStatus is attached to the row so that the connect button can read
					// its IP and port back from the selection.
					tempImage.Data = serverStatus;
					lstInternetGameBrowser.AddItem(tempImage);
				}
			}
			if (lstInternetGameBrowser.Items.Count > 0)
			{
				// Preselects the first row so that the connect button has a target without a
				// click.
				lstInternetGameBrowser.SelectedIndex = 0;
			}
		}

		private void lobbyBrowser_serverListUpdate(GameEvents gameEvent, object data)
		{
			// A payload that is not a List<ServerStatus> becomes null, and the rebuild then just
			// empties the box.
			currentServerList = data as List<ServerStatus>;
			updateServerListFromCurrentServerList();
		}

		private void btnInternetGameBrowserConnect_Released(Gadget source, float x, float y)
		{
			// Does nothing when no row is selected, for example while the list is empty.
			if (lstInternetGameBrowser.SelectedItem == null)
			{
				return;
			}
			// Reads back the status stored on the row when it was cloned.
			ServerStatus serverStatus = lstInternetGameBrowser.SelectedItem.Data as ServerStatus;
			string hostadress = serverStatus.IP;
			ushort port = serverStatus.Port;

			connect(hostadress, port);
		}


		private void btnConnectDirectly_Released(Gadget source, float x, float y)
		{
			ushort port;
			// TryParse rejects empty text, non-digits and anything above 65535. For example,
			// "70000" fails and shows the illegal-port dialog instead of connecting.
			bool parsed = ushort.TryParse(txtConnectDirectlyServerPort.Text, out port);
			if (!parsed)
			{
				DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow(lang_IllegalPort, null, DialogWindow.dialogButtons.ok, null);
			}
			else
			{
				connect(txtConnectDirectlyServerAdress.Text, port);
			}
		}

		private void btnClose_Released(Gadget source, float x, float y)
		{
			// Only hides the window. The event registrations and the stored list stay in place for
			// the next time it is shown.
			this.Visible = false;
		}

		private void networkHandlerClient_newGameCommand(GameCommand gameCommand)
		{
			switch (gameCommand.GameCommandType)
			{
				case GameCommandTypes.connectOK:
					GameEventsManager.Instance.RaiseEventThreadSafe(GameEvents.request_passDataToWindow, false);
					break;
			}
		}


		#endregion

		#region Language

		/// <summary>
		/// These dialog texts are filled by the language handler and are still null until it has
		/// run once.
		/// </summary>
		private string lang_IllegalPort;
		private string lang_CannotConnectToLobbyServer;
		private string lang_CannotConnectToLobbyServer_Description;
		private string lang_ConnectFailed;

		/// <summary>
		/// Runs on the window's loadLanguage event with the language selector as data. Every
		/// section and key looked up below must be present in the sheet, otherwise the dictionary
		/// indexer throws and the rest of the texts stay unset.
		/// </summary>
		private void GameBrowserWindow_loadLanguage(string data)
		{
			foreach (Gadget control in controls.Values)
			{
				if (control is Label)
				{
					control.Hollow = false;// so the Text Ends will be recalculated
				}
			}

			// Splits the sheet into named sections, each holding a key-to-text map for the
			// requested language.
			Dictionary<string, SheetSectionLanguage> dicSections = SheetSectionLanguage.LoadAllSectionsLanguage(languageSheet, data);
			Dictionary<string, string> dic;

			// Dialog texts are only stored here and are shown later by the port check and by the
			// connection failure handlers.
			dic = dicSections["dialogs"].LanguageList;
			lang_IllegalPort = dic["IllegalPort"];
			lang_CannotConnectToLobbyServer = dic["CannotConnectLobbyHeadline"];
			lang_CannotConnectToLobbyServer_Description = dic["CannotConnectLobbyDescrib"];
			lang_ConnectFailed = dic["connectFailed"];

			dic = dicSections["Tooltips"].LanguageList;

			btnSort_GameName.ToolTip = dic["sortgamename"];
			btnSort_ConnectedPlayers.ToolTip = dic["sortconnectedplayers"];
			btnSort_GalaxyType.ToolTip = dic["sortgalaxytype"];
			btnSort_Score.ToolTip = dic["sortscore"];
			btnSortElimination.ToolTip = dic["sortelimination"];
			btnSort_Economic.ToolTip = dic["sorteconomic"];
			btnSort_Science.ToolTip = dic["sortscience"];
			btnSort_HomeworldKing.ToolTip = dic["sorthomeworldking"];
			btnInternetGameBrowserUpdate.ToolTip = dic["UpdateList"];
			btnInternetGameBrowserConnect.ToolTip = dic["ConnectOnline"];
			lblListElementGameName.ToolTip = dic["gamename"];
			lblListElementConnectedPlayers.ToolTip = dic["connectedplayers"];
			lblListElementGalaxyType.ToolTip = dic["galaxytype"];
			lblListElementWinningScore.ToolTip = dic["score"];
			lblListElementWinningElimination.ToolTip = dic["elimination"];
			lblListElementWinningEconomic.ToolTip = dic["economic"];
			lblListElementWinningScience.ToolTip = dic["science"];
			lblListElementWinningHomeworldKing.ToolTip = dic["homeworldking"];
			lblConnectDirectly.ToolTip = dic["ConnectDirectHead"];
			lblConnectDirectlyServerAdress.ToolTip = dic["ServerAdress"];
			txtConnectDirectlyServerAdress.ToolTip = dic["ServerAdress"];
			lblConnectDirectlyServerPort.ToolTip = dic["serverport"];
			txtConnectDirectlyServerPort.ToolTip = dic["serverport"];
			btnConnectDirectly.ToolTip = dic["connectdirect"];
			lblCreateServer.ToolTip = dic["CreateServerHead"];
			btnStartInternetBrowser.ToolTip = dic["btnStart"];
			btnClose.ToolTip = dic["close"];
			lblWinningConditions.ToolTip = dic["winningconditions"];
			lblConnectDirectly.ToolTip = dic["ConnectDirectHead"];
			lblInternetGameBrowser.ToolTip = dic["InternetGamebrowser"];

			
			dic = dicSections["Buttons"].LanguageList;

			btnSort_GameName.Text = dic["Gamename"];
			btnSort_ConnectedPlayers.Text = dic["ConnectedPlayers"];
			btnSort_GalaxyType.Text = dic["Galaxytype"];
			btnSort_Score.Text = dic["Score"];
			btnSortElimination.Text = dic["Elimination"];
			btnSort_Economic.Text = dic["Economic"];
			btnSort_Science.Text = dic["Science"];
			btnSort_HomeworldKing.Text = dic["HomeworldKing"];
			btnConnectDirectly.Text = dic["connect"];
			btnStartInternetBrowser.Text = dic["startserver"];
			btnInternetGameBrowserConnect.Text = dic["connect"];
			btnInternetGameBrowserUpdate.Text = dic["updatelist"];
			btnClose.Text = dic["close"];

			
			dic = dicSections["headlines"].LanguageList;

			lblHeadline.Text = dic["Multiplayer"];
			lblInternetGameBrowser.Text = dic["internetgamebrowser"];
			lblConnectDirectly.Text = dic["connectdirect"];
			lblWinningConditions.Text = dic["winningconditions"];
			lblCreateServer.Text = dic["createserver"];

			
			dic = dicSections["labels"].LanguageList;

			lblConnectDirectlyServerAdress.Text = dic["serveradress"];
			lblConnectDirectlyServerPort.Text = dic["serverport"];
		}
		#endregion

		#region helperFunctions for constructor
		/// <summary>
		/// Must run after ReadControls, because it subscribes to the gadget fields that
		/// ReadControls fills.
		/// </summary>
		private void setupEvents()
		{
			loadLanguage += new Window.WindowEventString(this.GameBrowserWindow_loadLanguage);

			WindowShown += new Window.WindowEventWithSender(GameBrowserWindow_WindowShown);
			WindowHidden += new Window.WindowEventWithSender(GameBrowserWindow_WindowHidden);

			btnSort_GameName.Released += new Gadget.Event(btnSort_Released);
			btnSort_ConnectedPlayers.Released += new Gadget.Event(btnSort_Released);
			btnSort_GalaxyType.Released += new Gadget.Event(btnSort_Released);
			btnSort_Score.Released += new Gadget.Event(btnSort_Released);
			btnSortElimination.Released += new Gadget.Event(btnSort_Released);
			btnSort_Economic.Released += new Gadget.Event(btnSort_Released);
			btnSort_Science.Released += new Gadget.Event(btnSort_Released);
			btnSort_HomeworldKing.Released += new Gadget.Event(btnSort_Released);
			btnClose.Released += new Gadget.Event(btnClose_Released);

			btnConnectDirectly.Released += new Gadget.Event(btnConnectDirectly_Released);
			btnInternetGameBrowserConnect.Released += new Gadget.Event(btnInternetGameBrowserConnect_Released);
			btnInternetGameBrowserUpdate.Released += new Gadget.Event(btnInternetGameBrowserUpdate_Released);
			btnStartInternetBrowser.Released += new Gadget.Event(btnStartInternetBrowser_Released);
		}

		/// <summary>
		/// Both connect buttons stay disabled until networkClient_ConnectSucceded or
		/// networkClient_ConnectFailed turns them on again, so a second attempt cannot start while
		/// one is still running.
		/// </summary>
		private void connect(string adress, ushort port)
		{
			btnConnectDirectly.Enabled = false;
			btnInternetGameBrowserConnect.Enabled = false;
			GameData.networkManager.networkHandlerClient.connect(adress, port);// no "Thread safe" needed here since called from ui thread anyway
		}

		///start the lobbybrowser to request the server list
		private void updateList()
		{
			// Stays disabled until a list arrives and updateServerListFromCurrentServerList
			// decides on it.
			btnInternetGameBrowserConnect.Enabled = false;

			LobbyBrowser lobbyBrowser = GameData.networkManager.lobbyBrowser;
			// The address and port of the lobby come from the game settings. The reply is not
			// returned here but arrives through the serverListUpdate, ConnectFailed or
			// ConnectionLost game events.
			lobbyBrowser.connectStartBrowser(GameSettings.NetSetting.LobbyServerAdress, GameSettings.NetSetting.LobbyServerPort);
		}

		///helperfunction for constructor
		private void ReadControls()
		{
			// Every name must exist in the window's control map with the type it is cast to. A
			// missing entry or a wrong type throws while the window is being built.
			panel = (Panel)controls["Panel"];
			frmConnectDirectly = (Frame)controls["frmConnectDirectly"];
			lblConnectDirectlyServerAdress = (Label)controls["lblConnectDirectlyServerAdress"];
			lblConnectDirectly = (Label)controls["lblConnectDirectly"];
			txtConnectDirectlyServerAdress = (TextBox)controls["txtConnectDirectlyServerAdress"];
			txtConnectDirectlyServerPort = (TextBox)controls["txtConnectDirectlyServerPort"];
			lblConnectDirectlyServerPort = (Label)controls["lblConnectDirectlyServerPort"];
			btnConnectDirectly = (Button)controls["btnConnectDirectly"];
			frmInternetGameBrowser = (Frame)controls["frmInternetGameBrowser"];
			lblInternetGameBrowser = (Label)controls["lblInternetGameBrowser"];
			lstInternetGameBrowser = (ListBox)controls["lstInternetGameBrowser"];
			btnInternetGameBrowserConnect = (Button)controls["btnInternetGameBrowserConnect"];
			lblWinningConditions = (Label)controls["lblWinningConditions"];
			btnSort_GameName = (Button)controls["btnSort_GameName"];
			btnSort_ConnectedPlayers = (Button)controls["btnSort_ConnectedPlayers"];
			btnSortElimination = (Button)controls["btnSortElimination"];
			btnSort_Economic = (Button)controls["btnSort_Economic"];
			btnSort_Science = (Button)controls["btnSort_Science"];
			btnSort_HomeworldKing = (Button)controls["btnSort_HomeworldKing"];
			btnSort_Score = (Button)controls["btnSort_Score"];
			btnSort_GalaxyType = (Button)controls["btnSort_GalaxyType"];
			imgInternetBrowserListElement = (Image)controls["imgInternetBrowserListElement"];
			lblListElementGameName = (Label)controls["lblListElementGameName"];
			lblListElementConnectedPlayers = (Label)controls["lblListElementConnectedPlayers"];
			lblListElementGalaxyType = (Label)controls["lblListElementGalaxyType"];
			lblListElementWinningScore = (Label)controls["lblListElementWinningScore"];
			lblListElementWinningScience = (Label)controls["lblListElementWinningScience"];
			lblListElementWinningEconomic = (Label)controls["lblListElementWinningEconomic"];
			lblListElementWinningElimination = (Label)controls["lblListElementWinningElimination"];
			lblListElementWinningHomeworldKing = (Label)controls["lblListElementWinningHomeworldKing"];
			btnInternetGameBrowserUpdate = (Button)controls["btnInternetGameBrowserUpdate"];
			frmCreateServer = (Frame)controls["frmCreateServer"];
			btnStartInternetBrowser = (Button)controls["btnStartInternetBrowser"];
			lblCreateServer = (Label)controls["lblCreateServer"];
			btnClose = (Button)controls["btnClose"];
			lblHeadline = (Label)controls["lblHeadline"];
		}

		#endregion

		#region overwriten stuff
				
		/// <summary>
		/// Builds the window from the menu file given in fileMenu, then picks up its gadgets, hooks
		/// up the handlers and registers for the lobby and network client game events. ReadControls
		/// must come first, because everything after it uses the gadget fields.
		/// </summary>
		public GameBrowserWindow(GameUI.Gui gui, string fileMenu, Sheet languageSheet)
			: base(null, gui, fileMenu)
		{
			ReadControls();
			setupEvents();
			this.languageSheet = languageSheet;

			// Fills the direct-connect port box with a default value so that the player can leave
			// it as it is.
			txtConnectDirectlyServerPort.Text = (8889).ToString();
			imgInternetBrowserListElement.Remove();		// damit nur Elemente im Control sind die auch im InternetBrowser
																		// aufgelistet werden können, damit wird verhindert das Skirmish
																		// Buttons angezeigt werden.
			lstInternetGameBrowser.SetStateColors(new GameUI.Color(28, 32, 66, 255), new GameUI.Color(53, 91, 120, 255), new GameUI.Color(53, 91, 120, 255), new GameUI.Color(0, 0, 0, 255));

			// These handlers are registered once, for the lifetime of the window, rather than each
			// time it is shown.
			GameEventsManager.Instance.RegisterNoReset(GameEvents.lobbyBrowser_ConnectFailed, new GameEvent(lobbyBrowser_ConnectFailed));
			GameEventsManager.Instance.RegisterNoReset(GameEvents.lobbyBrowser_ConnectionLost, new GameEvent(lobbyBrowser_ConnectionLost));
			GameEventsManager.Instance.RegisterNoReset(GameEvents.lobbyBrowser_serverListUpdate, new GameEvent(lobbyBrowser_serverListUpdate));
			GameEventsManager.Instance.RegisterNoReset(GameEvents.networkClient_ConnectionFailed, new GameEvent(networkClient_ConnectFailed));
			GameEventsManager.Instance.RegisterNoReset(GameEvents.networkClient_ConnectionSucceded, new GameEvent(networkClient_ConnectSucceded));

			txtConnectDirectlyServerAdress.MaxCharacters = 37; // max ip adress length

			txtConnectDirectlyServerPort.MaxCharacters = 6; // max port length
		}

		#endregion
		#region menu functions
		private void openMultiPlayerGameWindow(bool startServerMode)
		{
			// Asks for a window switch through the event manager instead of opening the window
			// here.
			GameEventsManager.Instance.RaiseEvent(GameEvents.request_passDataToWindow, new OpenWindowData(WindowTypes.multiPlayerStartGame, startServerMode));
		}
		#endregion


		#region client functions
		private void networkClient_ConnectSucceded(GameEvents gameEvent, object data)
		{
			btnConnectDirectly.Enabled = true;
			// The list connect button comes back only if there is at least one row to connect to.
			btnInternetGameBrowserConnect.Enabled = lstInternetGameBrowser.Items.Count > 0;
		}

		private void networkClient_ConnectFailed(GameEvents gameEvent, object data)
		{
			// Shows the stored connect-failed text with a single OK button and no description,
			// then turns both connect buttons back on as on success.
			DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow(lang_ConnectFailed, null, DialogWindow.dialogButtons.ok, null);
			btnConnectDirectly.Enabled = true;
			btnInternetGameBrowserConnect.Enabled = lstInternetGameBrowser.Items.Count > 0; 
		}
		#endregion

		#region learconnecter
		/// <summary>
		/// Both a failed lobby connection and a lost one show the same cannot-connect dialog.
		/// </summary>
		private void lobbyBrowser_ConnectFailed(GameEvents gameEvent, object data)
		{
			showCannotConnectToLobbyDialog();
		}

		private void showCannotConnectToLobbyDialog()
		{
			// Unlike the client failure dialog, this one shows both a headline and a description
			// text.
			DialogWindow.getInstance(DialogWindow.instanceType.mainmenu).showDialogWindow(lang_CannotConnectToLobbyServer, lang_CannotConnectToLobbyServer_Description, DialogWindow.dialogButtons.ok, null);
		}

		private void lobbyBrowser_ConnectionLost(GameEvents gameEvent, object data)
		{
			showCannotConnectToLobbyDialog();
		}
		#endregion

		/// <summary>
		/// Gives this window's gadget address prefix as "GameBrowser" in place of the base window's
		/// value.
		/// </summary>
		public override string GadgetAdressPrefix
		{
			get { return "GameBrowser"; }
		}
	}
}
