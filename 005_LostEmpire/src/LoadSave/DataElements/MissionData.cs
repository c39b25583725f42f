using System;
using System.Collections.Generic;
using LostEmpire.LoadSave.SerializationHelpers;
using System.Xml.Serialization;
using LostEmpire.GameLogic.Missions;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>
    /// XmlSerializer can only write and read subclasses reached through a MissionData reference if
    /// they are listed here. Each new mission data type needs its own XmlInclude.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CollectMissionData)),
    XmlInclude(typeof(TradeTreatyMissionData)),
    XmlInclude(typeof(ResourceDonationMissionData)),
    XmlInclude(typeof(CombinedForcesMissionData)),
    XmlInclude(typeof(ResearchMissionData)),
    XmlInclude(typeof(ShipDonationMissionData)),
    XmlInclude(typeof(DefendMissionData)),
    XmlInclude(typeof(AttackMissionData))]
    public abstract class MissionData
    {
        //A short ID.
        public int id;
        //The turn in which the Mission activates.
        public int activationTurn;
        //List of objectives to serve as templates.
        public SerializableList<MissionObjectiveDisplay> objectives;
        //Some fleets to use as mission objectives.
        public SerializableList<int> fleetTargetsIndices;
        //Some systems to use as mission objectives.
        public SerializableList<int> systemTargetsIndices;
        //Active, of optional (abort later).
        public QuestStatus status;
    }
}
