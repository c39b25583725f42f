/*
 * Abstract serializable game command with no payload; concrete subclasses inherit the type tag set
 * by this constructor.
 */
using System;
using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [Serializable]
    public abstract class command_HostStartGameLoadDone : GameCommand
    {
        public command_HostStartGameLoadDone()
        {
            this.gameCommandType = GameCommandTypes.hostStartGameLoadDone;
        }
    }
}
