/*
 * A serializable game command with no payload. Its constructor only sets the gameConnectionClose
 * tag, so that tag alone carries its meaning.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
    [Serializable]
    public class command_GameConnectionClose : GameCommand
    {
        #region fields

        #endregion

        #region properties

        #endregion

        #region constructors
        
        public command_GameConnectionClose()
            : base()
        {
            this.gameCommandType = GameCommandTypes.gameConnectionClose;
        }
        #endregion
    }
}
