/*
 * Gathers a full save game as one serializable object made of fourteen data elements, each
 * implementing GameDataIO. Saving calls readDataFromGame, which creates every element anew and
 * lets each copy its part of the running game. Loading calls writeDataToGame, which hands each
 * element's stored data back to the game. Both walk the same list in a fixed order and raise start
 * and finish events around it. The explicit GameDataIO members throw, so calls made through the
 * interface fail, while calls on the class type reach the public methods.
 */
using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave
{
    [Serializable()]
    public class StoredGameData : GameDataIO
    {
        public LostEmpire.LoadSave.DataElements.Game_Info Game_Info;
        public LostEmpire.LoadSave.DataElements.UniverseData Universe;
        public LostEmpire.LoadSave.DataElements.Current_Info Current_Info;
        public LostEmpire.LoadSave.DataElements.News News;
        public LostEmpire.LoadSave.DataElements.Star_Info star_Info;
        public LostEmpire.LoadSave.DataElements.Trade_Info trade_Info;
        public LostEmpire.LoadSave.DataElements.Fleet_Info fleet_Info;
        public LostEmpire.LoadSave.DataElements.LeaderInfo leaderInfo;
        public LostEmpire.LoadSave.DataElements.PlayerInfo playerInfo;
        public LostEmpire.LoadSave.DataElements.VictoryInfo Victory_Info;
        public LostEmpire.LoadSave.DataElements.MissionManagerInfo MissionManager_Info;
        public LostEmpire.LoadSave.DataElements.TutorialManagerInfo TutorialManager_Info;
        public LostEmpire.LoadSave.DataElements.GroundBattlesInfo GroundBattle_Info;
        public LostEmpire.LoadSave.DataElements.StoredContactMessages messageInfo;
       
        /// <summary>
        /// The order of this list is the order in which elements are read and written; the
        /// constructor fills it, so it is never empty.
        /// </summary>
        private List<GameDataIO> gameDataFiles = new List<GameDataIO>();
        /// <summary>
        /// The fields must be created before the list is built, because the list holds references
        /// to the objects currently in those fields.
        /// </summary>
        public StoredGameData()
        {
            CreateObjects();
            AddDataObjectsToList();
        }
        private void CreateObjects()
        {
            Game_Info = new LostEmpire.LoadSave.DataElements.Game_Info();
            Universe = new LostEmpire.LoadSave.DataElements.UniverseData();
            News = new LostEmpire.LoadSave.DataElements.News();
            star_Info = new LostEmpire.LoadSave.DataElements.Star_Info();
            trade_Info = new LostEmpire.LoadSave.DataElements.Trade_Info();
            fleet_Info = new LostEmpire.LoadSave.DataElements.Fleet_Info();
            playerInfo = new LostEmpire.LoadSave.DataElements.PlayerInfo();
            leaderInfo = new LostEmpire.LoadSave.DataElements.LeaderInfo();
            Current_Info = new LostEmpire.LoadSave.DataElements.Current_Info();
            Victory_Info = new LostEmpire.LoadSave.DataElements.VictoryInfo();
            MissionManager_Info = new LostEmpire.LoadSave.DataElements.MissionManagerInfo();
            TutorialManager_Info = new LostEmpire.LoadSave.DataElements.TutorialManagerInfo();
            GroundBattle_Info = new LostEmpire.LoadSave.DataElements.GroundBattlesInfo();
            messageInfo = new LostEmpire.LoadSave.DataElements.StoredContactMessages();
        }
        private void AddDataObjectsToList()
        {
            gameDataFiles.Clear();
            // playerInfo comes second, so its data is read and written back before Universe and
            // the later elements.
            gameDataFiles.Add(Game_Info);
            gameDataFiles.Add(playerInfo);
            gameDataFiles.Add(Universe);
            gameDataFiles.Add(News);
            gameDataFiles.Add(star_Info);
            gameDataFiles.Add(trade_Info);
            gameDataFiles.Add(fleet_Info);
            gameDataFiles.Add(leaderInfo);
            gameDataFiles.Add(Current_Info);
            gameDataFiles.Add(Victory_Info);
            gameDataFiles.Add(MissionManager_Info);
            gameDataFiles.Add(TutorialManager_Info);
            gameDataFiles.Add(GroundBattle_Info);
            gameDataFiles.Add(messageInfo);
        }
		/// <summary>
        /// Read data from Game and store them in this object
        /// </summary>
        public void readDataFromGame()
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.save_gamedataStart, null);
            // Each save starts from fresh elements, so no data from an earlier save remains. The
            // list is rebuilt next because it still points at the old objects.
            CreateObjects();
            AddDataObjectsToList();
            foreach (GameDataIO gdio in gameDataFiles)
            {
                gdio.readDataFromGame();
            }
            GameEventsManager.Instance.RaiseEvent(GameEvents.save_gamedataFinish, null);
        }
        /// <summary>
        /// Write Data to Game.
        /// DO NOT USE !!
        /// Instead use "restoreDataToGame" !!!
        /// Just for abstraction and interface imlementation.
        /// </summary>
        public void writeDataToGame()
        {
            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataStart, null);
            // Rebuilds the list from the current fields, so the loop writes back the element
            // objects these fields now hold.
            AddDataObjectsToList();
            foreach (GameDataIO gdio in gameDataFiles)
            {
                gdio.writeDataToGame();
            }
            GameEventsManager.Instance.RaiseEvent(GameEvents.load_gamedataFinish, null);
        }
        /// <summary>
        /// Not implemented because unused :-)
        /// </summary>
        public void restoreDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        } 

        #region IGameData Members

        void GameDataIO.readDataFromGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void GameDataIO.writeDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        void GameDataIO.restoreDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
