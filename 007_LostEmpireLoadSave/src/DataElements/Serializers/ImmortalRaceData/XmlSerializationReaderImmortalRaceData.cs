/*
 * Rebuilds an ImmortalRaceData object graph from an XML stream in one forward pass over the
 * reader, element by element. Read20_ImmortalRaceData is the public entry: it checks the root
 * element and hands it to Read19. Read19 fills the race's counters and dictionaries and goes down
 * into Read18 for the nested PlayerData. Read18 calls the readers for government, diplomacy,
 * knowledge base, science arrays, stories, messages, hull designs and build items, down to leaf
 * readers such as Read5_Vector3 and Read14_storyTypes. Every reader shares the base class's Reader
 * and the atomized name strings set by InitIDs, which must have run first. Each reader enters on
 * its element's start tag and leaves the reader just past that element's end tag, so the caller's
 * loop can go on to the next sibling.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ImmortalRaceData {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Deserializer for ImmortalRaceData built on XmlSerializationReader. The base class supplies
    /// Reader, the nil and xsi:type helpers, UnknownNode reporting, the array growth and trim
    /// helpers and the loop guard used in every read loop. Unrecognised elements, attributes and
    /// text are passed to UnknownNode instead of throwing here. A mismatched xsi:type, an unknown
    /// storyTypes string, or text that will not convert to a member's type throws and aborts the
    /// whole load.
    /// </summary>
    public class XmlSerializationReaderImmortalRaceData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Atomized name of PlayerData's SciEngines array element; its children must be ScienceData
        /// elements, matched through id42_ScienceData, and the array is rebuilt each time the
        /// element appears.
        /// </summary>
        private string id47_SciEngines;
        
        /// <summary>
        /// Atomized name of PlayerData's SciAntimatterWeapons array element, read by the same loop
        /// as every other Sci array into a fresh ScienceData array that replaces the member.
        /// </summary>
        private string id56_SciAntimatterWeapons;
        
        /// <summary>
        /// Element name for BuildQueueItemData.OwnerID. Matching is case-sensitive, so this
        /// capitalised form and HullDesignData's id125_ownerID are different elements and cannot
        /// stand in for each other in a saved file.
        /// </summary>
        private string id115_OwnerID;
        
        /// <summary>
        /// Serves twice: as the item element name inside GovernmentData's stats array, and as the
        /// only xsi:type name that Read7_GovernmentStatData accepts on such an item.
        /// </summary>
        private string id110_GovernmentStatData;
        
        /// <summary>
        /// Name of Diplomaci_Data's DeptToPlayers int array element; its children are matched with
        /// id90_int and parsed one by one with XmlConvert.ToInt32.
        /// </summary>
        private string id98_DeptToPlayers;
        
        /// <summary>
        /// HullDesignData.buildCost element; its text must be a valid 32-bit integer, or ToInt32
        /// throws and the whole load stops.
        /// </summary>
        private string id127_buildCost;
        
        /// <summary>
        /// HullDesignerData.mediumWeaponsIDs list element; its int children are appended to the
        /// list that Read2 creates or reuses before reading.
        /// </summary>
        private string id149_mediumWeaponsIDs;
        
        /// <summary>
        /// The one child element EquipAreaData recognises; it holds an int array that is rebuilt
        /// from scratch each time the element occurs.
        /// </summary>
        private string id141_EquipCount;
        
        /// <summary>
        /// Type name that Read5_Vector3 compares with an explicit xsi:type attribute; no element in
        /// the stream is matched against it by name.
        /// </summary>
        private string id119_Vector3;
        
        /// <summary>
        /// HullDesignerData.engineIDs list element, one of the nine int lists made non-null before
        /// Read2 looks at any child.
        /// </summary>
        private string id144_engineIDs;
        
        /// <summary>
        /// PlayerStoriesContainer.majorArtifactStories list element; every child must be a
        /// PlayerStory element and is read by Read15.
        /// </summary>
        private string id71_majorArtifactStories;
        
        /// <summary>
        /// HullDesignData.Shields equipment area element, read by Read3_EquipAreaData without nil
        /// support, so the member gets an object whenever the element is present.
        /// </summary>
        private string id134_Shields;
        
        /// <summary>
        /// ImmortalRaceData.turnsUntilFleetCreation int element, guarded by slot 1 of Read19's
        /// paramsRead so only its first occurrence is taken.
        /// </summary>
        private string id4_turnsUntilFleetCreation;
        
        /// <summary>
        /// Item name shared by every int collection here: KnowledgeBaseData's homeFleets,
        /// atEnemyFleets, contactedRace and warRace, Diplomaci_Data's DeptToPlayers and Influence,
        /// EquipCount, and the nine HullDesignerData lists.
        /// </summary>
        private string id90_int;
        
        /// <summary>
        /// PlayerData.hullDesigns list element; it has no paramsRead guard, so every occurrence
        /// appends further HullDesignData items to the same list.
        /// </summary>
        private string id30_hullDesigns;
        
        /// <summary>
        /// PlayerData.SciPlasmaTechs array element; like every Sci array it takes only ScienceData
        /// children.
        /// </summary>
        private string id55_SciPlasmaTechs;
        
        /// <summary>
        /// KnowledgeBaseData.warRace int array element; a repeat of this element replaces the
        /// earlier array rather than extending it.
        /// </summary>
        private string id93_warRace;
        
        /// <summary>
        /// ImmortalRaceData.isAtWar element; its content is consumed by
        /// SerializableDictionary&lt;int, int&gt;.ReadXml, not by code in this reader.
        /// </summary>
        private string id9_isAtWar;
        
        /// <summary>
        /// HullDesignData.PlasmaWeapons equipment area element, slot 15 of Read4's paramsRead.
        /// </summary>
        private string id136_PlasmaWeapons;
        
        /// <summary>
        /// PlayerStoriesContainer.raceStories list element, the last of the four story lists Read16
        /// checks.
        /// </summary>
        private string id73_raceStories;
        
        /// <summary>
        /// PlayerData.SciPlanetaryDefense array element of ScienceData children.
        /// </summary>
        private string id44_SciPlanetaryDefense;
        
        /// <summary>
        /// Both the item name inside ItemsInTransit and the only xsi:type name
        /// Read6_BuildQueueItemData accepts.
        /// </summary>
        private string id33_BuildQueueItemData;
        
        /// <summary>
        /// PlayerStory.type element; its text is turned into a storyTypes value by
        /// Read14_storyTypes, which throws on any unlisted string.
        /// </summary>
        private string id78_type;
        
        /// <summary>
        /// Shared by PlayerData.Name and HullDesignData.Name; both store the element text as is,
        /// with no conversion.
        /// </summary>
        private string id13_Name;
        
        /// <summary>
        /// HullDesignerData.electronicsIDs list element of int children.
        /// </summary>
        private string id145_electronicsIDs;
        
        /// <summary>
        /// HullDesignData.AntimatterWeapons equipment area element, slot 16 of Read4's paramsRead.
        /// </summary>
        private string id137_AntimatterWeapons;
        
        /// <summary>
        /// Item name inside Diplomaci_Data's scienceInformation array and the only xsi:type name
        /// Read10_ArrayHolder accepts.
        /// </summary>
        private string id102_ArrayHolder;
        
        /// <summary>
        /// PlayerData.PlayerColor element, read as a plain 32-bit int.
        /// </summary>
        private string id19_PlayerColor;
        
        /// <summary>
        /// KnowledgeBaseData.alertLevel int element, slot 0 of Read12's paramsRead.
        /// </summary>
        private string id83_alertLevel;
        
        /// <summary>
        /// HullDesignerData.hullEquipmentIDs list element, the first branch tried in
        /// Read2_HullDesignerData.
        /// </summary>
        private string id143_hullEquipmentIDs;
        
        /// <summary>
        /// One name with two meanings: PlayerData.Active is parsed with ToInt32 and
        /// ScienceData.Active with ToBoolean, so text such as 1 is valid in both places but true
        /// fails in PlayerData.
        /// </summary>
        private string id14_Active;
        
        /// <summary>
        /// ImmortalRaceData.turnsUntilReinforce element, the first member Read19 tries to match.
        /// </summary>
        private string id3_turnsUntilReinforce;
        
        /// <summary>
        /// PlayerData.SciEngineTechs array element of ScienceData children.
        /// </summary>
        private string id48_SciEngineTechs;
        
        /// <summary>
        /// KnowledgeBaseData.homeFleets int array element, matched before the other three int
        /// arrays of that type.
        /// </summary>
        private string id89_homeFleets;
        
        /// <summary>
        /// KnowledgeBaseData.TurnToAllyImmortal int element, slot 3 of Read12's paramsRead.
        /// </summary>
        private string id86_TurnToAllyImmortal;
        
        /// <summary>
        /// HullDesignData.engineType int element, slot 6 of Read4's paramsRead.
        /// </summary>
        private string id128_engineType;
        
        /// <summary>
        /// Element name of HullDesignData's nested designer record; the type name Read2 checks is
        /// the separate id142_HullDesignerData.
        /// </summary>
        private string id123_hullDesignerData;
        
        /// <summary>
        /// ScienceData.Locked boolean element, slot 3 of Read13's paramsRead.
        /// </summary>
        private string id81_Locked;
        
        /// <summary>
        /// KnowledgeBaseData.RsLevel int element, slot 2 of Read12's paramsRead.
        /// </summary>
        private string id85_RsLevel;
        
        /// <summary>
        /// PlayerData.MineralDistribution element, parsed as a float with XML number rules, not the
        /// machine's culture.
        /// </summary>
        private string id27_MineralDistribution;
        
        /// <summary>
        /// Diplomaci_Data.History array element; its children must be DiplomaticHistory_Data
        /// elements.
        /// </summary>
        private string id96_History;
        
        /// <summary>
        /// GovernmentData.currentGovernment int element, slot 0 of Read8's paramsRead.
        /// </summary>
        private string id107_currentGovernment;
        
        /// <summary>
        /// Item name inside Diplomaci_Data.History and the only xsi:type name
        /// Read9_DiplomaticHistory_Data accepts.
        /// </summary>
        private string id97_DiplomaticHistory_Data;
        
        /// <summary>
        /// HullDesignData.Electronics equipment area element, slot 12 of Read4's paramsRead.
        /// </summary>
        private string id133_Electronics;
        
        /// <summary>
        /// PlayerData.SciPlanetaryTechs element, the last of the twenty Sci array branches in
        /// Read18.
        /// </summary>
        private string id61_SciPlanetaryTechs;
        
        /// <summary>
        /// PlayerData.SciPlasmaWeapons array element of ScienceData children.
        /// </summary>
        private string id54_SciPlasmaWeapons;
        
        /// <summary>
        /// PlayerData.Knows bool array element, whose children are matched with id37_boolean.
        /// </summary>
        private string id36_Knows;
        
        /// <summary>
        /// PlayerData.SciAntimatterTechs array element of ScienceData children.
        /// </summary>
        private string id57_SciAntimatterTechs;
        
        /// <summary>
        /// KnowledgeBaseData.TurnsInPrepair int element; the file must use exactly this spelling
        /// for the value to load.
        /// </summary>
        private string id87_TurnsInPrepair;
        
        /// <summary>
        /// HullDesignData.PlanetaryWeapons element, the last of the nine equipment areas Read4
        /// recognises.
        /// </summary>
        private string id139_PlanetaryWeapons;
        
        /// <summary>
        /// PlayerData.ID int element, slot 3 of Read18's paramsRead.
        /// </summary>
        private string id15_ID;
        
        /// <summary>
        /// Type name only: Read3_EquipAreaData compares it with an explicit xsi:type attribute.
        /// </summary>
        private string id140_EquipAreaData;
        
        /// <summary>
        /// BuildQueueItemData.HullDesignIndex int element, slot 0 of Read6's paramsRead.
        /// </summary>
        private string id113_HullDesignIndex;
        
        /// <summary>
        /// PlayerData.HomePlanet int element, slot 6 of Read18's paramsRead.
        /// </summary>
        private string id18_HomePlanet;
        
        /// <summary>
        /// Shared by BuildQueueItemData.HullClass and HullDesignData.HullClass; both parse the text
        /// as int.
        /// </summary>
        private string id114_HullClass;
        
        /// <summary>
        /// HullDesignData.Touched boolean element, slot 1 of Read4's paramsRead.
        /// </summary>
        private string id124_Touched;
        
        /// <summary>
        /// Diplomaci_Data.Influence int array element.
        /// </summary>
        private string id100_Influence;
        
        /// <summary>
        /// PlayerStoriesContainer.immortalsStories list element of PlayerStory children.
        /// </summary>
        private string id72_immortalsStories;
        
        /// <summary>
        /// Item name in all four story lists and the only xsi:type name Read15_PlayerStory accepts.
        /// </summary>
        private string id70_PlayerStory;
        
        /// <summary>
        /// PlayerStoriesContainer.minorArtifactStories list element, the first branch Read16 tries.
        /// </summary>
        private string id69_minorArtifactStories;
        
        /// <summary>
        /// PlayerData.weaponFocus int element, slot 8 of Read18's paramsRead.
        /// </summary>
        private string id20_weaponFocus;
        
        /// <summary>
        /// HullDesignData.ownerID element; its lower-case initial makes it distinct from
        /// BuildQueueItemData's id115_OwnerID.
        /// </summary>
        private string id125_ownerID;
        
        /// <summary>
        /// DiplomaticHistory_Data.Modifiers float array element, the only member that Read9 reads.
        /// </summary>
        private string id104_Modifiers;
        
        /// <summary>
        /// ImmortalRaceData.hasAlliance element, whose content is left to
        /// SerializableDictionary&lt;int, int&gt;.ReadXml.
        /// </summary>
        private string id8_hasAlliance;
        
        /// <summary>
        /// HullDesignerData.hullSizeIDs list element of int children.
        /// </summary>
        private string id147_hullSizeIDs;
        
        /// <summary>
        /// ContactMessageConatiner.MissionMessages element, whose content is left to
        /// SerializableDictionary&lt;int, MissionMessageData&gt;.ReadXml.
        /// </summary>
        private string id67_MissionMessages;
        
        /// <summary>
        /// HullDesignerData.pointWeaponsIDs list element of int children.
        /// </summary>
        private string id150_pointWeaponsIDs;
        
        /// <summary>
        /// PlayerData.SciSystems element, the first of twenty Sci arrays read by identical loops in
        /// Read18.
        /// </summary>
        private string id41_SciSystems;
        
        /// <summary>
        /// ImmortalRaceData.currentStandings element, whose content is left to
        /// SerializableDictionary&lt;int, int&gt;.ReadXml.
        /// </summary>
        private string id7_currentStandings;
        
        /// <summary>
        /// PlayerData.newFleetIndex int element, slot 9 of Read18's paramsRead.
        /// </summary>
        private string id21_newFleetIndex;
        
        /// <summary>
        /// Root element name checked by Read20 and, in Read19, the only accepted xsi:type name for
        /// that root.
        /// </summary>
        private string id1_ImmortalRaceData;
        
        /// <summary>
        /// HullDesignerData.hullArmorIDs list element of int children.
        /// </summary>
        private string id146_hullArmorIDs;
        
        /// <summary>
        /// BuildQueueItemData.DestinationFleet int element, slot 3 of Read6's paramsRead.
        /// </summary>
        private string id116_DestinationFleet;
        
        /// <summary>
        /// Item name inside hullDesigns and the only xsi:type name Read4_HullDesignData accepts.
        /// </summary>
        private string id31_HullDesignData;
        
        /// <summary>
        /// ContactMessageConatiner.DiplomaticMessages element, whose content is left to the
        /// dictionary's own ReadXml.
        /// </summary>
        private string id65_DiplomaticMessages;
        
        /// <summary>
        /// HullDesignData.MissileWeapons equipment area element, slot 17 of Read4's paramsRead.
        /// </summary>
        private string id138_MissileWeapons;
        
        /// <summary>
        /// Type name only, compared with xsi:type in Read16; the element itself is matched through
        /// id62_playerStoriesContainer.
        /// </summary>
        private string id68_PlayerStoriesContainer;
        
        /// <summary>
        /// Type name only, compared with xsi:type in Read11; in PlayerData the element is named
        /// id35_Diplomacy.
        /// </summary>
        private string id95_Diplomaci_Data;
        
        /// <summary>
        /// PlayerData.SciHullTechs array element of ScienceData children.
        /// </summary>
        private string id46_SciHullTechs;
        
        /// <summary>
        /// HullDesignData.index int element, slot 3 of Read4's paramsRead.
        /// </summary>
        private string id126_index;
        
        /// <summary>
        /// PlayerData.Government element, read by Read8_GovernmentData under slot 20.
        /// </summary>
        private string id34_Government;
        
        /// <summary>
        /// Element name of ImmortalRaceData.playerData; the type check inside Read18 uses
        /// id11_PlayerData instead.
        /// </summary>
        private string id10_playerData;
        
        /// <summary>
        /// KnowledgeBaseData.contactedRace int array element.
        /// </summary>
        private string id92_contactedRace;
        
        /// <summary>
        /// PlayerData.Diplomacy element, read by Read11_Diplomaci_Data under slot 21.
        /// </summary>
        private string id35_Diplomacy;
        
        /// <summary>
        /// PlayerData.SciMissileTechs array element of ScienceData children.
        /// </summary>
        private string id59_SciMissileTechs;
        
        /// <summary>
        /// Type name only, compared with xsi:type in Read12; the element in PlayerData is
        /// id40_KnowledgeBase.
        /// </summary>
        private string id82_KnowledgeBaseData;
        
        /// <summary>
        /// HullDesignerData.smallWeaponsIDs element, the last list branch tried in Read2.
        /// </summary>
        private string id151_smallWeaponsIDs;
        
        /// <summary>
        /// KnowledgeBaseData.HullLevel int element, slot 1 of Read12's paramsRead.
        /// </summary>
        private string id84_HullLevel;
        
        /// <summary>
        /// PlayerData.FoodStock int element, slot 10 of Read18's paramsRead.
        /// </summary>
        private string id22_FoodStock;
        
        /// <summary>
        /// PlayerData.FoodDistribution float element, slot 14 of Read18's paramsRead.
        /// </summary>
        private string id26_FoodDistribution;
        
        /// <summary>
        /// BuildQueueItemData.ConstructionDone element, parsed as int.
        /// </summary>
        private string id117_ConstructionDone;
        
        /// <summary>
        /// GovernmentStatData.currentValue element, parsed as a float.
        /// </summary>
        private string id112_currentValue;
        
        /// <summary>
        /// Item name for every bool array here: PlayerData.Knows, Diplomaci_Data.HasEmassy and
        /// ArrayHolder.data.
        /// </summary>
        private string id37_boolean;
        
        /// <summary>
        /// Item name used only by DiplomaticHistory_Data.Modifiers.
        /// </summary>
        private string id105_float;
        
        /// <summary>
        /// Diplomaci_Data.scienceInformation array element; its children are ArrayHolder elements.
        /// </summary>
        private string id101_scienceInformation;
        
        /// <summary>
        /// PlayerData.FleetIdCounter element, the first member Read18 tries to match.
        /// </summary>
        private string id12_FleetIdCounter;
        
        /// <summary>
        /// PlayerStory.storyID int element, slot 0 of Read15's paramsRead.
        /// </summary>
        private string id76_storyID;
        
        /// <summary>
        /// KnowledgeBaseData.MaxTurnsBeforeAttack int element, slot 5 of Read12's paramsRead.
        /// </summary>
        private string id88_MaxTurnsBeforeAttack;
        
        /// <summary>
        /// PlayerData.ScienceTurnBonus int element, slot 13 of Read18's paramsRead.
        /// </summary>
        private string id25_ScienceTurnBonus;
        
        /// <summary>
        /// KnowledgeBaseData.turnsSinceWar int element, guarded by slot 10, which follows the four
        /// array slots.
        /// </summary>
        private string id94_turnsSinceWar;
        
        /// <summary>
        /// KnowledgeBaseData.atEnemyFleets int array element.
        /// </summary>
        private string id91_atEnemyFleets;
        
        /// <summary>
        /// HullDesignData.HullEquipment element, the first of nine EquipAreaData members.
        /// </summary>
        private string id131_HullEquipment;
        
        /// <summary>
        /// PlayerData.SciPlanetaryWeapons array element of ScienceData children.
        /// </summary>
        private string id60_SciPlanetaryWeapons;
        
        /// <summary>
        /// GovernmentStatData.statType int element, slot 0 of Read7's paramsRead.
        /// </summary>
        private string id111_statType;
        
        /// <summary>
        /// PlayerData.CreditDistribution float element, slot 16 of Read18's paramsRead.
        /// </summary>
        private string id28_CreditDistribution;
        
        /// <summary>
        /// PlayerData.SciShieldTechs array element of ScienceData children.
        /// </summary>
        private string id51_SciShieldTechs;
        
        /// <summary>
        /// PlayerData.SciHullEquip array element of ScienceData children.
        /// </summary>
        private string id45_SciHullEquip;
        
        /// <summary>
        /// Type name only, compared with xsi:type in Read2_HullDesignerData.
        /// </summary>
        private string id142_HullDesignerData;
        
        /// <summary>
        /// BuildQueueItemData.position element, read as a Vector3 by Read5 under slot 5.
        /// </summary>
        private string id118_position;
        
        /// <summary>
        /// ImmortalRaceData.goneMad boolean element, slot 3 of Read19's paramsRead.
        /// </summary>
        private string id6_goneMad;
        
        /// <summary>
        /// Type name only, compared with xsi:type in Read18; the element is named by
        /// id10_playerData.
        /// </summary>
        private string id11_PlayerData;
        
        /// <summary>
        /// Item name for all twenty Sci arrays and the only xsi:type name Read13_ScienceData
        /// accepts.
        /// </summary>
        private string id42_ScienceData;
        
        /// <summary>
        /// HullDesignData.Engines equipment area element, slot 11 of Read4's paramsRead.
        /// </summary>
        private string id132_Engines;
        
        /// <summary>
        /// Type name only for Read17, checked exactly as spelled; the element in PlayerData is
        /// id63_ContactMessages.
        /// </summary>
        private string id64_ContactMessageConatiner;
        
        /// <summary>
        /// PlayerStory.systemID int element, slot 1 of Read15's paramsRead.
        /// </summary>
        private string id77_systemID;
        
        /// <summary>
        /// GovernmentData.stats array element with GovernmentStatData children.
        /// </summary>
        private string id109_stats;
        
        /// <summary>
        /// PlayerStoriesContainer.storyPoints int element, slot 4 of Read16's paramsRead.
        /// </summary>
        private string id74_storyPoints;
        
        /// <summary>
        /// PlayerData.SciShields array element of ScienceData children.
        /// </summary>
        private string id50_SciShields;
        
        /// <summary>
        /// PlayerData.ContactMessages element, read by Read17 under slot 47, the last PlayerData
        /// slot.
        /// </summary>
        private string id63_ContactMessages;
        
        /// <summary>
        /// HullDesignData.HasUpkeep boolean element, slot 8 of Read4's paramsRead.
        /// </summary>
        private string id129_HasUpkeep;
        
        /// <summary>
        /// PlayerData.SciMissileWeapons array element of ScienceData children.
        /// </summary>
        private string id58_SciMissileWeapons;
        
        /// <summary>
        /// PlayerData.SciEnergyWeapons array element of ScienceData children.
        /// </summary>
        private string id52_SciEnergyWeapons;
        
        /// <summary>
        /// PlayerData.Race int element, slot 5 of Read18's paramsRead.
        /// </summary>
        private string id17_Race;
        
        /// <summary>
        /// PlayerData.Difficulty int element, slot 4 of Read18's paramsRead.
        /// </summary>
        private string id16_Difficulty;
        
        /// <summary>
        /// ContactMessageConatiner.MinorRaceMessages element, whose content is left to the
        /// dictionary's own ReadXml.
        /// </summary>
        private string id66_MinorRaceMessages;
        
        /// <summary>
        /// PlayerData.StrategicState element, kept as raw text.
        /// </summary>
        private string id39_StrategicState;
        
        /// <summary>
        /// PlayerData.MineralStock int element, slot 11 of Read18's paramsRead.
        /// </summary>
        private string id23_MineralStock;
        
        /// <summary>
        /// PlayerData.CombatMorale float element, slot 17, the last scalar slot before the
        /// collection members.
        /// </summary>
        private string id29_CombatMorale;
        
        /// <summary>
        /// Vector3.X float element, slot 0 of Read5's paramsRead.
        /// </summary>
        private string id120_X;
        
        /// <summary>
        /// Vector3.Y float element, slot 1 of Read5's paramsRead.
        /// </summary>
        private string id121_Y;
        
        /// <summary>
        /// Vector3.Z float element, slot 2 of Read5's paramsRead.
        /// </summary>
        private string id122_Z;
        
        /// <summary>
        /// PlayerData.SciElectronics array element of ScienceData children.
        /// </summary>
        private string id49_SciElectronics;
        
        /// <summary>
        /// PlayerData.WarState element, kept as raw text under slot 23.
        /// </summary>
        private string id38_WarState;
        
        /// <summary>
        /// PlayerData.ItemsInTransit list element of BuildQueueItemData children.
        /// </summary>
        private string id32_ItemsInTransit;
        
        /// <summary>
        /// PlayerData.KnowledgeBase element, read by Read12; its type name is
        /// id82_KnowledgeBaseData.
        /// </summary>
        private string id40_KnowledgeBase;
        
        /// <summary>
        /// GovernmentData.wantedGovernment int element, slot 1 of Read8's paramsRead.
        /// </summary>
        private string id108_wantedGovernment;
        
        /// <summary>
        /// PlayerStoriesContainer.playerID int element, slot 5 of Read16's paramsRead.
        /// </summary>
        private string id75_playerID;
        
        /// <summary>
        /// PlayerData.SciLeaders array element of ScienceData children.
        /// </summary>
        private string id43_SciLeaders;
        
        /// <summary>
        /// Namespace compared with NamespaceURI in every element match and with xsiType.Namespace
        /// in every type check; an element with a known local name in any other namespace is
        /// treated as unknown.
        /// </summary>
        private string id2_Item;
        
        /// <summary>
        /// ScienceData.Progress int element, slot 1 of Read13's paramsRead.
        /// </summary>
        private string id80_Progress;
        
        /// <summary>
        /// PlayerData.SciEngergyTechs element, matched exactly as spelled here; any other spelling
        /// falls to UnknownNode.
        /// </summary>
        private string id53_SciEngergyTechs;
        
        /// <summary>
        /// Type name only, compared with xsi:type in Read8_GovernmentData.
        /// </summary>
        private string id106_GovernmentData;
        
        /// <summary>
        /// Diplomaci_Data.HasEmassy bool array element, matched exactly as spelled here.
        /// </summary>
        private string id99_HasEmassy;
        
        /// <summary>
        /// HullDesignData.RenderOption int element, slot 9 of Read4's paramsRead.
        /// </summary>
        private string id130_RenderOption;
        
        /// <summary>
        /// ScienceData.Level int element, slot 0 of Read13's paramsRead.
        /// </summary>
        private string id79_Level;
        
        /// <summary>
        /// HullDesignData.EnergyWeapons equipment area element, slot 14 of Read4's paramsRead.
        /// </summary>
        private string id135_EnergyWeapons;
        
        /// <summary>
        /// ImmortalRaceData.turnsUntilAttack int element, slot 2 of Read19's paramsRead.
        /// </summary>
        private string id5_turnsUntilAttack;
        
        /// <summary>
        /// PlayerData.CreditsStock int element, slot 12 of Read18's paramsRead.
        /// </summary>
        private string id24_CreditsStock;
        
        /// <summary>
        /// Element name of PlayerData.playerStoriesContainer, slot 46; the type check uses
        /// id68_PlayerStoriesContainer.
        /// </summary>
        private string id62_playerStoriesContainer;
        
        /// <summary>
        /// ArrayHolder.data element, the only member Read10 recognises.
        /// </summary>
        private string id103_data;
        
        /// <summary>
        /// HullDesignerData.largeWeaponsIDs list element of int children.
        /// </summary>
        private string id148_largeWeaponsIDs;
        
        /// <summary>
        /// Public entry point: moves to the root element, requires it to be ImmortalRaceData in the
        /// expected namespace and returns the result typed as object. The result is null when the
        /// root carries xsi:nil, because Read19 is called nullable, and also when no element is
        /// found at all. A root with any other name throws rather than being read in part.
        /// </summary>
        public object Read20_ImmortalRaceData() {
            object o = null;
            // Skips the XML declaration, whitespace, comments and processing instructions so
            // NodeType describes the first real node of the document.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Local name and namespace must both match; a root such as <PlayerData> fails here
                // even though the reader could parse it.
                if (((Reader.LocalName == id1_ImmortalRaceData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // Nullable and type-checked: an xsi:nil root gives null, and an xsi:type
                    // naming anything other than ImmortalRaceData throws inside Read19.
                    o = Read19_ImmortalRaceData(true, true);
                }
                else {
                    // A wrong root element is fatal, unlike unknown child elements deeper down,
                    // which are only reported.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Reached when the first content node is not an element, for example an empty
                // stream; the node is reported and o stays null.
                UnknownNode(null, ":ImmortalRaceData");
            }
            // Cast to object only for the return type; callers get either an ImmortalRaceData or
            // null.
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads one ImmortalRaceData element: checks nil and xsi:type, creates the object, then
        /// loops over child elements in any order and fills three int counters, the goneMad flag,
        /// three int-to-int dictionaries and the nested playerData. Members whose element is absent
        /// keep whatever the ImmortalRaceData constructor set. Reads nothing from attributes.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ImmortalRaceData Read19_ImmortalRaceData(bool isNullable, bool checkType) {
            // xsi:type is read first, while the reader still sits on the start tag with its
            // attributes, because ReadNull consumes a nil element.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // ReadNull reports xsi:nil and, when it is set, skips past the whole element.
                isNull = ReadNull();
            }
            // A missing xsi:type is accepted; only an explicit one that differs in name or
            // namespace is rejected. For example, xsi:type="PlayerData" on the root throws here.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id1_ImmortalRaceData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            // The nil element is already consumed, so returning null leaves the reader at the next
            // sibling as the caller expects.
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ImmortalRaceData o;
            o = new LostEmpire.LoadSave.DataElements.ImmortalRaceData();
            // One flag per member in declaration order, from 0 turnsUntilReinforce to 7
            // playerData. After a member is read, a second element of the same name no longer
            // matches its branch and goes to UnknownNode, so the first occurrence wins: goneMad
            // true then goneMad false leaves true.
            bool[] paramsRead = new bool[8];
            // This type takes no data from attributes; each attribute other than a namespace
            // declaration is handed to UnknownNode with the object as owner.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            // Returns from the attribute list to the element node so IsEmptyElement and
            // ReadStartElement look at the element itself.
            Reader.MoveToElement();
            // A self-closed element has no end tag for ReadEndElement to match; Skip consumes it,
            // and every member keeps its constructor value.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag; MoveToContent then lands on the first child element, stray
            // text or the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Loop-guard state for CheckReaderCount: an iteration counter plus the reader position
            // taken before the loop starts.
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // Runs until this element's end tag, or until the input runs out (NodeType None), so a
            // truncated stream cannot keep the loop spinning.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Branches are tried in member order, but the names are all different, so
                    // children may appear in the file in any order.
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id3_turnsUntilReinforce) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // XmlConvert.ToInt32 follows XML Schema int rules whatever the culture;
                        // text such as 12.0 or 2147483648 throws and aborts the load.
                        o.turnsUntilReinforce = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        // Marks turnsUntilReinforce as read, so a later duplicate is reported
                        // instead of overwriting the value.
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id4_turnsUntilFleetCreation) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Same int parsing as turnsUntilReinforce, guarded by slot 1.
                        o.turnsUntilFleetCreation = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id5_turnsUntilAttack) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Slot 2; an empty <turnsUntilAttack/> fails ToInt32 rather than giving
                        // zero.
                        o.turnsUntilAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((Reader.LocalName == id6_goneMad) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0, with surrounding
                        // whitespace trimmed; True or yes throw.
                        o.goneMad = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id7_currentStandings) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // ReadSerializable passes the reader to a new dictionary's ReadXml, so the
                        // earlier value is replaced, not merged. That ReadXml must leave the
                        // reader past the currentStandings end tag, because the loop resumes from
                        // wherever it stops.
                        o.currentStandings = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>())));
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] 
                                && ((Reader.LocalName == id8_hasAlliance) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Same dictionary handling as currentStandings; slot 5 keeps a second
                        // hasAlliance element from replacing the first.
                        o.hasAlliance = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>())));
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] 
                                && ((Reader.LocalName == id9_isAtWar) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Slot 6; the layout of this element's content is decided by
                        // SerializableDictionary<int, int>, not by this reader.
                        o.isAtWar = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>())));
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] 
                                && ((Reader.LocalName == id10_playerData) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Called with isNullable false, so Read18 never returns null here: a
                        // playerData element always yields an object, even when it is self-closed.
                        o.playerData = Read18_PlayerData(false, true);
                        paramsRead[7] = true;
                    }
                    else {
                        // An element matching no branch (unknown name, other namespace, or a
                        // repeat of a member already read) goes to UnknownNode with the list of
                        // expected names, and UnknownNode moves past it.
                        UnknownNode(((object)(o)), ":turnsUntilReinforce, :turnsUntilFleetCreation, :turnsUntilAttack, :goneMad" +
                                ", :currentStandings, :hasAlliance, :isAtWar, :playerData");
                    }
                }
                else {
                    // Non-element content between members, such as stray text, is reported the
                    // same way so the loop can move on.
                    UnknownNode(((object)(o)), ":turnsUntilReinforce, :turnsUntilFleetCreation, :turnsUntilAttack, :goneMad" +
                            ", :currentStandings, :hasAlliance, :isAtWar, :playerData");
                }
                // Skips whitespace and comments after each child so the loop test sees the next
                // real node.
                Reader.MoveToContent();
                // Lets the base class detect an iteration that did not advance the reader, which
                // would otherwise loop forever on the same node.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes this element's end tag so the caller continues at the next sibling.
            ReadEndElement();
            // Members never seen keep constructor values; there is no check that all eight were
            // present.
            return o;
        }
        
        /// <summary>
        /// Reads a PlayerData element, the largest record in the file. It holds eighteen leading
        /// scalar members (Name is text, the rest int or float), two lists, five nested records,
        /// the Knows bool array, the WarState and StrategicState strings and twenty ScienceData
        /// arrays. Lists are created before any child is read, so they are never left null; arrays
        /// are assigned only when their element appears.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlayerData Read18_PlayerData(bool isNullable, bool checkType) {
            // The only call passes isNullable false, so the ReadNull step below is skipped and
            // this method never returns null.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id11_PlayerData) 
                        || (xsiType.Namespace != id2_Item)))) {
                // Fires only for an explicit xsi:type other than PlayerData in the expected
                // namespace; a missing xsi:type is fine.
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.PlayerData o;
            // Created before the attribute and empty-element checks, so even <playerData/> returns
            // a real object with constructor defaults.
            o = new LostEmpire.LoadSave.DataElements.PlayerData();
            // Pre-creating the list means hullDesigns is non-null after loading even when the
            // element is missing, nil or empty; a list already set by the constructor is reused
            // rather than replaced.
            if ((o.hullDesigns == null)) {
                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> tmp0;
            tmp0 = o.hullDesigns;
            // Same guarantee for ItemsInTransit: after loading it is at least an empty list.
            if ((o.ItemsInTransit == null)) {
                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> tmp1;
            tmp1 = o.ItemsInTransit;
            // 48 slots, one per member in declaration order: 0–17 the scalars, 18 hullDesigns, 19
            // ItemsInTransit, 20 Government, 21 Diplomacy, 22 Knows, 23 WarState, 24
            // StrategicState, 25 KnowledgeBase, 26–45 the Sci arrays, 46 playerStoriesContainer,
            // 47 ContactMessages. Only single-value members test their slot; the collection
            // branches match every time their name appears.
            bool[] paramsRead = new bool[48];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // <playerData/> has no children; Skip leaves every member, including the pre-created
            // lists, as constructed.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            // Saved before the loop so CheckReaderCount can tell whether any iteration consumed
            // input.
            int readerCount1 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // As in Read19, the first element of a given name is taken and any duplicate
                    // is reported.
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id12_FleetIdCounter) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Slot 0; once set, a second FleetIdCounter element falls to UnknownNode
                        // instead of overwriting the first value.
                        o.FleetIdCounter = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id13_Name) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Name is stored exactly as the element text, with no trimming; an element
                        // holding child elements instead of text makes ReadElementString throw.
                        o.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id14_Active) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Active here is an int, unlike ScienceData.Active, which shares the
                        // element name but is parsed as bool.
                        o.Active = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((Reader.LocalName == id15_ID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // ID and the int members after it up to ScienceTurnBonus are 32-bit ints
                        // parsed with XML Schema rules; values above 2147483647 throw.
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id16_Difficulty) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Difficulty is loaded as a bare number; no range check happens here.
                        o.Difficulty = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] 
                                && ((Reader.LocalName == id17_Race) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Race is also a bare int, slot 5.
                        o.Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] 
                                && ((Reader.LocalName == id18_HomePlanet) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // HomePlanet is kept as a raw int, slot 6; nothing here checks it against
                        // other saved data.
                        o.HomePlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] 
                                && ((Reader.LocalName == id19_PlayerColor) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // PlayerColor, slot 7, loads as a single int; its text must be a decimal
                        // integer, since ToInt32 does not accept hexadecimal.
                        o.PlayerColor = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if ((!paramsRead[8] 
                                && ((Reader.LocalName == id20_weaponFocus) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // weaponFocus, slot 8.
                        o.weaponFocus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if ((!paramsRead[9] 
                                && ((Reader.LocalName == id21_newFleetIndex) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // newFleetIndex, slot 9.
                        o.newFleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if ((!paramsRead[10] 
                                && ((Reader.LocalName == id22_FoodStock) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // FoodStock, slot 10; negative values are accepted as written.
                        o.FoodStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if ((!paramsRead[11] 
                                && ((Reader.LocalName == id23_MineralStock) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // MineralStock, slot 11.
                        o.MineralStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if ((!paramsRead[12] 
                                && ((Reader.LocalName == id24_CreditsStock) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // CreditsStock, slot 12.
                        o.CreditsStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if ((!paramsRead[13] 
                                && ((Reader.LocalName == id25_ScienceTurnBonus) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // ScienceTurnBonus, slot 13, the last int scalar before the floats.
                        o.ScienceTurnBonus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if ((!paramsRead[14] 
                                && ((Reader.LocalName == id26_FoodDistribution) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Floats go through XmlConvert.ToSingle, which always uses a dot as the
                        // decimal separator: 0.25 loads as 0.25 under any system culture, while
                        // 0,25 throws. INF, -INF and NaN are also accepted.
                        o.FoodDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if ((!paramsRead[15] 
                                && ((Reader.LocalName == id27_MineralDistribution) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // MineralDistribution, slot 15, same float rules as FoodDistribution.
                        o.MineralDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if ((!paramsRead[16] 
                                && ((Reader.LocalName == id28_CreditDistribution) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // CreditDistribution, slot 16.
                        o.CreditDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if ((!paramsRead[17] 
                                && ((Reader.LocalName == id29_CombatMorale) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // CombatMorale, slot 17; very large values parse to infinity rather than
                        // throwing.
                        o.CombatMorale = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if (((Reader.LocalName == id30_hullDesigns) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // hullDesigns has no slot check: every occurrence appends to the same
                        // list, so two hullDesigns elements with 2 and 3 designs leave 5 entries.
                        // An xsi:nil here is consumed by ReadNull and leaves the list untouched.
                        if (!ReadNull()) {
                            if ((o.hullDesigns == null)) {
                                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
                            }
                            // The local alias points at the very list object stored on o, so Add
                            // below fills the member directly.
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a_40_0 = o.hullDesigns;
                            // <hullDesigns/> adds nothing; Skip consumes the self-closed tag.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                // Enters the list element; its children are read by a nested loop
                                // with its own guard counters.
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only HullDesignData children are collected; any other
                                        // child element is reported and skipped without ending the
                                        // list.
                                        if (((Reader.LocalName == id31_HullDesignData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_40_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Items are read nullable: a child with xsi:nil adds
                                                // a null entry to the list rather than being
                                                // dropped.
                                                a_40_0.Add(Read4_HullDesignData(true, true));
                                            }
                                        }
                                        else {
                                            // Reported with no owning object, so handlers receive
                                            // no PlayerData for wrong children inside the list.
                                            UnknownNode(null, ":HullDesignData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":HullDesignData");
                                    }
                                    Reader.MoveToContent();
                                    // Each nested loop keeps its own counters, so a stall inside
                                    // the list is caught independently of the outer loop.
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                // Closes the list element; the outer PlayerData loop continues
                                // after it.
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id32_ItemsInTransit) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // ItemsInTransit follows the hullDesigns pattern: no slot check, items
                        // appended to the pre-created list, xsi:nil leaves the list as it is.
                        if (!ReadNull()) {
                            if ((o.ItemsInTransit == null)) {
                                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            // Alias to the stored list, so the items land directly on
                            // o.ItemsInTransit.
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_42_0 = o.ItemsInTransit;
                            // A self-closed ItemsInTransit element leaves the list at its current
                            // contents.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only BuildQueueItemData children count; anything else
                                        // inside the list is reported.
                                        if (((Reader.LocalName == id33_BuildQueueItemData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_42_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Nullable items: a child marked xsi:nil becomes a
                                                // null entry in ItemsInTransit.
                                                a_42_0.Add(Read6_BuildQueueItemData(true, true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":BuildQueueItemData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[20] 
                                && ((Reader.LocalName == id34_Government) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Government is read non-nullable, so a Government element always produces
                        // a GovernmentData object; slot 20 takes only the first.
                        o.Government = Read8_GovernmentData(false, true);
                        paramsRead[20] = true;
                    }
                    else if ((!paramsRead[21] 
                                && ((Reader.LocalName == id35_Diplomacy) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Diplomacy goes to Read11_Diplomaci_Data, also non-nullable, under slot
                        // 21.
                        o.Diplomacy = Read11_Diplomaci_Data(false, true);
                        paramsRead[21] = true;
                    }
                    else if (((Reader.LocalName == id36_Knows) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Knows, unlike the lists, is an array rebuilt from zero on each
                        // occurrence, and a repeat replaces the earlier array: one Knows of 4
                        // booleans then one of 2 leaves length 2. With xsi:nil the branch is
                        // skipped and Knows keeps its constructor value.
                        if (!ReadNull()) {
                            // Fresh buffer and count for this occurrence; nothing from earlier
                            // Knows elements carries over.
                            bool[] a_44_0 = null;
                            int q_44_0 = 0;
                            // An empty <Knows/> skips the loop; the buffer stays null and becomes
                            // a zero-length array below.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id37_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // EnsureArrayIndex creates or grows the buffer when
                                            // index q_44_0 would not fit, so the buffer can be
                                            // longer than the number of items read; ShrinkArray
                                            // fixes that below.
                                            a_44_0 = ((bool[])(EnsureArrayIndex(a_44_0, q_44_0, typeof(bool))));
                                            // q_44_0 counts the items actually read; three
                                            // <boolean> children leave it at 3, and that count,
                                            // not the buffer length, sets the final size.
                                            a_44_0[q_44_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            // Non-boolean children inside Knows are reported and
                                            // contribute nothing to the count.
                                            UnknownNode(null, ":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to q_44_0 entries; with isNullable
                            // false an empty Knows element yields a zero-length array, not null.
                            // The member is assigned only here, after the end tag is consumed.
                            o.Knows = ((bool[])(ShrinkArray(a_44_0, q_44_0, typeof(bool), false)));
                        }
                    }
                    else if ((!paramsRead[23] 
                                && ((Reader.LocalName == id38_WarState) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // WarState is stored as raw text; no enum or range check happens while
                        // loading.
                        o.WarState = Reader.ReadElementString();
                        paramsRead[23] = true;
                    }
                    else if ((!paramsRead[24] 
                                && ((Reader.LocalName == id39_StrategicState) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // StrategicState likewise keeps the element text as is, slot 24.
                        o.StrategicState = Reader.ReadElementString();
                        paramsRead[24] = true;
                    }
                    else if ((!paramsRead[25] 
                                && ((Reader.LocalName == id40_KnowledgeBase) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // KnowledgeBase is read non-nullable by Read12, slot 25, so its presence
                        // always gives an object.
                        o.KnowledgeBase = Read12_KnowledgeBaseData(false, true);
                        paramsRead[25] = true;
                    }
                    else if (((Reader.LocalName == id41_SciSystems) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // First of twenty Sci arrays, SciSystems through SciPlanetaryTechs, all
                        // read by the same loop: only ScienceData children, each read nullable,
                        // gathered into a growable buffer and trimmed. No slot check, so a
                        // repeated element replaces the array.
                        if (!ReadNull()) {
                            // Fresh buffer per occurrence; nothing from an earlier SciSystems
                            // element carries over.
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_47_0 = null;
                            int q_47_0 = 0;
                            // <SciSystems/> produces a zero-length array rather than leaving the
                            // member unset.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Child names are matched against id42_ScienceData; the
                                        // xsi:type of each child is checked again inside Read13.
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_47_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_47_0, q_47_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // A ScienceData child with xsi:nil yields a null slot
                                            // in the array, so code using these arrays may meet
                                            // null entries.
                                            a_47_0[q_47_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                ReadEndElement();
                            }
                            // Assigned only after the closing tag is consumed, so an exception
                            // part-way leaves SciSystems at its earlier value.
                            o.SciSystems = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_47_0, q_47_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id43_SciLeaders) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciLeaders: an xsi:nil element leaves the member as constructed;
                        // otherwise it is rebuilt exactly like SciSystems.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_49_0 = null;
                            int q_49_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_49_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_49_0, q_49_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Each ScienceData child is read through Read13 with
                                            // nil and type checks, then stored at the next index.
                                            a_49_0[q_49_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                ReadEndElement();
                            }
                            // The final SciLeaders length equals the number of ScienceData
                            // children; five children give a five-element array.
                            o.SciLeaders = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_49_0, q_49_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id44_SciPlanetaryDefense) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciPlanetaryDefense: same array pattern; a second occurrence discards
                        // the first array entirely.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_51_0 = null;
                            int q_51_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_51_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_51_0, q_51_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Order of entries follows document order of the
                                            // ScienceData children.
                                            a_51_0[q_51_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the item count; an element holding only unknown children
                            // still yields a zero-length array.
                            o.SciPlanetaryDefense = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_51_0, q_51_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id45_SciHullEquip) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciHullEquip: nil keeps the constructed value, an empty element gives a
                        // zero-length array, otherwise one entry per ScienceData child.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_53_0 = null;
                            int q_53_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations8 = 0;
                                int readerCount8 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_53_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_53_0, q_53_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Children with a wrong xsi:type throw inside Read13
                                            // and abort the whole load, unlike children with a
                                            // wrong name.
                                            a_53_0[q_53_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8, ref readerCount8);
                                }
                                ReadEndElement();
                            }
                            // Replaces any earlier SciHullEquip array rather than appending to it.
                            o.SciHullEquip = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_53_0, q_53_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id46_SciHullTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciHullTechs: read with the shared Sci array loop under no slot guard.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_55_0 = null;
                            int q_55_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_55_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_55_0, q_55_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // A nil child becomes a null array entry.
                                            a_55_0[q_55_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                            }
                            // Assigned after the closing tag; the array length is exactly the
                            // number of ScienceData children read.
                            o.SciHullTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_55_0, q_55_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id47_SciEngines) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciEngines: same pattern; stray text inside the element is reported by
                        // the inner else branch and skipped.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_57_0 = null;
                            int q_57_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations10 = 0;
                                int readerCount10 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_57_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_57_0, q_57_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Entries keep document order; the buffer grows as
                                            // needed through EnsureArrayIndex.
                                            a_57_0[q_57_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations10, ref readerCount10);
                                }
                                ReadEndElement();
                            }
                            // Trims to q_57_0 entries before assigning SciEngines.
                            o.SciEngines = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_57_0, q_57_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id48_SciEngineTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciEngineTechs: nil leaves the member untouched, while an empty element
                        // sets it to a zero-length array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_59_0 = null;
                            int q_59_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations11 = 0;
                                int readerCount11 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_59_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_59_0, q_59_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Read13 is nullable here, so entries may be null.
                                            a_59_0[q_59_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations11, ref readerCount11);
                                }
                                ReadEndElement();
                            }
                            // Final SciEngineTechs array, sized to the count of children read.
                            o.SciEngineTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_59_0, q_59_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id49_SciElectronics) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciElectronics: rebuilt in full each time its element appears.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_61_0 = null;
                            int q_61_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations12 = 0;
                                int readerCount12 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_61_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_61_0, q_61_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Each ScienceData child is read through Read13 and
                                            // stored in order.
                                            a_61_0[q_61_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations12, ref readerCount12);
                                }
                                ReadEndElement();
                            }
                            // Trimmed copy assigned to SciElectronics only after the list element
                            // closes.
                            o.SciElectronics = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_61_0, q_61_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id50_SciShields) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciShields: same Sci array loop; unknown child elements are reported
                        // without affecting the count.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_63_0 = null;
                            int q_63_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations13 = 0;
                                int readerCount13 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_63_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_63_0, q_63_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // A nil child stores null at this index and still
                                            // advances the count.
                                            a_63_0[q_63_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations13, ref readerCount13);
                                }
                                ReadEndElement();
                            }
                            // Length equals the number of ScienceData children, nil ones included.
                            o.SciShields = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_63_0, q_63_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id51_SciShieldTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciShieldTechs: repeated elements replace, not extend, the array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_65_0 = null;
                            int q_65_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations14 = 0;
                                int readerCount14 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_65_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_65_0, q_65_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Stored at the next free index, then the count moves
                                            // on.
                                            a_65_0[q_65_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations14, ref readerCount14);
                                }
                                ReadEndElement();
                            }
                            // Assigned after the end tag; an exception before this point leaves
                            // the old value.
                            o.SciShieldTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_65_0, q_65_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id52_SciEnergyWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciEnergyWeapons: nil, empty and populated cases behave as for
                        // SciSystems.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_67_0 = null;
                            int q_67_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations15 = 0;
                                int readerCount15 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_67_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_67_0, q_67_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Each child goes through Read13's type check before
                                            // being stored.
                                            a_67_0[q_67_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations15, ref readerCount15);
                                }
                                ReadEndElement();
                            }
                            // Final SciEnergyWeapons array, exactly as long as the children read.
                            o.SciEnergyWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_67_0, q_67_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id53_SciEngergyTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciEngergyTechs is matched only under this exact spelling; other
                        // spellings reach UnknownNode.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_69_0 = null;
                            int q_69_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations16 = 0;
                                int readerCount16 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_69_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_69_0, q_69_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Children land in document order.
                                            a_69_0[q_69_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations16, ref readerCount16);
                                }
                                ReadEndElement();
                            }
                            // Trimmed array assigned to SciEngergyTechs.
                            o.SciEngergyTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_69_0, q_69_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id54_SciPlasmaWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciPlasmaWeapons: same Sci array pattern, no slot guard.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_71_0 = null;
                            int q_71_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations17 = 0;
                                int readerCount17 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_71_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_71_0, q_71_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Nil children become null entries.
                                            a_71_0[q_71_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations17, ref readerCount17);
                                }
                                ReadEndElement();
                            }
                            // Replaces any earlier SciPlasmaWeapons value.
                            o.SciPlasmaWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_71_0, q_71_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id55_SciPlasmaTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciPlasmaTechs: self-closed element yields a zero-length array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_73_0 = null;
                            int q_73_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations18 = 0;
                                int readerCount18 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_73_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_73_0, q_73_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // One ScienceData read per matching child.
                                            a_73_0[q_73_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations18, ref readerCount18);
                                }
                                ReadEndElement();
                            }
                            // Assigned only once the list element is fully read.
                            o.SciPlasmaTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_73_0, q_73_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id56_SciAntimatterWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciAntimatterWeapons: nil keeps the constructed value; otherwise rebuilt
                        // from its children.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_75_0 = null;
                            int q_75_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations19 = 0;
                                int readerCount19 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_75_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_75_0, q_75_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Stored at the next index in document order.
                                            a_75_0[q_75_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations19, ref readerCount19);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the child count before assignment.
                            o.SciAntimatterWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_75_0, q_75_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id57_SciAntimatterTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciAntimatterTechs: same loop; a second occurrence wins over the first.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_77_0 = null;
                            int q_77_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations20 = 0;
                                int readerCount20 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_77_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_77_0, q_77_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Children are read nullable through Read13.
                                            a_77_0[q_77_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations20, ref readerCount20);
                                }
                                ReadEndElement();
                            }
                            // Final array for SciAntimatterTechs.
                            o.SciAntimatterTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_77_0, q_77_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id58_SciMissileWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciMissileWeapons: unknown children inside are reported and skipped.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_79_0 = null;
                            int q_79_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations21 = 0;
                                int readerCount21 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_79_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_79_0, q_79_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Each child adds exactly one entry, even when it is
                                            // nil.
                                            a_79_0[q_79_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations21, ref readerCount21);
                                }
                                ReadEndElement();
                            }
                            // Assigned after the closing tag.
                            o.SciMissileWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_79_0, q_79_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id59_SciMissileTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciMissileTechs: the same twenty-fold array pattern.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_81_0 = null;
                            int q_81_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations22 = 0;
                                int readerCount22 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_81_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_81_0, q_81_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Document order preserved.
                                            a_81_0[q_81_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations22, ref readerCount22);
                                }
                                ReadEndElement();
                            }
                            // Sized exactly to the number of ScienceData children.
                            o.SciMissileTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_81_0, q_81_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id60_SciPlanetaryWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciPlanetaryWeapons: nil leaves the member, empty gives zero length.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_83_0 = null;
                            int q_83_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations23 = 0;
                                int readerCount23 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_83_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_83_0, q_83_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Read13 applies its own nil and xsi:type checks per
                                            // child.
                                            a_83_0[q_83_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations23, ref readerCount23);
                                }
                                ReadEndElement();
                            }
                            // Replaces the earlier SciPlanetaryWeapons array if the element
                            // repeats.
                            o.SciPlanetaryWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_83_0, q_83_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id61_SciPlanetaryTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciPlanetaryTechs, the last Sci array; it behaves like the nineteen
                        // before it.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_85_0 = null;
                            int q_85_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations24 = 0;
                                int readerCount24 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id42_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_85_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_85_0, q_85_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Entries are stored in the order they appear.
                                            a_85_0[q_85_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations24, ref readerCount24);
                                }
                                ReadEndElement();
                            }
                            // Trimmed array assigned once the element closes.
                            o.SciPlanetaryTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_85_0, q_85_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if ((!paramsRead[46] 
                                && ((Reader.LocalName == id62_playerStoriesContainer) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Read non-nullable by Read16, slot 46; only the first
                        // playerStoriesContainer element is used.
                        o.playerStoriesContainer = Read16_PlayerStoriesContainer(false, true);
                        paramsRead[46] = true;
                    }
                    else if ((!paramsRead[47] 
                                && ((Reader.LocalName == id63_ContactMessages) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Read non-nullable by Read17, slot 47; duplicates go to UnknownNode.
                        o.ContactMessages = Read17_ContactMessageConatiner(false, true);
                        paramsRead[47] = true;
                    }
                    else {
                        // Any other element, a wrong namespace, or a repeat of a single-value
                        // member is reported with the full list of PlayerData member names and
                        // skipped.
                        UnknownNode(((object)(o)), ":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerC" +
                                "olor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, " +
                                ":ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution" +
                                ", :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows" +
                                ", :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlan" +
                                "etaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciEl" +
                                "ectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :S" +
                                "ciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :Sc" +
                                "iMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :pla" +
                                "yerStoriesContainer, :ContactMessages");
                    }
                }
                else {
                    // Stray text between PlayerData members is reported the same way.
                    UnknownNode(((object)(o)), ":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerC" +
                            "olor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, " +
                            ":ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution" +
                            ", :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows" +
                            ", :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlan" +
                            "etaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciEl" +
                            "ectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :S" +
                            "ciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :Sc" +
                            "iMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :pla" +
                            "yerStoriesContainer, :ContactMessages");
                }
                // Moves past whitespace and comments before the loop test.
                Reader.MoveToContent();
                // Outer loop guard for PlayerData, separate from every nested collection loop.
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the PlayerData end tag so Read19 resumes at the next ImmortalRaceData
            // child.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the ContactMessages record: three dictionaries of messages keyed by int, each
        /// filled by the dictionary's own ReadXml. Members not present keep constructor values, and
        /// each dictionary is accepted once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ContactMessageConatiner Read17_ContactMessageConatiner(bool isNullable, bool checkType) {
            // xsi:type is read before anything else while the reader is on the start tag.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Only reached when the caller asks for nil handling; Read18 does not, so nil is
                // not honoured here in practice.
                isNull = ReadNull();
            }
            // An explicit xsi:type must name ContactMessageConatiner exactly as spelled, in the
            // expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id64_ContactMessageConatiner) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ContactMessageConatiner o;
            // The object exists before children are read, so a self-closed element still yields an
            // instance.
            o = new LostEmpire.LoadSave.DataElements.ContactMessageConatiner();
            // Slots 0 to 2 for DiplomaticMessages, MinorRaceMessages and MissionMessages.
            bool[] paramsRead = new bool[3];
            // Attributes carry no data here; each one other than a namespace declaration goes to
            // UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // Self-closed element: no dictionaries are read and the constructor's values stay.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Enters the element so the loop can walk its children.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations25 = 0;
            int readerCount25 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Each dictionary branch takes only its first occurrence; a repeat is
                    // reported.
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id65_DiplomaticMessages) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // A new dictionary is created and handed to ReadSerializable, whose
                        // ReadXml consumes the whole DiplomaticMessages element; any earlier value
                        // is replaced, not merged.
                        o.DiplomaticMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>())));
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id66_MinorRaceMessages) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // MinorRaceMessages is read the same way; its ReadXml must leave the
                        // reader past the element's end tag for the loop to resume correctly.
                        o.MinorRaceMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>())));
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id67_MissionMessages) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // MissionMessages, slot 2, follows the same replace-not-merge rule.
                        o.MissionMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>())));
                        paramsRead[2] = true;
                    }
                    else {
                        // Unknown or repeated children are reported with the three expected names.
                        UnknownNode(((object)(o)), ":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                    }
                }
                else {
                    // Non-element content is reported as well.
                    UnknownNode(((object)(o)), ":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                }
                Reader.MoveToContent();
                // Guards against an iteration that fails to move the reader, for instance if a
                // dictionary's ReadXml consumed nothing.
                CheckReaderCount(ref whileIterations25, ref readerCount25);
            }
            // Consumes the end tag, returning control to Read18 at the next PlayerData child.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the player's story record: four PlayerStory lists plus storyPoints and playerID.
        /// The lists are made non-null before any child is read and are appended to, while the two
        /// ints take their first occurrence only.
        /// </summary>
        private LostEmpire.GameLogic.Stories.PlayerStoriesContainer Read16_PlayerStoriesContainer(bool isNullable, bool checkType) {
            // Type is read first; ReadNull comes after because it would consume a nil element.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Only used when the caller passes isNullable; Read18 passes false.
                isNull = ReadNull();
            }
            // Rejects an explicit xsi:type other than PlayerStoriesContainer in the expected
            // namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id68_PlayerStoriesContainer) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.GameLogic.Stories.PlayerStoriesContainer o;
            // The object is built before attributes are looked at, so even an empty element yields
            // one.
            o = new LostEmpire.GameLogic.Stories.PlayerStoriesContainer();
            // Each of the four lists is created if the constructor left it null, so none of them
            // is null after loading.
            if ((o.minorArtifactStories == null)) {
                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> tmp2;
            tmp2 = o.minorArtifactStories;
            // Same non-null guarantee for majorArtifactStories.
            if ((o.majorArtifactStories == null)) {
                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> tmp3;
            tmp3 = o.majorArtifactStories;
            // Same for immortalsStories.
            if ((o.immortalsStories == null)) {
                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> tmp4;
            tmp4 = o.immortalsStories;
            // Same for raceStories.
            if ((o.raceStories == null)) {
                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> tmp5;
            tmp5 = o.raceStories;
            // Six slots in member order; only slots 4 (storyPoints) and 5 (playerID) are tested,
            // because the lists may repeat.
            bool[] paramsRead = new bool[6];
            // Attributes are reported, not read.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // A self-closed element leaves four empty or constructor-filled lists and default
            // ints.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations26 = 0;
            int readerCount26 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // List branches have no slot check: a second minorArtifactStories element
                    // appends its stories after the first set.
                    if (((Reader.LocalName == id69_minorArtifactStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // xsi:nil on a list element is consumed and leaves the list as it was.
                        if (!ReadNull()) {
                            if ((o.minorArtifactStories == null)) {
                                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            // Alias to the stored list; Add below fills o.minorArtifactStories
                            // itself.
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_104_0 = o.minorArtifactStories;
                            // Self-closed list element adds nothing.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations27 = 0;
                                int readerCount27 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only PlayerStory children are kept; others are reported.
                                        if (((Reader.LocalName == id70_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_104_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Read15 has no nil step, so every PlayerStory child
                                                // adds an object and never null.
                                                a_104_0.Add(Read15_PlayerStory(true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations27, ref readerCount27);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id71_majorArtifactStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // majorArtifactStories: appended the same way, nil leaves it untouched.
                        if (!ReadNull()) {
                            if ((o.majorArtifactStories == null)) {
                                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_106_0 = o.majorArtifactStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations28 = 0;
                                int readerCount28 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id70_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_106_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each PlayerStory child adds one object to
                                                // majorArtifactStories.
                                                a_106_0.Add(Read15_PlayerStory(true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations28, ref readerCount28);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id72_immortalsStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // immortalsStories: unguarded list, so repeats accumulate.
                        if (!ReadNull()) {
                            if ((o.immortalsStories == null)) {
                                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_108_0 = o.immortalsStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations29 = 0;
                                int readerCount29 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id70_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_108_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Stories are added in document order.
                                                a_108_0.Add(Read15_PlayerStory(true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations29, ref readerCount29);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id73_raceStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // raceStories: same handling as the other three lists.
                        if (!ReadNull()) {
                            if ((o.raceStories == null)) {
                                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_110_0 = o.raceStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations30 = 0;
                                int readerCount30 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id70_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_110_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Each child yields a new PlayerStory appended to
                                                // raceStories.
                                                a_110_0.Add(Read15_PlayerStory(true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, ":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations30, ref readerCount30);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id74_storyPoints) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // storyPoints, slot 4; a duplicate is reported rather than overwriting.
                        o.storyPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] 
                                && ((Reader.LocalName == id75_playerID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // playerID, slot 5; parsed as int with XML Schema rules.
                        o.playerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else {
                        // Unknown, wrongly namespaced or repeated scalar elements are reported
                        // with the six member names.
                        UnknownNode(((object)(o)), ":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStori" +
                                "es, :storyPoints, :playerID");
                    }
                }
                else {
                    // Stray text inside the container is reported.
                    UnknownNode(((object)(o)), ":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStori" +
                            "es, :storyPoints, :playerID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations26, ref readerCount26);
            }
            // Closes the container so Read18 continues with its next member.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlayerStory: storyID, systemID and the type enum. Unlike most readers here it
        /// has no nullable parameter and never returns null, and it builds the object through
        /// Activator so a constructor that is not public can still be used.
        /// </summary>
        private LostEmpire.GameLogic.Stories.PlayerStory Read15_PlayerStory(bool checkType) {
            // The one caller passes checkType true, so an explicit xsi:type is always checked.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            // Only an explicit xsi:type that is not PlayerStory in the expected namespace throws.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id70_PlayerStory) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            LostEmpire.GameLogic.Stories.PlayerStory o;
            try {
                // CreateInstance with public and non-public instance flags finds a parameterless
                // constructor whatever its access level.
                o = ((LostEmpire.GameLogic.Stories.PlayerStory)(System.Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public| System.Reflection.BindingFlags.NonPublic| System.Reflection.BindingFlags.CreateInstance, null, new object[0] {
                }, null)));
            }
            catch (System.MissingMethodException ) {
                // No parameterless constructor at all surfaces as a serializer exception naming
                // the type.
                throw CreateInaccessibleConstructorException("global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            catch (System.Security.SecurityException ) {
                // A constructor blocked by security checks is likewise rethrown as a serializer
                // exception.
                throw CreateCtorHasSecurityException("global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            // Slots for storyID, systemID and type, in that order.
            bool[] paramsRead = new bool[3];
            // Attributes are reported, not used.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // A self-closed PlayerStory yields the freshly constructed object unchanged.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations31 = 0;
            int readerCount31 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id76_storyID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // storyID, slot 0, parsed as int.
                        o.storyID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id77_systemID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // systemID, slot 1, parsed as int.
                        o.systemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id78_type) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // The text goes to Read14_storyTypes, which throws on any string outside
                        // its five cases, aborting the load.
                        o.type = Read14_storyTypes(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        // Unknown or repeated members of a PlayerStory are reported with the three
                        // expected names.
                        UnknownNode(((object)(o)), ":storyID, :systemID, :type");
                    }
                }
                else {
                    // Text between PlayerStory members is reported.
                    UnknownNode(((object)(o)), ":storyID, :systemID, :type");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations31, ref readerCount31);
            }
            // Consumes the PlayerStory end tag so the list loop in Read16 moves to the next story.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the text of a PlayerStory type element to a storyTypes value by exact,
        /// case-sensitive comparison with five fixed strings.
        /// </summary>
        private LostEmpire.GameLogic.Stories.storyTypes Read14_storyTypes(string s) {
            // No trimming is done first, so surrounding whitespace makes an otherwise valid value
            // fail.
            switch (s) {
                case @"none":
                    return LostEmpire.GameLogic.Stories.storyTypes.none;
                case @"immortals":
                    return LostEmpire.GameLogic.Stories.storyTypes.immortals;
                // race maps to storyTypes.race; Race or RACE would fall to the default case and
                // throw.
                case @"race":
                    return LostEmpire.GameLogic.Stories.storyTypes.race;
                case @"majorArtifacts":
                    return LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts;
                // Matched exactly as spelled here and mapped to the member of the same spelling; a
                // saved file must use this spelling.
                case @"minorArtifacst":
                    return LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst;
                default:
                    // Any other string throws, and the exception is not caught anywhere in this
                    // reader, so one bad story type stops the whole load.
                    throw CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Stories.storyTypes));
            }
        }
        
        /// <summary>
        /// Reads one ScienceData entry: Level, Progress, Active and Locked. Every Sci array in
        /// PlayerData reads its children through here, always nullable, so a nil child gives null.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ScienceData Read13_ScienceData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Callers pass isNullable true, so xsi:nil children become null entries in their
                // arrays.
                isNull = ReadNull();
            }
            // Rejects an explicit xsi:type other than ScienceData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id42_ScienceData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            // Nil child already consumed by ReadNull; the caller stores null at this index.
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ScienceData o;
            o = new LostEmpire.LoadSave.DataElements.ScienceData();
            // Slots for Level, Progress, Active and Locked; each member is taken once.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // A self-closed ScienceData keeps the constructor values for all four members.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations32 = 0;
            int readerCount32 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id79_Level) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Level, slot 0, parsed as int with no range check.
                        o.Level = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id80_Progress) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Progress, slot 1, parsed as int.
                        o.Progress = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id14_Active) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Active here is a bool, unlike PlayerData.Active, though both use the
                        // same element name.
                        o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((Reader.LocalName == id81_Locked) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Locked, slot 3; accepts true, false, 1 or 0.
                        o.Locked = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        // Unknown or repeated members inside a ScienceData entry are reported with
                        // the four expected names.
                        UnknownNode(((object)(o)), ":Level, :Progress, :Active, :Locked");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":Level, :Progress, :Active, :Locked");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations32, ref readerCount32);
            }
            // Consumes the end tag so the enclosing Sci array loop sees the next child.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the KnowledgeBase record: six int counters, four int arrays and turnsSinceWar.
        /// Scalars take their first occurrence; the arrays are rebuilt on every occurrence and
        /// replace earlier values.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.KnowledgeBaseData Read12_KnowledgeBaseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Reached only if a caller passes isNullable; Read18 does not.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be KnowledgeBaseData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id82_KnowledgeBaseData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.KnowledgeBaseData o;
            o = new LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
            // Eleven slots in member order: 0–5 the counters, 6–9 the arrays (not tested), 10
            // turnsSinceWar.
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // A self-closed KnowledgeBase keeps every member as constructed.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations33 = 0;
            int readerCount33 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id83_alertLevel) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // alertLevel, slot 0, a plain int.
                        o.alertLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id84_HullLevel) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // HullLevel, slot 1.
                        o.HullLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id85_RsLevel) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // RsLevel, slot 2.
                        o.RsLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((Reader.LocalName == id86_TurnToAllyImmortal) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // TurnToAllyImmortal, slot 3.
                        o.TurnToAllyImmortal = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id87_TurnsInPrepair) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // TurnsInPrepair, slot 4.
                        o.TurnsInPrepair = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] 
                                && ((Reader.LocalName == id88_MaxTurnsBeforeAttack) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // MaxTurnsBeforeAttack, slot 5; no relation to the other counters is
                        // checked while loading.
                        o.MaxTurnsBeforeAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((Reader.LocalName == id89_homeFleets) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // homeFleets int array: nil leaves the member, empty gives a zero-length
                        // array, a repeat replaces the array.
                        if (!ReadNull()) {
                            // Fresh buffer and count for this occurrence of homeFleets.
                            int[] a_143_0 = null;
                            int q_143_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations34 = 0;
                                int readerCount34 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Grows the int buffer when the next index would not
                                            // fit.
                                            a_143_0 = ((int[])(EnsureArrayIndex(a_143_0, q_143_0, typeof(int))));
                                            // Each <int> child is parsed and stored; three
                                            // children such as 4, 9 and 12 end with q_143_0 at 3.
                                            a_143_0[q_143_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations34, ref readerCount34);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray cuts the buffer to the count, giving a three-element
                            // array in that example.
                            o.homeFleets = ((int[])(ShrinkArray(a_143_0, q_143_0, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id91_atEnemyFleets) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // atEnemyFleets: same int array handling as homeFleets.
                        if (!ReadNull()) {
                            int[] a_145_0 = null;
                            int q_145_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations35 = 0;
                                int readerCount35 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_145_0 = ((int[])(EnsureArrayIndex(a_145_0, q_145_0, typeof(int))));
                                            // Values keep document order.
                                            a_145_0[q_145_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations35, ref readerCount35);
                                }
                                ReadEndElement();
                            }
                            // Assigned after the list closes, replacing any earlier atEnemyFleets.
                            o.atEnemyFleets = ((int[])(ShrinkArray(a_145_0, q_145_0, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id92_contactedRace) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // contactedRace: same rules; children other than <int> are reported and
                        // skipped.
                        if (!ReadNull()) {
                            int[] a_147_0 = null;
                            int q_147_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations36 = 0;
                                int readerCount36 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_147_0 = ((int[])(EnsureArrayIndex(a_147_0, q_147_0, typeof(int))));
                                            // Non-integer text here throws and aborts the load.
                                            a_147_0[q_147_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations36, ref readerCount36);
                                }
                                ReadEndElement();
                            }
                            // Final contactedRace array, length equal to the number of int
                            // children.
                            o.contactedRace = ((int[])(ShrinkArray(a_147_0, q_147_0, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id93_warRace) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // warRace: last of the four int arrays, handled identically.
                        if (!ReadNull()) {
                            int[] a_149_0 = null;
                            int q_149_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations37 = 0;
                                int readerCount37 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_149_0 = ((int[])(EnsureArrayIndex(a_149_0, q_149_0, typeof(int))));
                                            // Parsed with XML Schema int rules.
                                            a_149_0[q_149_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations37, ref readerCount37);
                                }
                                ReadEndElement();
                            }
                            // Trimmed and assigned once the warRace element closes.
                            o.warRace = ((int[])(ShrinkArray(a_149_0, q_149_0, typeof(int), false)));
                        }
                    }
                    else if ((!paramsRead[10] 
                                && ((Reader.LocalName == id94_turnsSinceWar) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // turnsSinceWar, slot 10, the only scalar after the arrays.
                        o.turnsSinceWar = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else {
                        // Unknown or repeated scalar elements are reported with all eleven member
                        // names.
                        UnknownNode(((object)(o)), ":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :" +
                                "MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :t" +
                                "urnsSinceWar");
                    }
                }
                else {
                    // Text between members is reported the same way.
                    UnknownNode(((object)(o)), ":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :" +
                            "MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :t" +
                            "urnsSinceWar");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations33, ref readerCount33);
            }
            // Consumes the KnowledgeBase end tag, handing control back to Read18.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the Diplomacy record, made only of arrays: History entries, DeptToPlayers and
        /// Influence ints, HasEmassy booleans and scienceInformation holders. With no paramsRead
        /// here, every repeated element replaces its array.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Diplomaci_Data Read11_Diplomaci_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Reached only for a nullable call; Read18 passes false.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be Diplomaci_Data, spelled as here, in the expected
            // namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id95_Diplomaci_Data) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.Diplomaci_Data o;
            // Created before any child is read, so an empty Diplomacy element still yields an
            // object.
            o = new LostEmpire.LoadSave.DataElements.Diplomaci_Data();
            // Attributes are reported, not read.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed element: all five arrays keep their constructor values.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations38 = 0;
            int readerCount38 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id96_History) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // History: nil keeps the member, empty gives a zero-length array,
                        // otherwise one entry per DiplomaticHistory_Data child.
                        if (!ReadNull()) {
                            // Fresh buffer; a second History element does not extend the first.
                            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a_154_0 = null;
                            int q_154_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations39 = 0;
                                int readerCount39 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id97_DiplomaticHistory_Data) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Buffer grows as entries arrive; its spare length is
                                            // trimmed later.
                                            a_154_0 = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(EnsureArrayIndex(a_154_0, q_154_0, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data))));
                                            // Nullable read: a nil child stores null in History.
                                            a_154_0[q_154_0++] = Read9_DiplomaticHistory_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":DiplomaticHistory_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":DiplomaticHistory_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations39, ref readerCount39);
                                }
                                ReadEndElement();
                            }
                            // History is assigned only after its end tag is consumed.
                            o.History = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(ShrinkArray(a_154_0, q_154_0, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data), false)));
                        }
                    }
                    else if (((Reader.LocalName == id98_DeptToPlayers) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // DeptToPlayers int array, read like KnowledgeBaseData's int arrays.
                        if (!ReadNull()) {
                            int[] a_156_0 = null;
                            int q_156_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations40 = 0;
                                int readerCount40 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_156_0 = ((int[])(EnsureArrayIndex(a_156_0, q_156_0, typeof(int))));
                                            // Each <int> child is parsed with ToInt32; bad text
                                            // aborts the load.
                                            a_156_0[q_156_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations40, ref readerCount40);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the number of ints read.
                            o.DeptToPlayers = ((int[])(ShrinkArray(a_156_0, q_156_0, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id99_HasEmassy) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // HasEmassy bool array; a repeated element replaces the earlier one.
                        if (!ReadNull()) {
                            bool[] a_158_0 = null;
                            int q_158_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations41 = 0;
                                int readerCount41 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id37_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_158_0 = ((bool[])(EnsureArrayIndex(a_158_0, q_158_0, typeof(bool))));
                                            // Each <boolean> child accepts true, false, 1 or 0.
                                            a_158_0[q_158_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations41, ref readerCount41);
                                }
                                ReadEndElement();
                            }
                            // Empty HasEmassy element gives a zero-length array, not null.
                            o.HasEmassy = ((bool[])(ShrinkArray(a_158_0, q_158_0, typeof(bool), false)));
                        }
                    }
                    else if (((Reader.LocalName == id100_Influence) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Influence int array, same handling as DeptToPlayers.
                        if (!ReadNull()) {
                            int[] a_160_0 = null;
                            int q_160_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations42 = 0;
                                int readerCount42 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_160_0 = ((int[])(EnsureArrayIndex(a_160_0, q_160_0, typeof(int))));
                                            // Parsed and stored in document order.
                                            a_160_0[q_160_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations42, ref readerCount42);
                                }
                                ReadEndElement();
                            }
                            // Assigned after the element closes.
                            o.Influence = ((int[])(ShrinkArray(a_160_0, q_160_0, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id101_scienceInformation) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // scienceInformation array of ArrayHolder children.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ArrayHolder[] a_162_0 = null;
                            int q_162_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations43 = 0;
                                int readerCount43 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id102_ArrayHolder) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Buffer growth is the same as for the primitive
                                            // arrays.
                                            a_162_0 = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(EnsureArrayIndex(a_162_0, q_162_0, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder))));
                                            // Read10 has no nil step, so every ArrayHolder child
                                            // yields a non-null object.
                                            a_162_0[q_162_0++] = Read10_ArrayHolder(true);
                                        }
                                        else {
                                            UnknownNode(null, ":ArrayHolder");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ArrayHolder");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations43, ref readerCount43);
                                }
                                ReadEndElement();
                            }
                            // Trimmed and assigned; length equals the ArrayHolder children read.
                            o.scienceInformation = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(ShrinkArray(a_162_0, q_162_0, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), false)));
                        }
                    }
                    else {
                        // Unknown children of Diplomacy are reported with the five expected names.
                        UnknownNode(((object)(o)), ":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations38, ref readerCount38);
            }
            // Consumes the Diplomacy end tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one ArrayHolder, a wrapper around a single bool array named data. Like Read15 it
        /// has no nil handling, never returns null, and constructs through Activator so a
        /// constructor that is not public still works.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ArrayHolder Read10_ArrayHolder(bool checkType) {
            // Callers pass checkType true, so an explicit xsi:type is always checked.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id102_ArrayHolder) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            LostEmpire.LoadSave.DataElements.ArrayHolder o;
            try {
                // Parameterless constructor found at any access level.
                o = ((LostEmpire.LoadSave.DataElements.ArrayHolder)(System.Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public| System.Reflection.BindingFlags.NonPublic| System.Reflection.BindingFlags.CreateInstance, null, new object[0] {
                }, null)));
            }
            catch (System.MissingMethodException ) {
                // No parameterless constructor is reported as a serializer exception naming
                // ArrayHolder.
                throw CreateInaccessibleConstructorException("global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            catch (System.Security.SecurityException ) {
                // Security-blocked constructor is likewise rethrown.
                throw CreateCtorHasSecurityException("global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            // Attributes are reported, not read.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // A self-closed ArrayHolder keeps data at its constructor value.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations44 = 0;
            int readerCount44 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No slot check: a second data element replaces the first array.
                    if (((Reader.LocalName == id103_data) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Nil data element leaves data as constructed.
                        if (!ReadNull()) {
                            bool[] a_166_0 = null;
                            int q_166_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations45 = 0;
                                int readerCount45 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id37_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Grows the bool buffer as needed.
                                            a_166_0 = ((bool[])(EnsureArrayIndex(a_166_0, q_166_0, typeof(bool))));
                                            // Each <boolean> child is parsed and counted.
                                            a_166_0[q_166_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations45, ref readerCount45);
                                }
                                ReadEndElement();
                            }
                            // An empty data element gives a zero-length array, not null.
                            o.data = ((bool[])(ShrinkArray(a_166_0, q_166_0, typeof(bool), false)));
                        }
                    }
                    else {
                        // Any other child of ArrayHolder is reported.
                        UnknownNode(((object)(o)), ":data");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":data");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations44, ref readerCount44);
            }
            // Consumes the ArrayHolder end tag so scienceInformation's loop moves on.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one diplomatic history entry, whose only member is the Modifiers float array; a
        /// nil entry gives null to the History array.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read9_DiplomaticHistory_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // History passes isNullable true, so nil entries are honoured here.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be DiplomaticHistory_Data in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id97_DiplomaticHistory_Data) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o;
            // Built before children are read, so an empty entry still yields an object.
            o = new LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed entry: Modifiers keeps its constructor value.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations46 = 0;
            int readerCount46 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No slot check: a repeated Modifiers element replaces the earlier array.
                    if (((Reader.LocalName == id104_Modifiers) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Nil Modifiers leaves the member as constructed.
                        if (!ReadNull()) {
                            float[] a_169_0 = null;
                            int q_169_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations47 = 0;
                                int readerCount47 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id105_float) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Float buffer grows as items arrive.
                                            a_169_0 = ((float[])(EnsureArrayIndex(a_169_0, q_169_0, typeof(float))));
                                            // Each <float> uses XML number rules: 1.5 parses, 1,5
                                            // throws.
                                            a_169_0[q_169_0++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":float");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":float");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations47, ref readerCount47);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the float count; an empty element yields a zero-length
                            // array.
                            o.Modifiers = ((float[])(ShrinkArray(a_169_0, q_169_0, typeof(float), false)));
                        }
                    }
                    else {
                        // Children other than Modifiers are reported.
                        UnknownNode(((object)(o)), ":Modifiers");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":Modifiers");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations46, ref readerCount46);
            }
            // Consumes the entry's end tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the Government record: currentGovernment, wantedGovernment and an array of
        /// GovernmentStatData entries. The two ints take their first occurrence; stats is rebuilt
        /// on each occurrence.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GovernmentData Read8_GovernmentData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Reached only on a nullable call; Read18 passes false.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be GovernmentData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id106_GovernmentData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.GovernmentData o;
            o = new LostEmpire.LoadSave.DataElements.GovernmentData();
            // Slots 0 and 1 for the two ints; slot 2 for stats is not tested.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed Government keeps constructor values.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations48 = 0;
            int readerCount48 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id107_currentGovernment) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // currentGovernment, slot 0, a plain int.
                        o.currentGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id108_wantedGovernment) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // wantedGovernment, slot 1; no check against currentGovernment while
                        // loading.
                        o.wantedGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((Reader.LocalName == id109_stats) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // stats: nil keeps the member, empty gives a zero-length array, a repeat
                        // replaces the array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.GovernmentStatData[] a_172_0 = null;
                            int q_172_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations49 = 0;
                                int readerCount49 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id110_GovernmentStatData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Grows the stats buffer as entries arrive.
                                            a_172_0 = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(EnsureArrayIndex(a_172_0, q_172_0, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData))));
                                            // Nullable read: a nil GovernmentStatData child stores
                                            // null.
                                            a_172_0[q_172_0++] = Read7_GovernmentStatData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":GovernmentStatData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":GovernmentStatData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations49, ref readerCount49);
                                }
                                ReadEndElement();
                            }
                            // Trimmed array assigned to stats after the element closes.
                            o.stats = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(ShrinkArray(a_172_0, q_172_0, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData), false)));
                        }
                    }
                    else {
                        // Unknown or repeated Government children are reported with the three
                        // member names.
                        UnknownNode(((object)(o)), ":currentGovernment, :wantedGovernment, :stats");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":currentGovernment, :wantedGovernment, :stats");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations48, ref readerCount48);
            }
            // Consumes the Government end tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one GovernmentStatData: an int statType and a float currentValue, each taken once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GovernmentStatData Read7_GovernmentStatData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // stats passes isNullable true, so a nil child returns null here.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be GovernmentStatData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id110_GovernmentStatData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.GovernmentStatData o;
            o = new LostEmpire.LoadSave.DataElements.GovernmentStatData();
            // Two slots: statType then currentValue.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed entry keeps both members as constructed.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations50 = 0;
            int readerCount50 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id111_statType) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // statType is a plain int; no check that it names a known stat.
                        o.statType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id112_currentValue) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // currentValue is parsed as a float with XML rules, dot as the decimal
                        // point.
                        o.currentValue = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Unknown or repeated members are reported with the two expected names.
                        UnknownNode(((object)(o)), ":statType, :currentValue");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":statType, :currentValue");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations50, ref readerCount50);
            }
            // Consumes the entry's end tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one build queue item: five ints and a Vector3 position, each taken on first
        /// occurrence. Called nullable from the ItemsInTransit list, so a nil item gives null.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueItemData Read6_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Nil handling is on for list items.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be BuildQueueItemData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id33_BuildQueueItemData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o;
            o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            // Six slots in member order, ending with position at slot 5.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed item keeps every member as constructed.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations51 = 0;
            int readerCount51 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id113_HullDesignIndex) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // HullDesignIndex, slot 0; loaded as a bare int.
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id114_HullClass) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // HullClass, slot 1, shares its element name with
                        // HullDesignData.HullClass.
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id115_OwnerID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // OwnerID with a capital O, slot 2; the lower-case ownerID belongs to
                        // HullDesignData and would be reported here.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((Reader.LocalName == id116_DestinationFleet) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // DestinationFleet, slot 3.
                        o.DestinationFleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id117_ConstructionDone) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // ConstructionDone, slot 4, parsed as int.
                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] 
                                && ((Reader.LocalName == id118_position) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // position is read by Read5_Vector3, which has no nil step, so a present
                        // position element always sets a value.
                        o.position = Read5_Vector3(true);
                        paramsRead[5] = true;
                    }
                    else {
                        // Unknown or repeated members are reported with the six expected names.
                        UnknownNode(((object)(o)), ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :Construction" +
                                "Done, :position");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :Construction" +
                            "Done, :position");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations51, ref readerCount51);
            }
            // Consumes the item's end tag so the ItemsInTransit loop goes on.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Microsoft.DirectX.Vector3 from X, Y and Z child elements, each a float taken on
        /// first occurrence. A missing coordinate keeps the value the object had when created.
        /// </summary>
        private Microsoft.DirectX.Vector3 Read5_Vector3(bool checkType) {
            // Called with checkType true, so an explicit xsi:type is checked.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            // Only an explicit xsi:type other than Vector3 in the expected namespace throws.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id119_Vector3) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // Instance created through Activator with non-public access allowed, then filled
                // member by member.
                o = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public| System.Reflection.BindingFlags.NonPublic| System.Reflection.BindingFlags.CreateInstance, null, new object[0] {
                }, null)));
            }
            catch (System.MissingMethodException ) {
                // No usable parameterless constructor is reported as a serializer exception naming
                // Vector3.
                throw CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException ) {
                // Security failures while constructing are rethrown the same way.
                throw CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            // Slots for X, Y and Z; a repeated coordinate is reported, not applied.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            // A self-closed position element returns the initial vector unchanged.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations52 = 0;
            int readerCount52 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id120_X) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // X parsed as float; for example 12.5 becomes 12.5f, and 12,5 throws.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id121_Y) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Y follows the same rules, slot 1.
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id122_Z) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Z, slot 2; if absent, Z keeps its initial value while X and Y are still
                        // set.
                        o.Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        // Unknown children of the vector are reported with the three coordinate
                        // names.
                        UnknownNode(((object)(o)), ":X, :Y, :Z");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":X, :Y, :Z");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations52, ref readerCount52);
            }
            // Consumes the vector's end tag so Read6 continues.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one hull design: a nested designer record, scalar fields and nine EquipAreaData
        /// areas, each taken on first occurrence. Called nullable from the hullDesigns list, so a
        /// nil design gives null.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.HullDesignData Read4_HullDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // Nil handling is on for list items.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be HullDesignData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id31_HullDesignData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.HullDesignData o;
            o = new LostEmpire.LoadSave.DataElements.HullDesignData();
            // Nineteen slots, one per member; every member here is single-valued, so each is
            // guarded.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed design keeps every member as constructed, including the nine areas.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations53 = 0;
            int readerCount53 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((Reader.LocalName == id123_hullDesignerData) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // hullDesignerData is read non-nullable by Read2, so it always receives an
                        // object when present.
                        o.hullDesignerData = Read2_HullDesignerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] 
                                && ((Reader.LocalName == id124_Touched) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Touched, slot 1, a bool.
                        o.Touched = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] 
                                && ((Reader.LocalName == id125_ownerID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // ownerID with a lower-case o, slot 2; BuildQueueItemData's OwnerID would
                        // not match here.
                        o.ownerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] 
                                && ((Reader.LocalName == id126_index) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // index, slot 3, a plain int.
                        o.index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id13_Name) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Name is stored as the element text, shared element name with
                        // PlayerData.Name.
                        o.Name = Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] 
                                && ((Reader.LocalName == id127_buildCost) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // buildCost, slot 5, parsed as int.
                        o.buildCost = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] 
                                && ((Reader.LocalName == id128_engineType) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // engineType, slot 6.
                        o.engineType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] 
                                && ((Reader.LocalName == id114_HullClass) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // HullClass, slot 7, shares its element name with
                        // BuildQueueItemData.HullClass.
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if ((!paramsRead[8] 
                                && ((Reader.LocalName == id129_HasUpkeep) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // HasUpkeep, slot 8; accepts true, false, 1 or 0.
                        o.HasUpkeep = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if ((!paramsRead[9] 
                                && ((Reader.LocalName == id130_RenderOption) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // RenderOption, slot 9, a plain int.
                        o.RenderOption = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if ((!paramsRead[10] 
                                && ((Reader.LocalName == id131_HullEquipment) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Each of the nine equipment areas is read non-nullable by Read3, so a
                        // present element always gives an EquipAreaData object.
                        o.HullEquipment = Read3_EquipAreaData(false, true);
                        paramsRead[10] = true;
                    }
                    else if ((!paramsRead[11] 
                                && ((Reader.LocalName == id132_Engines) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Engines area, slot 11; a repeat is reported rather than replacing the
                        // first.
                        o.Engines = Read3_EquipAreaData(false, true);
                        paramsRead[11] = true;
                    }
                    else if ((!paramsRead[12] 
                                && ((Reader.LocalName == id133_Electronics) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Electronics area, slot 12.
                        o.Electronics = Read3_EquipAreaData(false, true);
                        paramsRead[12] = true;
                    }
                    else if ((!paramsRead[13] 
                                && ((Reader.LocalName == id134_Shields) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Shields area, slot 13.
                        o.Shields = Read3_EquipAreaData(false, true);
                        paramsRead[13] = true;
                    }
                    else if ((!paramsRead[14] 
                                && ((Reader.LocalName == id135_EnergyWeapons) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // EnergyWeapons area, slot 14.
                        o.EnergyWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[14] = true;
                    }
                    else if ((!paramsRead[15] 
                                && ((Reader.LocalName == id136_PlasmaWeapons) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // PlasmaWeapons area, slot 15.
                        o.PlasmaWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[15] = true;
                    }
                    else if ((!paramsRead[16] 
                                && ((Reader.LocalName == id137_AntimatterWeapons) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // AntimatterWeapons area, slot 16.
                        o.AntimatterWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[16] = true;
                    }
                    else if ((!paramsRead[17] 
                                && ((Reader.LocalName == id138_MissileWeapons) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // MissileWeapons area, slot 17.
                        o.MissileWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[17] = true;
                    }
                    else if ((!paramsRead[18] 
                                && ((Reader.LocalName == id139_PlanetaryWeapons) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // PlanetaryWeapons area, slot 18, the last member.
                        o.PlanetaryWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[18] = true;
                    }
                    else {
                        // Unknown or repeated members of a hull design are reported with all
                        // nineteen names.
                        UnknownNode(((object)(o)), ":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineTy" +
                                "pe, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electroni" +
                                "cs, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapon" +
                                "s, :PlanetaryWeapons");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineTy" +
                            "pe, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electroni" +
                            "cs, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapon" +
                            "s, :PlanetaryWeapons");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations53, ref readerCount53);
            }
            // Consumes the design's end tag so the hullDesigns loop moves on.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one equipment area, whose only member is the EquipCount int array. The same reader
        /// serves all nine areas of a hull design.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.EquipAreaData Read3_EquipAreaData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // All callers pass isNullable false, so this path is not taken in practice.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be EquipAreaData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id140_EquipAreaData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.EquipAreaData o;
            // The object exists before children are read, so an empty area element still yields
            // one.
            o = new LostEmpire.LoadSave.DataElements.EquipAreaData();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed area keeps EquipCount at its constructor value.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations54 = 0;
            int readerCount54 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No slot check: a second EquipCount replaces the first array.
                    if (((Reader.LocalName == id141_EquipCount) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Nil EquipCount leaves the member as constructed.
                        if (!ReadNull()) {
                            int[] a_176_0 = null;
                            int q_176_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations55 = 0;
                                int readerCount55 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Int buffer grows as counts arrive.
                                            a_176_0 = ((int[])(EnsureArrayIndex(a_176_0, q_176_0, typeof(int))));
                                            // Each <int> child is one count; for example children
                                            // 2, 0 and 1 give a three-element array in that order.
                                            a_176_0[q_176_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations55, ref readerCount55);
                                }
                                ReadEndElement();
                            }
                            // Empty EquipCount gives a zero-length array, not null.
                            o.EquipCount = ((int[])(ShrinkArray(a_176_0, q_176_0, typeof(int), false)));
                        }
                    }
                    else {
                        // Children other than EquipCount are reported.
                        UnknownNode(((object)(o)), ":EquipCount");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":EquipCount");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations54, ref readerCount54);
            }
            // Consumes the area's end tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the hull designer record: nine int lists of component IDs. Each list is made
        /// non-null up front and appended to directly, so repeated list elements accumulate rather
        /// than replace.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.HullDesignerData Read2_HullDesignerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                // HullDesignData passes isNullable false, so this path is not taken from there.
                isNull = ReadNull();
            }
            // Explicit xsi:type must be HullDesignerData in the expected namespace.
            if (((checkType 
                        && (!(xsiType == null)))
                        && ((xsiType.Name != id142_HullDesignerData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.HullDesignerData o;
            // Created before attributes and children are looked at.
            o = new LostEmpire.LoadSave.DataElements.HullDesignerData();
            // Each of the nine lists is created if the constructor left it null, so none of them
            // is null after loading.
            if ((o.hullEquipmentIDs == null)) {
                o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp14;
            tmp14 = o.hullEquipmentIDs;
            if ((o.engineIDs == null)) {
                o.engineIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp15;
            tmp15 = o.engineIDs;
            if ((o.electronicsIDs == null)) {
                o.electronicsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp16;
            tmp16 = o.electronicsIDs;
            if ((o.hullArmorIDs == null)) {
                o.hullArmorIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp17;
            tmp17 = o.hullArmorIDs;
            if ((o.hullSizeIDs == null)) {
                o.hullSizeIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp18;
            tmp18 = o.hullSizeIDs;
            if ((o.largeWeaponsIDs == null)) {
                o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp19;
            tmp19 = o.largeWeaponsIDs;
            if ((o.mediumWeaponsIDs == null)) {
                o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp20;
            tmp20 = o.mediumWeaponsIDs;
            if ((o.pointWeaponsIDs == null)) {
                o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp21;
            tmp21 = o.pointWeaponsIDs;
            if ((o.smallWeaponsIDs == null)) {
                o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> tmp22;
            tmp22 = o.smallWeaponsIDs;
            // Attributes carry no data and are reported.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }     
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                // Self-closed designer record leaves all nine lists as constructed or freshly
                // empty.
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations56 = 0;
            int readerCount56 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No slot checks on any list: two hullEquipmentIDs elements with 2 and 3 ints
                    // leave 5 entries.
                    if (((Reader.LocalName == id143_hullEquipmentIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Nil list element leaves the list untouched.
                        if (!ReadNull()) {
                            if ((o.hullEquipmentIDs == null)) {
                                o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
                            }
                            // Alias to the stored list, so ints are added straight onto the
                            // member.
                            System.Collections.Generic.List<int> a_178_0 = o.hullEquipmentIDs;
                            // Self-closed list element adds nothing.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations57 = 0;
                                int readerCount57 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Ints go straight into the List with Add, so no
                                            // buffer growth or trimming is needed.
                                            a_178_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            // Non-int children are reported and not added.
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations57, ref readerCount57);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id144_engineIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // engineIDs: same list handling as hullEquipmentIDs.
                        if (!ReadNull()) {
                            if ((o.engineIDs == null)) {
                                o.engineIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_180_0 = o.engineIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations58 = 0;
                                int readerCount58 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Each parsed int is appended in document order.
                                            a_180_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations58, ref readerCount58);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id145_electronicsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // electronicsIDs: appended, nil leaves it as is.
                        if (!ReadNull()) {
                            if ((o.electronicsIDs == null)) {
                                o.electronicsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_182_0 = o.electronicsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations59 = 0;
                                int readerCount59 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Non-integer text throws and aborts the load.
                                            a_182_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations59, ref readerCount59);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id146_hullArmorIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // hullArmorIDs: same list rules.
                        if (!ReadNull()) {
                            if ((o.hullArmorIDs == null)) {
                                o.hullArmorIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_184_0 = o.hullArmorIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations60 = 0;
                                int readerCount60 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Appended to hullArmorIDs.
                                            a_184_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations60, ref readerCount60);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id147_hullSizeIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // hullSizeIDs: same list rules.
                        if (!ReadNull()) {
                            if ((o.hullSizeIDs == null)) {
                                o.hullSizeIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_186_0 = o.hullSizeIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations61 = 0;
                                int readerCount61 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Appended to hullSizeIDs.
                                            a_186_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations61, ref readerCount61);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id148_largeWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // largeWeaponsIDs: same list rules.
                        if (!ReadNull()) {
                            if ((o.largeWeaponsIDs == null)) {
                                o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_188_0 = o.largeWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations62 = 0;
                                int readerCount62 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Appended to largeWeaponsIDs.
                                            a_188_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations62, ref readerCount62);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id149_mediumWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // mediumWeaponsIDs: same list rules.
                        if (!ReadNull()) {
                            if ((o.mediumWeaponsIDs == null)) {
                                o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_190_0 = o.mediumWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations63 = 0;
                                int readerCount63 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Appended to mediumWeaponsIDs.
                                            a_190_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations63, ref readerCount63);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id150_pointWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // pointWeaponsIDs: same list rules.
                        if (!ReadNull()) {
                            if ((o.pointWeaponsIDs == null)) {
                                o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_192_0 = o.pointWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations64 = 0;
                                int readerCount64 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Appended to pointWeaponsIDs.
                                            a_192_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations64, ref readerCount64);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id151_smallWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // smallWeaponsIDs, the last list, handled like the other eight.
                        if (!ReadNull()) {
                            if ((o.smallWeaponsIDs == null)) {
                                o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_194_0 = o.smallWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations65 = 0;
                                int readerCount65 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id90_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Appended to smallWeaponsIDs.
                                            a_194_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations65, ref readerCount65);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Children outside the nine list names are reported.
                        UnknownNode(((object)(o)), ":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeID" +
                                "s, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeID" +
                            "s, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations56, ref readerCount56);
            }
            // Consumes the designer record's end tag so Read4 continues.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Registers no callbacks; every type in this graph is read by the explicit Read methods
        /// above.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds every element and type name used by the Read methods to the reader's NameTable and
        /// keeps the returned instances in the id fields. Until this has run each id field is null
        /// and no name comparison can succeed, so it must happen before Read20 is called.
        /// </summary>
        protected override void InitIDs() {
            // The order of these Add calls does not matter: each name is added on its own, and Add
            // returns the instance already in the table when the name is present.
            id47_SciEngines = Reader.NameTable.Add(@"SciEngines");
            id56_SciAntimatterWeapons = Reader.NameTable.Add(@"SciAntimatterWeapons");
            id115_OwnerID = Reader.NameTable.Add(@"OwnerID");
            id110_GovernmentStatData = Reader.NameTable.Add(@"GovernmentStatData");
            id98_DeptToPlayers = Reader.NameTable.Add(@"DeptToPlayers");
            id127_buildCost = Reader.NameTable.Add(@"buildCost");
            id149_mediumWeaponsIDs = Reader.NameTable.Add(@"mediumWeaponsIDs");
            id141_EquipCount = Reader.NameTable.Add(@"EquipCount");
            id119_Vector3 = Reader.NameTable.Add(@"Vector3");
            id144_engineIDs = Reader.NameTable.Add(@"engineIDs");
            id71_majorArtifactStories = Reader.NameTable.Add(@"majorArtifactStories");
            id134_Shields = Reader.NameTable.Add(@"Shields");
            id4_turnsUntilFleetCreation = Reader.NameTable.Add(@"turnsUntilFleetCreation");
            id90_int = Reader.NameTable.Add(@"int");
            id30_hullDesigns = Reader.NameTable.Add(@"hullDesigns");
            id55_SciPlasmaTechs = Reader.NameTable.Add(@"SciPlasmaTechs");
            id93_warRace = Reader.NameTable.Add(@"warRace");
            id9_isAtWar = Reader.NameTable.Add(@"isAtWar");
            id136_PlasmaWeapons = Reader.NameTable.Add(@"PlasmaWeapons");
            id73_raceStories = Reader.NameTable.Add(@"raceStories");
            id44_SciPlanetaryDefense = Reader.NameTable.Add(@"SciPlanetaryDefense");
            id33_BuildQueueItemData = Reader.NameTable.Add(@"BuildQueueItemData");
            id78_type = Reader.NameTable.Add(@"type");
            id13_Name = Reader.NameTable.Add(@"Name");
            id145_electronicsIDs = Reader.NameTable.Add(@"electronicsIDs");
            id137_AntimatterWeapons = Reader.NameTable.Add(@"AntimatterWeapons");
            id102_ArrayHolder = Reader.NameTable.Add(@"ArrayHolder");
            id19_PlayerColor = Reader.NameTable.Add(@"PlayerColor");
            id83_alertLevel = Reader.NameTable.Add(@"alertLevel");
            id143_hullEquipmentIDs = Reader.NameTable.Add(@"hullEquipmentIDs");
            id14_Active = Reader.NameTable.Add(@"Active");
            id3_turnsUntilReinforce = Reader.NameTable.Add(@"turnsUntilReinforce");
            id48_SciEngineTechs = Reader.NameTable.Add(@"SciEngineTechs");
            id89_homeFleets = Reader.NameTable.Add(@"homeFleets");
            id86_TurnToAllyImmortal = Reader.NameTable.Add(@"TurnToAllyImmortal");
            id128_engineType = Reader.NameTable.Add(@"engineType");
            id123_hullDesignerData = Reader.NameTable.Add(@"hullDesignerData");
            id81_Locked = Reader.NameTable.Add(@"Locked");
            id85_RsLevel = Reader.NameTable.Add(@"RsLevel");
            id27_MineralDistribution = Reader.NameTable.Add(@"MineralDistribution");
            id96_History = Reader.NameTable.Add(@"History");
            id107_currentGovernment = Reader.NameTable.Add(@"currentGovernment");
            id97_DiplomaticHistory_Data = Reader.NameTable.Add(@"DiplomaticHistory_Data");
            id133_Electronics = Reader.NameTable.Add(@"Electronics");
            id61_SciPlanetaryTechs = Reader.NameTable.Add(@"SciPlanetaryTechs");
            id54_SciPlasmaWeapons = Reader.NameTable.Add(@"SciPlasmaWeapons");
            id36_Knows = Reader.NameTable.Add(@"Knows");
            id57_SciAntimatterTechs = Reader.NameTable.Add(@"SciAntimatterTechs");
            id87_TurnsInPrepair = Reader.NameTable.Add(@"TurnsInPrepair");
            id139_PlanetaryWeapons = Reader.NameTable.Add(@"PlanetaryWeapons");
            id15_ID = Reader.NameTable.Add(@"ID");
            id140_EquipAreaData = Reader.NameTable.Add(@"EquipAreaData");
            id113_HullDesignIndex = Reader.NameTable.Add(@"HullDesignIndex");
            id18_HomePlanet = Reader.NameTable.Add(@"HomePlanet");
            id114_HullClass = Reader.NameTable.Add(@"HullClass");
            id124_Touched = Reader.NameTable.Add(@"Touched");
            id100_Influence = Reader.NameTable.Add(@"Influence");
            id72_immortalsStories = Reader.NameTable.Add(@"immortalsStories");
            id70_PlayerStory = Reader.NameTable.Add(@"PlayerStory");
            id69_minorArtifactStories = Reader.NameTable.Add(@"minorArtifactStories");
            id20_weaponFocus = Reader.NameTable.Add(@"weaponFocus");
            id125_ownerID = Reader.NameTable.Add(@"ownerID");
            id104_Modifiers = Reader.NameTable.Add(@"Modifiers");
            id8_hasAlliance = Reader.NameTable.Add(@"hasAlliance");
            id147_hullSizeIDs = Reader.NameTable.Add(@"hullSizeIDs");
            id67_MissionMessages = Reader.NameTable.Add(@"MissionMessages");
            id150_pointWeaponsIDs = Reader.NameTable.Add(@"pointWeaponsIDs");
            id41_SciSystems = Reader.NameTable.Add(@"SciSystems");
            id7_currentStandings = Reader.NameTable.Add(@"currentStandings");
            id21_newFleetIndex = Reader.NameTable.Add(@"newFleetIndex");
            // The root name that Read20 checks before anything else is read.
            id1_ImmortalRaceData = Reader.NameTable.Add(@"ImmortalRaceData");
            id146_hullArmorIDs = Reader.NameTable.Add(@"hullArmorIDs");
            id116_DestinationFleet = Reader.NameTable.Add(@"DestinationFleet");
            id31_HullDesignData = Reader.NameTable.Add(@"HullDesignData");
            id65_DiplomaticMessages = Reader.NameTable.Add(@"DiplomaticMessages");
            id138_MissileWeapons = Reader.NameTable.Add(@"MissileWeapons");
            id68_PlayerStoriesContainer = Reader.NameTable.Add(@"PlayerStoriesContainer");
            id95_Diplomaci_Data = Reader.NameTable.Add(@"Diplomaci_Data");
            id46_SciHullTechs = Reader.NameTable.Add(@"SciHullTechs");
            id126_index = Reader.NameTable.Add(@"index");
            id34_Government = Reader.NameTable.Add(@"Government");
            id10_playerData = Reader.NameTable.Add(@"playerData");
            id92_contactedRace = Reader.NameTable.Add(@"contactedRace");
            id35_Diplomacy = Reader.NameTable.Add(@"Diplomacy");
            id59_SciMissileTechs = Reader.NameTable.Add(@"SciMissileTechs");
            id82_KnowledgeBaseData = Reader.NameTable.Add(@"KnowledgeBaseData");
            id151_smallWeaponsIDs = Reader.NameTable.Add(@"smallWeaponsIDs");
            id84_HullLevel = Reader.NameTable.Add(@"HullLevel");
            id22_FoodStock = Reader.NameTable.Add(@"FoodStock");
            id26_FoodDistribution = Reader.NameTable.Add(@"FoodDistribution");
            id117_ConstructionDone = Reader.NameTable.Add(@"ConstructionDone");
            id112_currentValue = Reader.NameTable.Add(@"currentValue");
            // Shared item name for the three bool arrays.
            id37_boolean = Reader.NameTable.Add(@"boolean");
            id105_float = Reader.NameTable.Add(@"float");
            id101_scienceInformation = Reader.NameTable.Add(@"scienceInformation");
            id12_FleetIdCounter = Reader.NameTable.Add(@"FleetIdCounter");
            id76_storyID = Reader.NameTable.Add(@"storyID");
            id88_MaxTurnsBeforeAttack = Reader.NameTable.Add(@"MaxTurnsBeforeAttack");
            id25_ScienceTurnBonus = Reader.NameTable.Add(@"ScienceTurnBonus");
            id94_turnsSinceWar = Reader.NameTable.Add(@"turnsSinceWar");
            id91_atEnemyFleets = Reader.NameTable.Add(@"atEnemyFleets");
            id131_HullEquipment = Reader.NameTable.Add(@"HullEquipment");
            id60_SciPlanetaryWeapons = Reader.NameTable.Add(@"SciPlanetaryWeapons");
            id111_statType = Reader.NameTable.Add(@"statType");
            id28_CreditDistribution = Reader.NameTable.Add(@"CreditDistribution");
            id51_SciShieldTechs = Reader.NameTable.Add(@"SciShieldTechs");
            id45_SciHullEquip = Reader.NameTable.Add(@"SciHullEquip");
            id142_HullDesignerData = Reader.NameTable.Add(@"HullDesignerData");
            id118_position = Reader.NameTable.Add(@"position");
            id6_goneMad = Reader.NameTable.Add(@"goneMad");
            id11_PlayerData = Reader.NameTable.Add(@"PlayerData");
            // Shared by all twenty Sci arrays and the type check in Read13.
            id42_ScienceData = Reader.NameTable.Add(@"ScienceData");
            id132_Engines = Reader.NameTable.Add(@"Engines");
            id64_ContactMessageConatiner = Reader.NameTable.Add(@"ContactMessageConatiner");
            id77_systemID = Reader.NameTable.Add(@"systemID");
            id109_stats = Reader.NameTable.Add(@"stats");
            id74_storyPoints = Reader.NameTable.Add(@"storyPoints");
            id50_SciShields = Reader.NameTable.Add(@"SciShields");
            id63_ContactMessages = Reader.NameTable.Add(@"ContactMessages");
            id129_HasUpkeep = Reader.NameTable.Add(@"HasUpkeep");
            id58_SciMissileWeapons = Reader.NameTable.Add(@"SciMissileWeapons");
            id52_SciEnergyWeapons = Reader.NameTable.Add(@"SciEnergyWeapons");
            id17_Race = Reader.NameTable.Add(@"Race");
            id16_Difficulty = Reader.NameTable.Add(@"Difficulty");
            id66_MinorRaceMessages = Reader.NameTable.Add(@"MinorRaceMessages");
            id39_StrategicState = Reader.NameTable.Add(@"StrategicState");
            id23_MineralStock = Reader.NameTable.Add(@"MineralStock");
            id29_CombatMorale = Reader.NameTable.Add(@"CombatMorale");
            // Single-letter names used only by Read5_Vector3.
            id120_X = Reader.NameTable.Add(@"X");
            id121_Y = Reader.NameTable.Add(@"Y");
            id122_Z = Reader.NameTable.Add(@"Z");
            id49_SciElectronics = Reader.NameTable.Add(@"SciElectronics");
            id38_WarState = Reader.NameTable.Add(@"WarState");
            id32_ItemsInTransit = Reader.NameTable.Add(@"ItemsInTransit");
            id40_KnowledgeBase = Reader.NameTable.Add(@"KnowledgeBase");
            id108_wantedGovernment = Reader.NameTable.Add(@"wantedGovernment");
            id75_playerID = Reader.NameTable.Add(@"playerID");
            id43_SciLeaders = Reader.NameTable.Add(@"SciLeaders");
            id2_Item = Reader.NameTable.Add(@"");
            id80_Progress = Reader.NameTable.Add(@"Progress");
            id53_SciEngergyTechs = Reader.NameTable.Add(@"SciEngergyTechs");
            id106_GovernmentData = Reader.NameTable.Add(@"GovernmentData");
            id99_HasEmassy = Reader.NameTable.Add(@"HasEmassy");
            id130_RenderOption = Reader.NameTable.Add(@"RenderOption");
            id79_Level = Reader.NameTable.Add(@"Level");
            id135_EnergyWeapons = Reader.NameTable.Add(@"EnergyWeapons");
            id5_turnsUntilAttack = Reader.NameTable.Add(@"turnsUntilAttack");
            id24_CreditsStock = Reader.NameTable.Add(@"CreditsStock");
            id62_playerStoriesContainer = Reader.NameTable.Add(@"playerStoriesContainer");
            id103_data = Reader.NameTable.Add(@"data");
            // Last name added; once it is in, every id field used by the readers is set.
            id148_largeWeaponsIDs = Reader.NameTable.Add(@"largeWeaponsIDs");
        }
    }
}
