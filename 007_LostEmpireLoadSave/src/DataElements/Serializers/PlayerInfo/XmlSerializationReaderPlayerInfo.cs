/*
 * Turns a PlayerInfo XML document back into objects. Read27_PlayerInfo checks the root element and
 * hands it to Read26_PlayerInfo, which descends through one Read method per data type; each
 * creates its object, matches child element names and converts text with XmlConvert. Names are
 * compared by reference against string atoms that InitIDs places in the reader's name table, so
 * InitIDs must run before any Read method. Single members are guarded by per-object paramsRead
 * flags, collections fill growable arrays or existing lists, and unexpected nodes go to
 * UnknownNode.
 */
using Microsoft.DirectX;
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.Reflection;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.LoadSave.DataElements.Serializers.PlayerInfo;
using LostEmpire.GameLogic.Stories;

namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerInfo {
    /// <summary>
    /// Gets the shared Reader and the helpers ReadNull, GetXsiType, UnknownNode, EnsureArrayIndex,
    /// ShrinkArray and CheckReaderCount from XmlSerializationReader. All Read methods below work on
    /// that one Reader, so they depend on each other. Each expects the reader to be on its own
    /// element when called, and leaves it just past that element's end tag, so the caller's loop
    /// can carry on with the next sibling.
    /// </summary>
    public class XmlSerializationReaderPlayerInfo : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN_ field holds the string atom that InitIDs gets from the reader's name table for
        /// one element or type name. The Read methods compare Reader.LocalName against these atoms
        /// by reference, which only matches because both strings come from the same table. Every
        /// field is null until InitIDs runs, and a reference comparison made before then can never
        /// succeed.
        /// </summary>
        string id77_ContactMessages;
        string id116_ArrayHolder;
        string id22_goneMad;
        string id103_homeFleets;
        string id129_OwnerID;
        string id67_SciEngergyTechs;
        string id172_MRFleetManagementData;
        string id161_hullSizeIDs;
        string id108_turnsSinceWar;
        string id113_HasEmassy;
        string id80_MinorRaceMessages;
        string id112_DeptToPlayers;
        string id96_KnowledgeBaseData;
        /// <summary>
        /// Atom for the root element name. Read27_PlayerInfo requires it on the document element,
        /// and Read26_PlayerInfo compares any xsi:type name on that element against it.
        /// </summary>
        string id1_PlayerInfo;
        string id37_MineralStock;
        string id92_type;
        string id10_DiplomacticRelation_Data;
        string id59_SciHullEquip;
        string id35_newFleetIndex;
        string id154_EquipAreaData;
        string id134_X;
        string id135_Y;
        /// <summary>
        /// Atom for the item element of every int array or int list read here, such as homeFleets,
        /// EquipCount, standing, DeptToPlayers and the nine hull designer ID lists.
        /// </summary>
        string id104_int;
        string id181_PrefferedRole;
        string id61_SciEngines;
        string id156_HullDesignerData;
        string id27_FleetIdCounter;
        string id23_currentStandings;
        string id55_SciSystems;
        string id101_TurnsInPrepair;
        string id170_ShipDesigns;
        string id36_FoodStock;
        string id171_FleetManagement;
        string id76_playerStoriesContainer;
        string id6_MinorRaceData;
        string id121_currentGovernment;
        string id150_PlasmaWeapons;
        string id86_immortalsStories;
        string id85_majorArtifactStories;
        string id132_position;
        string id107_warRace;
        string id176_MRShipDesignContainerData;
        string id24_hasAlliance;
        string id65_SciShieldTechs;
        string id3_players;
        string id177_NextID;
        string id56_ScienceData;
        string id95_Locked;
        /// <summary>
        /// Atom for the item element inside every bool array read here: Knows, HasEmassy,
        /// tradeTreaties and ArrayHolder data. Each such item is converted with
        /// XmlConvert.ToBoolean.
        /// </summary>
        string id51_boolean;
        string id93_Level;
        string id142_engineType;
        string id165_smallWeaponsIDs;
        string id140_index;
        string id97_alertLevel;
        string id180_HullDesignID;
        string id167_tradeTreaties;
        string id122_wantedGovernment;
        string id123_stats;
        string id152_MissileWeapons;
        string id70_SciAntimatterWeapons;
        string id40_FoodDistribution;
        string id173_FleetControllers;
        string id141_buildCost;
        string id46_ItemsInTransit;
        string id84_PlayerStory;
        string id38_CreditsStock;
        string id159_electronicsIDs;
        string id158_engineIDs;
        string id110_History;
        string id182_ShipRole;
        /// <summary>
        /// Atom that every comparison uses for NamespaceURI and for xsi:type namespaces. An element
        /// only matches a member when both its local name and its namespace are these exact atoms.
        /// </summary>
        string id2_Item;
        string id90_storyID;
        string id8_ImmortalRaceData;
        string id47_BuildQueueItemData;
        string id44_hullDesigns;
        string id5_minorRaces;
        string id20_turnsUntilFleetCreation;
        string id75_SciPlanetaryTechs;
        string id58_SciPlanetaryDefense;
        string id126_currentValue;
        string id89_playerID;
        string id102_MaxTurnsBeforeAttack;
        string id39_ScienceTurnBonus;
        string id7_immortals;
        string id69_SciPlasmaTechs;
        string id168_lastDemandAtTurn;
        string id53_StrategicState;
        string id72_SciMissileWeapons;
        string id64_SciShields;
        string id166_standing;
        string id62_SciEngineTechs;
        string id155_EquipCount;
        string id54_KnowledgeBase;
        string id99_RsLevel;
        string id31_Race;
        string id33_PlayerColor;
        string id138_Touched;
        string id160_hullArmorIDs;
        string id153_PlanetaryWeapons;
        string id178_AllDesigns;
        string id174_NextToBuildID;
        string id137_hullDesignerData;
        string id49_Diplomacy;
        string id32_HomePlanet;
        string id127_HullDesignIndex;
        string id100_TurnToAllyImmortal;
        string id48_Government;
        string id115_scienceInformation;
        string id91_systemID;
        string id175_NextToGetShip;
        string id9_diplomaticRelations;
        string id131_ConstructionDone;
        /// <summary>
        /// Matched by BuildQueueItemData, HullDesignData and MRShipDesignData. Each reads an Int32
        /// into its own HullClass member.
        /// </summary>
        string id128_HullClass;
        /// <summary>
        /// Used by BuildQueueItemData, MRFleetManagementData and MRShipDesignData. HullDesignData
        /// matches the lower-case id139_ownerID instead. The comparisons are case-sensitive, so the
        /// two spellings are not interchangeable in a file.
        /// </summary>
        string id164_pointWeaponsIDs;
        string id94_Progress;
        string id147_Electronics;
        /// <summary>
        /// Type-name atom checked against xsi:type in Read17_ContactMessageConatiner. The
        /// PlayerData child that leads there is matched with id77_ContactMessages instead.
        /// </summary>
        string id78_ContactMessageConatiner;
        string id163_mediumWeaponsIDs;
        string id162_largeWeaponsIDs;
        string id45_HullDesignData;
        string id14_Pact_Data;
        string id169_partsInReserve;
        string id106_contactedRace;
        string id157_hullEquipmentIDs;
        string id57_SciLeaders;
        string id50_Knows;
        string id83_minorArtifactStories;
        string id143_HasUpkeep;
        string id120_GovernmentData;
        string id130_DestinationFleet;
        string id105_atEnemyFleets;
        /// <summary>
        /// Type-name atom for PlayerStoriesContainer, used only to validate an xsi:type. The member
        /// element itself is matched with id76_playerStoriesContainer, which differs in case.
        /// </summary>
        string id82_PlayerStoriesContainer;
        string id15_OwnerID1;
        string id109_Diplomaci_Data;
        string id4_PlayerData;
        string id136_Z;
        string id124_GovernmentStatData;
        string id12_CurrentlyNegotiating;
        string id74_SciPlanetaryWeapons;
        string id183_RoleRating;
        string id79_DiplomaticMessages;
        string id117_data;
        string id125_statType;
        string id146_Engines;
        string id25_isAtWar;
        string id88_storyPoints;
        /// <summary>
        /// Shared by PlayerData and MRShipDesignData, both of which parse the element text as an
        /// Int32.
        /// </summary>
        string id29_ID;
        string id30_Difficulty;
        string id133_Vector3;
        string id11_AtWar;
        string id144_RenderOption;
        string id81_MissionMessages;
        string id16_OwnerID2;
        string id98_HullLevel;
        string id87_raceStories;
        string id13_Pacts;
        string id26_playerData;
        string id21_turnsUntilAttack;
        string id52_WarState;
        string id66_SciEnergyWeapons;
        string id114_Influence;
        string id148_Shields;
        string id41_MineralDistribution;
        /// <summary>
        /// Matched by PlayerData and HullDesignData. Both store the element's text directly, with
        /// no conversion.
        /// </summary>
        string id28_Name;
        string id111_DiplomaticHistory_Data;
        string id63_SciElectronics;
        string id118_Modifiers;
        string id18_TurnsLeft;
        string id60_SciHullTechs;
        string id179_MRShipDesignData;
        string id34_weaponFocus;
        string id139_ownerID;
        string id19_turnsUntilReinforce;
        string id73_SciMissileTechs;
        string id145_HullEquipment;
        /// <summary>
        /// Atom for the items of the Modifiers float array read by Read9_DiplomaticHistory_Data.
        /// </summary>
        string id119_float;
        string id68_SciPlasmaWeapons;
        /// <summary>
        /// Shared by three readers that convert it differently. Pact_Data and ScienceData read
        /// Active as a bool, while PlayerData reads it as an Int32, so the same element text can be
        /// valid in one place and throw in another.
        /// </summary>
        string id17_Active;
        string id43_CombatMorale;
        string id71_SciAntimatterTechs;
        string id151_AntimatterWeapons;
        string id149_EnergyWeapons;
        string id42_CreditDistribution;
        
        /// <summary>
        /// Public entry point. Returns the PlayerInfo built from the document element, or null when
        /// the reader is not on an element after skipping prolog content. The result is typed as
        /// object, so callers must cast it.
        /// </summary>
        public object Read27_PlayerInfo() {
            object o = null;
            // Skips the XML declaration, comments, whitespace and similar non-content nodes, so
            // the NodeType test below sees the document element and not the prolog.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Both tests are reference comparisons against name-table atoms and are
                // case-sensitive. A root named playerinfo in lower case therefore fails here, even
                // though the text differs only in case.
                if (((object)(Reader.LocalName) == (object)(id1_PlayerInfo) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    // isNullable true lets an xsi:nil root produce null. checkType true makes
                    // Read26_PlayerInfo reject a root whose xsi:type names another type.
                    o = Read26_PlayerInfo(true, true);
                }
                else {
                    // A root element with any other name or namespace stops the whole load with an
                    // exception, rather than producing a partial object.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Reached when MoveToContent lands on something that is not an element, such as
                // the end of input. UnknownNode reports it with the expected name, o stays null,
                // and the method returns null instead of throwing.
                UnknownNode(null, @":PlayerInfo");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds the top-level PlayerInfo and reads four child collections in any order: players,
        /// minorRaces, immortals and diplomaticRelations. Returns null only for an xsi:nil element
        /// when isNullable is true. An empty element yields a new PlayerInfo in which no member was
        /// read.
        /// </summary>
        LostEmpire.LoadSave.DataElements.PlayerInfo Read26_PlayerInfo(bool isNullable, bool checkType) {
            // GetXsiType reads the xsi:type attribute of the current element. When checkType is
            // false the check below is skipped and any xsi:type is ignored.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull consumes an element marked xsi:nil and returns true; otherwise it
                // returns false and leaves the reader where it is. Because it consumes the nil
                // element, the early return below still leaves the caller's loop correctly
                // positioned.
                isNull = ReadNull();
            }
            // Rejects an element whose xsi:type names anything other than PlayerInfo in the
            // expected namespace. A missing xsi:type passes, because xsiType is then null.
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id1_PlayerInfo) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            // Only reachable for a nil element when isNullable is true. The reader is already past
            // that element, so returning here keeps the caller aligned.
            if ((isNull == true)) {
                return null;
            }
            // The object exists before any child is read. Members never mentioned in the XML
            // therefore keep whatever the PlayerInfo constructor gave them.
            LostEmpire.LoadSave.DataElements.PlayerInfo loadedData = new LostEmpire.LoadSave.DataElements.PlayerInfo();
            // Makes sure diplomaticRelations is a list before reading. If the constructor left it
            // null, a PlayerInfo with no diplomaticRelations element still ends up with an empty
            // list rather than null.
            if ((loadedData.diplomaticRelations == null)) {
                loadedData.diplomaticRelations = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data>();
            }
            List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data> a_9 = ((List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data>)(loadedData.diplomaticRelations));
            // Walks every attribute of the PlayerInfo element. xmlns declarations are expected and
            // passed over; any other attribute is handed to UnknownNode together with the object
            // being built.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            // Moves back from the last attribute to the element node. Without this, IsEmptyElement
            // and ReadStartElement below would act on an attribute instead of the element.
            Reader.MoveToElement();
            // A self-closing PlayerInfo has no children and no end tag. Skip consumes it, and the
            // object is returned with its constructor values plus the list prepared above.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            // Consumes the start tag so that the loop below begins at the first child node.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations0 and readerCount0 are this loop's guard state. They are passed by
            // ref to CheckReaderCount at the end of each pass, so a pass that never moves the
            // reader forward is detected instead of looping forever.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Stops at this element's end tag or at end of input. Every branch inside must move
            // the reader past the node it examined, or the guard at the bottom will stop the read.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The branches test names one after another, so the four children may come in
                    // any order. None of them has a paramsRead flag, so a repeated element is
                    // processed again.
                    if (((object)(Reader.LocalName) == (object)(id3_players) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // An xsi:nil players element is consumed by ReadNull, and
                        // loadedData.players is left untouched. A nil list and an absent list
                        // therefore look the same afterwards.
                        if (!ReadNull()) {
                            // a_0_0 is a growable buffer and ca_0_0 counts the slots actually
                            // filled. The array is only assigned to the object after the players
                            // element closes.
                            LostEmpire.LoadSave.DataElements.PlayerData[] a_0_0 = null;
                            int ca_0_0 = 0;
                            // For an empty players element the buffer stays null and ca_0_0 stays
                            // 0. ShrinkArray then turns that into a zero-length array, so an empty
                            // element gives an empty array, not null.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1_0 = 0;
                                int readerCount1_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id4_PlayerData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            // EnsureArrayIndex returns the same buffer when slot
                                            // ca_0_0 fits, and a larger copy when it does not. The
                                            // result must be reassigned to a_0_0 each time,
                                            // because the old reference may be the array that was
                                            // too small.
                                            a_0_0 = ((LostEmpire.LoadSave.DataElements.PlayerData[])(EnsureArrayIndex(a_0_0, ca_0_0, typeof(LostEmpire.LoadSave.DataElements.PlayerData))));
                                            // Each PlayerData item allows xsi:nil, so a nil entry
                                            // is stored as a null slot and still counts. Three
                                            // items, one of them nil, give a three-element array
                                            // with one null.
                                            a_0_0[ca_0_0++] = Read18_PlayerData(true, true);
                                        }
                                        else {
                                            // Elements other than PlayerData inside players go to
                                            // UnknownNode, which carries no object here. They take
                                            // no slot, so they do not shift the positions of later
                                            // players.
                                            UnknownNode(null, @":PlayerData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerData");
                                    }
                                    // Passes over whitespace and comments between items, so the
                                    // loop test sees either the next element or the closing tag.
                                    Reader.MoveToContent();
                                    // Checked once per item. If an item reader left the reader
                                    // where it was, the same node would otherwise be examined
                                    // forever.
                                    CheckReaderCount(ref whileIterations1_0, ref readerCount1_0);
                                }
                                // Consumes the players end tag, so the outer PlayerInfo loop
                                // continues with the element after it.
                                ReadEndElement();
                            }
                            // Trims the buffer to exactly ca_0_0 entries; a larger buffer holding
                            // three filled slots becomes an array of length 3. With false as the
                            // last argument, a buffer that was never created becomes a zero-length
                            // array rather than null.
                            loadedData.players = ((LostEmpire.LoadSave.DataElements.PlayerData[])(ShrinkArray(a_0_0, ca_0_0, typeof(LostEmpire.LoadSave.DataElements.PlayerData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id5_minorRaces) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Builds minorRaces the same way as players, but from MinorRaceData items.
                        // A repeated minorRaces element starts a new buffer and replaces the
                        // earlier array instead of extending it.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.MinorRaceData[] a_3_0 = null;
                            int ca_3_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4_0 = 0;
                                int readerCount4_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id6_MinorRaceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_3_0 = ((LostEmpire.LoadSave.DataElements.MinorRaceData[])(EnsureArrayIndex(a_3_0, ca_3_0, typeof(LostEmpire.LoadSave.DataElements.MinorRaceData))));
                                            // Read22_MinorRaceData reads one item completely,
                                            // including its nested PlayerData, ship designs and
                                            // fleet management, before control returns here for
                                            // the next MinorRaceData.
                                            a_3_0[ca_3_0++] = Read22_MinorRaceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":MinorRaceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":MinorRaceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4_0, ref readerCount4_0);
                                }
                                ReadEndElement();
                            }
                            // A minorRaces element with no items assigns an empty array. Only a
                            // nil element or a missing element leaves the constructor's value in
                            // place.
                            loadedData.minorRaces = ((LostEmpire.LoadSave.DataElements.MinorRaceData[])(ShrinkArray(a_3_0, ca_3_0, typeof(LostEmpire.LoadSave.DataElements.MinorRaceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id7_immortals) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Builds the immortals array with the same steps, from ImmortalRaceData
                        // items read by Read23_ImmortalRaceData.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ImmortalRaceData[] a_4_0 = null;
                            int ca_4_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5_0 = 0;
                                int readerCount5_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id8_ImmortalRaceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_4_0 = ((LostEmpire.LoadSave.DataElements.ImmortalRaceData[])(EnsureArrayIndex(a_4_0, ca_4_0, typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData))));
                                            // Each immortal entry may carry its own PlayerData, so
                                            // this call can recurse into Read18_PlayerData with
                                            // that method's full set of members.
                                            a_4_0[ca_4_0++] = Read23_ImmortalRaceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ImmortalRaceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ImmortalRaceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5_0, ref readerCount5_0);
                                }
                                ReadEndElement();
                            }
                            // Two ImmortalRaceData children give an array of length 2 in document
                            // order.
                            loadedData.immortals = ((LostEmpire.LoadSave.DataElements.ImmortalRaceData[])(ShrinkArray(a_4_0, ca_4_0, typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id9_diplomaticRelations) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Unlike the three arrays above, diplomaticRelations is a List that is
                        // filled in place rather than rebuilt, so its entries accumulate across
                        // elements.
                        if (!ReadNull()) {
                            // Checks again for null before each diplomaticRelations element, so
                            // the Add calls below always have a list to append to.
                            if ((loadedData.diplomaticRelations == null)) {
                                loadedData.diplomaticRelations = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data>();
                            }
                            // a_9_0 refers to the object's own list, so Add changes
                            // loadedData.diplomaticRelations directly. Two diplomaticRelations
                            // elements with two items each give four entries.
                            List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data> a_9_0 = ((List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data>)(loadedData.diplomaticRelations));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations6_0 = 0;
                                int readerCount6_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id10_DiplomacticRelation_Data) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_9_0 != null)) {
                                                // Read25_DiplomacticRelation_Data is called with
                                                // isNullable true, so a nil item adds a null entry
                                                // to the list.
                                                a_9_0.Add(Read25_DiplomacticRelation_Data(true, true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":DiplomacticRelation_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":DiplomacticRelation_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6_0, ref readerCount6_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // An unexpected child of PlayerInfo is reported along with the four
                        // accepted names and then moved past. A save file with extra elements can
                        // still load.
                        UnknownNode(((object)(loadedData)), @":players, :minorRaces, :immortals, :diplomaticRelations");
                    }
                }
                else {
                    // Text or other non-element content directly inside PlayerInfo is also handed
                    // to UnknownNode, which moves the reader on.
                    UnknownNode(((object)(loadedData)), @":players, :minorRaces, :immortals, :diplomaticRelations");
                }
                // Moves to the next sibling or to the end tag before the loop condition is tested
                // again.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the PlayerInfo end tag, leaving the reader after the root so that
            // Read27_PlayerInfo can return.
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one diplomatic relation: AtWar, CurrentlyNegotiating, OwnerID1, OwnerID2 and the
        /// Pacts array. For example, children AtWar true, OwnerID1 2 and OwnerID2 5 set those three
        /// members, and leave CurrentlyNegotiating and Pacts as the constructor made them.
        /// </summary>
        LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data Read25_DiplomacticRelation_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id10_DiplomacticRelation_Data) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data loadedData = new LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data();
            // One flag per member, in declaration order: 0 AtWar, 1 CurrentlyNegotiating, 2 Pacts,
            // 3 OwnerID1, 4 OwnerID2. Slot 2 is never set, because Pacts is a collection and is
            // not guarded.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The flag is tested first. A second AtWar element fails this test, matches no
                    // other branch and goes to UnknownNode, so the first value read is kept.
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id11_AtWar) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0. Other text, such as
                        // True with a capital letter, throws and stops the load.
                        loadedData.AtWar = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id12_CurrentlyNegotiating) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Converted the same way as AtWar and guarded by slot 1.
                        loadedData.CurrentlyNegotiating = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id13_Pacts) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Pacts has no flag. If two Pacts elements appear, both are read and the
                        // second array replaces the first.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.Pact_Data[] a_2_0 = null;
                            int ca_2_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations8_0 = 0;
                                int readerCount8_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id14_Pact_Data) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_2_0 = ((LostEmpire.LoadSave.DataElements.Pact_Data[])(EnsureArrayIndex(a_2_0, ca_2_0, typeof(LostEmpire.LoadSave.DataElements.Pact_Data))));
                                            // Read24_Pact_Data is nullable, so a nil Pact_Data is
                                            // kept as a null slot in Pacts.
                                            a_2_0[ca_2_0++] = Read24_Pact_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":Pact_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":Pact_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8_0, ref readerCount8_0);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the number of Pact_Data items read. An empty Pacts
                            // element gives a zero-length array.
                            loadedData.Pacts = ((LostEmpire.LoadSave.DataElements.Pact_Data[])(ShrinkArray(a_2_0, ca_2_0, typeof(LostEmpire.LoadSave.DataElements.Pact_Data), false)));
                        }
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id15_OwnerID1) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // XmlConvert.ToInt32 parses invariant-culture digits with an optional
                        // sign. A value outside the Int32 range, such as 3000000000, raises an
                        // overflow error rather than wrapping.
                        loadedData.OwnerID1 = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id16_OwnerID2) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Guarded by slot 4, so a second OwnerID2 is reported through UnknownNode
                        // instead of overwriting the first.
                        loadedData.OwnerID2 = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else {
                        // The qnames string only lists the accepted children for the unknown-node
                        // report. It has no effect on which branch matched.
                        UnknownNode(((object)(loadedData)), @":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            // Consumes the relation's end tag, so the list loop in Read26_PlayerInfo sees the next
            // DiplomacticRelation_Data.
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one pact with two members: Active as a bool and TurnsLeft as an Int32. Children
        /// Active 1 and TurnsLeft 4 give Active true and TurnsLeft 4.
        /// </summary>
        LostEmpire.LoadSave.DataElements.Pact_Data Read24_Pact_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id14_Pact_Data) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.Pact_Data loadedData = new LostEmpire.LoadSave.DataElements.Pact_Data();
            // Slot 0 guards Active and slot 1 guards TurnsLeft.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id17_Active) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Active is a boolean here, whereas PlayerData reads an element with the
                        // same name as an integer.
                        loadedData.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id18_TurnsLeft) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Negative numbers are stored as written. Only non-numeric or out-of-range
                        // text throws.
                        loadedData.TurnsLeft = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Unknown names end up here, and so does a repeated Active or TurnsLeft,
                        // because its flag is already set.
                        UnknownNode(((object)(loadedData)), @":Active, :TurnsLeft");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":Active, :TurnsLeft");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one immortal race: three Int32 turn counters, the goneMad flag, three int-to-int
        /// dictionaries and a nested PlayerData. Each member is accepted once, in any order.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ImmortalRaceData Read23_ImmortalRaceData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id8_ImmortalRaceData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ImmortalRaceData loadedData = new LostEmpire.LoadSave.DataElements.ImmortalRaceData();
            // Eight slots, one per member. Every member is a single value or a single object, so
            // all eight are used.
            bool[] paramsRead = new bool[8];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount10 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id19_turnsUntilReinforce) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // turnsUntilReinforce uses slot 0. turnsUntilFleetCreation and
                        // turnsUntilAttack below are parsed the same way, each with its own slot.
                        loadedData.turnsUntilReinforce = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id20_turnsUntilFleetCreation) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.turnsUntilFleetCreation = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id21_turnsUntilAttack) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.turnsUntilAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id22_goneMad) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // goneMad takes boolean text such as true or 1.
                        loadedData.goneMad = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id23_currentStandings) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ReadSerializable hands the reader to the new dictionary's own ReadXml
                        // and returns that dictionary. This loop depends on that code consuming
                        // the whole currentStandings element; otherwise the next pass would start
                        // inside it.
                        loadedData.currentStandings = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>())))));
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id24_hasAlliance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // hasAlliance is read into its own new SerializableDictionary of int to
                        // int, so it never shares entries with currentStandings.
                        loadedData.hasAlliance = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>())))));
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(id25_isAtWar) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // isAtWar follows the same pattern. A missing element leaves the
                        // constructor's value, which this reader never replaces with an empty
                        // dictionary.
                        loadedData.isAtWar = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>())))));
                        paramsRead[6] = true;
                    }
                    else if (((paramsRead[7] == false) 
                                && ((object)(Reader.LocalName) == (object)(id26_playerData) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // isNullable is false, so an xsi:nil attribute on playerData is not
                        // treated as null here. The element is read as an ordinary PlayerData.
                        loadedData.playerData = Read18_PlayerData(false, true);
                        paramsRead[7] = true;
                    }
                    else {
                        // Also reached for a repeat of any of the eight members, since each one's
                        // flag is already set.
                        UnknownNode(((object)(loadedData)), @":turnsUntilReinforce, :turnsUntilFleetCreation, :turnsUntilAttack, :goneMad, :currentStandings, :hasAlliance, :isAtWar, :playerData");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":turnsUntilReinforce, :turnsUntilFleetCreation, :turnsUntilAttack, :goneMad, :currentStandings, :hasAlliance, :isAtWar, :playerData");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one player's state: eighteen single values, two lists, a bool array, two state
        /// strings, twenty ScienceData arrays and five nested objects. It is reached from the
        /// players list, from immortal races and from minor races, so a change here affects all
        /// three.
        /// </summary>
        LostEmpire.LoadSave.DataElements.PlayerData Read18_PlayerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id4_PlayerData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.PlayerData loadedData = new LostEmpire.LoadSave.DataElements.PlayerData();
            // Both lists are created before reading. A player with no hullDesigns or
            // ItemsInTransit element still ends up with empty lists, and later elements can append
            // to them.
            if ((loadedData.hullDesigns == null)) {
                loadedData.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
            }
            List<LostEmpire.LoadSave.DataElements.HullDesignData> a_44 = ((List<LostEmpire.LoadSave.DataElements.HullDesignData>)(loadedData.hullDesigns));
            // ItemsInTransit gets the same up-front list as hullDesigns, for the same reason.
            if ((loadedData.ItemsInTransit == null)) {
                loadedData.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_46 = ((List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(loadedData.ItemsInTransit));
            // 48 slots in member order. Slots 18, 19, 22 and 26 to 45 belong to collections and
            // are never set, so those elements may repeat.
            bool[] paramsRead = new bool[48];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            // An empty PlayerData element gives a player with constructor defaults plus the two
            // empty lists created above.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations11 = 0;
            int readerCount11 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id27_FleetIdCounter) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // FleetIdCounter uses slot 0. The single-value members after it each parse
                        // their text and then set their own flag in the same way.
                        loadedData.FleetIdCounter = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id28_Name) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Name is stored as the element's text content, with no conversion.
                        // Surrounding spaces written in the file are kept.
                        loadedData.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id17_Active) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Active is an Int32 for players, unlike the boolean Active of ScienceData
                        // and Pact_Data. Text such as true throws a format error here.
                        loadedData.Active = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id29_ID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ID, Difficulty, Race, HomePlanet and PlayerColor are plain Int32 values.
                        // Any text that parses into the Int32 range is stored as it is.
                        loadedData.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id30_Difficulty) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Difficulty = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id31_Race) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(id32_HomePlanet) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.HomePlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((paramsRead[7] == false) 
                                && ((object)(Reader.LocalName) == (object)(id33_PlayerColor) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.PlayerColor = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((paramsRead[8] == false) 
                                && ((object)(Reader.LocalName) == (object)(id34_weaponFocus) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // weaponFocus and newFleetIndex, slots 8 and 9, are likewise stored
                        // exactly as parsed.
                        loadedData.weaponFocus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((paramsRead[9] == false) 
                                && ((object)(Reader.LocalName) == (object)(id35_newFleetIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.newFleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((paramsRead[10] == false) 
                                && ((object)(Reader.LocalName) == (object)(id36_FoodStock) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // The three stock values are parsed as Int32, so fractional text such as
                        // 12.5 throws instead of being rounded.
                        loadedData.FoodStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (((paramsRead[11] == false) 
                                && ((object)(Reader.LocalName) == (object)(id37_MineralStock) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.MineralStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (((paramsRead[12] == false) 
                                && ((object)(Reader.LocalName) == (object)(id38_CreditsStock) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.CreditsStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (((paramsRead[13] == false) 
                                && ((object)(Reader.LocalName) == (object)(id39_ScienceTurnBonus) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ScienceTurnBonus, slot 13, is the last Int32 before the float members.
                        loadedData.ScienceTurnBonus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (((paramsRead[14] == false) 
                                && ((object)(Reader.LocalName) == (object)(id40_FoodDistribution) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // The distribution values use XmlConvert.ToSingle, which reads
                        // invariant-culture text. 0.25 becomes 0.25f whatever the machine's
                        // locale, and INF and NaN are also accepted.
                        loadedData.FoodDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (((paramsRead[15] == false) 
                                && ((object)(Reader.LocalName) == (object)(id41_MineralDistribution) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.MineralDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (((paramsRead[16] == false) 
                                && ((object)(Reader.LocalName) == (object)(id42_CreditDistribution) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.CreditDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (((paramsRead[17] == false) 
                                && ((object)(Reader.LocalName) == (object)(id43_CombatMorale) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // CombatMorale, slot 17, is the last single value. It uses the same float
                        // parsing as the distributions.
                        loadedData.CombatMorale = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id44_hullDesigns) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // hullDesigns is a List filled in place and has no flag. Two hullDesigns
                        // elements append into the same list: two designs in the first and one in
                        // the second give three.
                        if (!ReadNull()) {
                            if ((loadedData.hullDesigns == null)) {
                                loadedData.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
                            }
                            List<LostEmpire.LoadSave.DataElements.HullDesignData> a_44_0 = ((List<LostEmpire.LoadSave.DataElements.HullDesignData>)(loadedData.hullDesigns));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations12_0 = 0;
                                int readerCount12_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id45_HullDesignData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_44_0 != null)) {
                                                // A nil HullDesignData adds a null entry. Otherwise
                                                // Read4_HullDesignData reads the design with its
                                                // designer data and nine equipment areas.
                                                a_44_0.Add(Read4_HullDesignData(true, true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":HullDesignData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":HullDesignData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations12_0, ref readerCount12_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id46_ItemsInTransit) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // ItemsInTransit works like hullDesigns, appending BuildQueueItemData
                        // entries to the list created before the loop.
                        if (!ReadNull()) {
                            if ((loadedData.ItemsInTransit == null)) {
                                loadedData.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_46_0 = ((List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(loadedData.ItemsInTransit));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations13_0 = 0;
                                int readerCount13_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id47_BuildQueueItemData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_46_0 != null)) {
                                                // Read6_BuildQueueItemData also reads the item's
                                                // position through Read5_Vector3.
                                                a_46_0.Add(Read6_BuildQueueItemData(true, true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":BuildQueueItemData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations13_0, ref readerCount13_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((paramsRead[20] == false) 
                                && ((object)(Reader.LocalName) == (object)(id48_Government) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Government is a single nested object read with isNullable false and
                        // guarded by slot 20. A second Government element is reported and skipped.
                        loadedData.Government = Read8_GovernmentData(false, true);
                        paramsRead[20] = true;
                    }
                    else if (((paramsRead[21] == false) 
                                && ((object)(Reader.LocalName) == (object)(id49_Diplomacy) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Diplomacy, slot 21, goes to Read11_Diplomaci_Data, which builds the
                        // History, DeptToPlayers, HasEmassy, Influence and scienceInformation
                        // arrays.
                        loadedData.Diplomacy = Read11_Diplomaci_Data(false, true);
                        paramsRead[21] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id50_Knows) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Knows becomes a bool array. Items true, 0 and 1 give true, false, true.
                        if (!ReadNull()) {
                            bool[] a_50_0 = null;
                            int ca_50_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations14_0 = 0;
                                int readerCount14_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id51_boolean) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            // The same buffer-growing step as the object arrays,
                                            // with bool as the element type.
                                            a_50_0 = ((bool[])(EnsureArrayIndex(a_50_0, ca_50_0, typeof(bool))));
                                            a_50_0[ca_50_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations14_0, ref readerCount14_0);
                                }
                                ReadEndElement();
                            }
                            // An empty Knows element gives a zero-length array. A nil element or a
                            // missing element keeps the constructor's value.
                            loadedData.Knows = ((bool[])(ShrinkArray(a_50_0, ca_50_0, typeof(bool), false)));
                        }
                    }
                    else if (((paramsRead[23] == false) 
                                && ((object)(Reader.LocalName) == (object)(id52_WarState) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // WarState and StrategicState, slots 23 and 24, are kept as the raw
                        // element text. No mapping to other values is done here.
                        loadedData.WarState = Reader.ReadElementString();
                        paramsRead[23] = true;
                    }
                    else if (((paramsRead[24] == false) 
                                && ((object)(Reader.LocalName) == (object)(id53_StrategicState) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.StrategicState = Reader.ReadElementString();
                        paramsRead[24] = true;
                    }
                    else if (((paramsRead[25] == false) 
                                && ((object)(Reader.LocalName) == (object)(id54_KnowledgeBase) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // KnowledgeBase, slot 25, is read through Read12_KnowledgeBaseData without
                        // nil handling.
                        loadedData.KnowledgeBase = Read12_KnowledgeBaseData(false, true);
                        paramsRead[25] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id55_SciSystems) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // The twenty Sci arrays that follow all hold items matched by the same
                        // atom, id56_ScienceData. Only the outer element name decides which member
                        // receives the array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_55_0 = null;
                            int ca_55_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations15_0 = 0;
                                int readerCount15_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_55_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_55_0, ca_55_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Every ScienceData item goes through
                                            // Read13_ScienceData with nil allowed, so a nil item
                                            // leaves a null slot at its position.
                                            a_55_0[ca_55_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations15_0, ref readerCount15_0);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the item count: five ScienceData children give a
                            // five-element SciSystems array.
                            loadedData.SciSystems = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_55_0, ca_55_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id57_SciLeaders) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciLeaders repeats the SciSystems steps. Its buffer a_56_0 exists only
                        // inside this branch, so no two arrays share storage.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_56_0 = null;
                            int ca_56_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations16_0 = 0;
                                int readerCount16_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_56_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_56_0, ca_56_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_56_0[ca_56_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations16_0, ref readerCount16_0);
                                }
                                ReadEndElement();
                            }
                            // SciLeaders keeps the document order of its items. No sorting or
                            // deduplication happens.
                            loadedData.SciLeaders = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_56_0, ca_56_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id58_SciPlanetaryDefense) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciPlanetaryDefense is read the same way. Because it has no flag, a
                        // second SciPlanetaryDefense element replaces the first array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_58_0 = null;
                            int ca_58_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations17_0 = 0;
                                int readerCount17_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_58_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_58_0, ca_58_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_58_0[ca_58_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations17_0, ref readerCount17_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciPlanetaryDefense = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_58_0, ca_58_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id59_SciHullEquip) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciHullEquip uses the same ScienceData list format. Its items are
                        // matched by the shared ScienceData atom.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_59_0 = null;
                            int ca_59_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations18_0 = 0;
                                int readerCount18_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_59_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_59_0, ca_59_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_59_0[ca_59_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations18_0, ref readerCount18_0);
                                }
                                ReadEndElement();
                            }
                            // An empty SciHullEquip element gives a zero-length array, not null.
                            loadedData.SciHullEquip = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_59_0, ca_59_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id60_SciHullTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciHullTechs follows the same pattern, with its own buffer a_60_0 and
                        // counter ca_60_0.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_60_0 = null;
                            int ca_60_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations19_0 = 0;
                                int readerCount19_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_60_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_60_0, ca_60_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_60_0[ca_60_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations19_0, ref readerCount19_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciHullTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_60_0, ca_60_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id61_SciEngines) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciEngines: each ScienceData child becomes one slot in document order.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_61_0 = null;
                            int ca_61_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations20_0 = 0;
                                int readerCount20_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_61_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_61_0, ca_61_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_61_0[ca_61_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations20_0, ref readerCount20_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciEngines = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_61_0, ca_61_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id62_SciEngineTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciEngineTechs: another independent ScienceData array. A nil
                        // SciEngineTechs element leaves the member unchanged.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_62_0 = null;
                            int ca_62_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations21_0 = 0;
                                int readerCount21_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_62_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_62_0, ca_62_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_62_0[ca_62_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations21_0, ref readerCount21_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciEngineTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_62_0, ca_62_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id63_SciElectronics) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciElectronics follows the same steps. Unknown children inside it are
                        // reported with ScienceData as the expected name.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_63_0 = null;
                            int ca_63_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations22_0 = 0;
                                int readerCount22_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_63_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_63_0, ca_63_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_63_0[ca_63_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations22_0, ref readerCount22_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciElectronics = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_63_0, ca_63_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id64_SciShields) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciShields: same reading. The inner loop has its own CheckReaderCount
                        // guard variables.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_64_0 = null;
                            int ca_64_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations23_0 = 0;
                                int readerCount23_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_64_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_64_0, ca_64_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_64_0[ca_64_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations23_0, ref readerCount23_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciShields = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_64_0, ca_64_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id65_SciShieldTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciShieldTechs: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_65_0 = null;
                            int ca_65_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations24_0 = 0;
                                int readerCount24_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_65_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_65_0, ca_65_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_65_0[ca_65_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations24_0, ref readerCount24_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciShieldTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_65_0, ca_65_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id66_SciEnergyWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciEnergyWeapons: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_66_0 = null;
                            int ca_66_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations25_0 = 0;
                                int readerCount25_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_66_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_66_0, ca_66_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_66_0[ca_66_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations25_0, ref readerCount25_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciEnergyWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_66_0, ca_66_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id67_SciEngergyTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // The member and the element are both spelled SciEngergyTechs, and atom
                        // id67 holds exactly that spelling. A file must use it for this array to
                        // be read at all.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_67_0 = null;
                            int ca_67_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations26_0 = 0;
                                int readerCount26_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_67_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_67_0, ca_67_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_67_0[ca_67_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations26_0, ref readerCount26_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciEngergyTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_67_0, ca_67_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id68_SciPlasmaWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciPlasmaWeapons: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_68_0 = null;
                            int ca_68_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations27_0 = 0;
                                int readerCount27_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_68_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_68_0, ca_68_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_68_0[ca_68_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations27_0, ref readerCount27_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciPlasmaWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_68_0, ca_68_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id69_SciPlasmaTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciPlasmaTechs: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_69_0 = null;
                            int ca_69_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations28_0 = 0;
                                int readerCount28_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_69_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_69_0, ca_69_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_69_0[ca_69_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations28_0, ref readerCount28_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciPlasmaTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_69_0, ca_69_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id70_SciAntimatterWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciAntimatterWeapons: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_70_0 = null;
                            int ca_70_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations29_0 = 0;
                                int readerCount29_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_70_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_70_0, ca_70_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_70_0[ca_70_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations29_0, ref readerCount29_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciAntimatterWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_70_0, ca_70_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id71_SciAntimatterTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciAntimatterTechs: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_71_0 = null;
                            int ca_71_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations30_0 = 0;
                                int readerCount30_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_71_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_71_0, ca_71_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_71_0[ca_71_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations30_0, ref readerCount30_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciAntimatterTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_71_0, ca_71_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id72_SciMissileWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciMissileWeapons: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_72_0 = null;
                            int ca_72_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations31_0 = 0;
                                int readerCount31_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_72_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_72_0, ca_72_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_72_0[ca_72_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations31_0, ref readerCount31_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciMissileWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_72_0, ca_72_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id73_SciMissileTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciMissileTechs: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_73_0 = null;
                            int ca_73_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations32_0 = 0;
                                int readerCount32_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_73_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_73_0, ca_73_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_73_0[ca_73_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations32_0, ref readerCount32_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciMissileTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_73_0, ca_73_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id74_SciPlanetaryWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciPlanetaryWeapons: same ScienceData array handling.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_74_0 = null;
                            int ca_74_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations33_0 = 0;
                                int readerCount33_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_74_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_74_0, ca_74_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_74_0[ca_74_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations33_0, ref readerCount33_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.SciPlanetaryWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_74_0, ca_74_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id75_SciPlanetaryTechs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // SciPlanetaryTechs, the last of the twenty ScienceData arrays.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_75_0 = null;
                            int ca_75_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations34_0 = 0;
                                int readerCount34_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id56_ScienceData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_75_0 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_75_0, ca_75_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_75_0[ca_75_0++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations34_0, ref readerCount34_0);
                                }
                                ReadEndElement();
                            }
                            // After this branch, the only names left are the story container and
                            // the message container.
                            loadedData.SciPlanetaryTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_75_0, ca_75_0, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((paramsRead[46] == false) 
                                && ((object)(Reader.LocalName) == (object)(id76_playerStoriesContainer) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // playerStoriesContainer, slot 46, is built by
                        // Read16_PlayerStoriesContainer. Its element name differs in case from the
                        // type name that an xsi:type would have to carry.
                        loadedData.playerStoriesContainer = Read16_PlayerStoriesContainer(false, true);
                        paramsRead[46] = true;
                    }
                    else if (((paramsRead[47] == false) 
                                && ((object)(Reader.LocalName) == (object)(id77_ContactMessages) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ContactMessages, slot 47, is read into a ContactMessageConatiner whose
                        // three dictionaries are filled by their own ReadXml code.
                        loadedData.ContactMessages = Read17_ContactMessageConatiner(false, true);
                        paramsRead[47] = true;
                    }
                    else {
                        // Covers unknown names and repeats of any flagged member among the 48.
                        UnknownNode(((object)(loadedData)), @":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            // Consumes the PlayerData end tag. The three callers rely on this to resume their own
            // loops.
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads a message container holding three dictionaries keyed by int: DiplomaticMessages,
        /// MinorRaceMessages and MissionMessages. Each is accepted at most once, in any order.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ContactMessageConatiner Read17_ContactMessageConatiner(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id78_ContactMessageConatiner) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ContactMessageConatiner loadedData = new LostEmpire.LoadSave.DataElements.ContactMessageConatiner();
            // Three flags, one for each dictionary.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations35 = 0;
            int readerCount35 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id79_DiplomaticMessages) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // The dictionary implements IXmlSerializable, so its element content is
                        // parsed by its own ReadXml rather than by this class.
                        // DipmlomaticMessageData is passed as the value type exactly as declared.
                        loadedData.DiplomaticMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>())))));
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id80_MinorRaceMessages) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // MinorRaceMessages gets a new dictionary instance. A missing element
                        // leaves the constructor's value in place.
                        loadedData.MinorRaceMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>())))));
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id81_MissionMessages) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // MissionMessages, slot 2, is read the same way.
                        loadedData.MissionMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>())))));
                        paramsRead[2] = true;
                    }
                    else {
                        // A second copy of any of the three dictionaries lands here and is
                        // skipped.
                        UnknownNode(((object)(loadedData)), @":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations35, ref readerCount35);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads a player's stories: four PlayerStory lists (minor artifacts, major artifacts,
        /// immortals and race) plus storyPoints and playerID. The lists are created before reading
        /// and filled in place.
        /// </summary>
        LostEmpire.GameLogic.Stories.PlayerStoriesContainer Read16_PlayerStoriesContainer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id82_PlayerStoriesContainer) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.GameLogic.Stories.PlayerStoriesContainer loadedData = new LostEmpire.GameLogic.Stories.PlayerStoriesContainer();
            // All four lists are created first, so a container without a given list element still
            // exposes an empty list for it.
            if ((loadedData.minorArtifactStories == null)) {
                loadedData.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            List<LostEmpire.GameLogic.Stories.PlayerStory> a_83 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.minorArtifactStories));
            if ((loadedData.majorArtifactStories == null)) {
                loadedData.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            List<LostEmpire.GameLogic.Stories.PlayerStory> a_85 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.majorArtifactStories));
            if ((loadedData.immortalsStories == null)) {
                loadedData.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            List<LostEmpire.GameLogic.Stories.PlayerStory> a_86 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.immortalsStories));
            if ((loadedData.raceStories == null)) {
                loadedData.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            List<LostEmpire.GameLogic.Stories.PlayerStory> a_87 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.raceStories));
            // Six slots in member order. Only slot 4 (storyPoints) and slot 5 (playerID) are ever
            // set; the four list slots stay false.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations36 = 0;
            int readerCount36 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A minorArtifactStories element appends to the existing list. Two such
                    // elements with two stories each give four entries.
                    if (((object)(Reader.LocalName) == (object)(id83_minorArtifactStories) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if (!ReadNull()) {
                            if ((loadedData.minorArtifactStories == null)) {
                                loadedData.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            List<LostEmpire.GameLogic.Stories.PlayerStory> a_83_0 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.minorArtifactStories));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations37_0 = 0;
                                int readerCount37_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id84_PlayerStory) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_83_0 != null)) {
                                                // Read15_PlayerStory takes no isNullable argument,
                                                // so a PlayerStory marked xsi:nil is still read as
                                                // an object and never added as null.
                                                a_83_0.Add(Read15_PlayerStory(true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations37_0, ref readerCount37_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id85_majorArtifactStories) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // majorArtifactStories is appended in place to the list made before the
                        // loop, the same way as minorArtifactStories.
                        if (!ReadNull()) {
                            if ((loadedData.majorArtifactStories == null)) {
                                loadedData.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            List<LostEmpire.GameLogic.Stories.PlayerStory> a_85_0 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.majorArtifactStories));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations38_0 = 0;
                                int readerCount38_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id84_PlayerStory) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_85_0 != null)) {
                                                a_85_0.Add(Read15_PlayerStory(true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations38_0, ref readerCount38_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id86_immortalsStories) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // immortalsStories uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.immortalsStories == null)) {
                                loadedData.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            List<LostEmpire.GameLogic.Stories.PlayerStory> a_86_0 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.immortalsStories));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations39_0 = 0;
                                int readerCount39_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id84_PlayerStory) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_86_0 != null)) {
                                                a_86_0.Add(Read15_PlayerStory(true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations39_0, ref readerCount39_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id87_raceStories) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // raceStories, the last of the four lists, is filled the same way.
                        if (!ReadNull()) {
                            if ((loadedData.raceStories == null)) {
                                loadedData.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            List<LostEmpire.GameLogic.Stories.PlayerStory> a_87_0 = ((List<LostEmpire.GameLogic.Stories.PlayerStory>)(loadedData.raceStories));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations40_0 = 0;
                                int readerCount40_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id84_PlayerStory) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            if ((a_87_0 != null)) {
                                                a_87_0.Add(Read15_PlayerStory(true));
                                            }
                                            else {
                                                Reader.Skip();
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations40_0, ref readerCount40_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id88_storyPoints) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // storyPoints, slot 4, is a plain Int32.
                        loadedData.storyPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id89_playerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // playerID, slot 5, is stored as parsed. Nothing here relates it to the ID
                        // of the owning PlayerData.
                        loadedData.playerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations36, ref readerCount36);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one PlayerStory with storyID, systemID and type. Unlike most readers here it has
        /// no nil handling and creates its object by reflection, so PlayerStory needs a
        /// parameterless constructor, though that constructor need not be public.
        /// </summary>
        LostEmpire.GameLogic.Stories.PlayerStory Read15_PlayerStory(bool checkType) {
            // Only the xsi:type check runs. There is no ReadNull call, so xsi:nil has no effect on
            // what is returned.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id84_PlayerStory) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            LostEmpire.GameLogic.Stories.PlayerStory loadedData;
            try  {
                // The binding flags include NonPublic, so a private or internal parameterless
                // constructor is found. The empty argument array selects the constructor that
                // takes no parameters.
                loadedData = ((LostEmpire.GameLogic.Stories.PlayerStory)(System.Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException) {
                // A missing parameterless constructor shows up as MissingMethodException, which is
                // turned into the serializer's inaccessible-constructor error naming the type.
                throw CreateInaccessibleConstructorException("global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            catch (System.Security.SecurityException) {
                // A security refusal during construction is likewise rethrown as the serializer's
                // own constructor error for this type.
                throw CreateCtorHasSecurityException("global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            // Slot 0 is storyID, slot 1 is systemID and slot 2 is type.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations41 = 0;
            int readerCount41 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id90_storyID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.storyID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id91_systemID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.systemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id92_type) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // type is read as text and mapped by Read14_storyTypes. Unknown text
                        // throws there, so an unrecognised story type stops the whole load.
                        loadedData.type = Read14_storyTypes(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":storyID, :systemID, :type");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":storyID, :systemID, :type");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations41, ref readerCount41);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Maps the saved text of a story type to a storyTypes value with an exact, case-sensitive
        /// switch. race gives storyTypes.race, but Race throws.
        /// </summary>
        LostEmpire.GameLogic.Stories.storyTypes Read14_storyTypes(string s) {
            switch (s) {
                case @"none":
                    return LostEmpire.GameLogic.Stories.storyTypes.none;
                case @"immortals":
                    return LostEmpire.GameLogic.Stories.storyTypes.immortals;
                case @"race":
                    return LostEmpire.GameLogic.Stories.storyTypes.race;
                case @"majorArtifacts":
                    return LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts;
                case @"minorArtifacst":
                    return LostEmpire.GameLogic.Stories.storyTypes.minorArtifacts;
                default:
                    // Any text not listed, including a number such as 2, raises the serializer's
                    // unknown-constant error for storyTypes.
                    throw CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Stories.storyTypes));
            }
        }
        
        /// <summary>
        /// Reads one ScienceData: Level and Progress as Int32, Active and Locked as bools. Children
        /// Level 3, Progress 40 and Active true set those three and leave Locked at its constructor
        /// value.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ScienceData Read13_ScienceData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id56_ScienceData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ScienceData loadedData = new LostEmpire.LoadSave.DataElements.ScienceData();
            // Four slots: Level, Progress, Active, Locked.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations42 = 0;
            int readerCount42 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id93_Level) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Level and Progress are stored exactly as parsed and are not compared
                        // with each other.
                        loadedData.Level = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id94_Progress) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Progress = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id17_Active) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Active is boolean in this type, while an element with the same name is
                        // an integer inside PlayerData.
                        loadedData.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id95_Locked) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Locked, slot 3, accepts the same true, false, 1 or 0 text.
                        loadedData.Locked = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":Level, :Progress, :Active, :Locked");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":Level, :Progress, :Active, :Locked");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations42, ref readerCount42);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads a KnowledgeBaseData: six Int32 counters, four int arrays (homeFleets,
        /// atEnemyFleets, contactedRace, warRace) and turnsSinceWar.
        /// </summary>
        LostEmpire.LoadSave.DataElements.KnowledgeBaseData Read12_KnowledgeBaseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id96_KnowledgeBaseData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.KnowledgeBaseData loadedData = new LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
            // Eleven slots. Slots 6 to 9 belong to the arrays and stay unset; slot 10 guards
            // turnsSinceWar.
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations43 = 0;
            int readerCount43 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id97_alertLevel) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // alertLevel, slot 0. The five counters after it are Int32 values, each
                        // guarded by its own slot.
                        loadedData.alertLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id98_HullLevel) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.HullLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id99_RsLevel) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.RsLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id100_TurnToAllyImmortal) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.TurnToAllyImmortal = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id101_TurnsInPrepair) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.TurnsInPrepair = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id102_MaxTurnsBeforeAttack) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.MaxTurnsBeforeAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id103_homeFleets) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // homeFleets reads int items: items 3 and 7 give a two-element array
                        // holding 3 and 7.
                        if (!ReadNull()) {
                            int[] a_6_0 = null;
                            int ca_6_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations44_0 = 0;
                                int readerCount44_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            // The buffer a_6_0 exists only inside this branch. The
                                            // other arrays use their own buffers, so their values
                                            // never mix.
                                            a_6_0 = ((int[])(EnsureArrayIndex(a_6_0, ca_6_0, typeof(int))));
                                            a_6_0[ca_6_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations44_0, ref readerCount44_0);
                                }
                                ReadEndElement();
                            }
                            // An empty homeFleets element gives a zero-length array.
                            loadedData.homeFleets = ((int[])(ShrinkArray(a_6_0, ca_6_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id105_atEnemyFleets) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // atEnemyFleets is built the same way from int items.
                        if (!ReadNull()) {
                            int[] a_7_0 = null;
                            int ca_7_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations45_0 = 0;
                                int readerCount45_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_7_0 = ((int[])(EnsureArrayIndex(a_7_0, ca_7_0, typeof(int))));
                                            a_7_0[ca_7_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations45_0, ref readerCount45_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.atEnemyFleets = ((int[])(ShrinkArray(a_7_0, ca_7_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id106_contactedRace) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // contactedRace is built the same way from int items, in document order.
                        if (!ReadNull()) {
                            int[] a_8_0 = null;
                            int ca_8_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations46_0 = 0;
                                int readerCount46_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_8_0 = ((int[])(EnsureArrayIndex(a_8_0, ca_8_0, typeof(int))));
                                            a_8_0[ca_8_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations46_0, ref readerCount46_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.contactedRace = ((int[])(ShrinkArray(a_8_0, ca_8_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id107_warRace) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // warRace is built the same way. A repeated warRace element replaces the
                        // earlier array.
                        if (!ReadNull()) {
                            int[] a_9_0 = null;
                            int ca_9_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations47_0 = 0;
                                int readerCount47_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_9_0 = ((int[])(EnsureArrayIndex(a_9_0, ca_9_0, typeof(int))));
                                            a_9_0[ca_9_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations47_0, ref readerCount47_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.warRace = ((int[])(ShrinkArray(a_9_0, ca_9_0, typeof(int), false)));
                        }
                    }
                    else if (((paramsRead[10] == false) 
                                && ((object)(Reader.LocalName) == (object)(id108_turnsSinceWar) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // turnsSinceWar uses slot 10, the index that follows the four array slots.
                        loadedData.turnsSinceWar = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations43, ref readerCount43);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads Diplomaci_Data, which consists only of arrays: History of DiplomaticHistory_Data,
        /// DeptToPlayers and Influence as ints, HasEmassy as bools, and scienceInformation as
        /// ArrayHolder items.
        /// </summary>
        LostEmpire.LoadSave.DataElements.Diplomaci_Data Read11_Diplomaci_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id109_Diplomaci_Data) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            // There is no paramsRead array, because every member is a collection. Each may repeat,
            // and a repeat replaces the earlier array.
            LostEmpire.LoadSave.DataElements.Diplomaci_Data loadedData = new LostEmpire.LoadSave.DataElements.Diplomaci_Data();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations48 = 0;
            int readerCount48 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // History holds DiplomaticHistory_Data items, each of which carries its own
                    // float array.
                    if (((object)(Reader.LocalName) == (object)(id110_History) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a_1_0 = null;
                            int ca_1_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations49_0 = 0;
                                int readerCount49_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id111_DiplomaticHistory_Data) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_1_0 = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(EnsureArrayIndex(a_1_0, ca_1_0, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data))));
                                            // History entries allow xsi:nil, so a nil entry
                                            // becomes a null slot.
                                            a_1_0[ca_1_0++] = Read9_DiplomaticHistory_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":DiplomaticHistory_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":DiplomaticHistory_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations49_0, ref readerCount49_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.History = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(ShrinkArray(a_1_0, ca_1_0, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id112_DeptToPlayers) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // DeptToPlayers takes int items in document order: 0, 15 and 0 give a
                        // three-element array.
                        if (!ReadNull()) {
                            int[] a_2_0 = null;
                            int ca_2_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations50_0 = 0;
                                int readerCount50_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_2_0 = ((int[])(EnsureArrayIndex(a_2_0, ca_2_0, typeof(int))));
                                            a_2_0[ca_2_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations50_0, ref readerCount50_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.DeptToPlayers = ((int[])(ShrinkArray(a_2_0, ca_2_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id113_HasEmassy) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // HasEmassy reads items named boolean into a bool array.
                        if (!ReadNull()) {
                            bool[] a_3_0 = null;
                            int ca_3_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations51_0 = 0;
                                int readerCount51_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id51_boolean) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_3_0 = ((bool[])(EnsureArrayIndex(a_3_0, ca_3_0, typeof(bool))));
                                            a_3_0[ca_3_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations51_0, ref readerCount51_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.HasEmassy = ((bool[])(ShrinkArray(a_3_0, ca_3_0, typeof(bool), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id114_Influence) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Influence reads int items, like DeptToPlayers.
                        if (!ReadNull()) {
                            int[] a_4_0 = null;
                            int ca_4_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations52_0 = 0;
                                int readerCount52_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_4_0 = ((int[])(EnsureArrayIndex(a_4_0, ca_4_0, typeof(int))));
                                            a_4_0[ca_4_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations52_0, ref readerCount52_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.Influence = ((int[])(ShrinkArray(a_4_0, ca_4_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id115_scienceInformation) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // scienceInformation is an array of ArrayHolder objects, each holding its
                        // own bool array, which gives a jagged structure.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ArrayHolder[] a_5_0 = null;
                            int ca_5_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations53_0 = 0;
                                int readerCount53_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id116_ArrayHolder) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_5_0 = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(EnsureArrayIndex(a_5_0, ca_5_0, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder))));
                                            // Read10_ArrayHolder has no nil support, so every
                                            // ArrayHolder item produces an object.
                                            a_5_0[ca_5_0++] = Read10_ArrayHolder(true);
                                        }
                                        else {
                                            UnknownNode(null, @":ArrayHolder");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ArrayHolder");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations53_0, ref readerCount53_0);
                                }
                                ReadEndElement();
                            }
                            // Two ArrayHolder items give a two-element array.
                            loadedData.scienceInformation = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(ShrinkArray(a_5_0, ca_5_0, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations48, ref readerCount48);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one ArrayHolder, whose only member is the bool array data. The object is created
        /// by reflection, so a non-public parameterless constructor is enough.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ArrayHolder Read10_ArrayHolder(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            // Only the type check happens. There is no ReadNull call, so xsi:nil is not honoured.
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id116_ArrayHolder) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            LostEmpire.LoadSave.DataElements.ArrayHolder loadedData;
            try  {
                // Activator.CreateInstance is searched over both public and non-public instance
                // constructors.
                loadedData = ((LostEmpire.LoadSave.DataElements.ArrayHolder)(System.Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException) {
                throw CreateInaccessibleConstructorException("global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            catch (System.Security.SecurityException) {
                throw CreateCtorHasSecurityException("global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            // There is no paramsRead here: data is a collection and the only member.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations54 = 0;
            int readerCount54 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A repeated data element is read again and replaces the previous array.
                    if (((object)(Reader.LocalName) == (object)(id117_data) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if (!ReadNull()) {
                            bool[] a_0_0 = null;
                            int ca_0_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations55_0 = 0;
                                int readerCount55_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id51_boolean) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_0_0 = ((bool[])(EnsureArrayIndex(a_0_0, ca_0_0, typeof(bool))));
                                            a_0_0[ca_0_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations55_0, ref readerCount55_0);
                                }
                                ReadEndElement();
                            }
                            // Items true and false give data holding true then false.
                            loadedData.data = ((bool[])(ShrinkArray(a_0_0, ca_0_0, typeof(bool), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":data");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":data");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations54, ref readerCount54);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one DiplomaticHistory_Data, whose single member Modifiers is a float array.
        /// </summary>
        LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read9_DiplomaticHistory_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id111_DiplomaticHistory_Data) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data loadedData = new LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations56 = 0;
            int readerCount56 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Modifiers items are named float and parsed with XmlConvert.ToSingle, so 0.5
                    // and -1.25 are read the same way on any locale.
                    if (((object)(Reader.LocalName) == (object)(id118_Modifiers) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if (!ReadNull()) {
                            float[] a_0_0 = null;
                            int ca_0_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations57_0 = 0;
                                int readerCount57_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id119_float) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_0_0 = ((float[])(EnsureArrayIndex(a_0_0, ca_0_0, typeof(float))));
                                            // Each item's text becomes one float slot in document
                                            // order.
                                            a_0_0[ca_0_0++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":float");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":float");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations57_0, ref readerCount57_0);
                                }
                                ReadEndElement();
                            }
                            // Items 0.5 and 1 give a two-element array.
                            loadedData.Modifiers = ((float[])(ShrinkArray(a_0_0, ca_0_0, typeof(float), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":Modifiers");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":Modifiers");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations56, ref readerCount56);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads GovernmentData: currentGovernment and wantedGovernment as Int32, plus the stats
        /// array of GovernmentStatData.
        /// </summary>
        LostEmpire.LoadSave.DataElements.GovernmentData Read8_GovernmentData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id120_GovernmentData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.GovernmentData loadedData = new LostEmpire.LoadSave.DataElements.GovernmentData();
            // Slots 0 and 1 guard the two government numbers. Slot 2 belongs to stats and stays
            // unset.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations58 = 0;
            int readerCount58 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id121_currentGovernment) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // currentGovernment and wantedGovernment are stored as parsed. Nothing
                        // here checks them against each other.
                        loadedData.currentGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id122_wantedGovernment) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.wantedGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id123_stats) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // stats is a GovernmentStatData array. A repeated stats element replaces
                        // the previous array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.GovernmentStatData[] a_2_0 = null;
                            int ca_2_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations59_0 = 0;
                                int readerCount59_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id124_GovernmentStatData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_2_0 = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(EnsureArrayIndex(a_2_0, ca_2_0, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData))));
                                            // Each stat may be nil, which leaves a null slot.
                                            a_2_0[ca_2_0++] = Read7_GovernmentStatData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":GovernmentStatData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":GovernmentStatData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations59_0, ref readerCount59_0);
                                }
                                ReadEndElement();
                            }
                            // Trimmed to the number of stats read.
                            loadedData.stats = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(ShrinkArray(a_2_0, ca_2_0, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":currentGovernment, :wantedGovernment, :stats");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":currentGovernment, :wantedGovernment, :stats");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations58, ref readerCount58);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one GovernmentStatData: statType as Int32 and currentValue as float. Children
        /// statType 2 and currentValue 0.75 set exactly those values.
        /// </summary>
        LostEmpire.LoadSave.DataElements.GovernmentStatData Read7_GovernmentStatData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id124_GovernmentStatData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.GovernmentStatData loadedData = new LostEmpire.LoadSave.DataElements.GovernmentStatData();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations60 = 0;
            int readerCount60 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id125_statType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // statType, slot 0, is a plain Int32.
                        loadedData.statType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id126_currentValue) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // currentValue, slot 1, uses invariant float parsing.
                        loadedData.currentValue = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":statType, :currentValue");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":statType, :currentValue");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations60, ref readerCount60);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one BuildQueueItemData: five Int32 members and a position vector.
        /// </summary>
        LostEmpire.LoadSave.DataElements.BuildQueueItemData Read6_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id47_BuildQueueItemData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.BuildQueueItemData loadedData = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            // Six slots, with position on slot 5.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations61 = 0;
            int readerCount61 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id127_HullDesignIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // HullDesignIndex and the four Int32 members after it each parse once and
                        // set their own flag.
                        loadedData.HullDesignIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id128_HullClass) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id129_OwnerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id130_DestinationFleet) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.DestinationFleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id131_ConstructionDone) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.ConstructionDone = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id132_position) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Read5_Vector3 gets checkType true but has no nil handling, so a position
                        // element always yields a vector.
                        loadedData.position = Read5_Vector3(true);
                        paramsRead[5] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations61, ref readerCount61);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads a Microsoft.DirectX.Vector3 from X, Y and Z child elements, each a float. A
        /// missing component keeps the value produced when the vector was created.
        /// </summary>
        Microsoft.DirectX.Vector3 Read5_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id133_Vector3) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            Microsoft.DirectX.Vector3 loadedData;
            try  {
                // Created by Activator.CreateInstance with no arguments, the same reflective path
                // that PlayerStory and ArrayHolder use.
                loadedData = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException) {
                throw CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException) {
                throw CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            // Slots 0, 1 and 2 are X, Y and Z. A second X is reported, not applied.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations62 = 0;
            int readerCount62 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id134_X) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // X text such as 10.5 becomes 10.5f.
                        loadedData.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id135_Y) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id136_Z) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":X, :Y, :Z");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":X, :Y, :Z");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations62, ref readerCount62);
            }
            ReadEndElement();
            // The vector is returned after its end tag has been consumed.
            return loadedData;
        }
        
        /// <summary>
        /// Reads one HullDesignData: the hullDesignerData object, nine single values (Touched,
        /// ownerID, index, Name, buildCost, engineType, HullClass, HasUpkeep, RenderOption) and
        /// nine EquipAreaData equipment areas.
        /// </summary>
        LostEmpire.LoadSave.DataElements.HullDesignData Read4_HullDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id45_HullDesignData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.HullDesignData loadedData = new LostEmpire.LoadSave.DataElements.HullDesignData();
            // Nineteen slots, one per member. All members are single values or single objects, so
            // each is accepted at most once.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations63 = 0;
            int readerCount63 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id137_hullDesignerData) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // hullDesignerData, slot 0, is read by Read2_HullDesignerData without nil
                        // handling.
                        loadedData.hullDesignerData = Read2_HullDesignerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id138_Touched) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Touched, slot 1, is a boolean.
                        loadedData.Touched = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id139_ownerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ownerID here is matched in lower case. An element spelled OwnerID is not
                        // this member and goes to UnknownNode.
                        loadedData.ownerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id140_index) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id28_Name) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Name, slot 4, is stored as raw text.
                        loadedData.Name = Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id141_buildCost) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.buildCost = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(id142_engineType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.engineType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((paramsRead[7] == false) 
                                && ((object)(Reader.LocalName) == (object)(id128_HullClass) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // HullClass, slot 7, is an Int32, just as in BuildQueueItemData.
                        loadedData.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((paramsRead[8] == false) 
                                && ((object)(Reader.LocalName) == (object)(id143_HasUpkeep) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.HasUpkeep = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((paramsRead[9] == false) 
                                && ((object)(Reader.LocalName) == (object)(id144_RenderOption) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.RenderOption = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((paramsRead[10] == false) 
                                && ((object)(Reader.LocalName) == (object)(id145_HullEquipment) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Each of the nine equipment areas is a separate EquipAreaData read by
                        // Read3_EquipAreaData. The element name alone selects which member
                        // receives it.
                        loadedData.HullEquipment = Read3_EquipAreaData(false, true);
                        paramsRead[10] = true;
                    }
                    else if (((paramsRead[11] == false) 
                                && ((object)(Reader.LocalName) == (object)(id146_Engines) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Engines = Read3_EquipAreaData(false, true);
                        paramsRead[11] = true;
                    }
                    else if (((paramsRead[12] == false) 
                                && ((object)(Reader.LocalName) == (object)(id147_Electronics) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Electronics = Read3_EquipAreaData(false, true);
                        paramsRead[12] = true;
                    }
                    else if (((paramsRead[13] == false) 
                                && ((object)(Reader.LocalName) == (object)(id148_Shields) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.Shields = Read3_EquipAreaData(false, true);
                        paramsRead[13] = true;
                    }
                    else if (((paramsRead[14] == false) 
                                && ((object)(Reader.LocalName) == (object)(id149_EnergyWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.EnergyWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[14] = true;
                    }
                    else if (((paramsRead[15] == false) 
                                && ((object)(Reader.LocalName) == (object)(id150_PlasmaWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.PlasmaWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[15] = true;
                    }
                    else if (((paramsRead[16] == false) 
                                && ((object)(Reader.LocalName) == (object)(id151_AntimatterWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.AntimatterWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[16] = true;
                    }
                    else if (((paramsRead[17] == false) 
                                && ((object)(Reader.LocalName) == (object)(id152_MissileWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.MissileWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[17] = true;
                    }
                    else if (((paramsRead[18] == false) 
                                && ((object)(Reader.LocalName) == (object)(id153_PlanetaryWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // PlanetaryWeapons, slot 18, is the last equipment area.
                        loadedData.PlanetaryWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[18] = true;
                    }
                    else {
                        // Also receives a repeat of any of the nineteen members.
                        UnknownNode(((object)(loadedData)), @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations63, ref readerCount63);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one EquipAreaData, whose only member is the int array EquipCount.
        /// </summary>
        LostEmpire.LoadSave.DataElements.EquipAreaData Read3_EquipAreaData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id154_EquipAreaData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.EquipAreaData loadedData = new LostEmpire.LoadSave.DataElements.EquipAreaData();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations64 = 0;
            int readerCount64 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // EquipCount has no flag, so a repeated EquipCount replaces the array.
                    if (((object)(Reader.LocalName) == (object)(id155_EquipCount) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_0_0 = null;
                            int ca_0_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations65_0 = 0;
                                int readerCount65_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            // Items 2, 0 and 1 fill three slots in that order.
                                            a_0_0 = ((int[])(EnsureArrayIndex(a_0_0, ca_0_0, typeof(int))));
                                            a_0_0[ca_0_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations65_0, ref readerCount65_0);
                                }
                                ReadEndElement();
                            }
                            // An empty EquipCount element gives a zero-length array.
                            loadedData.EquipCount = ((int[])(ShrinkArray(a_0_0, ca_0_0, typeof(int), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":EquipCount");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":EquipCount");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations64, ref readerCount64);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads HullDesignerData: nine int lists of part IDs. Each list exists before reading and
        /// receives values through Add.
        /// </summary>
        LostEmpire.LoadSave.DataElements.HullDesignerData Read2_HullDesignerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id156_HullDesignerData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.HullDesignerData loadedData = new LostEmpire.LoadSave.DataElements.HullDesignerData();
            // All nine lists are created up front, so a designer entry that lacks engineIDs, for
            // example, still has an empty engineIDs list.
            if ((loadedData.hullEquipmentIDs == null)) {
                loadedData.hullEquipmentIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_157 = ((List<int>)(loadedData.hullEquipmentIDs));
            if ((loadedData.engineIDs == null)) {
                loadedData.engineIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_158 = ((List<int>)(loadedData.engineIDs));
            if ((loadedData.electronicsIDs == null)) {
                loadedData.electronicsIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_159 = ((List<int>)(loadedData.electronicsIDs));
            if ((loadedData.hullArmorIDs == null)) {
                loadedData.hullArmorIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_160 = ((List<int>)(loadedData.hullArmorIDs));
            if ((loadedData.hullSizeIDs == null)) {
                loadedData.hullSizeIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_161 = ((List<int>)(loadedData.hullSizeIDs));
            if ((loadedData.largeWeaponsIDs == null)) {
                loadedData.largeWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_162 = ((List<int>)(loadedData.largeWeaponsIDs));
            if ((loadedData.mediumWeaponsIDs == null)) {
                loadedData.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_163 = ((List<int>)(loadedData.mediumWeaponsIDs));
            if ((loadedData.pointWeaponsIDs == null)) {
                loadedData.pointWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_164 = ((List<int>)(loadedData.pointWeaponsIDs));
            if ((loadedData.smallWeaponsIDs == null)) {
                loadedData.smallWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            List<int> a_165 = ((List<int>)(loadedData.smallWeaponsIDs));
            // There is no paramsRead: all members are lists, so each list element may appear more
            // than once.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations66 = 0;
            int readerCount66 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // hullEquipmentIDs appends to the existing list. Two hullEquipmentIDs
                    // elements, holding 1 and 2 and then 3, give 1, 2, 3.
                    if (((object)(Reader.LocalName) == (object)(id157_hullEquipmentIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        if (!ReadNull()) {
                            // Checks again for null before each element, so the Add below always
                            // has a list.
                            if ((loadedData.hullEquipmentIDs == null)) {
                                loadedData.hullEquipmentIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_157_0 = ((List<int>)(loadedData.hullEquipmentIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations67_0 = 0;
                                int readerCount67_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            // Unlike the array members elsewhere, values go
                                            // straight into the list with Add, so no buffer or
                                            // trimming step is needed.
                                            a_157_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations67_0, ref readerCount67_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id158_engineIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // engineIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.engineIDs == null)) {
                                loadedData.engineIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_158_0 = ((List<int>)(loadedData.engineIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations68_0 = 0;
                                int readerCount68_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_158_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations68_0, ref readerCount68_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id159_electronicsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // electronicsIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.electronicsIDs == null)) {
                                loadedData.electronicsIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_159_0 = ((List<int>)(loadedData.electronicsIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations69_0 = 0;
                                int readerCount69_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_159_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations69_0, ref readerCount69_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id160_hullArmorIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // hullArmorIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.hullArmorIDs == null)) {
                                loadedData.hullArmorIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_160_0 = ((List<int>)(loadedData.hullArmorIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations70_0 = 0;
                                int readerCount70_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_160_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations70_0, ref readerCount70_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id161_hullSizeIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // hullSizeIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.hullSizeIDs == null)) {
                                loadedData.hullSizeIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_161_0 = ((List<int>)(loadedData.hullSizeIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations71_0 = 0;
                                int readerCount71_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_161_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations71_0, ref readerCount71_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id162_largeWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // largeWeaponsIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.largeWeaponsIDs == null)) {
                                loadedData.largeWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_162_0 = ((List<int>)(loadedData.largeWeaponsIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations72_0 = 0;
                                int readerCount72_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_162_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations72_0, ref readerCount72_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id163_mediumWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // mediumWeaponsIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.mediumWeaponsIDs == null)) {
                                loadedData.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_163_0 = ((List<int>)(loadedData.mediumWeaponsIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations73_0 = 0;
                                int readerCount73_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_163_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations73_0, ref readerCount73_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id164_pointWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // pointWeaponsIDs uses the same append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.pointWeaponsIDs == null)) {
                                loadedData.pointWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_164_0 = ((List<int>)(loadedData.pointWeaponsIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations74_0 = 0;
                                int readerCount74_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_164_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations74_0, ref readerCount74_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id165_smallWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // smallWeaponsIDs, the last of the nine lists, uses the same
                        // append-in-place pattern.
                        if (!ReadNull()) {
                            if ((loadedData.smallWeaponsIDs == null)) {
                                loadedData.smallWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            List<int> a_165_0 = ((List<int>)(loadedData.smallWeaponsIDs));
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations75_0 = 0;
                                int readerCount75_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_165_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations75_0, ref readerCount75_0);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Names outside the nine lists are reported and skipped.
                        UnknownNode(((object)(loadedData)), @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations66, ref readerCount66);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one MinorRaceData: a nested playerData, three arrays (standing, tradeTreaties,
        /// lastDemandAtTurn), partsInReserve, ShipDesigns and FleetManagement.
        /// </summary>
        LostEmpire.LoadSave.DataElements.MinorRaceData Read22_MinorRaceData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id6_MinorRaceData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MinorRaceData loadedData = new LostEmpire.LoadSave.DataElements.MinorRaceData();
            // Seven slots. Slots 1 to 3 belong to the arrays and stay unset.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations76 = 0;
            int readerCount76 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id26_playerData) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // The nested PlayerData uses the same reader as the top-level players,
                        // with xsi:nil not honoured.
                        loadedData.playerData = Read18_PlayerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id166_standing) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // standing is an int array built from int items.
                        if (!ReadNull()) {
                            int[] a_1_0 = null;
                            int ca_1_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations77_0 = 0;
                                int readerCount77_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_1_0 = ((int[])(EnsureArrayIndex(a_1_0, ca_1_0, typeof(int))));
                                            a_1_0[ca_1_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations77_0, ref readerCount77_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.standing = ((int[])(ShrinkArray(a_1_0, ca_1_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id167_tradeTreaties) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // tradeTreaties is a bool array built from items named boolean.
                        if (!ReadNull()) {
                            bool[] a_2_0 = null;
                            int ca_2_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations78_0 = 0;
                                int readerCount78_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id51_boolean) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_2_0 = ((bool[])(EnsureArrayIndex(a_2_0, ca_2_0, typeof(bool))));
                                            a_2_0[ca_2_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations78_0, ref readerCount78_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.tradeTreaties = ((bool[])(ShrinkArray(a_2_0, ca_2_0, typeof(bool), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(id168_lastDemandAtTurn) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // lastDemandAtTurn is an int array. A repeated element replaces it.
                        if (!ReadNull()) {
                            int[] a_3_0 = null;
                            int ca_3_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations79_0 = 0;
                                int readerCount79_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id104_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_3_0 = ((int[])(EnsureArrayIndex(a_3_0, ca_3_0, typeof(int))));
                                            a_3_0[ca_3_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations79_0, ref readerCount79_0);
                                }
                                ReadEndElement();
                            }
                            loadedData.lastDemandAtTurn = ((int[])(ShrinkArray(a_3_0, ca_3_0, typeof(int), false)));
                        }
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id169_partsInReserve) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // partsInReserve, slot 4, is an Int32.
                        loadedData.partsInReserve = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id170_ShipDesigns) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ShipDesigns, slot 5, is read through Read20_MRShipDesignContainerData.
                        loadedData.ShipDesigns = Read20_MRShipDesignContainerData(false, true);
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(id171_FleetManagement) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // FleetManagement, slot 6, is read through Read21_MRFleetManagementData.
                        loadedData.FleetManagement = Read21_MRFleetManagementData(false, true);
                        paramsRead[6] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":playerData, :standing, :tradeTreaties, :lastDemandAtTurn, :partsInReserve, :ShipDesigns, :FleetManagement");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":playerData, :standing, :tradeTreaties, :lastDemandAtTurn, :partsInReserve, :ShipDesigns, :FleetManagement");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations76, ref readerCount76);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads MRFleetManagementData: OwnerID, the FleetControllers dictionary and two Int32
        /// counters.
        /// </summary>
        LostEmpire.LoadSave.DataElements.MRFleetManagementData Read21_MRFleetManagementData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id172_MRFleetManagementData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRFleetManagementData loadedData = new LostEmpire.LoadSave.DataElements.MRFleetManagementData();
            // Four slots: OwnerID, FleetControllers, NextToBuildID, NextToGetShip.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations80 = 0;
            int readerCount80 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id129_OwnerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id173_FleetControllers) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // FleetControllers is parsed by the dictionary's own ReadXml. The
                        // MRFleetControllerData values are handled entirely inside that code, not
                        // by this class.
                        loadedData.FleetControllers = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MRFleetControllerData>)(ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MRFleetControllerData>())))));
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id174_NextToBuildID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // NextToBuildID and NextToGetShip are stored as parsed. Nothing here
                        // checks them against the controller dictionary.
                        loadedData.NextToBuildID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id175_NextToGetShip) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.NextToGetShip = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":OwnerID, :FleetControllers, :NextToBuildID, :NextToGetShip");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":OwnerID, :FleetControllers, :NextToBuildID, :NextToGetShip");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations80, ref readerCount80);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads MRShipDesignContainerData: NextID and the AllDesigns array of MRShipDesignData.
        /// </summary>
        LostEmpire.LoadSave.DataElements.MRShipDesignContainerData Read20_MRShipDesignContainerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id176_MRShipDesignContainerData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRShipDesignContainerData loadedData = new LostEmpire.LoadSave.DataElements.MRShipDesignContainerData();
            // Slot 0 guards NextID. Slot 1, for AllDesigns, stays unset.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations81 = 0;
            int readerCount81 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id177_NextID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // NextID is stored as given. Nothing here compares it with the IDs of the
                        // designs in AllDesigns.
                        loadedData.NextID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id178_AllDesigns) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // AllDesigns has no flag, so a repeated element replaces the array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.MRShipDesignData[] a_1_0 = null;
                            int ca_1_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations82_0 = 0;
                                int readerCount82_0 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id179_MRShipDesignData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_1_0 = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(EnsureArrayIndex(a_1_0, ca_1_0, typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData))));
                                            // A nil design entry becomes a null slot.
                                            a_1_0[ca_1_0++] = Read19_MRShipDesignData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":MRShipDesignData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":MRShipDesignData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations82_0, ref readerCount82_0);
                                }
                                ReadEndElement();
                            }
                            // Three designs give a three-element array in document order.
                            loadedData.AllDesigns = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(ShrinkArray(a_1_0, ca_1_0, typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":NextID, :AllDesigns");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":NextID, :AllDesigns");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations81, ref readerCount81);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Reads one MRShipDesignData: six Int32 members and the float RoleRating, each accepted
        /// once.
        /// </summary>
        LostEmpire.LoadSave.DataElements.MRShipDesignData Read19_MRShipDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType && (!(xsiType == null))) 
                        && ((object)(xsiType.Name) != (object)(id179_MRShipDesignData) || (object)(xsiType.Namespace) != (object)(id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRShipDesignData loadedData = new LostEmpire.LoadSave.DataElements.MRShipDesignData();
            // Seven slots, one per member.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(loadedData)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return loadedData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations83 = 0;
            int readerCount83 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(id129_OwnerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(id128_HullClass) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(id180_HullDesignID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.HullDesignID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(id181_PrefferedRole) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // PrefferedRole is matched with exactly that spelling, and ShipRole below
                        // is a separate Int32 member.
                        loadedData.PrefferedRole = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(id182_ShipRole) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        loadedData.ShipRole = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(id183_RoleRating) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // RoleRating, slot 5, is the only float here.
                        loadedData.RoleRating = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(id29_ID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ID, slot 6, shares its atom with PlayerData.
                        loadedData.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        UnknownNode(((object)(loadedData)), @":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                    }
                }
                else {
                    UnknownNode(((object)(loadedData)), @":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations83, ref readerCount83);
            }
            ReadEndElement();
            return loadedData;
        }
        
        /// <summary>
        /// Registers nothing. Each object is built directly while its element is read, with no
        /// later fix-up step between objects.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Fills every idN_ field by adding its name to the reader's name table. Add returns the
        /// table's single shared instance for that text, which is what makes the reference
        /// comparisons in the Read methods valid. It must have run before Read27_PlayerInfo is
        /// called.
        /// </summary>
        protected override void InitIDs() {
            id77_ContactMessages = Reader.NameTable.Add(@"ContactMessages");
            id116_ArrayHolder = Reader.NameTable.Add(@"ArrayHolder");
            id22_goneMad = Reader.NameTable.Add(@"goneMad");
            id103_homeFleets = Reader.NameTable.Add(@"homeFleets");
            id129_OwnerID = Reader.NameTable.Add(@"OwnerID");
            id67_SciEngergyTechs = Reader.NameTable.Add(@"SciEngergyTechs");
            id172_MRFleetManagementData = Reader.NameTable.Add(@"MRFleetManagementData");
            id161_hullSizeIDs = Reader.NameTable.Add(@"hullSizeIDs");
            id108_turnsSinceWar = Reader.NameTable.Add(@"turnsSinceWar");
            id113_HasEmassy = Reader.NameTable.Add(@"HasEmassy");
            id80_MinorRaceMessages = Reader.NameTable.Add(@"MinorRaceMessages");
            id112_DeptToPlayers = Reader.NameTable.Add(@"DeptToPlayers");
            id96_KnowledgeBaseData = Reader.NameTable.Add(@"KnowledgeBaseData");
            id1_PlayerInfo = Reader.NameTable.Add(@"PlayerInfo");
            id37_MineralStock = Reader.NameTable.Add(@"MineralStock");
            id92_type = Reader.NameTable.Add(@"type");
            id10_DiplomacticRelation_Data = Reader.NameTable.Add(@"DiplomacticRelation_Data");
            id59_SciHullEquip = Reader.NameTable.Add(@"SciHullEquip");
            id35_newFleetIndex = Reader.NameTable.Add(@"newFleetIndex");
            id154_EquipAreaData = Reader.NameTable.Add(@"EquipAreaData");
            id134_X = Reader.NameTable.Add(@"X");
            id135_Y = Reader.NameTable.Add(@"Y");
            id104_int = Reader.NameTable.Add(@"int");
            id181_PrefferedRole = Reader.NameTable.Add(@"PrefferedRole");
            id61_SciEngines = Reader.NameTable.Add(@"SciEngines");
            id156_HullDesignerData = Reader.NameTable.Add(@"HullDesignerData");
            id27_FleetIdCounter = Reader.NameTable.Add(@"FleetIdCounter");
            id23_currentStandings = Reader.NameTable.Add(@"currentStandings");
            id55_SciSystems = Reader.NameTable.Add(@"SciSystems");
            id101_TurnsInPrepair = Reader.NameTable.Add(@"TurnsInPrepair");
            id170_ShipDesigns = Reader.NameTable.Add(@"ShipDesigns");
            id36_FoodStock = Reader.NameTable.Add(@"FoodStock");
            id171_FleetManagement = Reader.NameTable.Add(@"FleetManagement");
            id76_playerStoriesContainer = Reader.NameTable.Add(@"playerStoriesContainer");
            id6_MinorRaceData = Reader.NameTable.Add(@"MinorRaceData");
            id121_currentGovernment = Reader.NameTable.Add(@"currentGovernment");
            id150_PlasmaWeapons = Reader.NameTable.Add(@"PlasmaWeapons");
            id86_immortalsStories = Reader.NameTable.Add(@"immortalsStories");
            id85_majorArtifactStories = Reader.NameTable.Add(@"majorArtifactStories");
            id132_position = Reader.NameTable.Add(@"position");
            id107_warRace = Reader.NameTable.Add(@"warRace");
            id176_MRShipDesignContainerData = Reader.NameTable.Add(@"MRShipDesignContainerData");
            id24_hasAlliance = Reader.NameTable.Add(@"hasAlliance");
            id65_SciShieldTechs = Reader.NameTable.Add(@"SciShieldTechs");
            id3_players = Reader.NameTable.Add(@"players");
            id177_NextID = Reader.NameTable.Add(@"NextID");
            id56_ScienceData = Reader.NameTable.Add(@"ScienceData");
            id95_Locked = Reader.NameTable.Add(@"Locked");
            id51_boolean = Reader.NameTable.Add(@"boolean");
            id93_Level = Reader.NameTable.Add(@"Level");
            id142_engineType = Reader.NameTable.Add(@"engineType");
            id165_smallWeaponsIDs = Reader.NameTable.Add(@"smallWeaponsIDs");
            id140_index = Reader.NameTable.Add(@"index");
            id97_alertLevel = Reader.NameTable.Add(@"alertLevel");
            id180_HullDesignID = Reader.NameTable.Add(@"HullDesignID");
            id167_tradeTreaties = Reader.NameTable.Add(@"tradeTreaties");
            id122_wantedGovernment = Reader.NameTable.Add(@"wantedGovernment");
            id123_stats = Reader.NameTable.Add(@"stats");
            id152_MissileWeapons = Reader.NameTable.Add(@"MissileWeapons");
            id70_SciAntimatterWeapons = Reader.NameTable.Add(@"SciAntimatterWeapons");
            id40_FoodDistribution = Reader.NameTable.Add(@"FoodDistribution");
            id173_FleetControllers = Reader.NameTable.Add(@"FleetControllers");
            id141_buildCost = Reader.NameTable.Add(@"buildCost");
            id46_ItemsInTransit = Reader.NameTable.Add(@"ItemsInTransit");
            id84_PlayerStory = Reader.NameTable.Add(@"PlayerStory");
            id38_CreditsStock = Reader.NameTable.Add(@"CreditsStock");
            id159_electronicsIDs = Reader.NameTable.Add(@"electronicsIDs");
            id158_engineIDs = Reader.NameTable.Add(@"engineIDs");
            id110_History = Reader.NameTable.Add(@"History");
            id182_ShipRole = Reader.NameTable.Add(@"ShipRole");
            // id2_Item is the namespace atom that every element comparison and xsi:type comparison
            // requires.
            id2_Item = Reader.NameTable.Add(@"");
            id90_storyID = Reader.NameTable.Add(@"storyID");
            id8_ImmortalRaceData = Reader.NameTable.Add(@"ImmortalRaceData");
            id47_BuildQueueItemData = Reader.NameTable.Add(@"BuildQueueItemData");
            id44_hullDesigns = Reader.NameTable.Add(@"hullDesigns");
            id5_minorRaces = Reader.NameTable.Add(@"minorRaces");
            id20_turnsUntilFleetCreation = Reader.NameTable.Add(@"turnsUntilFleetCreation");
            id75_SciPlanetaryTechs = Reader.NameTable.Add(@"SciPlanetaryTechs");
            id58_SciPlanetaryDefense = Reader.NameTable.Add(@"SciPlanetaryDefense");
            id126_currentValue = Reader.NameTable.Add(@"currentValue");
            id89_playerID = Reader.NameTable.Add(@"playerID");
            id102_MaxTurnsBeforeAttack = Reader.NameTable.Add(@"MaxTurnsBeforeAttack");
            id39_ScienceTurnBonus = Reader.NameTable.Add(@"ScienceTurnBonus");
            id7_immortals = Reader.NameTable.Add(@"immortals");
            id69_SciPlasmaTechs = Reader.NameTable.Add(@"SciPlasmaTechs");
            id168_lastDemandAtTurn = Reader.NameTable.Add(@"lastDemandAtTurn");
            id53_StrategicState = Reader.NameTable.Add(@"StrategicState");
            id72_SciMissileWeapons = Reader.NameTable.Add(@"SciMissileWeapons");
            id64_SciShields = Reader.NameTable.Add(@"SciShields");
            id166_standing = Reader.NameTable.Add(@"standing");
            id62_SciEngineTechs = Reader.NameTable.Add(@"SciEngineTechs");
            id155_EquipCount = Reader.NameTable.Add(@"EquipCount");
            id54_KnowledgeBase = Reader.NameTable.Add(@"KnowledgeBase");
            id99_RsLevel = Reader.NameTable.Add(@"RsLevel");
            id31_Race = Reader.NameTable.Add(@"Race");
            id33_PlayerColor = Reader.NameTable.Add(@"PlayerColor");
            id138_Touched = Reader.NameTable.Add(@"Touched");
            id160_hullArmorIDs = Reader.NameTable.Add(@"hullArmorIDs");
            id153_PlanetaryWeapons = Reader.NameTable.Add(@"PlanetaryWeapons");
            id178_AllDesigns = Reader.NameTable.Add(@"AllDesigns");
            id174_NextToBuildID = Reader.NameTable.Add(@"NextToBuildID");
            id137_hullDesignerData = Reader.NameTable.Add(@"hullDesignerData");
            id49_Diplomacy = Reader.NameTable.Add(@"Diplomacy");
            id32_HomePlanet = Reader.NameTable.Add(@"HomePlanet");
            id127_HullDesignIndex = Reader.NameTable.Add(@"HullDesignIndex");
            id100_TurnToAllyImmortal = Reader.NameTable.Add(@"TurnToAllyImmortal");
            id48_Government = Reader.NameTable.Add(@"Government");
            id115_scienceInformation = Reader.NameTable.Add(@"scienceInformation");
            id91_systemID = Reader.NameTable.Add(@"systemID");
            id175_NextToGetShip = Reader.NameTable.Add(@"NextToGetShip");
            id9_diplomaticRelations = Reader.NameTable.Add(@"diplomaticRelations");
            id131_ConstructionDone = Reader.NameTable.Add(@"ConstructionDone");
            id128_HullClass = Reader.NameTable.Add(@"HullClass");
            id164_pointWeaponsIDs = Reader.NameTable.Add(@"pointWeaponsIDs");
            id94_Progress = Reader.NameTable.Add(@"Progress");
            id147_Electronics = Reader.NameTable.Add(@"Electronics");
            id78_ContactMessageConatiner = Reader.NameTable.Add(@"ContactMessageConatiner");
            id163_mediumWeaponsIDs = Reader.NameTable.Add(@"mediumWeaponsIDs");
            id162_largeWeaponsIDs = Reader.NameTable.Add(@"largeWeaponsIDs");
            id45_HullDesignData = Reader.NameTable.Add(@"HullDesignData");
            id14_Pact_Data = Reader.NameTable.Add(@"Pact_Data");
            id169_partsInReserve = Reader.NameTable.Add(@"partsInReserve");
            id106_contactedRace = Reader.NameTable.Add(@"contactedRace");
            id157_hullEquipmentIDs = Reader.NameTable.Add(@"hullEquipmentIDs");
            id57_SciLeaders = Reader.NameTable.Add(@"SciLeaders");
            id50_Knows = Reader.NameTable.Add(@"Knows");
            id83_minorArtifactStories = Reader.NameTable.Add(@"minorArtifactStories");
            id143_HasUpkeep = Reader.NameTable.Add(@"HasUpkeep");
            id120_GovernmentData = Reader.NameTable.Add(@"GovernmentData");
            id130_DestinationFleet = Reader.NameTable.Add(@"DestinationFleet");
            id105_atEnemyFleets = Reader.NameTable.Add(@"atEnemyFleets");
            id82_PlayerStoriesContainer = Reader.NameTable.Add(@"PlayerStoriesContainer");
            id15_OwnerID1 = Reader.NameTable.Add(@"OwnerID1");
            id109_Diplomaci_Data = Reader.NameTable.Add(@"Diplomaci_Data");
            id4_PlayerData = Reader.NameTable.Add(@"PlayerData");
            id136_Z = Reader.NameTable.Add(@"Z");
            id124_GovernmentStatData = Reader.NameTable.Add(@"GovernmentStatData");
            id12_CurrentlyNegotiating = Reader.NameTable.Add(@"CurrentlyNegotiating");
            id74_SciPlanetaryWeapons = Reader.NameTable.Add(@"SciPlanetaryWeapons");
            id183_RoleRating = Reader.NameTable.Add(@"RoleRating");
            id79_DiplomaticMessages = Reader.NameTable.Add(@"DiplomaticMessages");
            id117_data = Reader.NameTable.Add(@"data");
            id125_statType = Reader.NameTable.Add(@"statType");
            id146_Engines = Reader.NameTable.Add(@"Engines");
            id25_isAtWar = Reader.NameTable.Add(@"isAtWar");
            id88_storyPoints = Reader.NameTable.Add(@"storyPoints");
            id29_ID = Reader.NameTable.Add(@"ID");
            id30_Difficulty = Reader.NameTable.Add(@"Difficulty");
            id133_Vector3 = Reader.NameTable.Add(@"Vector3");
            id11_AtWar = Reader.NameTable.Add(@"AtWar");
            id144_RenderOption = Reader.NameTable.Add(@"RenderOption");
            id81_MissionMessages = Reader.NameTable.Add(@"MissionMessages");
            id16_OwnerID2 = Reader.NameTable.Add(@"OwnerID2");
            id98_HullLevel = Reader.NameTable.Add(@"HullLevel");
            id87_raceStories = Reader.NameTable.Add(@"raceStories");
            id13_Pacts = Reader.NameTable.Add(@"Pacts");
            id26_playerData = Reader.NameTable.Add(@"playerData");
            id21_turnsUntilAttack = Reader.NameTable.Add(@"turnsUntilAttack");
            id52_WarState = Reader.NameTable.Add(@"WarState");
            id66_SciEnergyWeapons = Reader.NameTable.Add(@"SciEnergyWeapons");
            id114_Influence = Reader.NameTable.Add(@"Influence");
            id148_Shields = Reader.NameTable.Add(@"Shields");
            id41_MineralDistribution = Reader.NameTable.Add(@"MineralDistribution");
            id28_Name = Reader.NameTable.Add(@"Name");
            id111_DiplomaticHistory_Data = Reader.NameTable.Add(@"DiplomaticHistory_Data");
            id63_SciElectronics = Reader.NameTable.Add(@"SciElectronics");
            id118_Modifiers = Reader.NameTable.Add(@"Modifiers");
            id18_TurnsLeft = Reader.NameTable.Add(@"TurnsLeft");
            id60_SciHullTechs = Reader.NameTable.Add(@"SciHullTechs");
            id179_MRShipDesignData = Reader.NameTable.Add(@"MRShipDesignData");
            id34_weaponFocus = Reader.NameTable.Add(@"weaponFocus");
            id139_ownerID = Reader.NameTable.Add(@"ownerID");
            id19_turnsUntilReinforce = Reader.NameTable.Add(@"turnsUntilReinforce");
            id73_SciMissileTechs = Reader.NameTable.Add(@"SciMissileTechs");
            id145_HullEquipment = Reader.NameTable.Add(@"HullEquipment");
            id119_float = Reader.NameTable.Add(@"float");
            id68_SciPlasmaWeapons = Reader.NameTable.Add(@"SciPlasmaWeapons");
            // One atom serves every Active element, whichever type it is read into.
            id17_Active = Reader.NameTable.Add(@"Active");
            id43_CombatMorale = Reader.NameTable.Add(@"CombatMorale");
            id71_SciAntimatterTechs = Reader.NameTable.Add(@"SciAntimatterTechs");
            id151_AntimatterWeapons = Reader.NameTable.Add(@"AntimatterWeapons");
            id149_EnergyWeapons = Reader.NameTable.Add(@"EnergyWeapons");
            id42_CreditDistribution = Reader.NameTable.Add(@"CreditDistribution");
        }
    }
}
