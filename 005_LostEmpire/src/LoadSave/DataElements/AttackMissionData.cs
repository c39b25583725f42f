using System;
using LostEmpire.LoadSave.SerializationHelpers;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.DataElements
{
    /// <summary>This is the data that must get saved for story attack missions.</summary>
    [Serializable]
    public class AttackMissionData : MissionData
    {
        /// <summary>The index of the player to harm.</summary>
        public int playerToAttackIndex;

        /// <summary>The targeted attacks the player must execute against targetPlayer</summary>
        public SerializableList<AttackTargetData> attackTargets;
    }

    /// <summary>
    /// Identifies an attack a race must carry out. 
    /// Virtual so that classes can inherit from this class to allow different types of targets. 
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(FleetAttackTargetData))]
    [XmlInclude(typeof(SystemAttackTargetData))]
    public class AttackTargetData
    {
        /// <summary>The type of the race to attack.</summary>
        public LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes raceType;

        /// <summary>The index of the target player to attack.</summary>
        public int playerToAttackIndex;
    }

    /// <summary>
    /// Identifies a fleet the player must destroy. 
    /// </summary>
    [Serializable]
    public class FleetAttackTargetData : AttackTargetData
    {
        /// <summary>The index of the target fleet to destroy.</summary>
        public int fleetIndex;
    }

    /// <summary>
    /// Identifies a system the player must conquer / raid.
    /// </summary>
    [Serializable]
    public class SystemAttackTargetData : AttackTargetData
    {
        /// <summary>The index of the target system to conquer / raid.</summary>
        public int SystemIndex;
    }
}
