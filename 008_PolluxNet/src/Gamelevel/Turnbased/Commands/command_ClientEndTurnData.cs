/*
 * Serializable end-of-turn game command whose only field, playerNo, is left at zero by the
 * constructor and must be assigned afterwards.
 */
using System;
using PolluxNet.Gamelevel.Commands;

namespace PolluxNet.Gamelevel.Turnbased.Commands
{
    [Serializable]
    public class command_ClientEndTurnData : GameCommand
    {
        public Int32 playerNo;
       


        public command_ClientEndTurnData()
        {
            this.gameCommandType = GameCommandTypes.ClientEndTurnData;
        }
    }
}
