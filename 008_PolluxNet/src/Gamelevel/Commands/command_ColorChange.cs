using System;
using System.Collections.Generic;

namespace PolluxNet.Gamelevel.Commands
{
    /// <summary>
    /// The whole colour list is sent each time; e.g. [2, 0] gives player 0 colour 2 and player 1
    /// colour 0.
    /// </summary>
    [Serializable]
    public class command_ColorChange : GameCommand
    {
       

        //a list of colorids which are taken at the moment
        //the first player with index 0 has its color with the id playerColorIDs[0], the second player has the id playerColorIDs[1]
        //and so on...
        public List<int> playerColorIDs; 


        public command_ColorChange(List<int> playerColorIDs)
        {
           
            this.playerColorIDs = playerColorIDs;
            this.gameCommandType = GameCommandTypes.colorChange;
        }
    }
}
