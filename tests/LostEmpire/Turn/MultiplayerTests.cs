using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Serialization;
using GameUI;
using LostEmpire;
using LostEmpire.GameLogic;
using LostEmpire.NewForms;
using LostEmpire.NewForms.GameBrowser;
using LostEmpire.NewForms.MainMenu;
using LostEmpire.NewForms.MultiplayerStartGame;
using Pollux.MDXEngine;
using PolluxLobbyServer;
using PolluxNet.Gamelevel.Lobby.Commands;
using Xunit;
using static Tests.LostEmpire.Turn.TurnTests;

namespace Tests.LostEmpire.Turn
{
    /// <summary>
    /// A network game on 127.0.0.1: the host and a client each in a process of its own (Peer.exe runs Host or
    /// Client below, from the folder the game's data is copied to), through the main menu's multiplayer windows,
    /// GameCreation's host and client starts and the starmap's network turn. With a turn the host registers its game
    /// with the lobby server (run here on 127.0.0.1, named in the sides' network settings) and the client joins it
    /// from the game browser's list; otherwise it connects directly. In the lobby both chat.
    /// </summary>
    public class MultiplayerTests
    {
        /// <summary>
        /// Both chat in the lobby and start the host's game; with a turn, both end it and play the one the host calculated.
        /// </summary>
        [Theory]
        [InlineData("start")]
        [InlineData("turn")]
        public void HostAndClientStartAGameAndEndATurnTogether(string play)
        {
            string port = FreePort(), lobbyPort = FreePort();
            LobbyServer lobby = new LobbyServer(4, ushort.Parse(lobbyPort));
            // The sides' documents folder, with the network settings that name the lobby.
            string home = Path.Combine(Path.GetTempPath(), "lostempire-mp-" + port);
            string settings = Path.Combine(home, "PolluxGamelabs", "LostEmpire-Immortals");
            Directory.CreateDirectory(settings);
            using (FileStream file = File.Create(Path.Combine(settings, "NetworkSettings.ini")))
                new XmlSerializer(typeof(NetworkSetting)).Serialize(file, new NetworkSetting { LobbyServerAdress = "127.0.0.1", LobbyServerPort = ushort.Parse(lobbyPort) });
            Process host = Run("Host", port, play, home), client = null;
            try
            {
                // Neither side outlives three minutes.
                using (new Timer(_ => { foreach (Process side in new[] { host, client }) try { side.Kill(); } catch (Exception) { } }, null, 180000, Timeout.Infinite))
                {
                    // The client comes once the host holds the lobby.
                    for (string line = ""; line != null && line != "lobby"; line = host.StandardOutput.ReadLine()) { }
                    client = Run("Client", port, play, home);
                    string[] clientSaw = Finish(client), hostSaw = Finish(host);

                    // The client's world is the host's: the same turn, empires and fleets, each in the map's picking tree (after
                    // the turn its scout has moved where the client sent it).
                    Assert.Equal(play == "turn" ? "turn 1" : "turn 0", clientSaw[0]);
                    Assert.Equal(hostSaw, clientSaw.Where(line => !line.StartsWith("moved ")));
                    Assert.Equal(2, hostSaw[1].Split(',').Length);
                    Assert.Equal(play == "turn", clientSaw.Any(line => line.StartsWith("moved ")));
                    // Each side's chat shows the client's line and the host's answer, each behind its sender's slot.
                    Assert.Equal(new[] { "chat 1: " + Hello, "chat 0: " + Answer }, hostSaw.Where(line => line.StartsWith("chat ")));
                }
            }
            finally
            {
                lobby.stop();
                Directory.Delete(home, true);
            }
        }

        const string Hello = "hello from the client", Answer = "welcome";

        static string FreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string port = ((IPEndPoint)free.LocalEndpoint).Port.ToString();
            free.Stop();
            return port;
        }

        static Process Run(string side, string port, string play, string home)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string peer = Path.Combine(folder, "Peer.exe");
            string arguments = "\"" + typeof(MultiplayerTests).Assembly.Location + "\" " + typeof(MultiplayerTests).FullName + " " + side + " " + port + " " + play;
            bool mono = Type.GetType("Mono.Runtime") != null;
            ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : peer, mono ? "\"" + peer + "\" " + arguments : arguments)
            {
                WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["USERPROFILE"] = home;
            return Process.Start(start);
        }

        /// <summary>What the side printed after its "done" line.</summary>
        static string[] Finish(Process side)
        {
            var output = side.StandardOutput.ReadToEndAsync();
            var errors = side.StandardError.ReadToEndAsync();
            // A side that has printed its world and then hangs in leaving (seen now and then under load: in Mono's
            // Environment.Exit, after Peer's Main is done) is ended.
            bool hung = !side.WaitForExit(60000);
            if (hung)
                side.Kill();
            side.WaitForExit();
            string text = output.Result;
            Assert.True((hung || side.ExitCode == 0) && text.Contains("done\n"), text + errors.Result);
            return text.Substring(text.IndexOf("done\n") + 5).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        #region the two sides, in Peer.exe

        /// <summary>
        /// The host opens a game on the port (what the game browser's "create" opens, then Open server; with a turn
        /// as an internet server, registered with the lobby), answers the client's chat, starts the game once the
        /// client is ready, ends the turn and stays until the client has left.
        /// </summary>
        public static int Host(string[] args)
        {
            MainMenuState menu = Start(args[1] == "turn");
            MultiplayerStartGameWindow window = Field<MultiplayerStartGameWindow>(menu, "multiPlayerWindow");
            GameEventsManager.Instance.RaiseEvent(GameEvents.request_passDataToWindow, new OpenWindowData(WindowTypes.multiPlayerStartGame, true));
            Field<TextBox>(window, "txtServerPort").Text = args[0];
            Field<TextBox>(window, "txtGameName").Text = "game on " + args[0];
            if (args[1] == "turn")
                Click(Field<Gadget>(window, "chkInternetServer"));
            Click(Field<Gadget>(window, "btnOpenServer"));
            Until(() => Field<object>(window, "showMode").ToString() == "gameHost");
            Console.WriteLine("lobby");
            ListBox chat = Field<ListBox>(window, "lstChat");
            Until(() => chat.Items.Count == 1);
            Say(window, Answer);
            Button start = Field<Button>(window, "btnStartNewGame");
            // Both in the lobby as players, the client ready.
            Until(() => start.Enabled && Field<List<PlayerStartupInfo>>(window, "playerList").Count(p => p.playerType == PlayerStartupInfo.PlayerType.Player) == 2);
            Click(start);
            Play(args[1] == "turn", null, chat);
            Player client = modInitiate.ActivePlayers.Values.First(p => p != modInitiate.CurrentPlayer);
            Until(() => client.Active == PlayerType.AI);
            return 0;
        }

        /// <summary>
        /// The client joins the host's game (with a turn: picks it from the game browser's internet list; otherwise
        /// connects directly to the port), chats, says it is ready, sends its scout off and ends the turn.
        /// </summary>
        public static int Client(string[] args)
        {
            MainMenuState menu = Start(args[1] == "turn");
            GameBrowserWindow browser = Field<GameBrowserWindow>(menu, "gameBrowser");
            browser.Visible = true;
            if (args[1] == "turn")
            {
                ListBox games = Field<ListBox>(browser, "lstInternetGameBrowser");
                Button connect = Field<Button>(browser, "btnInternetGameBrowserConnect");
                Gadget game = null;
                // The browser asked the lobby for its list as it opened; until the host's game is in it, the list is
                // updated every two seconds.
                DateTime update = DateTime.Now.AddSeconds(2);
                Until(() =>
                {
                    if ((game = games.Items.FirstOrDefault(g => ((ServerStatus)g.Data).Name == "game on " + args[0])) != null)
                        return connect.Enabled;
                    if (DateTime.Now > update)
                    {
                        Click(Field<Gadget>(browser, "btnInternetGameBrowserUpdate"));
                        update = DateTime.Now.AddSeconds(2);
                    }
                    return false;
                });
                Click(game);
                Click(connect);
            }
            else
            {
                Field<TextBox>(browser, "txtConnectDirectlyServerAdress").Text = "127.0.0.1";
                Field<TextBox>(browser, "txtConnectDirectlyServerPort").Text = args[0];
                Click(Field<Gadget>(browser, "btnConnectDirectly"));
            }
            MultiplayerStartGameWindow window = Field<MultiplayerStartGameWindow>(menu, "multiPlayerWindow");
            ListBox players = Field<ListBox>(window, "lstPlayers");
            Until(() => window.Visible && players.Items.Count > 1);
            Say(window, Hello);
            ListBox chat = Field<ListBox>(window, "lstChat");
            Until(() => chat.Items.Count == 2);
            Gadget ready = null;
            Until(() => (ready = players.Items[Field<int>(window, "localPlayerNo")].Children
                .FirstOrDefault(g => g.Name == "chkPlayerListElement_Ready" && g.Enabled)) != null);
            Click(ready);
            Play(args[1] == "turn", fleet =>
            {
                PlanetarySystem home = modInitiate.CurrentPlayer.Capital;
                fleet.SetWayPoint(modInitiate.Stars.Where(s => s != home).OrderBy(s => (s.Position - home.Position).Length()).First().Position, true, true);
            }, chat);
            GameData.networkManager.networkHandlerClient.disconnect();
            return 0;
        }

        /// <summary>
        /// The game handed to the starmap; with a turn, on the starmap the menu pushed: an order for a fleet, the end
        /// of the turn (what the turn button raises). Then the world printed and the lobby's chat.
        /// </summary>
        static void Play(bool turn, Action<Fleet> order, ListBox chat)
        {
            Framework framework = modBattleVars.framework;
            Until(() => turn ? framework.GameStateManager.GetCurrentState() is NewStarmap : HandedOver is NewStarmap);
            Fleet fleet = modInitiate.CurrentPlayer.OwnedFleets.Values.First();
            global::Microsoft.DirectX.Vector3 from = fleet.Position;
            if (turn)
            {
                if (order != null)
                    order(fleet);
                GameEventsManager.Instance.RaiseEvent(GameEvents.request_endTurn, null);
                Until(() => modInitiate.TurnNo == 1 && !Field<bool>(framework.GameStateManager.GetCurrentState(), "waitingForMultiPlayerChangeTurn"));
            }
            Console.WriteLine("done");
            Console.WriteLine("turn " + modInitiate.TurnNo);
            Console.WriteLine("empires " + string.Join(",", modInitiate.ActivePlayers.Values.Select(p => p.Index + ":" + p.Name)));
            foreach (Fleet f in modInitiate.Fleets.Values.OrderBy(f => f.Index))
                Console.WriteLine("fleet " + f.Index + " of " + f.ownerID + " at " + (int)f.Position.X + "," + (int)f.Position.Z + " x" + f.ShipCount + (Field<object>(f, "cell") != null ? " on the map" : ""));
            if (order != null && modInitiate.Fleets[fleet.Index].Position != from)
                Console.WriteLine("moved " + fleet.Index);
            foreach (Gadget line in chat.Items)
                Console.WriteLine("chat " + ((Label)line).Text);
        }

        /// <summary>A line typed into the lobby's chat box, sent as the box loses the focus to the chat list.</summary>
        static void Say(MultiplayerStartGameWindow window, string text)
        {
            TextBox box = Field<TextBox>(window, "txtChat");
            Click(box);
            box.Text = text;
            Click(Field<Gadget>(window, "lstChat"));
        }

        /// <summary>Frames of the game until the condition holds; a minute at most.</summary>
        static void Until(Func<bool> condition)
        {
            Framework framework = modBattleVars.framework;
            for (DateTime end = DateTime.Now.AddMinutes(1); !condition(); Thread.Sleep(10))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                System.Windows.Forms.Application.DoEvents();
                framework.Tick();
            }
        }

        #endregion
    }
}
