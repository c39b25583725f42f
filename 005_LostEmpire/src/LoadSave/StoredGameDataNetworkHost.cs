using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave
{
    /// <summary>
    /// Snapshot the host sends to network clients at the end of a turn. Unlike StoredGameData it
    /// carries no universe, victory, mission or tutorial data, but it adds the fleets deleted this
    /// round and the battles fought this turn so the client can replay them.
    /// </summary>
    [Serializable()]
    public class StoredGameDataNetworkHost : GameDataIO
    {
        // Dito data for the client to initialize the game for him
        public LostEmpire.LoadSave.DataElements.Game_Info Game_Info;
        public LostEmpire.LoadSave.DataElements.News News;
        public LostEmpire.LoadSave.DataElements.Star_Info star_Info;
        public LostEmpire.LoadSave.DataElements.Trade_Info trade_Info;
        public LostEmpire.LoadSave.DataElements.Fleet_Info fleet_Info;
        public LostEmpire.LoadSave.DataElements.LeaderInfo leaderInfo;
        public LostEmpire.LoadSave.DataElements.PlayerInfo playerInfo;
        public LostEmpire.LoadSave.DataElements.GroundBattlesInfo GroundBattle_Info;
        public LostEmpire.LoadSave.DataElements.StoredContactMessages messageInfo;
        public List<int>  deletedFleets;
        public List<battleCalculator_BattleFinished_Data> battleData;

        /// <summary>
        /// Holds the same instances as the public fields. It must be rebuilt whenever those fields
        /// are replaced, or reads and restores would act on stale objects.
        /// </summary>
        private List<GameDataIO> gameDataFiles = new List<GameDataIO>();
        public StoredGameDataNetworkHost()
        {
            CreateObjects();
            AddDataObjectsToList();
        }
        private void CreateObjects()
        {
            Game_Info = new LostEmpire.LoadSave.DataElements.Game_Info();
            News = new LostEmpire.LoadSave.DataElements.News();
            star_Info = new LostEmpire.LoadSave.DataElements.Star_Info();
            trade_Info = new LostEmpire.LoadSave.DataElements.Trade_Info();
            fleet_Info = new LostEmpire.LoadSave.DataElements.Fleet_Info();
            leaderInfo = new LostEmpire.LoadSave.DataElements.LeaderInfo();
            playerInfo = new LostEmpire.LoadSave.DataElements.PlayerInfo();
            GroundBattle_Info = new LostEmpire.LoadSave.DataElements.GroundBattlesInfo();
            messageInfo = new LostEmpire.LoadSave.DataElements.StoredContactMessages();
        }

        /// <summary>
        /// The order of this list is the order in which parts are read and restored. Game_Info and
        /// playerInfo come before the star, fleet and battle parts.
        /// </summary>
        private void AddDataObjectsToList()
        {
            gameDataFiles.Clear();
            gameDataFiles.Add(Game_Info);
            gameDataFiles.Add(playerInfo);
            gameDataFiles.Add(News);
            gameDataFiles.Add(star_Info);
            gameDataFiles.Add(trade_Info);
            gameDataFiles.Add(fleet_Info);
            gameDataFiles.Add(leaderInfo);
            gameDataFiles.Add(GroundBattle_Info);
            gameDataFiles.Add(messageInfo);
        }
		/// <summary>
        /// Read data from Game and store them in this object
        /// </summary>
        public void readDataFromGame()
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.save_gamedataNetworkStart, null);
            // Copied into a new list so that later changes to the round's list do not alter what
            // is sent.
            deletedFleets = new List<int>(modInitiate.DeletedFleetsIDThisRound);
            
            // Fresh objects each time, so nothing from an earlier snapshot leaks into this one.
            // The list is then rebuilt to point at the new objects.
            CreateObjects();
            AddDataObjectsToList();
            foreach (GameDataIO gdio in gameDataFiles)
            {
                gdio.readDataFromGame();
            }
            // Copied the same way as deletedFleets. Only the battle inputs (seed, system, fleets)
            // are sent, and the client recalculates the battles itself.
            battleData = new List<battleCalculator_BattleFinished_Data>(modInitiate.battlesThisTurn);
            GameEventsManager.Instance.RaiseEvent(GameEvents.save_gamedataNetworkFinish, null);
        }
        /// <summary>
        /// Write Data to Game.
        /// NOT Implemented !!
        /// Just for abstraction and interface imlementation.
        /// </summary>
        public void writeDataToGame()
        {
            throw new Exception("Not implemented");
        }
        /// <summary>
        /// Restore Game Data (for Networkclient)
        /// </summary>
        public void restoreDataToGame()
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataNetworkStart, null);
            // Battles are replayed before the data parts are restored, so the fleets found by ID
            // are the client's pre-restore fleets.
            restoreBattles();
            foreach (GameDataIO gdio in gameDataFiles)
            {
                gdio.restoreDataToGame();
            }
            // Deleted fleets are removed last, after fleet data is restored. IDs the client no
            // longer knows are skipped.
            foreach (int fleetKey in deletedFleets)
            {
                if (modInitiate.Fleets.ContainsKey(fleetKey))
                {
                    GameLogic.Fleet.KillFleet(modInitiate.Fleets[fleetKey]);
                }
            }
            // After deserialization the fields hold new objects, so the list is re-pointed at
            // them.
            AddDataObjectsToList();
            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataNetworkFinish, null);
        }
        /// <summary>
        /// Rebuilds each battle from its stored seed with the client's own calculator, so both
        /// sides get the same result. A system index outside the Stars array, or an unknown
        /// defending fleet ID, is passed on as null; a battle with an unknown attacking fleet ID is
        /// skipped.
        /// </summary>
        private void restoreBattles()
        {
            foreach (battleCalculator_BattleFinished_Data data in battleData)
            {
                GameLogic.PlanetarySystem system = null;
                if (modInitiate.Stars.Length > data.systemIndex && data.systemIndex >= 0)
                {
                    system = modInitiate.Stars[data.systemIndex];
                }
                GameLogic.Fleet defendingFleet = null;
                if (modInitiate.Fleets.ContainsKey(data.defendingFleetID))
                {
                    defendingFleet = modInitiate.Fleets[data.defendingFleetID];
                }
                GameLogic.Fleet attackingFleet = null;
                if (modInitiate.Fleets.ContainsKey(data.attackingFleetID))
                {
                    attackingFleet = modInitiate.Fleets[data.attackingFleetID];
                }
                // A battle whose attacking fleet the client does not know (e.g. a fleet created
                // this turn) cannot be replayed: it is skipped and the restore goes on.
                if (attackingFleet == null)
                {
                    continue;
                }
                LostEmpire.Battleview.BattleRecorder battleData; LostEmpire.Battleview.GroundBattle groundBattleData;
                // The bombardment flag reads attackingFleet.Order, so this line needs an attacking
                // fleet found by ID.
                modInitiate.BattleCalculator.CalculateBattle(data.seed, system, defendingFleet, attackingFleet, attackingFleet.Order == GameLogic.FleetOrders.OrbitalBombardment, out battleData, out groundBattleData);
                if (battleData != null)
                    modInitiate.Battles.Add(battleData);
                if (groundBattleData != null)
                    modInitiate.GroundBattles.Add(groundBattleData);              
            }
        }
    }
}
