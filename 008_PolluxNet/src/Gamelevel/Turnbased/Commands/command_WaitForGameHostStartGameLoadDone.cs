/*
 * Serializable game command with no data, typed waitForGameHostStartGameLoadDone for receivers
 * switching on it.
 */
using System;

using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [Serializable]
    public class command_WaitForGameHostStartGameLoadDone : GameCommand
    {
        public command_WaitForGameHostStartGameLoadDone() : base()
        {
            this.gameCommandType = GameCommandTypes.waitForGameHostStartGameLoadDone;
        }
    }
}
