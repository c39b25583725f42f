/*
 * Abstract serializable game command carrying a player's name and number, so only subclasses can
 * be created and sent.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public abstract class command_updatePlayerInfo : GameCommand
    {
        public string name;
        public Int32 playerNo;
        /// <summary>
        /// AI and open are not set by the constructor and stay false unless assigned afterwards.
        /// </summary>
        public Boolean AI;
        public Boolean open;
        public command_updatePlayerInfo(string name, Int32 playerNo)
        {
            this.name = name;
            this.playerNo = playerNo;
            this.gameCommandType = GameCommandTypes.updatePlayerInfo;
        }
    }

}
