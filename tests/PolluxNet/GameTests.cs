/*
 * Tests the turn-based game server (NetworkHandlerServer) from the players' side: refused
 * connects, slot numbers and slot reuse, the host assignment, lobby chat and colours, starting a
 * game, gathering turns, and listing the game on a lobby server. Most tests call Net.StartGame
 * with a player count, an optional list of slot flags and the Player objects that should join.
 * Each test then reads the commands each player receives through Player.Next, optionally with a
 * filter, and disconnects the server in finally. Refusal connects a bare NetConnecterClient to
 * read the ConnectAnswer that a rejected software id gets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using PolluxLobbyServer;
using PolluxNet.CommandLevel;
using PolluxNet.CommandLevel.Client;
using PolluxNet.CommandLevel.Command;
using PolluxNet.Gamelevel.Commands;
using PolluxNet.Gamelevel.Lobby;
using PolluxNet.Gamelevel.Lobby.Commands;
using PolluxNet.Gamelevel.Turnbased.Commands;
using PolluxNet.Gamelevel.Turnbased.Server;
using Xunit;

namespace Tests.PolluxNet
{
    public class GameTests
    {
        /// <summary>
        /// Returns the answer from connectionFailed, or null when the connection opens instead or
        /// nothing arrives within Net.Wait.
        /// </summary>
        static ConnectAnswer? Refusal(SoftwareID id, ushort port)
        {
            ConnectAnswer? answer = null;
            ManualResetEvent done = new ManualResetEvent(false);
            NetConnecterClient client = new NetConnecterClient(id);
            client.connectionFailed += a => { answer = a; done.Set(); };
            client.connectionOpen += () => done.Set();
            client.connectionLost += () => { };
            client.commandReceived += c => { };
            client.Connect(new ClientConnectInfo(Net.Host, port));
            // The WaitOne result is ignored: a timeout gives null, the same as an opened
            // connection, and the caller's Assert.Equal then fails.
            done.WaitOne(Net.Wait);
            return answer;
        }

        [Fact]
        public void HostedServerAcceptsClientAndRefusesWrongVersionAndServerType()
        {
            ushort port;
            Player host = new Player();
            NetworkHandlerServer server = Net.StartGame(2, null, out port, host);
            try
            {
                Assert.True(host.opened.WaitOne(Net.Wait));
                Assert.Equal(0, host.No);
                // The same GUID with version 3 gives wrongVersion, and another name with version 4
                // gives wrongServerType, so the name and the version are both checked.
                Assert.Equal(ConnectAnswer.wrongVersion, Refusal(new SoftwareID(Player.GUID, 3), port));
                Assert.Equal(ConnectAnswer.wrongServerType, Refusal(new SoftwareID("OtherGame", 4), port));
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void JoinerFindingNoOpenSlotIsToldToCloseNotMadeHost()
        {
            ushort port;
            Player host = new Player(), late = new Player();
            // The flags are {false, true} and only the host has joined; the late client is still
            // told to close, not given slot 1 and not made host.
            NetworkHandlerServer server = Net.StartGame(2, new List<bool> { false, true }, out port, host);
            try
            {
                // Connecting through late.client lets the test read what the server sends back,
                // rather than expecting a player number.
                late.client.Connect(new ClientConnectInfo(Net.Host, port));
                Assert.Equal(GameCommandTypes.gameConnectionClose, late.Next<command_GameConnectionClose>().GameCommandType);
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void JoinerPastTheLastSlotIsRefusedUntilAPlayerLeaves()
        {
            ushort port;
            Player host = new Player(), other = new Player(), late = new Player();
            NetworkHandlerServer server = Net.StartGame(2, null, out port, host, other);
            try
            {
                // Both slots are held, so a client whose GUID and version match gets serverfull.
                Assert.Equal(ConnectAnswer.serverfull, Refusal(new SoftwareID(Player.GUID, 4), port));
                other.Drop();
                // The host hears that slot 1 is free, and the late player then joins into that
                // same number.
                Assert.Equal(1, host.Next<command_DisconnectPlayerNo>().PlayerNo);
                late.Join(port);
                Assert.Equal(1, late.No);
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void SlotOpenedByTheHostIsNotFreedAgainWhenItsFormerPlayerLeaves()
        {
            ushort port;
            Player host = new Player(), kicked = new Player(), next = new Player(), late = new Player();
            NetworkHandlerServer server = Net.StartGame(3, new List<bool> { false, false, true }, out port, host, kicked);
            try
            {
                // The host reopens slot 1 while kicked still holds it, and next joins into slot 1.
                PlayerInfo open = new PlayerInfo("", 1, 1);
                open.open = true;
                host.Send(open);
                Assert.NotNull(host.Next<PlayerInfo>(i => i.open));
                next.Join(port);
                Assert.Equal(1, next.No);
                // When kicked leaves, slot 1 now belongs to next and is not freed again; slot 2
                // was flagged true, so late finds no open slot and is told to close.
                kicked.Drop();
                Assert.NotNull(host.Next<command_DisconnectPlayerNo>());
                late.client.Connect(new ClientConnectInfo(Net.Host, port));
                Assert.NotNull(late.Next<command_GameConnectionClose>());
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void StartingAServerAgainLeavesTheRunningGameAsItWas()
        {
            ushort port;
            Player host = new Player();
            NetworkHandlerServer server = Net.StartGame(2, null, out port, host);
            try
            {
                // Once the host has asked to start the game and the server has echoed the request,
                // the game counts as running.
                Assert.NotNull(host.Next<command_assignGameHost>());
                host.Send(new command_RequestStartGame());
                Assert.NotNull(host.Next<command_RequestStartGame>());
                // Tries to start a server again on a new port, and returns false when startServer
                // throws.
                Func<bool> again = () =>
                {
                    try { server.startServer(new ServerStartupInfo("again", Net.FreePort(), new Setup(2, new List<bool> { false, false })), true, Net.Version, Net.Program); }
                    catch (Exception) { return false; }
                    return true;
                };
                Assert.False(again());
                // the game is still not dedicated: with its host gone it stops, and a server can start again
                host.Drop();
                bool started = false;
                // Polls every 100 ms until Net.Wait has passed, because the game stopping after
                // the host leaves is not awaited here.
                for (DateTime end = DateTime.Now.AddMilliseconds(Net.Wait); !started && DateTime.Now < end; Thread.Sleep(100))
                    started = again();
                Assert.True(started, "the game went on without its host");
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void LobbyPlayersTakeSlotsAndShareHostChatInfoAndColours()
        {
            ushort port;
            Player[] players = { new Player(), new Player(), new Player() };
            NetworkHandlerServer server = Net.StartGame(3, null, out port, players);
            try
            {
                // Players get slot numbers in the order they were passed to StartGame.
                Assert.Equal(new[] { 0, 1, 2 }, Array.ConvertAll(players, p => p.No));
                Assert.NotNull(players[0].Next<command_assignGameHost>());

                players[1].Send(new command_GameChat(-1, "hello"));
                players[2].Send(new command_RequestColorChange(5, 0));
                // Player 2's colour request reaches the host with playerNo 2 filled in.
                Assert.Equal(2, players[0].Next<command_RequestColorChange>(c => c.colorID == 5).playerNo);
                // The list is indexed by player number: player 0 gets colour 1, player 1 gets 3
                // and player 2 gets 5.
                players[0].Send(new command_ColorChange(new List<int> { 1, 3, 5 }));

                foreach (Player player in players)
                {
                    for (int no = 0; no < players.Length; no++)
                        Assert.NotNull(player.Next<PlayerInfo>(i => i.playerNo == no && i.colour == no));
                    // The chat was sent with -1 and arrives with fromPlayer 1, the sender's slot.
                    Assert.Equal(1, player.Next<command_GameChat>(c => c.text == "hello").fromPlayer);
                    // The host sent the ColorChange, so only the other players are checked for it.
                    if (player != players[0])
                        Assert.Equal(5, player.Next<command_ColorChange>().playerColorIDs[2]);
                }
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void CommandHoldingAnObjectOfATypeNoCommandDeclaresIsRefused()
        {
            ushort port;
            Player host = new Player(), client = new Player();
            NetworkHandlerServer server = Net.StartGame(2, null, out port, host, client);
            try
            {
                // Attached holds an ArrayList, a type that no command declares; the chat sent
                // after it still reaches the host, so the refused command did not cut off the
                // client.
                client.Send(new Attached(new System.Collections.ArrayList { "x" }));
                client.Send(new command_GameChat(-1, "after"));
                Assert.Equal("after", host.Next<command_GameChat>().text);
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void HostStartsGameAndEveryClientIsToldOfLoadDone()
        {
            ushort port;
            Player host = new Player(), client1 = new Player(), client2 = new Player();
            NetworkHandlerServer server = Net.StartGame(3, null, out port, host, client1, client2);
            try
            {
                Assert.NotNull(host.Next<command_assignGameHost>());
                host.Send(new command_RequestStartGame());
                Assert.NotNull(host.Next<command_RequestStartGame>());
                // After LoadDone, each client gets the wait command first and then LoadDone with
                // the same seed, 42.
                host.Send(new LoadDone(42));
                foreach (Player client in new[] { client1, client2 })
                {
                    Assert.NotNull(client.Next<command_WaitForGameHostStartGameLoadDone>());
                    Assert.Equal(42, client.Next<LoadDone>().seed);
                }
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void TurnCompletesForAllAndWhenAClientLeaves()
        {
            ushort port;
            Player host = new Player(), client1 = new Player(), client2 = new Player();
            NetworkHandlerServer server = Net.StartGame(3, null, out port, host, client1, client2);
            try
            {
                Assert.NotNull(host.Next<command_assignGameHost>());
                host.Send(new EndTurn("h"));
                client1.Send(new EndTurn("a"));
                client2.Send(new EndTurn("b"));
                command_ToGamehostDoCalculations turn = host.Next<command_ToGamehostDoCalculations>();
                // Only the clients' orders are listed, tagged 1 and 2; the host's own EndTurn is
                // not among them.
                Assert.Equal(new[] { "1:a", "2:b" }, turn.AllClientTurnCommands.ConvertAll(c => c.playerNo + ":" + ((EndTurn)c).orders));
                host.Send(new Calculations(1));
                Assert.Equal(1, client1.Next<Calculations>().turn);
                Assert.Equal(1, client2.Next<Calculations>().turn);

                host.Send(new EndTurn("h"));
                client1.Send(new EndTurn("c"));
                // client2 leaves without ending its turn; after the DisconnectPlayerNo for slot 2,
                // the turn completes with client1's order alone.
                client2.client.Disconnect();
                Assert.Equal(2, host.Next<command_DisconnectPlayerNo>().PlayerNo);
                turn = host.Next<command_ToGamehostDoCalculations>();
                Assert.Equal("c", ((EndTurn)Assert.Single(turn.AllClientTurnCommands)).orders);
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void TurnCompletesWhenAPlayersGameEndsWithoutGoodbye()
        {
            ushort port;
            Player host = new Player(), client1 = new Player();
            NetworkHandlerServer server = Net.StartGame(2, null, out port, host, client1);
            try
            {
                Assert.NotNull(host.Next<command_assignGameHost>());
                host.Send(new EndTurn("h"));
                // The host has ended its turn and the only client drops, so the turn completes
                // with an empty list of client orders.
                client1.Drop();
                Assert.Equal(1, host.Next<command_DisconnectPlayerNo>().PlayerNo);
                Assert.Empty(host.Next<command_ToGamehostDoCalculations>().AllClientTurnCommands);
            }
            finally { server.disconnect(); }
        }

        [Fact]
        public void LobbyBrowserListsARegisteredGame()
        {
            ushort lobbyPort = Net.FreePort(), port = Net.FreePort();
            LobbyServer lobby = new LobbyServer(10, lobbyPort);
            NetworkHandlerServer server = new NetworkHandlerServer();
            // The two extra ServerStartupInfo arguments give the lobby's host and port for the
            // game to register with.
            server.startServer(new ServerStartupInfo("game 5", port, new Setup(2, new List<bool> { false, false }), Net.Host, lobbyPort), true, Net.Version, Net.Program);
            try
            {
                LobbyBrowser browser = new LobbyBrowser(Net.Version, Net.Program);
                List<ServerStatus> list = null;
                AutoResetEvent updated = new AutoResetEvent(false);
                browser.serverListUpdate += l => { list = l; updated.Set(); };
                DateTime end = DateTime.Now.AddMilliseconds(Net.Wait);
                // The browser reconnects every 100 ms until the list holds a game or Net.Wait
                // passes, since the registration may arrive after the first query.
                do
                {
                    Thread.Sleep(100);
                    browser.connectStartBrowser(Net.Host, lobbyPort);
                    Assert.True(updated.WaitOne(Net.Wait));
                } while (list.Count == 0 && DateTime.Now < end);

                ServerStatus game = Assert.Single(list);
                Assert.Equal("game 5", game.Name);
                Assert.Equal(Net.Host, game.IP);
                Assert.Equal(port, game.Port);
                // customData holds the game's Setup in BinaryFormatter form, and it is read back
                // here to check maxPlayers.
                Assert.Equal(2, ((Setup)new BinaryFormatter().Deserialize(new MemoryStream(game.customData))).maxPlayers);

                // Joining at the listed port gives slot 0, since no one else has joined this game.
                Player player = new Player();
                player.Join(game.Port);
                Assert.Equal(0, player.No);
            }
            finally { server.disconnect(); lobby.stop(); }
        }
    }
}
