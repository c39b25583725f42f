/*
 * Serializable game command with no payload; only its constructor-set command type distinguishes
 * it.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public class command_RequestAuthHost : GameCommand
    {
        public command_RequestAuthHost()
        {
            this.gameCommandType = GameCommandTypes.RequestAuthHost;
        }
    }
}
