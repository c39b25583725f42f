/*
 * A serializable game command with no payload. Its constructor only sets gameCommandType to
 * assignGameHost, so receivers identify it by that tag.
 */
using System;

namespace PolluxNet.Gamelevel.Commands
{
   [Serializable]
    public class command_assignGameHost : GameCommand
    {
                #region fields

       #endregion

        #region properties

        #endregion

        #region constructors
        
        public command_assignGameHost()
            : base()
        {
           this.gameCommandType = GameCommandTypes.assignGameHost;
        }
        #endregion
    }
}
