/*
 * Declares a callback type that receives a list of ServerStatus entries.
 */
using System.Collections.Generic;
using PolluxNet.Gamelevel.Lobby.Commands;

namespace PolluxNet.Gamelevel.Lobby
{
    public delegate void serverListUpdate(List<ServerStatus> list);
}
