/*
 * Describes one game server: its player count, name, address, port and a custom byte payload. The
 * copy constructor duplicates the fields, but the customData array reference is shared, not
 * cloned.
 */
using System;

namespace PolluxNet.Gamelevel.Lobby.Commands
{
    [Serializable]
    public sealed class ServerStatus
    {
        public int ConnectedPlayers;
        public string Name;
        public string IP;
        public ushort Port;
        public byte[] customData;

        public ServerStatus()
        {
        }

        public ServerStatus(ServerStatus status)
        {
            ConnectedPlayers = status.ConnectedPlayers;
            IP = status.IP;
            Name = status.Name;
            Port = status.Port;
            customData = status.customData;
        }
    }
}
