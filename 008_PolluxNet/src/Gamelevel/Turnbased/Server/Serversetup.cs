/*
 * An abstract, serializable base that holds a server's player limit and its per-slot closed flags,
 * both set once by the constructor.
 */
using System;
using System.Collections.Generic;

namespace PolluxNet.Gamelevel.Turnbased.Server
{
    [Serializable]
    public abstract class ServerSetup
    {
        #region fields

        public readonly int maxPlayers;
        public readonly List<bool> closedSlotsList;
        
        #endregion

        #region properties

      
        #endregion

        #region constructors
        
        public ServerSetup(int maxPlayers, List<bool> closedSlots)
        {
            this.maxPlayers = maxPlayers;
            // Stores the caller's own list, and readonly blocks reassignment but not edits.
            this.closedSlotsList = closedSlots;
        }
        #endregion
    }
}
