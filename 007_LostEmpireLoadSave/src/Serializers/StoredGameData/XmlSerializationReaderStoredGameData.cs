/*
 * Reads a saved game from XML into a LostEmpire.LoadSave.StoredGameData object graph by walking
 * the base class's XmlReader one node at a time. Read65_StoredGameData is the entry point: it
 * checks the root element and hands off to Read64_StoredGameData, which sends each of up to
 * fourteen known child elements to its own Read method, and those methods descend further into
 * contact messages, ground battles and other sections. Each method from Read64 down has the same
 * shape: optional xsi:type and xsi:nil checks, stray attributes passed to UnknownNode, an early
 * return on an empty element, a loop over child nodes, then ReadEndElement. Element names are
 * compared by reference against the string fields below, so those fields must already hold the
 * reader's name-table instances when reading starts.
 */
using System.Xml.Serialization;


namespace LostEmpire.LoadSave.Serializers.StoredGameData

{
    public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// Each of these fields holds one element or type name. The Read methods compare them to
        /// Reader.LocalName, Reader.NamespaceURI or an xsi:type name with reference equality, not
        /// string equality. A match therefore needs the very same string instance the reader's name
        /// table returns, and a field that is still null never matches, so any check against it
        /// fails.
        /// </summary>
        private string id258_Born;
        private string id211_PlanetaryWeapons;
        private string id279_target;
        private string id120_SciSystems;
        private string id335_DefendingArmy;
        private string id106_MineralDistribution;
        private string id341_PlanetaryShieldGenerators;
        private string id373_minimumSystemDistance;
        private string id135_SciAntimatterWeapons;
        private string id140_SciPlanetaryTechs;
        private string id390_playerParameters;
        private string id278_PathData;
        private string id80_AtWar;
        private string id171_DiplomaticHistory_Data;
        private string id20_DiplomaticMessages;
        private string id400_descriptionName;
        private string id100_newFleetIndex;
        private string id40_ArmyData;
        private string id323_Contact;
        private string id192_X;
        private string id193_Y;
        private string id12_Victory_Info;
        private string id261_DSRange;
        private string id357_TurnNo;
        private string id334_PlanetaryDefenseData;
        private string id157_alertLevel;
        private string id240_ShipRole;
        private string id73_PlayerData;
        private string id363_gParams;
        private string id86_TurnsLeft;
        private string id76_immortals;
        private string id122_SciLeaders;
        private string id29_AttackersWon;
        private string id44_positionType;
        private string id93_isAtWar;
        private string id246_Owner;
        private string id262_CSRange;
        private string id380_spiralRotation;
        private string id324_Scanned;
        private string id10_leaderInfo;
        private string id26_Active;
        private string id23_GroundBattlesInfo;
        private string id200_engineType;
        private string id345_BuildQueueData;
        private string id358_HasLocation;
        private string id28_Defender;
        private string id127_SciEngineTechs;
        private string id74_minorRaces;
        private string id145_PlayerStory;
        private string id79_DiplomacticRelation_Data;
        private string id271_oldRotation;
        private string id389_descriptionES;
        private string id176_ArrayHolder;
        private string id268_armyData;
        private string id187_HullClass;
        private string id99_weaponFocus;
        private string id253_fleets;
        private string id56_allEnaisMission;
        private string id47_Name;
        private string id166_contactedRace;
        private string id245_NumLeaders;
        private string id301_Special;
        private string id45_PlayerInfoData;
        private string id294_Trade_Data;
        private string id381_width;
        private string id317_TradePorts;
        private string id110_HullDesignData;
        private string id359_Fleet;
        private string id328_Planets;
        private string id158_HullLevel;
        private string id78_diplomaticRelations;
        private string id173_HasEmassy;
        private string id72_players;
        private string id88_turnsUntilFleetCreation;
        private string id149_storyPoints;
        private string id254_FleetData;
        private string id259_Order;
        private string id95_FleetIdCounter;
        private string id9_fleet_Info;
        private string id55_MissionManagerData;
        private string id348_SystemIndex;
        private string id7_star_Info;
        private string id360_Map_Selection_Type;
        private string id117_WarState;
        private string id221_mediumWeaponsIDs;
        private string id369_fractionInCenter;
        private string id104_ScienceTurnBonus;
        private string id206_Shields;
        private string id339_TargetAntiShipWeapons;
        private string id376_randomSystemDistance;
        private string id256_WayPointData;
        private string id302_SpecialDestination;
        private string id344_Type;
        private string id399_description;
        private string id342_currentShieldStrength;
        private string id147_immortalsStories;
        private string id229_FleetManagement;
        private string id75_MinorRaceData;
        private string id108_CombatMorale;
        private string id343_owningSystemID;
        private string id385_colorBitmapFile;
        private string id281_Damage;
        private string id165_atEnemyFleets;
        private string id179_GovernmentData;
        private string id386_descriptionDE;
        private string id182_stats;
        private string id18_Messages;
        private string id316_SpaceYards;
        private string id264_ScannedBy;
        private string id307_Terraforming;
        private string id103_CreditsStock;
        private string id64_currentMissionID;
        private string id50_data;
        private string id90_goneMad;
        private string id212_EquipAreaData;
        private string id306_AverageTemperature;
        private string id396_playerRandomDistance;
        private string id66_proposalActive;
        private string id136_SciAntimatterTechs;
        private string id300_IsColonized;
        private string id250_partialStats;
        private string id263_InOrbit;
        private string id395_playerDistanceFromCenter;
        private string id63_playerID;
        private string id178_float;
        private string id354_ImageLocation;
        private string id146_majorArtifactStories;
        private string id230_MRFleetManagementData;
        private string id68_VictoryData;
        private string id162_MaxTurnsBeforeAttack;
        private string id269_drawRotation;
        private string id151_systemID;
        private string id265_AICommand;
        private string id398_GalaxyDescription;
        private string id37_Strength;
        private string id133_SciPlasmaWeapons;
        private string id17_StoredContactMessages;
        private string id156_KnowledgeBaseData;
        private string id132_SciEngergyTechs;
        private string id84_OwnerID1;
        private string id124_SciHullEquip;
        private string id235_NextID;
        private string id197_ownerID;
        private string id142_ContactMessages;
        private string id54_MissionManagerInfo;
        private string id109_hullDesigns;
        private string id121_ScienceData;
        private string id87_turnsUntilReinforce;
        private string id402_GameCreated;
        private string id49_TutorialManagerInfo;
        private string id208_PlasmaWeapons;
        private string id184_statType;
        private string id277_Path;
        private string id175_scienceInformation;
        private string id203_HullEquipment;
        private string id194_Z;
        private string id280_HitPoints;
        private string id379_spiralB;
        private string id231_FleetControllers;
        private string id242_LeaderInfo;
        private string id394_playerCircleRadius;
        private string id305_Brightness;
        private string id118_StrategicState;
        private string id170_History;
        private string id69_victoryConditions;
        private string id21_MinorRaceMessages;
        private string id267_ShipData;
        private string id180_currentGovernment;
        private string id183_GovernmentStatData;
        private string id168_turnsSinceWar;
        private string id366_attractionMaxDistance;
        private string id51_TutorialManagerData;
        private string id370_height;
        private string id48_Race;
        private string id274_rotationSpeed;
        private string id46_ID;
        /// <summary>
        /// Every element and type check in the methods below compares the namespace against this
        /// one field, so all known elements are expected in a single namespace.
        /// </summary>
        private string id2_Item;
        private string id53_tutorialMode;
        private string id34_System;
        private string id125_SciHullTechs;
        private string id4_Universe;
        private string id340_maximizeAntiShipWeapons;
        private string id351_Caption;
        private string id239_PrefferedRole;
        private string id273_rotationProgress;
        private string id148_raceStories;
        private string id113_Government;
        private string id186_HullDesignIndex;
        private string id27_Attacker;
        private string id224_standing;
        private string id355_NewsType;
        private string id139_SciPlanetaryWeapons;
        private string id96_Difficulty;
        private string id189_ConstructionDone;
        private string id65_presentedMissionID;
        private string id295_ConnectedSystemID;
        private string id82_Pacts;
        private string id155_Locked;
        private string id123_SciPlanetaryDefense;
        private string id159_RsLevel;
        private string id25_GroundBattleData;
        private string id331_CSScannerRange;
        private string id111_ItemsInTransit;
        private string id227_partsInReserve;
        private string id188_DestinationFleet;
        private string id163_homeFleets;
        private string id350_NewsItemData;
        private string id367_densityNarrowing;
        private string id303_SunType;
        private string id172_DeptToPlayers;
        private string id353_Body;
        private string id38_BatalltionsLost;
        private string id236_AllDesigns;
        private string id299_PlanetarySystemData;
        private string id326_StoryType;
        private string id213_EquipCount;
        private string id174_Influence;
        private string id97_HomePlanet;
        private string id218_hullArmorIDs;
        private string id126_SciEngines;
        private string id205_Electronics;
        private string id129_SciShields;
        private string id282_HulldesignID;
        private string id167_warRace;
        private string id42_OwnerID;
        private string id338_AntiShipWeapons;
        private string id255_waypoints;
        private string id241_RoleRating;
        private string id190_position;
        private string id244_DataLeader;
        private string id286_asset;
        private string id161_TurnsInPrepair;
        private string id371_minimumPlayerDistance;
        private string id131_SciEnergyWeapons;
        private string id365_attractionAmountAtZeroDistance;
        private string id375_numberOfSystems;
        private string id238_HullDesignID;
        private string id356_Player;
        private string id31_AttackingArmyInfo;
        private string id292_Trade_Info;
        private string id152_type;
        private string id332_DSScannerRange;
        private string id210_MissileWeapons;
        private string id60_noOfTurnsTilNextEnaisMission;
        private string id30_AttackingArmy;
        private string id195_hullDesignerData;
        private string id39_Size;
        private string id217_electronicsIDs;
        private string id81_CurrentlyNegotiating;
        private string id198_index;
        private string id41_ArmySize;
        private string id91_currentStandings;
        private string id388_descriptionIT;
        private string id14_TutorialManager_Info;
        private string id5_Current_Info;
        private string id327_BuildQueue;
        private string id67_VictoryInfo;
        private string id160_TurnToAllyImmortal;
        private string id92_hasAlliance;
        private string id361_Star;
        private string id314_Farms;
        private string id94_playerData;
        private string id391_PlayerPositioningParameters;
        private string id266_ships;
        private string id291_canReachDestination;
        private string id260_Intercept;
        private string id154_Progress;
        private string id248_Position;
        private string id52_windowVisited;
        private string id392_numberOfPlayers;
        private string id6_News;
        private string id22_MissionMessages;
        private string id130_SciShieldTechs;
        private string id191_Vector3;
        private string id247_Age;
        private string id349_NewsItems;
        private string id35_SystemName;
        private string id13_MissionManager_Info;
        private string id362_UniverseData;
        private string id225_tradeTreaties;
        private string id220_largeWeaponsIDs;
        private string id153_Level;
        private string id252_Fleet_Info;
        private string id397_playerType;
        private string id36_Year;
        private string id102_MineralStock;
        private string id257_Index;
        private string id85_OwnerID2;
        private string id384_bitmapHeight;
        private string id333_protectionRange;
        private string id311_TradeGoods;
        private string id62_Item;
        private string id298_AllStars;
        private string id196_Touched;
        private string id144_minorArtifactStories;
        private string id309_Mineral_Density;
        private string id234_MRShipDesignContainerData;
        private string id308_Agriculture_Areas;
        private string id403_Date;
        private string id138_SciMissileTechs;
        private string id237_MRShipDesignData;
        private string id368_distanceNarrowing;
        private string id378_spiralA;
        private string id304_MainPlanet;
        private string id401_VersionNo;
        private string id115_Knows;
        private string id233_NextToGetShip;
        private string id228_ShipDesigns;
        private string id116_boolean;
        private string id70_victoryConditionsDisabled;
        private string id318_Biospheres;
        private string id297_Star_Info;
        private string id141_playerStoriesContainer;
        private string id296_TradeHubID;
        private string id382_bitmapFile;
        private string id288_targettype;
        private string id177_Modifiers;
        private string id347_CurrentlyBuilding;
        private string id393_playerCentered;
        private string id43_positionID;
        private string id404_Time;
        private string id325_StoryID;
        private string id24_groundBattles;
        private string id374_numberOfSpirals;
        private string id11_playerInfo;
        private string id119_KnowledgeBase;
        private string id284_ownerFleetID;
        private string id320_Population;
        private string id77_ImmortalRaceData;
        private string id107_CreditDistribution;
        private string id383_bitmapWidth;
        private string id329_PlanetData;
        private string id322_SystemType;
        private string id249_targetID;
        private string id164_int;
        private string id251_affinities;
        private string id137_SciMissileWeapons;
        private string id83_Pact_Data;
        private string id313_Inhabitants;
        private string id372_minimumRaceDistance;
        private string id169_Diplomaci_Data;
        private string id150_storyID;
        private string id59_currentBythosQuestLevel;
        private string id377_shift;
        private string id346_QueuedItems;
        private string id199_buildCost;
        private string id202_RenderOption;
        private string id112_BuildQueueItemData;
        private string id143_PlayerStoriesContainer;
        private string id8_trade_Info;
        private string id321_BasePopulation;
        private string id222_pointWeaponsIDs;
        private string id114_Diplomacy;
        private string id315_Mines;
        private string id287_GoalData;
        private string id32_ArmyInfoData;
        private string id214_HullDesignerData;
        private string id275_isMissionTarget;
        private string id223_smallWeaponsIDs;
        private string id330_planetaryDefense;
        private string id15_GroundBattle_Info;
        private string id352_CaptionVariable;
        private string id285_CommandData;
        private string id71_PlayerInfo;
        private string id101_FoodStock;
        private string id283_Role;
        private string id270_rotation;
        private string id226_lastDemandAtTurn;
        private string id105_FoodDistribution;
        private string id232_NextToBuildID;
        private string id310_ConstructionMaterials;
        private string id61_noOfTurnsTilNextBythosMission;
        private string id33_DefendingArmyInfo;
        private string id98_PlayerColor;
        private string id293_tradeRoutes;
        private string id89_turnsUntilAttack;
        private string id19_ContactMessageConatiner;
        private string id185_currentValue;
        private string id216_engineIDs;
        private string id58_currentEnaisQuestLevel;
        private string id209_AntimatterWeapons;
        private string id387_descriptionEN_UK;
        private string id337_maximizeArmy;
        private string id201_HasUpkeep;
        private string id181_wantedGovernment;
        private string id243_Leaders;
        private string id3_Game_Info;
        private string id219_hullSizeIDs;
        private string id57_allBythosMission;
        private string id290_upgradeBudget;
        /// <summary>
        /// Name of both the root element and the root type; Read65 checks the element name against
        /// it and Read64 checks any xsi:type against it.
        /// </summary>
        private string id1_StoredGameData;
        private string id364_GenerationParameters;
        private string id336_targetArmySize;
        private string id134_SciPlasmaTechs;
        private string id215_hullEquipmentIDs;
        private string id319_ExtraMineralsForImprovements;
        private string id312_AreasForBioShperes;
        private string id289_priority;
        private string id207_EnergyWeapons;
        private string id16_messageInfo;
        private string id128_SciElectronics;
        private string id204_Engines;
        private string id276_FleetType;
        private string id272_deltaRotation;
        /// <summary>
        /// Public entry point that returns the root object, or null when the reader's first content
        /// node is not an element. A root element with the wrong name or namespace throws.
        /// </summary>
        public object Read65_StoredGameData()
        {
            object ret = null;
            // Skips whitespace, comments and processing instructions so that the NodeType and
            // LocalName tests below see the first real node.
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element)
            {
                // Both the local name and the namespace must match by reference; a root of the
                // right name in another namespace fails this test and takes the throwing branch.
                if (((object)Reader.LocalName == (object)id1_StoredGameData) && ((object)Reader.NamespaceURI == (object)id2_Item))
                {
                    // Passes true for nullability, so a root carrying xsi:nil="true" yields null
                    // instead of an empty StoredGameData.
                    ret = Read64_StoredGameData(true, true);
                }
                else
                {
                    // An unexpected root element is fatal. Unknown child elements further down are
                    // handed to UnknownNode instead.
                    throw CreateUnknownNodeException();
                }
            }
            else
            {
                // A non-element node here, such as text at the top level, goes to UnknownNode and
                // ret stays null.
                UnknownNode(null, ":StoredGameData");
            }
            return (object)ret;
        }

        /// <summary>
        /// Builds one StoredGameData from the current element. Its fourteen child elements may come
        /// in any order, each is kept at most once, and a child that is absent leaves whatever
        /// value the StoredGameData constructor set. The two flags control whether xsi:nil is
        /// honoured and whether an xsi:type attribute is validated.
        /// </summary>
        LostEmpire.LoadSave.StoredGameData Read64_StoredGameData(bool isNullable, bool checkType)
        {
            // The xsi:type attribute is read before ReadNull and before the attribute loop, while
            // the reader is still on the start tag.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            // With no xsi:type attribute the element is accepted as StoredGameData. With one
            // present, both its name and its namespace must match, so a derived or foreign type
            // name throws rather than being read as the base type.
            if (checkType && !(xsiType == null))
            {
                if ((object)xsiType.Name != (object)id1_StoredGameData || (object)xsiType.Namespace != (object)id2_Item)
                    throw CreateUnknownTypeException(xsiType);
            }

            // The nil check is done only after the xsi:type check, so a nil element with a wrong
            // xsi:type still throws rather than returning null.
            if (isNull) return null;
            LostEmpire.LoadSave.StoredGameData o = new LostEmpire.LoadSave.StoredGameData();
            // One flag per known child, indexed in the same order as the branches below. Once a
            // flag is set, a second element with the same name no longer matches its branch and
            // falls through to UnknownNode, so the first occurrence wins. For example, if two
            // Universe elements appear, only the first is read into o.Universe.
            bool[] paramsRead = new bool[14];
            // StoredGameData takes no attributes. Namespace declarations are allowed and every
            // other attribute is reported to UnknownNode with o as the object being built.
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            // Moves the reader back from the last attribute to the element itself, which the
            // IsEmptyElement test and ReadStartElement both need.
            Reader.MoveToElement();
            // A self-closing <StoredGameData/> returns the new object with all fields at their
            // constructor defaults. Skip moves past it, so no ReadEndElement is needed on this
            // path.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // The counter and the snapshot of ReaderCount are handed to CheckReaderCount on every
            // pass, which guards this loop against spinning when an iteration does not move the
            // reader forward.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // The loop ends at this element's closing tag, or at end of input (NodeType None) if
            // the document is cut short. In that case the ReadEndElement after the loop is left to
            // report the missing closing tag.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_Game_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        // Each child reader is called with nullability off, so an xsi:nil child is
                        // not turned into null here; the type check stays on.
                        o.Game_Info = Read2_Game_Info(false, true);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_Universe) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.Universe = Read7_UniverseData(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id5_Current_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.Current_Info = Read8_Current_Info(false, true);
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id6_News) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.News = Read10_News(false, true);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id7_star_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.star_Info = Read18_Star_Info(false, true);
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)Reader.LocalName == (object)id8_trade_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.trade_Info = Read20_Trade_Info(false, true);
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)Reader.LocalName == (object)id9_fleet_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.fleet_Info = Read27_Fleet_Info(false, true);
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object)Reader.LocalName == (object)id10_leaderInfo) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.leaderInfo = Read29_LeaderInfo(false, true);
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && ((object)Reader.LocalName == (object)id11_playerInfo) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.playerInfo = Read52_PlayerInfo(false, true);
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && ((object)Reader.LocalName == (object)id12_Victory_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.Victory_Info = Read54_VictoryInfo(false, true);
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && ((object)Reader.LocalName == (object)id13_MissionManager_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.MissionManager_Info = Read56_MissionManagerInfo(false, true);
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && ((object)Reader.LocalName == (object)id14_TutorialManager_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.TutorialManager_Info = Read58_TutorialManagerInfo(false, true);
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && ((object)Reader.LocalName == (object)id15_GroundBattle_Info) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.GroundBattle_Info = Read62_GroundBattlesInfo(false, true);
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && ((object)Reader.LocalName == (object)id16_messageInfo) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        o.messageInfo = Read63_StoredContactMessages(false, true);
                        paramsRead[13] = true;
                    }
                    else
                    {
                        // Reached for an element that is not in the expected list or whose flag is
                        // already set. The string lists the names that were expected, for use in
                        // the unknown-node report.
                        UnknownNode(o, ":Game_Info, :Universe, :Current_Info, :News, :star_Info, :trade_Info, :fleet_Info, :leaderInfo, :playerInfo, :Victory_Info, :MissionManager_Info, :TutorialManager_Info, :GroundBattle_Info, :messageInfo");
                    }
                }
                else
                {
                    // Non-element content such as stray text between the sections takes the same
                    // UnknownNode path.
                    UnknownNode(o, ":Game_Info, :Universe, :Current_Info, :News, :star_Info, :trade_Info, :fleet_Info, :leaderInfo, :playerInfo, :Victory_Info, :MissionManager_Info, :TutorialManager_Info, :GroundBattle_Info, :messageInfo");
                }
                // Moves past whitespace before the next loop test, so the loop conditions only see
                // elements or the end tag.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }

            // Consumes </StoredGameData>, leaving the reader on whatever follows the root.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads the messageInfo section. It accepts a single Messages child, the first one wins,
        /// and an empty element gives a StoredContactMessages whose Messages keeps its constructor
        /// value.
        /// </summary>
        DataElements.StoredContactMessages Read63_StoredContactMessages(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType && !(xsiType == null))
            {
                if ((object)xsiType.Name != (object)id17_StoredContactMessages || (object)xsiType.Namespace != (object)id2_Item)
                    throw CreateUnknownTypeException(xsiType);
            }

            if (isNull) return null;
            DataElements.StoredContactMessages o = new DataElements.StoredContactMessages();
            // One flag for the only known child, so a repeated Messages element is passed to
            // UnknownNode instead of replacing the first.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            // Same empty-element short cut as the root: fields keep their defaults and no end tag
            // has to be read.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id18_Messages) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        // The nested container is read with nullability off and its own type check
                        // on, just like the root's children.
                        o.Messages = Read43_ContactMessageConatiner(false, true);
                        paramsRead[0] = true;
                    }
                    else
                    {
                        UnknownNode(o, ":Messages");
                    }
                }
                else
                {
                    UnknownNode(o, ":Messages");
                }
                Reader.MoveToContent();
                // Same loop-progress guard as in Read64, with its own counter pair so that nested
                // loops do not share state.
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads the message container, which has three dictionary-valued children keyed by int.
        /// None of them goes through a Read method here; each is read by a fresh dictionary that
        /// parses itself.
        /// </summary>
        DataElements.ContactMessageConatiner Read43_ContactMessageConatiner(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType && !(xsiType == null))
            {
                if ((object)xsiType.Name != (object)id19_ContactMessageConatiner || (object)xsiType.Namespace != (object)id2_Item)
                    throw CreateUnknownTypeException(xsiType);
            }

            if (isNull) return null;
            DataElements.ContactMessageConatiner o = new DataElements.ContactMessageConatiner();
            // Three flags for the three dictionaries, in the order DiplomaticMessages,
            // MinorRaceMessages, MissionMessages, so each dictionary is filled at most once.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id20_DiplomaticMessages) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        // ReadSerializable passes the reader to the new SerializableDictionary
                        // through its IXmlSerializable implementation, which must consume the
                        // whole DiplomaticMessages element. The result is cast back through object
                        // because ReadSerializable returns the interface type. If that ReadXml
                        // leaves the reader inside the element, this loop goes on from the wrong
                        // place.
                        o.DiplomaticMessages = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>)(object)ReadSerializable((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>()));
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id21_MinorRaceMessages) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        // Same self-reading pattern, with MinorRaceMessageData as the value type;
                        // a separate dictionary instance is created, so the three collections
                        // never share storage.
                        o.MinorRaceMessages = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>)(object)ReadSerializable((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>()));
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)Reader.LocalName == (object)id22_MissionMessages) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        // Same pattern again for mission messages, with MissionMessageData values.
                        o.MissionMessages = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>)(object)ReadSerializable((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>()));
                        paramsRead[2] = true;
                    }
                    else
                    {
                        // Any other child, including a second copy of one of the three
                        // dictionaries, is reported here and not merged into the dictionary
                        // already read.
                        UnknownNode(o, ":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                    }
                }
                else
                {
                    UnknownNode(o, ":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }

            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads the ground-battle section, whose only known child is a groundBattles list of
        /// GroundBattleData elements. Unlike the other methods there are no read-once flags, so if
        /// groundBattles appears twice the second array replaces the first.
        /// </summary>
        DataElements.GroundBattlesInfo Read62_GroundBattlesInfo(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType && !(xsiType == null))
            {
                if ((object)xsiType.Name != (object)id23_GroundBattlesInfo || (object)xsiType.Namespace != (object)id2_Item)
                    throw CreateUnknownTypeException(xsiType);
            }

            // When nullability was requested and xsi:nil was set, null is returned before any
            // object is built or any child is read.
            if (isNull) return null;
            DataElements.GroundBattlesInfo o = new DataElements.GroundBattlesInfo();
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Every groundBattles element matches this branch, because no paramsRead guard
                    // is used here.
                    if (((object)Reader.LocalName == (object)id24_groundBattles) && ((object)Reader.NamespaceURI == (object)id2_Item))
                    {
                        // A nil groundBattles element skips the whole block, so o.groundBattles
                        // keeps whatever the GroundBattlesInfo constructor gave it rather than
                        // being set to an empty array.
                        if (!ReadNull())
                        {
                            // a_0 grows as items arrive and ca_0 counts how many slots are filled.
                            // They start null and 0, so an empty <groundBattles/> reaches
                            // ShrinkArray with no array at all.
                            DataElements.GroundBattleData[] a_0 = null;
                            int ca_0 = 0;
                            // A self-closing list is skipped with no end tag to read; the
                            // assignment after this block still runs.
                            if (Reader.IsEmptyElement)
                            {
                                Reader.Skip();
                            }
                            else
                            {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                // Inner loop over the list items, with its own CheckReaderCount
                                // guard separate from the outer loop's.
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)Reader.LocalName == (object)id25_GroundBattleData) && ((object)Reader.NamespaceURI == (object)id2_Item))
                                        {
                                            // EnsureArrayIndex makes a_0 large enough for index
                                            // ca_0 before the store, and the post-increment then
                                            // counts the item. Items are read with nullability on,
                                            // so an xsi:nil GroundBattleData becomes a null entry
                                            // that still takes up a slot. For example, three item
                                            // elements with the second marked nil give ca_0 = 3
                                            // and a null in the middle.
                                            a_0 = (LostEmpire.LoadSave.DataElements.GroundBattleData[])EnsureArrayIndex(a_0, ca_0, typeof(LostEmpire.LoadSave.DataElements.GroundBattleData)); a_0[ca_0++] = Read61_GroundBattleData(true, true);
                                        }
                                        else
                                        {
                                            // Elements inside the list that are not
                                            // GroundBattleData are reported with no target object
                                            // and are not added to the array.
                                            UnknownNode(null, ":GroundBattleData");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, ":GroundBattleData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the grown buffer to exactly ca_0 elements, so
                            // three items give an array of length 3 whatever capacity
                            // EnsureArrayIndex reached. Passing false for nullability means an
                            // empty list comes back as an empty array and not as null.
                            o.groundBattles = (LostEmpire.LoadSave.DataElements.GroundBattleData[])ShrinkArray(a_0, ca_0, typeof(LostEmpire.LoadSave.DataElements.GroundBattleData), false);
                        }
                    }
                    else
                    {
                        // Any child other than groundBattles is reported against o and leaves the
                        // array untouched.
                        UnknownNode(o, ":groundBattles");
                    }
                }
                else
                {
                    UnknownNode(o, ":groundBattles");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }

            // Consumes </GroundBattlesInfo> so that the caller's loop resumes at the next sibling
            // section.
            ReadEndElement();
            return o;
        }

    }


}
