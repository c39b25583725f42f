/*
 * Serializable game command carrying a colour ID and a player number, typed requestColorChange so
 * receivers can switch on GameCommandType.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public class command_RequestColorChange : GameCommand
    {
        public int colorID;

        public int playerNo;

        public command_RequestColorChange(int colorID, int playerNo)
            : base()
        {
            this.gameCommandType = GameCommandTypes.requestColorChange;
            this.colorID = colorID;
            this.playerNo = playerNo;
        }
    }
}
