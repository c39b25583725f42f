/*
 * Chooses an XmlSerializer for a runtime type by testing it against a fixed list of game types,
 * one if statement per type, and returns a new instance of that type's serializer. Save-game data
 * elements, mission objects, story data, music metadata and the graphics and sound settings all go
 * through this one method. A null type, or any type not on the list, yields null, so callers must
 * check the result before using it. Nothing is cached, so every call builds a new serializer
 * object, even for the same type.
 */
namespace LostEmpire
{
    using System.Xml.Serialization;
    using XGenPlus.SerializerLib;

    /// <summary>
    /// The class has no fields, so one instance can be shared and called any number of times. The
    /// result depends only on the Type passed in.
    /// </summary>
    public class SerializerFactory : ISerializerFactory
    {		
        /// <summary>
        /// Each test uses Type equality, so only the exact listed type matches. A derived type, an
        /// array of a listed type or a generic wrapper all fall through to null. The 89 entries are
        /// checked top to bottom, so an unknown type costs 89 comparisons before the final return.
        /// The order of the tests never changes which serializer is chosen, because no two tests
        /// name the same type.
        /// </summary>
        public XmlSerializer GetSerializer(System.Type t)
        {
            // A null type returns null at once instead of going through the comparisons. The
            // result is the same as for an unrecognised type, so callers cannot tell the two cases
            // apart.
            if (t == null)
                return null;

            // For example, typeof(PlayerInfo) stops at this first test and returns a new
            // PlayerInfoSerializer. The Type of a class derived from PlayerInfo would skip this
            // entry and all the others, and return null.
            if (t == typeof(LostEmpire.LoadSave.DataElements.PlayerInfo))
                return new LostEmpire.LoadSave.DataElements.Serializers.PlayerInfo.PlayerInfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.WayPointData))
                return new LostEmpire.LoadSave.DataElements.Serializers.WayPointData.WayPointDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.FleetData))
                return new LostEmpire.LoadSave.DataElements.Serializers.FleetData.FleetDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ShipData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ShipData.ShipDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.CommandData))
                return new LostEmpire.LoadSave.DataElements.Serializers.CommandData.CommandDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.PathData))
                return new LostEmpire.LoadSave.DataElements.Serializers.PathData.PathDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.GoalData))
                return new LostEmpire.LoadSave.DataElements.Serializers.GoalData.GoalDataSerializer();
            // MissionManagerInfo here and MissionManagerData further down are separate entries
            // with separate serializers, as are PlayerInfo and PlayerInfoData. Each Type gets only
            // its own serializer.
            if (t == typeof(LostEmpire.LoadSave.DataElements.MissionManagerInfo))
                return new LostEmpire.LoadSave.DataElements.Serializers.MissionManagerInfo.MissionManagerInfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.NewsItemData))
                return new LostEmpire.LoadSave.DataElements.Serializers.NewsItemData.NewsItemDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.News))
                return new LostEmpire.LoadSave.DataElements.Serializers.News.NewsSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.VictoryInfo))
                return new LostEmpire.LoadSave.DataElements.Serializers.VictoryInfo.VictoryInfoSerializer();
            // Types from LostEmpire.Sound and LostEmpire.GameLogic share this chain with the
            // save-data types. Their serializers sit in a Serializers namespace under each type's
            // own namespace, following the same pattern as the save-data entries.
            if (t == typeof(LostEmpire.Sound.MusicBlock))
                return new LostEmpire.Sound.Serializers.MusicBlock.MusicBlockSerializer();
            if (t == typeof(LostEmpire.GameLogic.Stories.PlayerStory))
                return new LostEmpire.GameLogic.Stories.Serializers.PlayerStory.PlayerStorySerializer();
            if (t == typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer))
                return new LostEmpire.GameLogic.Stories.Serializers.PlayerStoriesContainer.PlayerStoriesContainerSerializer();
            // GraphicsSetting and SoundSetting are written without a namespace. They resolve
            // through the enclosing LostEmpire namespace and the file's using directives, and
            // their serializers sit under LostEmpire.Serializers.
            if (t == typeof(GraphicsSetting))
                return new LostEmpire.Serializers.GraphicsSetting.GraphicsSettingSerializer();
            if (t == typeof(SoundSetting))
                return new LostEmpire.Serializers.SoundSetting.SoundSettingSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.PlanetData))
                return new LostEmpire.LoadSave.DataElements.Serializers.PlanetData.PlanetDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.PlanetarySystemData))
                return new LostEmpire.LoadSave.DataElements.Serializers.PlanetarySystemData.PlanetarySystemDataSerializer();
            // SaveGameInfo, and StoredGameData further down, sit directly in LostEmpire.LoadSave
            // rather than in DataElements. Their serializers therefore come from
            // LostEmpire.LoadSave.Serializers.
            if (t == typeof(LostEmpire.LoadSave.SaveGameInfo))
                return new LostEmpire.LoadSave.Serializers.SaveGameInfo.SaveGameInfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.PlayerData))
                return new LostEmpire.LoadSave.DataElements.Serializers.PlayerData.PlayerDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.KnowledgeBaseData))
                return new LostEmpire.LoadSave.DataElements.Serializers.KnowledgeBaseData.KnowledgeBaseDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ImmortalRaceData.ImmortalRaceDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ScienceData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ScienceData.ScienceDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.GovernmentData))
                return new LostEmpire.LoadSave.DataElements.Serializers.GovernmentData.GovernmentDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData))
                return new LostEmpire.LoadSave.DataElements.Serializers.GovernmentStatData.GovernmentStatDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.HullDesignData))
                return new LostEmpire.LoadSave.DataElements.Serializers.HullDesignData.HullDesignDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.EquipAreaData))
                return new LostEmpire.LoadSave.DataElements.Serializers.EquipAreaData.EquipAreaDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MissionManagerData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MissionManagerData.MissionManagerDataSerializer();
            // The serializer returned here belongs to the namespace whose writer emits a gq
            // element with children a, b and c for the description and the two flags.
            if (t == typeof(LostEmpire.GameLogic.Missions.MissionObjectiveDisplay))
                return new LostEmpire.GameLogic.Missions.Serializers.MissionObjectiveDisplay.MissionObjectiveDisplaySerializer();
            if (t == typeof(LostEmpire.Sound.MusicMetaData))
                return new LostEmpire.Sound.Serializers.MusicMetaData.MusicMetaDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.VictoryData))
                return new LostEmpire.LoadSave.DataElements.Serializers.VictoryData.VictoryDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Trade_Data))
                return new LostEmpire.LoadSave.DataElements.Serializers.Trade_Data.Trade_DataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Trade_Info))
                return new LostEmpire.LoadSave.DataElements.Serializers.Trade_Info.Trade_InfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MinorRaceData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MinorRaceData.MinorRaceDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRShipDesignContainerData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignContainerData.MRShipDesignContainerDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignData.MRShipDesignDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRFleetManagementData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRFleetManagementData.MRFleetManagementDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRFleetControllerData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRFleetControllerData.MRFleetControllerDataSerializer();
            // The MR design, fleet-management and behavior entries are independent of each other.
            // Asking for MRBombardFleetBehaviorData or MRPatrolFleetBehaviorData returns that
            // type's own serializer, never the one for MRFleetBehaviorData, whatever relation the
            // classes have.
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRFleetBehaviorData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRFleetBehaviorData.MRFleetBehaviorDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRBombardFleetBehaviorData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRBombardFleetBehaviorData.MRBombardFleetBehaviorDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MRPatrolFleetBehaviorData.MRPatrolFleetBehaviorDataSerializer();
            if (t == typeof(LostEmpire.Sound.MusicBlockAttribute))
                return new LostEmpire.Sound.Serializers.MusicBlockAttribute.MusicBlockAttributeSerializer();
            if (t == typeof(LostEmpire.Sound.MusicBlockAttributeSet))
                return new LostEmpire.Sound.Serializers.MusicBlockAttributeSet.MusicBlockAttributeSetSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.BattlePositionElement))
                return new LostEmpire.LoadSave.DataElements.Serializers.BattlePositionElement.BattlePositionElementSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.TutorialManagerInfo))
                return new LostEmpire.LoadSave.DataElements.Serializers.TutorialManagerInfo.TutorialManagerInfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.TutorialManagerData))
                return new LostEmpire.LoadSave.DataElements.Serializers.TutorialManagerData.TutorialManagerDataSerializer();
            // Donation maps to DonationSerializer, whose CanDeserialize accepts only a gr root in
            // the empty namespace. A Donation with Type Food and Amount 42 is written as
            // <gr><a>Food</a><b>42</b></gr>.
            if (t == typeof(LostEmpire.GameLogic.Missions.Donation))
                return new LostEmpire.GameLogic.Missions.Serializers.Donation.DonationSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.LeaderInfo))
                return new LostEmpire.LoadSave.DataElements.Serializers.LeaderInfo.LeaderInfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Current_Info))
                return new LostEmpire.LoadSave.DataElements.Serializers.Current_Info.Current_InfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ArmyData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ArmyData.ArmyDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))
                return new LostEmpire.LoadSave.DataElements.Serializers.PlanetaryDefenseData.PlanetaryDefenseDataSerializer();
            // ArrayHolder is matched like any other class. An array Type itself, such as
            // typeof(ArmyData[]), matches none of these tests and returns null.
            if (t == typeof(LostEmpire.LoadSave.DataElements.ArrayHolder))
                return new LostEmpire.LoadSave.DataElements.Serializers.ArrayHolder.ArrayHolderSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Data))
                return new LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Data.Diplomaci_DataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data))
                return new LostEmpire.LoadSave.DataElements.Serializers.DiplomacticRelation_Data.DiplomacticRelation_DataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Pact_Data))
                return new LostEmpire.LoadSave.DataElements.Serializers.Pact_Data.Pact_DataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data))
                return new LostEmpire.LoadSave.DataElements.Serializers.DiplomaticHistory_Data.DiplomaticHistory_DataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Info))
                return new LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Info.Diplomaci_InfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Fleet_Info))
                return new LostEmpire.LoadSave.DataElements.Serializers.Fleet_Info.Fleet_InfoSerializer();
            // MissionData and each mission-specific type, from ResourceDonationMissionData to
            // AttackMissionData, has its own entry. To get a matching serializer, the caller must
            // pass the exact class of each mission record.
            if (t == typeof(LostEmpire.LoadSave.DataElements.MissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MissionData.MissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ResourceDonationMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ResourceDonationMissionData.ResourceDonationMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.CollectMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.CollectMissionData.CollectMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.CombinedForcesMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.CombinedForcesMissionData.CombinedForcesMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.DefendMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.DefendMissionData.DefendMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ResearchMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ResearchMissionData.ResearchMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ShipDonationMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ShipDonationMissionData.ShipDonationMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.TradeTreatyMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.TradeTreatyMissionData.TradeTreatyMissionDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.AttackMissionData))
                return new LostEmpire.LoadSave.DataElements.Serializers.AttackMissionData.AttackMissionDataSerializer();
            // AttackTargetData, FleetAttackTargetData and SystemAttackTargetData each match only
            // themselves, like the mission types above.
            if (t == typeof(LostEmpire.LoadSave.DataElements.AttackTargetData))
                return new LostEmpire.LoadSave.DataElements.Serializers.AttackTargetData.AttackTargetDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.FleetAttackTargetData))
                return new LostEmpire.LoadSave.DataElements.Serializers.FleetAttackTargetData.FleetAttackTargetDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.SystemAttackTargetData))
                return new LostEmpire.LoadSave.DataElements.Serializers.SystemAttackTargetData.SystemAttackTargetDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Star_Info))
                return new LostEmpire.LoadSave.DataElements.Serializers.Star_Info.Star_InfoSerializer();
            // Each message-related type, from StoredContactMessages to ContactMessageConatiner,
            // needs its own call. A serializer returned for one of them is never returned for
            // another.
            if (t == typeof(LostEmpire.LoadSave.DataElements.StoredContactMessages))
                return new LostEmpire.LoadSave.DataElements.Serializers.StoredContactMessages.StoredContactMessagesSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ContactMessageData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ContactMessageData.ContactMessageDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.DipmlomaticMessageData))
                return new LostEmpire.LoadSave.DataElements.Serializers.DipmlomaticMessageData.DipmlomaticMessageDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MessageTypeData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MessageTypeData.MessageTypeDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MinorRaceMessageData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MinorRaceMessageData.MinorRaceMessageDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.MissionMessageData))
                return new LostEmpire.LoadSave.DataElements.Serializers.MissionMessageData.MissionMessageDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ContactMessageConatiner))
                return new LostEmpire.LoadSave.DataElements.Serializers.ContactMessageConatiner.ContactMessageConatinerSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.DataLeader))
                return new LostEmpire.LoadSave.DataElements.Serializers.DataLeader.DataLeaderSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.Game_Info))
                return new LostEmpire.LoadSave.DataElements.Serializers.Game_Info.Game_InfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.BuildQueueData))
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.BuildQueueDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.BuildQueueItemDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.HullDesignerData))
                return new LostEmpire.LoadSave.DataElements.Serializers.HullDesignerData.HullDesignerDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.GroundBattlesInfo))
                return new LostEmpire.LoadSave.DataElements.Serializers.GroundBattlesInfo.GroundBattlesInfoSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.GroundBattleData))
                return new LostEmpire.LoadSave.DataElements.Serializers.GroundBattleData.GroundBattleDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.PlayerInfoData))
                return new LostEmpire.LoadSave.DataElements.Serializers.PlayerInfoData.PlayerInfoDataSerializer();
            if (t == typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData))
                return new LostEmpire.LoadSave.DataElements.Serializers.ArmyInfoData.ArmyInfoDataSerializer();
            // StoredGameData is the other entry taken from LostEmpire.LoadSave rather than
            // DataElements, so its serializer comes from
            // LostEmpire.LoadSave.Serializers.StoredGameData.
            if (t == typeof(LostEmpire.LoadSave.StoredGameData))
                return new LostEmpire.LoadSave.Serializers.StoredGameData.StoredGameDataSerializer();
            // UniverseData is the last entry. A new type that must be saved needs its own test in
            // this chain, because anything not listed falls through to null.
            if (t == typeof(LostEmpire.LoadSave.DataElements.UniverseData))
                return new LostEmpire.LoadSave.DataElements.Serializers.UniverseData.UniverseDataSerializer();

            // Every unlisted type reaches this line. The method never throws for an unknown type
            // and leaves the caller to handle the null result.
            return null;
        }
    }
}
