/*
 * Tracks the player slots of a turn-based server. Each slot holds at most one human player or an
 * AI mark, and also the player's latest info update and turn data. Open, unused slots wait in a
 * queue. addPlayer takes the front slot and records clientID to slot number so that lookups and
 * removals can find it. A game host is kept: after every add or remove that leaves none, the
 * player in the last occupied slot becomes host. Turn data is gathered per slot, where the first
 * update of a turn is kept; getPlayerTurnUpdates returns and resets it, and
 * CheckWaitingForTurnUpdatesPlayers lists who has not yet sent. Most members lock on the instance,
 * and PlayerSlot also locks itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PolluxNet.Gamelevel.Turnbased.Server
{
    class ServerState
    {

        //list for getting the correct playerNo
        private List<PlayerSlot> playerSlots;

        //list of all free slots
        private Queue<PlayerSlot> freePlayerSlots;

        //connectionID => playerNo only players are added
        private Dictionary<uint, int> playerNos;

        /// <summary>
        /// Counts human players only; AICount separately counts AI slots, and RemovePlayer lowers
        /// each.
        /// </summary>
        private int playerCount;
        private int AICount;

        /// <summary>
        /// Null while no player is present; RemovePlayer clears it when the host leaves, and
        /// AssignGameHostIfNeeded refills it.
        /// </summary>
        private Player gameHost;

        ServerSetup setup;


        /// <summary>
        /// Slot numbers are 0-based, and closedSlotsList[i] true means slot i starts closed.
        /// Example: maxPlayers 4 with {false,true,false,false} queues slots 0, 2, 3, so the first
        /// joiner gets slot 0.
        /// </summary>
        public ServerState(ServerSetup setup)
        {
            playerSlots = new List<PlayerSlot>();
            freePlayerSlots = new Queue<PlayerSlot>();
            playerNos = new Dictionary<uint,int>();
            this.setup = setup;


            for(int i = 0; i < setup.maxPlayers;i++)
            {
                PlayerSlot slot = new PlayerSlot(i, !setup.closedSlotsList[i]);
                this.playerSlots.Add(slot);
                if (slot.Open)
                    this.freePlayerSlots.Enqueue(slot);
            }
        }

        public ServerSetup ServerSetup
        {
            get
            {
                lock (this)
                {
                    return this.setup;
                }
            }
        }


        public Player GameHost
        {
            get
            {
                lock (this)
                {
                    return this.gameHost;
                }
            }
            // No lock here; the only caller, AssignGameHostIfNeeded, runs inside the lock held by
            // addPlayer or RemovePlayer.
            private set
            {
                this.gameHost = value;
            }
        }

        ///<summary>Creates List that contains the newest player update data for each player. </summary>
        public List<Object> getAllClientInfoUpdates()
        {
            lock (this)
            {
                List<Object> playerInfos = new List<object>(); ;

                //array is always in correct order
                foreach (PlayerSlot player in this.playerSlots)
                {
                    // Empty slots add null, so index i of the result is slot i.
                    playerInfos.Add(player.LastPlayerUpdate);
                }
                return playerInfos;
            }
        }

        /// <summary>
        /// Not locked. Example with 4 slots: 3 returns the slot, while 4 or -1 returns null.
        /// </summary>
        public PlayerSlot getPlayerSlot(int playerNo)
        {
            if (playerNo >= 0 && playerNo < this.playerSlots.Count)
                return playerSlots[playerNo];
            return null;    //if wrong playerno is send
        }

        public int MaxPlayers
        {
            get
            {
                lock (this)
                {
                    return this.playerSlots.Count;
                }
            }
        }

        /// <summary>
        /// Returns -1 for a clientID that never joined or has already been removed.
        /// </summary>
        public int GetPlayerNo(Player player)
        {
            lock (this)
            {
                if (playerNos.ContainsKey(player.clientID))
                {
                    return this.playerNos[player.clientID];
                }
            }
            return -1;
        }

        /// <summary>
        /// Does nothing for a player without a slot number.
        /// </summary>
        public void RemovePlayer(Player player)
        {
            int playerNo = this.GetPlayerNo(player);
            if (playerNo >= 0)
                RemovePlayer(playerNo);
        }

        /// <summary>
        /// The number is not range-checked, so an out-of-range value makes the List indexer throw.
        /// </summary>
        public void RemovePlayer(int playerNo)
        {
            PlayerSlot slot;
            lock (this)
            {
                slot = this.playerSlots[playerNo];

                // An open slot was already freed; returning here keeps it from being queued twice
                // in freePlayerSlots.
                if (slot.Open)
                    return; //Client joined after client leaves, but results in getting same locking thread

                //if removed player was gameHost
                if (slot.Player == this.gameHost)
                {
                    this.gameHost = null;
                }
                if (slot.Player != null)
                {
                    this.playerCount--;
                    this.playerNos.Remove(slot.Player.clientID);
                }
                if (slot.AI)
                    this.AICount--;
                
                slot.clear();
                // Freed slots join the back of the queue. Example: queue 0,1,2,3, players take 0
                // and 1, then 0 leaves, giving queue 2,3,0, so the next joiner gets slot 2.
                this.freePlayerSlots.Enqueue(slot);

                AssignGameHostIfNeeded();
            }
        }

        /// <summary>
        /// The loop does not stop at the first match, so the last occupied slot wins: with players
        /// in slots 0 and 2, slot 2's player becomes host. AI slots have no Player and are never
        /// chosen.
        /// </summary>
        private void AssignGameHostIfNeeded()
        {
            if (this.gameHost != null)
                return;

            foreach (PlayerSlot slot in this.playerSlots)
            {
                if (slot.Player != null)
                {
                    this.GameHost = slot.Player;
                }
            }
        }

        public int addPlayer(Player player)
        {
            lock (this)
            {
                if (this.playerCount >= MaxPlayers)
                    return -1;
                if (this.freePlayerSlots.Count == 0)
                    return -1;
                PlayerSlot freePlayerSlot = this.freePlayerSlots.Dequeue();
                int playerNo = freePlayerSlot.setPlayer(player);

                // A clientID already in the map makes Dictionary.Add throw an ArgumentException.
                this.playerNos.Add(player.clientID, playerNo);
                this.playerCount++;
                AssignGameHostIfNeeded();

                return playerNo;
            }
        }

        /// <summary>
        /// The loop rotates the queue, dropping the slot with this number and re-enqueueing the
        /// others. The slot is found before the shrinking Count can end the loop, so a queued slot
        /// is always removed.
        /// </summary>
        public void AddAI(int playerNo)
        {
            lock (this)
            {
                PlayerSlot slot;
                //search for correct free
                for (int i = 0; i < freePlayerSlots.Count;i++)
                {
                    slot = freePlayerSlots.Dequeue();
                    if(slot.PlayerNo!=playerNo)
                        freePlayerSlots.Enqueue(slot);
                }
                slot = playerSlots[playerNo];
                //set ai 
                if (slot.Open)
                {
                    slot.AI = true;
                }
                this.AICount++;
            }
        }

        public int PlayerAmount
        {
            get
            {
                lock (this)
                {
                    return playerCount;
                }
            }
        }

        public int AIAmount
        {
            get
            {
                lock (this)
                {
                    return AICount;
                }
            }
        }

        /// <summary>
        /// The host is compared by reference; with no host, this matches getBroadcastList.
        /// </summary>
        public List<Player> getBroadcastListWithoutGameHost()
        {
            List<Player> broadcastList = new List<Player>();
            lock (this)
            {
                foreach (PlayerSlot playerSlot in playerSlots)
                {
                    if (playerSlot.Player != null && playerSlot.Player != this.gameHost)
                    {
                        broadcastList.Add(playerSlot.Player);
                    }
                }
            }
            return broadcastList;
        }

        public List<Player> getBroadcastList()
        {
            List<Player> broadcastList = new List<Player>();
            lock (this)
            {
                foreach (PlayerSlot playerSlot in playerSlots)
                {
                    if (playerSlot.Player != null)
                    {
                        broadcastList.Add(playerSlot.Player);
                    }
                }
            }
            return broadcastList;
        }
        
        /// <summary>
        /// The first update a slot gets in a turn is kept, and later ones are ignored until
        /// getPlayerTurnUpdates resets it.
        /// </summary>
        public void setTurnUpdate(int playerNo, object turnUpdate)
        {
            lock (this)
            {
                if (this.playerSlots[playerNo].LastPlayerTurnData != null)
                    return; //update was send before continue
                this.playerSlots[playerNo].LastPlayerTurnData = turnUpdate;
            }
        }

        /// <summary>
        /// Not locked. Occupied slots add their turn data in slot order, null if not yet sent, and
        /// every slot, occupied or not, is reset for the next turn.
        /// </summary>
        public List<Object> getPlayerTurnUpdates()
        {
            List<Object> turnUpdates = new List<object>();
            //array der reihe nach durch
            foreach (PlayerSlot player in this.playerSlots)
            {
                if (player.Player != null)
                {
                    turnUpdates.Add(player.LastPlayerTurnData);
                }
                player.LastPlayerTurnData = null;
            }
            return turnUpdates;
        }

        /// <summary>
        /// Example: players in slots 0 and 2, where only slot 0 has sent turn data, returns the
        /// player in slot 2; empty slots are never listed.
        /// </summary>
        public List<Player> CheckWaitingForTurnUpdatesPlayers()
        {
            List<Player> waintingForUpdatesPlayers = new List<Player>();
            foreach (PlayerSlot slot in this.playerSlots)
            {
                if (slot.LastPlayerTurnData == null)
                {
                    if(slot.Player != null)
                        waintingForUpdatesPlayers.Add(slot.Player);
                }
            }
            return waintingForUpdatesPlayers;
        }
    }

    /// <summary>
    /// One seat in the server, with its own lock guarding player, flags and the last info and turn
    /// data.
    /// </summary>
    class PlayerSlot
    {
        private int playerNo;
        private Player player;
        private bool open;
        private bool isAI;
        private bool ready;

        private Object lastPlayerUpdate;
        private Object lastPlayerTurnData;
            
        public PlayerSlot(int playerNo, bool open)
        {
            // clear() sets open to true, so the open argument is assigned after it to let a slot
            // start closed.
            this.clear();
            this.playerNo = playerNo;
            this.open = open;
        }

        /// <summary>
        /// Returns the slot to an empty, open state; RemovePlayer calls it before putting the slot
        /// back in the free queue.
        /// </summary>
        public void clear()
        {
            lock (this)
            {
                this.player = null;
                this.open = true;
                this.isAI = false;
                this.ready = false;
                this.lastPlayerUpdate = null;
                this.lastPlayerTurnData = null;
            }
        }

        public int PlayerNo
        {
            get
            {
                lock (this)
                {
                    return this.playerNo;
                }
            }
        }

        /// <summary>
        /// Returns -1 without change when the slot is closed, else closes it and returns its
        /// 0-based number.
        /// </summary>
        public int setPlayer(Player player)
        {
            lock (this)
            {
                if (!this.open)
                    return -1;
                this.open = false;
                this.player = player;
                return this.playerNo;
            }
        }

        public Player Player
        {
            get
            {
                lock (this)
                {
                    return this.player;
                }
            }
        }

        public Object LastPlayerUpdate
        {
            get
            {
                lock (this)
                {
                    return this.lastPlayerUpdate;
                }
            }
            set
            {
                lock (this)
                {
                    this.lastPlayerUpdate = value;
                }
            }
        }

        public Object LastPlayerTurnData
        {
            get
            {
                lock (this)
                {
                    return this.lastPlayerTurnData;
                }
            }
            set
            {
                lock (this)
                {
                    this.lastPlayerTurnData = value;
                }
            }
        }
        public bool Ready
        {
            get
            {
                lock (this)
                {
                    return this.ready;
                }
            }
            set
            {
                lock (this)
                {
                    this.ready = value;
                }
            }
        }

        public bool Open
        {
            get
            {
                lock (this)
                {
                    return this.open;
                }
            }
        }

        public bool AI
        {
            get
            {
                lock (this)
                {
                    return this.isAI;
                }
            }
            // Any assignment, even false, closes the slot and marks it as AI.
            set
            {
                lock (this)
                {
                    this.open = false;
                    this.isAI = true;
                }
            }
        }
    }

}
