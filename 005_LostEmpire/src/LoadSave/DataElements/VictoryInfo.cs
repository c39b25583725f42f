/*
 * Moves victory state between the game and a save. readDataFromGame copies the current manager's
 * data, and writeDataToGame replaces the manager with one built from that data.
 */
using System;
using LostEmpire.GameLogic;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class VictoryInfo : GameDataIO
    {
        public VictoryData data;

        public void readDataFromGame()
        {
            data = modInitiate.VictoryConditionManager.CreateData();
        }

        public void writeDataToGame()
        {
            modInitiate.VictoryConditionManager = new VictoryConditionManager(data);
        }

        public void restoreDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
