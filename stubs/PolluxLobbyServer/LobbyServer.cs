// Stands in for Pollux's lobby (master) server (the game names it mainlobby / masterserver, port 3700), which is
// not in the repository. It speaks PolluxNet's lobby protocol over PolluxNet's GameServer: a game server registers
// with command_CreateServer (LobbyClient) and answers command_serverSendUpdate with command_ServerUpdate; a
// LobbyBrowser asks with command_RequestListUpdate and gets the games of its program and version back.
using System.Collections.Generic;
using PolluxNet.CommandLevel.Command;
using PolluxNet.Gamelevel;
using PolluxNet.Gamelevel.Lobby;
using PolluxNet.Gamelevel.Lobby.Commands;

namespace PolluxLobbyServer
{
    public class LobbyServer
    {
        GameServer server;

        // clientID of a registered game server => its registration
        Dictionary<uint, command_CreateServer> games = new Dictionary<uint, command_CreateServer>();

        public LobbyServer(int maxConnections, ushort port)
        {
            server = new GameServer(maxConnections, port, new GameServer.PlayerStatus(clientConnected), new GameServer.PlayerStatus(clientDisconnected),
                new GameServer.CommandReceived(commandReceived), LobbyGUID.PolluxLobbyGUID);
        }

        public void stop()
        {
            server.disconnect();
        }

        void clientConnected(Player player)
        {
        }

        void clientDisconnected(Player player)
        {
            lock (games)
                games.Remove(player.clientID);
        }

        void commandReceived(NetCommand command, Player player)
        {
            LobbyCommand lobbyCommand = command as LobbyCommand;
            if (lobbyCommand == null)
                return;

            switch (lobbyCommand.LobbyCommandType)
            {
                case LobbyCommandTypes.createServer:
                    command_CreateServer create = (command_CreateServer)lobbyCommand;
                    // the game server does not know its own address: the lobby lists the one it connected from
                    create.serverStatus.IP = server.getPlayerIP(player);
                    lock (games)
                        games[player.clientID] = create;
                    break;
                case LobbyCommandTypes.serverUpdate:
                    lock (games)
                        if (games.ContainsKey(player.clientID))
                            games[player.clientID].serverStatus.ConnectedPlayers = ((command_ServerUpdate)lobbyCommand).connectedClients;
                    break;
                case LobbyCommandTypes.requestListUpdate:
                    command_RequestListUpdate request = (command_RequestListUpdate)lobbyCommand;
                    List<ServerStatus> list = new List<ServerStatus>();
                    lock (games)
                        foreach (KeyValuePair<uint, command_CreateServer> game in games)
                        {
                            if (game.Value.name != request.name || !object.Equals(game.Value.objVersion, request.objVersion))
                                continue;
                            list.Add(new ServerStatus(game.Value.serverStatus));
                            // ask for the player count again, for the next list
                            server.sendCommand(new command_serverSendUpdate(), new Player(game.Key));
                        }
                    server.sendCommand(new command_ServerListUpdate(list), player);
                    break;
                case LobbyCommandTypes.lobbyClose:
                    lock (games)
                        games.Remove(player.clientID);
                    server.closeClient(player);
                    break;
            }
        }
    }
}
