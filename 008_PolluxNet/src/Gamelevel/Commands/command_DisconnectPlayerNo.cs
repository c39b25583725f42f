/*
 * A serializable game command that carries one player number and tags itself as disconnectPlayer.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public class command_DisconnectPlayerNo : GameCommand
    {
        #region fields

        private int playerNo;

        #endregion

        #region properties

        public int PlayerNo
        {
            get { return this.playerNo; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// The player number is fixed here without a range check, and PlayerNo only reads it.
        /// </summary>
        public command_DisconnectPlayerNo(int playerNo)
        {
            this.playerNo = playerNo;
            this.gameCommandType = GameCommandTypes.disconnectPlayer;
        }


        #endregion

    }
}
