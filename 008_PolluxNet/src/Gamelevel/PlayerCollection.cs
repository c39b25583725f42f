/*
 * Keeps a fixed-size array of players and finds a player either by connection ID or by a 1-based
 * player number through a private two-key indexer.
 */
namespace PolluxNet.Gamelevel
{
    class PlayerCollection
    {
        enum getType
        {
            connectionID,
            playerNo
        };

        //index ist playerNo-1 (because of CurrentTurnCommand is index by 0)
        private Player[] players;


        /// <summary>
        /// The array length is playersAllowed and every entry starts null.
        /// </summary>
        public PlayerCollection(int playersAllowed)
        {
            this.players = new Player[playersAllowed];
        }

        /// <summary>
        /// For connectionID the array is scanned, skipping nulls, and the first player with a
        /// matching clientID is returned, else null. For playerNo the valid range is 1..Length:
        /// with 4 entries, id 4 gives players[3], while 0 or 5 gives null.
        /// </summary>
        private Player this[int id, getType type]
        {
            get
            {
                switch (type)
                {
                    case getType.connectionID:
                        foreach (Player p in this.players)
                        {
                            if (p == null)
                                continue;
                            if (p.clientID == id)
                            {
                                return p;
                            }
                        }
                        break;
                    case getType.playerNo:
                        if (id <= 0 || id > this.players.Length)
                        {
                            return null;
                        }
                        return this.players[id - 1];
                }
                return null;
                
            }
        }
    }
}
