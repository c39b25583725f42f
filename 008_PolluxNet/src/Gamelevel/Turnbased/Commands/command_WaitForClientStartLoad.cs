/*
 * Serializable game command with no data, typed waitForClientStartLoad for receivers switching on
 * it.
 */
using System;

using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [Serializable]
    public class command_WaitForClientStartLoad : GameCommand
    {
        public command_WaitForClientStartLoad() : base()
        {
            this.gameCommandType = GameCommandTypes.waitForClientStartLoad;
        }
    }
}
