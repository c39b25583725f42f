using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using PolluxNet.CommandLevel.Client;
using PolluxNet.Gamelevel;
using PolluxNet.Gamelevel.Commands;
using PolluxNet.Gamelevel.Turnbased;
using PolluxNet.Gamelevel.Turnbased.Commands;
using PolluxNet.Gamelevel.Turnbased.Server;

namespace Tests.PolluxNet
{
    /// <summary>Shared test helpers: addresses, ports, a game server and its players.</summary>
    static class Net
    {
        // the setting every test points its lobby and game addresses at
        public const string Host = "127.0.0.1";
        public const int Wait = 10000;
        public static readonly Version Version = new Version(1, 0);
        public const string Program = "LostEmpire";

        public static ushort FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Starts a game server as the game's host does and joins it with the given number of players, in order.</summary>
        public static NetworkHandlerServer StartGame(int slots, List<bool> closed, out ushort port, params Player[] players)
        {
            port = FreePort();
            NetworkHandlerServer server = new NetworkHandlerServer();
            server.startServer(new ServerStartupInfo("game", port, new Setup(slots, closed ?? new List<bool>(new bool[slots]))), false, Version, Program);
            foreach (Player player in players)
                player.Join(port);
            return server;
        }
    }

    [Serializable]
    class Setup : ServerSetup
    {
        public Setup(int maxPlayers, List<bool> closedSlots) : base(maxPlayers, closedSlots) { }
    }

    [Serializable]
    class PlayerInfo : command_updatePlayerInfo
    {
        public int colour;
        public PlayerInfo(string name, int playerNo, int colour) : base(name, playerNo) { this.colour = colour; }
    }

    [Serializable]
    class LoadDone : command_HostStartGameLoadDone
    {
        public int seed;
        public LoadDone(int seed) { this.seed = seed; }
    }

    [Serializable]
    class EndTurn : command_ClientEndTurnData
    {
        public string orders;
        public EndTurn(string orders) { this.orders = orders; }
    }

    [Serializable]
    class Calculations : command_GamehostCalculations
    {
        public int turn;
        public Calculations(int turn) { this.turn = turn; }
    }

    [Serializable]
    class Attached : command_GameChat
    {
        public object attachment;
        public Attached(object attachment) : base(-1, "attached") { this.attachment = attachment; }
    }

    /// <summary>A game client joined like the game's NetworkHandlerClient; it keeps what it is sent.</summary>
    class Player : NetworkHandler
    {
        public readonly GameClient client;
        public readonly ManualResetEvent opened = new ManualResetEvent(false);
        readonly List<GameCommand> inbox = new List<GameCommand>();
        public int No = -1;
        public const string GUID = gameGUID;

        public Player()
        {
            client = new GameClient(5000, gameGUID, received, () => { }, () => { }, () => opened.Set());
        }

        void received(global::PolluxNet.CommandLevel.Command.NetCommand command)
        {
            lock (inbox)
            {
                inbox.Add((GameCommand)command);
                Monitor.PulseAll(inbox);
            }
        }

        /// <summary>Connects and, like the game's lobby window, sends its player info once told its slot.</summary>
        public void Join(ushort port)
        {
            client.Connect(new ClientConnectInfo(Net.Host, port));
            No = Next<command_ConnectOK>().PlayerNo;
            client.sendCommand(new PlayerInfo("player" + No, No, No));
        }

        /// <summary>Closes the player's socket without a goodbye, as its game's process ending would.</summary>
        public void Drop()
        {
            object o = client;
            foreach (string field in new[] { "client", "client", "connection", "socket" })
                o = o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
            ((Socket)o).Close();
        }

        public void Send(GameCommand command)
        {
            client.sendCommand(command);
        }

        /// <summary>Takes the first command of type T (matching, if given) sent to this player; null after the wait.</summary>
        public T Next<T>(Predicate<T> match = null) where T : GameCommand
        {
            DateTime end = DateTime.Now.AddMilliseconds(Net.Wait);
            lock (inbox)
            {
                while (true)
                {
                    foreach (GameCommand command in inbox)
                        if (command is T && (match == null || match((T)command)))
                        {
                            inbox.Remove(command);
                            return (T)command;
                        }
                    TimeSpan left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(inbox, left))
                        return null;
                }
            }
        }
    }
}
