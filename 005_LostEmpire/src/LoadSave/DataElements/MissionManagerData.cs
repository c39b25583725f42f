/*
 * Holds the mission manager's saved state as a serializable record, with separate mission lists,
 * quest levels and turn counters for Enais and Bythos, plus player and mission ids and a proposal
 * flag.
 */
using System;
using LostEmpire.LoadSave.SerializationHelpers;

namespace LostEmpire.LoadSave.DataElements
{
    [Serializable]
    public class MissionManagerData
    {
        public SerializableList<MissionData> allEnaisMission;
        public SerializableList<MissionData> allBythosMission;
        public uint currentEnaisQuestLevel;
        public uint currentBythosQuestLevel;
        public uint noOfTurnsTilNextEnaisMission;
        public uint noOfTurnsTilNextBythosMission;
        public int turnUntilOtherImmortalGetsPissed;
        public int playerID;
        public int currentMissionID;
        public int presentedMissionID;
        public bool proposalActive;
    }
}
