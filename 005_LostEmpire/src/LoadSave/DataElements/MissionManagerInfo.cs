/*
 * Serializes the mission manager by asking it for a MissionManagerData snapshot, and loads by
 * building a fresh MissionManager from that snapshot. VictoryData is a separate record of victory
 * conditions and a flag that disables them.
 */
using System;
using LostEmpire.GameLogic.Missions;
using LostEmpire.LoadSave.SerializationHelpers;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class VictoryData
    {
        public SerializableDictionary<int, int> victoryConditions;
        public bool victoryConditionsDisabled;
    }

    [Serializable]
    public class MissionManagerInfo : GameDataIO
    {
        public MissionManagerData data;

        public void readDataFromGame()
        {
            data = modInitiate.MissionManager.CreateData();
        }

        public void writeDataToGame()
        {
            // Replaces the current manager outright rather than updating it.
            modInitiate.MissionManager = new MissionManager(data);
        }

        public void restoreDataToGame()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
