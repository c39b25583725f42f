/*
 * Rebuilds a PlayerData object graph from XML by walking one forward-only XmlReader.
 * Read19_PlayerData checks the root element and hands off to Read18_PlayerData. That method
 * matches each child element by name and either parses it in place or calls a ReadN method for the
 * nested type, down to Vector3 and EquipAreaData. InitIDs must run first: it stores each name's
 * name-table atom in an idN field, and every name test compares references against those atoms.
 * Each object-building method checks xsi:type and optionally xsi:nil, creates the instance,
 * reports stray attributes, then loops over child elements in any order until the closing tag.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerData {
    /// <summary>
    /// Inherits Reader, ReadNull, GetXsiType, UnknownNode, EnsureArrayIndex, ShrinkArray,
    /// ReadSerializable and CheckReaderCount from XmlSerializationReader. It declares no fields
    /// other than the idN name atoms, so everything a read builds lives in locals and in the
    /// returned objects. The ReadN methods call each other in a fixed tree: PlayerData at the top,
    /// then GovernmentData, Diplomaci_Data, KnowledgeBaseData, ScienceData, the story container,
    /// the message container, hull designs and build items.
    /// </summary>
    public class XmlSerializationReaderPlayerData : System.Xml.Serialization.XmlSerializationReader {
       /// <summary>
       /// Each idN field holds the name-table atom for one element, type or namespace name, and
       /// InitIDs is the only place that fills it. While a field is still null its comparison can
       /// never succeed, so the matching element falls through to UnknownNode. The number in a
       /// field's name is only a distinct label and does not match the paramsRead slot of the same
       /// member; for example, id3_FleetIdCounter is guarded by paramsRead[0].
       /// </summary>
       private string id103_currentValue;

        private string id116_ownerID;

        private string id125_Shields;

        private string id85_turnsSinceWar;

        private string id6_ID;

        private string id80_homeFleets;

        private string id73_KnowledgeBaseData;

        private string id98_currentGovernment;

        private string id69_type;

        private string id90_HasEmassy;

        private string id14_MineralStock;

        /// <summary>
        /// Used twice: as the item element name inside hullDesigns, and as the only xsi:type name
        /// that Read4_HullDesignData accepts when a type attribute is present.
        /// </summary>
        private string id22_HullDesignData;

        private string id110_Vector3;

        private string id36_SciHullEquip;

        private string id56_DiplomaticMessages;

        private string id137_hullArmorIDs;

        private string id124_Electronics;

        private string id117_index;

        private string id31_KnowledgeBase;

        private string id51_SciPlanetaryWeapons;

        private string id26_Diplomacy;

        private string id12_newFleetIndex;

        private string id68_systemID;

        private string id35_SciPlanetaryDefense;

        private string id46_SciPlasmaTechs;

        private string id66_playerID;

        private string id102_statType;

        private string id131_EquipAreaData;

        /// <summary>
        /// Shared by two readers: PlayerData.Name and HullDesignData.Name both match this atom.
        /// Each method keeps its own paramsRead slot for it, and both store the text unparsed.
        /// </summary>
        private string id4_Name;

        private string id87_History;

        private string id45_SciPlasmaWeapons;

        /// <summary>
        /// The namespace atom used in every element-name and xsi:type test in this class. An
        /// element whose NamespaceURI atom differs fails every branch and goes to UnknownNode, even
        /// when its local name is correct.
        /// </summary>
        private string id2_Item;

        private string id15_CreditsStock;

        private string id107_DestinationFleet;

        private string id106_OwnerID;

        private string id24_BuildQueueItemData;

        private string id57_MinorRaceMessages;

        private string id109_position;

        private string id53_playerStoriesContainer;

        private string id3_FleetIdCounter;

        private string id71_Progress;

        private string id140_mediumWeaponsIDs;

        private string id40_SciElectronics;

        private string id134_hullEquipmentIDs;

        private string id43_SciEnergyWeapons;

        private string id94_data;

        private string id44_SciEngergyTechs;

        private string id64_raceStories;

        private string id133_HullDesignerData;

        private string id123_Engines;

        private string id34_SciLeaders;

        private string id65_storyPoints;

        private string id78_TurnsInPrepair;

        private string id9_HomePlanet;

        private string id32_SciSystems;

        private string id76_RsLevel;

        private string id88_DiplomaticHistory_Data;

        private string id48_SciAntimatterTechs;

        private string id25_Government;

        private string id108_ConstructionDone;

        private string id130_PlanetaryWeapons;

        private string id128_AntimatterWeapons;

        /// <summary>
        /// One atom with two meanings. Read18_PlayerData parses Active with XmlConvert.ToInt32,
        /// while Read13_ScienceData parses an element of the same name with XmlConvert.ToBoolean.
        /// So the text "true" is valid only inside ScienceData, "2" only inside PlayerData, and "1"
        /// in both.
        /// </summary>
        private string id5_Active;

        private string id99_wantedGovernment;

        private string id121_RenderOption;

        private string id27_Knows;

        private string id13_FoodStock;

        private string id50_SciMissileTechs;

        private string id42_SciShieldTechs;

        private string id70_Level;

        private string id72_Locked;

        private string id30_StrategicState;

        private string id114_hullDesignerData;

        private string id49_SciMissileWeapons;

        private string id47_SciAntimatterWeapons;

        private string id119_engineType;

        private string id63_immortalsStories;

        private string id120_HasUpkeep;

        private string id101_GovernmentStatData;

        private string id92_scienceInformation;

        private string id89_DeptToPlayers;

        private string id118_buildCost;

        private string id122_HullEquipment;

        private string id16_ScienceTurnBonus;

        private string id127_PlasmaWeapons;

        private string id17_FoodDistribution;

        private string id10_PlayerColor;

        /// <summary>
        /// Serves as the item element name for all twenty Sci arrays of PlayerData and as the
        /// xsi:type name that Read13_ScienceData accepts.
        /// </summary>
        private string id33_ScienceData;

        /// <summary>
        /// Item element name expected inside every int collection read here: homeFleets,
        /// atEnemyFleets, contactedRace, warRace, DeptToPlayers, Influence, EquipCount and the nine
        /// HullDesignerData ID lists.
        /// </summary>
        private string id81_int;

        private string id84_warRace;

        private string id1_PlayerData;

        private string id129_MissileWeapons;

        private string id126_EnergyWeapons;

        private string id115_Touched;

        private string id95_Modifiers;

        private string id59_PlayerStoriesContainer;

        private string id11_weaponFocus;

        private string id132_EquipCount;

        private string id111_X;

        private string id8_Race;

        private string id60_minorArtifactStories;

        private string id112_Y;

        private string id75_HullLevel;

        private string id104_HullDesignIndex;

        private string id58_MissionMessages;

        private string id91_Influence;

        private string id62_majorArtifactStories;

        private string id41_SciShields;

        private string id7_Difficulty;

        private string id113_Z;

        private string id38_SciEngines;

        private string id37_SciHullTechs;

        private string id61_PlayerStory;

        private string id83_contactedRace;

        private string id39_SciEngineTechs;

        private string id74_alertLevel;

        private string id67_storyID;

        private string id54_ContactMessages;

        private string id18_MineralDistribution;

        private string id93_ArrayHolder;

        private string id86_Diplomaci_Data;

        private string id82_atEnemyFleets;

        private string id19_CreditDistribution;

        private string id141_pointWeaponsIDs;

        private string id77_TurnToAllyImmortal;

        /// <summary>
        /// Matched by both Read6_BuildQueueItemData and Read4_HullDesignData. Each method guards it
        /// with its own paramsRead slot (1 and 7), so a HullClass read for one type never blocks
        /// the other.
        /// </summary>
        private string id105_HullClass;

        private string id29_WarState;

        private string id52_SciPlanetaryTechs;

        /// <summary>
        /// Item element name for the bool arrays Knows, HasEmassy and ArrayHolder.data; each item's
        /// text goes through XmlConvert.ToBoolean.
        /// </summary>
        private string id28_boolean;

        private string id20_CombatMorale;

        private string id55_ContactMessageConatiner;

        private string id21_hullDesigns;

        private string id136_electronicsIDs;

        private string id135_engineIDs;

        private string id96_float;

        private string id138_hullSizeIDs;

        private string id100_stats;

        private string id23_ItemsInTransit;

        private string id97_GovernmentData;

        private string id142_smallWeaponsIDs;

        private string id79_MaxTurnsBeforeAttack;

        private string id139_largeWeaponsIDs;
        /// <summary>
        /// Entry point for a whole document. Returns the PlayerData as object, or null when the
        /// first content node is not an element. It throws when the root element has another name
        /// or namespace. The root is read with isNullable and checkType both true, so a root
        /// carrying xsi:nil also yields null.
        /// </summary>
        public object Read19_PlayerData() {
            object o = null;
            // Skips the XML declaration, whitespace, comments and processing instructions so that
            // NodeType reports the first real content node, normally the root element's start tag.
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) { 
                // The casts to object turn == into a reference comparison instead of a content
                // comparison. This works only because LocalName and NamespaceURI are handed out by
                // the same name table InitIDs filled, so equal names are the same string instance.
                if ((object)(Reader.LocalName) == (object)id1_PlayerData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                    o = Read18_PlayerData(true, true);
                }
                else {
                    // A root with any other name, or in another namespace, aborts the whole read
                    // with the exception built by the base class; nothing is returned.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Reached when the first content node is not an element, for example on input
                // holding no element at all. The node is reported with PlayerData as the expected
                // name, and the method returns the still-null o.
                UnknownNode(null, @":PlayerData");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Reads one PlayerData element, starting with the reader on its start tag and ending just
        /// past its end tag. isNullable lets xsi:nil produce null; checkType makes an xsi:type
        /// other than PlayerData fatal. Scalar and object members are set at most once each. List
        /// members are appended to. Array members are replaced by the last non-nil element of their
        /// name.
        /// </summary>
        LostEmpire.LoadSave.DataElements.PlayerData Read18_PlayerData(bool isNullable, bool checkType) {
            // GetXsiType returns the qualified name from an xsi:type attribute on the current
            // element, or null when there is none. The lookup is skipped entirely when checkType
            // is false.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull tests xsi:nil on the current element. The result is held until after the
            // type check, so a nil element that also carries a wrong xsi:type still throws instead
            // of quietly returning null.
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            // The empty body is the accept path: no xsi:type at all, or exactly PlayerData in the
            // id2_Item namespace. Any other type name throws, including the name of a type derived
            // from PlayerData.
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id1_PlayerData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            // A nil element yields null before any PlayerData is constructed, so neither of the
            // two list members below is created in that case.
            if (isNull) return null;
            // Members absent from the XML keep whatever this parameterless construction gives
            // them; nothing below resets them.
            LostEmpire.LoadSave.DataElements.PlayerData o = new LostEmpire.LoadSave.DataElements.PlayerData();
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a_21_hullDesigns = default(System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>);
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_23_ItemsInTransit = default(System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>);
            // One flag per member in declaration order, 48 in total. Slots 0 to 17 cover the
            // scalars up to CombatMorale; 20, 21 and 23 to 25 cover Government, Diplomacy,
            // WarState, StrategicState and KnowledgeBase; 46 and 47 cover the last two. Slots 18,
            // 19, 22 and 26 to 45 belong to list and array members, which are never flagged and so
            // may repeat.
            bool[] paramsRead = new bool[48];
            // The lists are made before the empty-element check below. As a result, <PlayerData/>
            // or a document lacking hullDesigns still yields non-null empty lists. A list the
            // constructor already supplied is kept rather than replaced, so it also keeps any
            // entries it started with.
            if (o.hullDesigns == null) {
                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
            }
            a_21_hullDesigns = o.hullDesigns;
            if (o.ItemsInTransit == null) {
                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            a_23_ItemsInTransit = o.ItemsInTransit;
            // PlayerData maps no XML attributes. Each attribute other than a namespace declaration
            // is therefore handed to UnknownNode with o as its owner. The loop ends when
            // MoveToNextAttribute returns false.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            // Moves the reader from the last attribute back to the element node. IsEmptyElement
            // and ReadStartElement below depend on the reader sitting on the element itself, not
            // on one of its attributes.
            Reader.MoveToElement();
            // A self-closing element has no children and no separate end tag. Skip steps past it,
            // and the method returns the constructor defaults plus the two empty lists; a
            // ReadEndElement call here would find no end tag to consume.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag. MoveToContent then skips whitespace and comments, so the
            // loop begins on the first child element or directly on the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Snapshot for CheckReaderCount at the bottom of each pass. Together they let the base
            // class detect a loop that has stopped moving the reader forward.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Runs until the closing tag of PlayerData or until input runs out (NodeType None).
            // Children may appear in any order, because every pass tests the current element
            // against all branches starting from the top.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // The !paramsRead test lets a scalar count only once. Example: given two
                    // FleetIdCounter children with 5 and 9, the first sets 5 and flags slot 0. The
                    // second fails this test, matches no later branch and goes to UnknownNode, so
                    // FleetIdCounter stays 5.
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id3_FleetIdCounter && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // ReadElementString returns the text and moves past the end tag.
                        // XmlConvert.ToInt32 parses with invariant rules and tolerates surrounding
                        // whitespace: " 42 " gives 42, while "4.0", an empty element or
                        // "2147483648" throw. The exception is not caught here, so it ends the
                        // whole read.
                        o.FleetIdCounter = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id4_Name && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Stored as raw text. An empty <Name/> gives an empty string rather than
                        // null, and a Name element that contains child elements makes
                        // ReadElementString throw.
                        o.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id5_Active && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Parsed as an int, unlike ScienceData, which reads an element of the same
                        // name as a bool.
                        o.Active = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)(Reader.LocalName) == (object)id6_ID && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)id7_Difficulty && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Difficulty = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)id8_Race && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && (object)(Reader.LocalName) == (object)id9_HomePlanet && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.HomePlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && (object)(Reader.LocalName) == (object)id10_PlayerColor && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // PlayerColor is taken as a plain int; no range or meaning is checked
                        // while reading.
                        o.PlayerColor = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && (object)(Reader.LocalName) == (object)id11_weaponFocus && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.weaponFocus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && (object)(Reader.LocalName) == (object)id12_newFleetIndex && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.newFleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && (object)(Reader.LocalName) == (object)id13_FoodStock && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.FoodStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && (object)(Reader.LocalName) == (object)id14_MineralStock && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.MineralStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && (object)(Reader.LocalName) == (object)id15_CreditsStock && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.CreditsStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && (object)(Reader.LocalName) == (object)id16_ScienceTurnBonus && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.ScienceTurnBonus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (!paramsRead[14] && (object)(Reader.LocalName) == (object)id17_FoodDistribution && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // XmlConvert.ToSingle uses invariant rules: "0.25" parses, "0,25" throws,
                        // and "INF", "-INF" and "NaN" are accepted as the matching special float
                        // values.
                        o.FoodDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (!paramsRead[15] && (object)(Reader.LocalName) == (object)id18_MineralDistribution && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.MineralDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (!paramsRead[16] && (object)(Reader.LocalName) == (object)id19_CreditDistribution && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.CreditDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (!paramsRead[17] && (object)(Reader.LocalName) == (object)id20_CombatMorale && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Last of the float scalars; CombatMorale, like the three distribution
                        // values before it, is not clamped or validated here.
                        o.CombatMorale = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if ((object)(Reader.LocalName) == (object)id21_hullDesigns && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // An xsi:nil hullDesigns is consumed by ReadNull and changes nothing, so
                        // the list created before the loop stays in place rather than becoming
                        // null.
                        if (!ReadNull()) {
                            // Recreates the list only if it is null at this point; otherwise items
                            // are added to the existing instance, the same one stored before the
                            // loop.
                            if (o.hullDesigns == null) {
                                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
                            }
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a_21_hullDesigns_0 = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)o.hullDesigns;
                            // <hullDesigns/> holds no items; Skip steps over it and the list keeps
                            // its current entries.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                // Enters the wrapper so the inner loop sees its HullDesignData
                                // children one at a time.
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // Each HullDesignData child is read by
                                        // Read4_HullDesignData with nullability on. An item marked
                                        // xsi:nil is therefore added as a null entry, and code
                                        // walking the list can meet nulls.
                                        if ((object)(Reader.LocalName) == (object)id22_HullDesignData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            if (a_21_hullDesigns_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_21_hullDesigns_0.Add(Read4_HullDesignData(true, true));
                                        }
                                        else {
                                            // A child with another name is reported together with
                                            // the expected item name and skipped. It does not end
                                            // the list, and the items after it are still read.
                                            UnknownNode(null, @":HullDesignData");
                                        }
                                    }
                                    else {
                                        // Non-element content inside the wrapper, such as stray
                                        // text, is reported and consumed the same way.
                                        UnknownNode(null, @":HullDesignData");
                                    }
                                    // After each child, whitespace and comments are skipped so
                                    // that the loop test sees the next element or the wrapper's
                                    // end tag.
                                    Reader.MoveToContent();
                                    // Checks that this inner pass moved the reader. Its counters
                                    // are separate from the outer loop's, so each nesting level is
                                    // watched on its own.
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes </hullDesigns>, leaving the reader on the next sibling
                                // for the outer loop to test.
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id23_ItemsInTransit && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Same list rules as hullDesigns: no paramsRead guard, a nil element
                        // leaves the existing list, and repeated ItemsInTransit elements
                        // accumulate into one list.
                        if (!ReadNull()) {
                            if (o.ItemsInTransit == null) {
                                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_23_ItemsInTransit_0 = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)o.ItemsInTransit;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // Each BuildQueueItemData child goes through
                                        // Read6_BuildQueueItemData with nullability on, so a nil
                                        // item becomes a null entry in ItemsInTransit.
                                        if ((object)(Reader.LocalName) == (object)id24_BuildQueueItemData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            if (a_23_ItemsInTransit_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_23_ItemsInTransit_0.Add(Read6_BuildQueueItemData(true, true));
                                        }
                                        else {
                                            UnknownNode(null, @":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":BuildQueueItemData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (!paramsRead[20] && (object)(Reader.LocalName) == (object)id25_Government && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Government is read with isNullable false, so xsi:nil is not tested. A
                        // present element that parses always produces a GovernmentData; an absent
                        // one leaves o.Government as constructed. paramsRead[20] stops a second
                        // Government from replacing the first.
                        o.Government = Read8_GovernmentData(false, true);
                        paramsRead[20] = true;
                    }
                    else if (!paramsRead[21] && (object)(Reader.LocalName) == (object)id26_Diplomacy && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Same handling as Government: not nullable, type-checked, and set at most
                        // once through paramsRead[21].
                        o.Diplomacy = Read11_Diplomaci_Data(false, true);
                        paramsRead[21] = true;
                    }
                    else if ((object)(Reader.LocalName) == (object)id27_Knows && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Unlike the lists, arrays are rebuilt from scratch for each Knows
                        // element. A fresh local is filled and then assigned, so a repeated Knows
                        // replaces the earlier array instead of extending it. A nil Knows skips
                        // the assignment and leaves o.Knows as it was.
                        if (!ReadNull()) {
                            // a_27_Knows is the growing buffer and ca_27_Knows the number of
                            // filled slots; the buffer's length may exceed the count until
                            // ShrinkArray trims it.
                            bool[] a_27_Knows = null;
                            int ca_27_Knows = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id28_boolean && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // EnsureArrayIndex creates a 32-slot buffer for the
                                            // first item and doubles it when the count reaches its
                                            // length, copying the filled part. Example: the 33rd
                                            // boolean arrives with a count of 32, the buffer grows
                                            // to 64, and the value lands in slot 32. ToBoolean
                                            // accepts only "true", "false", "1" and "0" after
                                            // trimming.
                                            a_27_Knows = (bool[])EnsureArrayIndex(a_27_Knows, ca_27_Knows, typeof(bool)); a_27_Knows[ca_27_Knows++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to the item count, so three booleans
                            // give a length-3 array. With no items the buffer is still null;
                            // because the last argument is false, the result is then a zero-length
                            // array, so <Knows/> yields an empty array rather than null.
                            o.Knows = (bool[])ShrinkArray(a_27_Knows, ca_27_Knows, typeof(bool), false);
                        }
                    }
                    else if (!paramsRead[23] && (object)(Reader.LocalName) == (object)id29_WarState && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // WarState is stored as text; no parsing or value check happens here.
                        o.WarState = Reader.ReadElementString();
                        paramsRead[23] = true;
                    }
                    else if (!paramsRead[24] && (object)(Reader.LocalName) == (object)id30_StrategicState && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // StrategicState is likewise kept as unparsed text and guarded by slot 24.
                        o.StrategicState = Reader.ReadElementString();
                        paramsRead[24] = true;
                    }
                    else if (!paramsRead[25] && (object)(Reader.LocalName) == (object)id31_KnowledgeBase && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Delegated to Read12_KnowledgeBaseData without nil handling.
                        // paramsRead[25] keeps a second KnowledgeBase element from replacing the
                        // first.
                        o.KnowledgeBase = Read12_KnowledgeBaseData(false, true);
                        paramsRead[25] = true;
                    }
                    else if ((object)(Reader.LocalName) == (object)id32_SciSystems && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // The twenty Sci members from here on are all ScienceData arrays with
                        // identical handling. The wrapper name picks the target member, items must
                        // be ScienceData elements, and each item goes through Read13_ScienceData.
                        // None is paramsRead-guarded, so a repeated wrapper replaces the earlier
                        // array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_32_SciSystems = null;
                            int ca_32_SciSystems = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Read13_ScienceData is called with isNullable true,
                                            // so a nil ScienceData item stores null in the array
                                            // and still counts toward its length.
                                            a_32_SciSystems = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_32_SciSystems, ca_32_SciSystems, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_32_SciSystems[ca_32_SciSystems++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                            // Two ScienceData items give a length-2 array, and <SciSystems/> gives
                            // a zero-length one. A nil SciSystems skips this assignment entirely
                            // and keeps the constructed value.
                            o.SciSystems = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_32_SciSystems, ca_32_SciSystems, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id34_SciLeaders && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // SciLeaders uses the same ScienceData item name as SciSystems. Only the
                        // wrapper element decides which member receives the array, so wrappers
                        // swapped in the XML swap the data.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_34_SciLeaders = null;
                            int ca_34_SciLeaders = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_34_SciLeaders = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_34_SciLeaders, ca_34_SciLeaders, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_34_SciLeaders[ca_34_SciLeaders++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                ReadEndElement();
                            }
                            o.SciLeaders = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_34_SciLeaders, ca_34_SciLeaders, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id35_SciPlanetaryDefense && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Items named anything other than ScienceData inside SciPlanetaryDefense
                        // are reported and skipped, so they neither fill a slot nor raise the
                        // count.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_35_SciPlanetaryDefense = null;
                            int ca_35_SciPlanetaryDefense = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_35_SciPlanetaryDefense = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_35_SciPlanetaryDefense, ca_35_SciPlanetaryDefense, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_35_SciPlanetaryDefense[ca_35_SciPlanetaryDefense++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                ReadEndElement();
                            }
                            o.SciPlanetaryDefense = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_35_SciPlanetaryDefense, ca_35_SciPlanetaryDefense, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id36_SciHullEquip && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Each Sci block declares its own buffer, counter and loop counters, so
                        // the items of one member can never leak into another's array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_36_SciHullEquip = null;
                            int ca_36_SciHullEquip = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_36_SciHullEquip = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_36_SciHullEquip, ca_36_SciHullEquip, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_36_SciHullEquip[ca_36_SciHullEquip++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                            }
                            o.SciHullEquip = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_36_SciHullEquip, ca_36_SciHullEquip, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id37_SciHullTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Array order follows document order: the first ScienceData child inside
                        // SciHullTechs becomes index 0, the second index 1, and so on.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_37_SciHullTechs = null;
                            int ca_37_SciHullTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations8 = 0;
                                int readerCount8 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_37_SciHullTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_37_SciHullTechs, ca_37_SciHullTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_37_SciHullTechs[ca_37_SciHullTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8, ref readerCount8);
                                }
                                ReadEndElement();
                            }
                            o.SciHullTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_37_SciHullTechs, ca_37_SciHullTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id38_SciEngines && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // A ScienceData item that fails to parse, for example one with a
                        // non-numeric Level, throws out of Read13_ScienceData and aborts the whole
                        // PlayerData read, not only this array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_38_SciEngines = null;
                            int ca_38_SciEngines = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_38_SciEngines = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_38_SciEngines, ca_38_SciEngines, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_38_SciEngines[ca_38_SciEngines++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                            }
                            o.SciEngines = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_38_SciEngines, ca_38_SciEngines, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id39_SciEngineTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_39_SciEngineTechs = null;
                            int ca_39_SciEngineTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations10 = 0;
                                int readerCount10 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_39_SciEngineTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_39_SciEngineTechs, ca_39_SciEngineTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_39_SciEngineTechs[ca_39_SciEngineTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations10, ref readerCount10);
                                }
                                ReadEndElement();
                            }
                            o.SciEngineTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_39_SciEngineTechs, ca_39_SciEngineTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id40_SciElectronics && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Only the wrapper's name and namespace are tested. Apart from xsi:nil,
                        // which ReadNull handles, attributes on the wrapper are not examined,
                        // because ReadStartElement steps past them.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_40_SciElectronics = null;
                            int ca_40_SciElectronics = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations11 = 0;
                                int readerCount11 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_40_SciElectronics = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_40_SciElectronics, ca_40_SciElectronics, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_40_SciElectronics[ca_40_SciElectronics++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations11, ref readerCount11);
                                }
                                ReadEndElement();
                            }
                            o.SciElectronics = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_40_SciElectronics, ca_40_SciElectronics, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id41_SciShields && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_41_SciShields = null;
                            int ca_41_SciShields = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations12 = 0;
                                int readerCount12 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_41_SciShields = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_41_SciShields, ca_41_SciShields, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_41_SciShields[ca_41_SciShields++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations12, ref readerCount12);
                                }
                                ReadEndElement();
                            }
                            o.SciShields = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_41_SciShields, ca_41_SciShields, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id42_SciShieldTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_42_SciShieldTechs = null;
                            int ca_42_SciShieldTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations13 = 0;
                                int readerCount13 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_42_SciShieldTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_42_SciShieldTechs, ca_42_SciShieldTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_42_SciShieldTechs[ca_42_SciShieldTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations13, ref readerCount13);
                                }
                                ReadEndElement();
                            }
                            o.SciShieldTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_42_SciShieldTechs, ca_42_SciShieldTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id43_SciEnergyWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_43_SciEnergyWeapons = null;
                            int ca_43_SciEnergyWeapons = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations14 = 0;
                                int readerCount14 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_43_SciEnergyWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_43_SciEnergyWeapons, ca_43_SciEnergyWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_43_SciEnergyWeapons[ca_43_SciEnergyWeapons++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations14, ref readerCount14);
                                }
                                ReadEndElement();
                            }
                            o.SciEnergyWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_43_SciEnergyWeapons, ca_43_SciEnergyWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id44_SciEngergyTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // The wrapper must be named exactly as the atom stored for
                        // SciEngergyTechs. Any other spelling falls through to UnknownNode, and
                        // the member keeps its constructed value.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_44_SciEngergyTechs = null;
                            int ca_44_SciEngergyTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations15 = 0;
                                int readerCount15 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_44_SciEngergyTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_44_SciEngergyTechs, ca_44_SciEngergyTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_44_SciEngergyTechs[ca_44_SciEngergyTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations15, ref readerCount15);
                                }
                                ReadEndElement();
                            }
                            o.SciEngergyTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_44_SciEngergyTechs, ca_44_SciEngergyTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id45_SciPlasmaWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_45_SciPlasmaWeapons = null;
                            int ca_45_SciPlasmaWeapons = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations16 = 0;
                                int readerCount16 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_45_SciPlasmaWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_45_SciPlasmaWeapons, ca_45_SciPlasmaWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_45_SciPlasmaWeapons[ca_45_SciPlasmaWeapons++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations16, ref readerCount16);
                                }
                                ReadEndElement();
                            }
                            o.SciPlasmaWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_45_SciPlasmaWeapons, ca_45_SciPlasmaWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id46_SciPlasmaTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_46_SciPlasmaTechs = null;
                            int ca_46_SciPlasmaTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations17 = 0;
                                int readerCount17 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_46_SciPlasmaTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_46_SciPlasmaTechs, ca_46_SciPlasmaTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_46_SciPlasmaTechs[ca_46_SciPlasmaTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations17, ref readerCount17);
                                }
                                ReadEndElement();
                            }
                            o.SciPlasmaTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_46_SciPlasmaTechs, ca_46_SciPlasmaTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id47_SciAntimatterWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_47_SciAntimatterWeapons = null;
                            int ca_47_SciAntimatterWeapons = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations18 = 0;
                                int readerCount18 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_47_SciAntimatterWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_47_SciAntimatterWeapons, ca_47_SciAntimatterWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_47_SciAntimatterWeapons[ca_47_SciAntimatterWeapons++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations18, ref readerCount18);
                                }
                                ReadEndElement();
                            }
                            o.SciAntimatterWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_47_SciAntimatterWeapons, ca_47_SciAntimatterWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id48_SciAntimatterTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_48_SciAntimatterTechs = null;
                            int ca_48_SciAntimatterTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations19 = 0;
                                int readerCount19 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_48_SciAntimatterTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_48_SciAntimatterTechs, ca_48_SciAntimatterTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_48_SciAntimatterTechs[ca_48_SciAntimatterTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations19, ref readerCount19);
                                }
                                ReadEndElement();
                            }
                            o.SciAntimatterTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_48_SciAntimatterTechs, ca_48_SciAntimatterTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id49_SciMissileWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_49_SciMissileWeapons = null;
                            int ca_49_SciMissileWeapons = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations20 = 0;
                                int readerCount20 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_49_SciMissileWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_49_SciMissileWeapons, ca_49_SciMissileWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_49_SciMissileWeapons[ca_49_SciMissileWeapons++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations20, ref readerCount20);
                                }
                                ReadEndElement();
                            }
                            o.SciMissileWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_49_SciMissileWeapons, ca_49_SciMissileWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id50_SciMissileTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_50_SciMissileTechs = null;
                            int ca_50_SciMissileTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations21 = 0;
                                int readerCount21 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_50_SciMissileTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_50_SciMissileTechs, ca_50_SciMissileTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_50_SciMissileTechs[ca_50_SciMissileTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations21, ref readerCount21);
                                }
                                ReadEndElement();
                            }
                            o.SciMissileTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_50_SciMissileTechs, ca_50_SciMissileTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id51_SciPlanetaryWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_51_SciPlanetaryWeapons = null;
                            int ca_51_SciPlanetaryWeapons = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations22 = 0;
                                int readerCount22 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_51_SciPlanetaryWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_51_SciPlanetaryWeapons, ca_51_SciPlanetaryWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_51_SciPlanetaryWeapons[ca_51_SciPlanetaryWeapons++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations22, ref readerCount22);
                                }
                                ReadEndElement();
                            }
                            o.SciPlanetaryWeapons = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_51_SciPlanetaryWeapons, ca_51_SciPlanetaryWeapons, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id52_SciPlanetaryTechs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Last of the Sci arrays; after it, only playerStoriesContainer and
                        // ContactMessages remain to be recognised.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_52_SciPlanetaryTechs = null;
                            int ca_52_SciPlanetaryTechs = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations23 = 0;
                                int readerCount23 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id33_ScienceData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_52_SciPlanetaryTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])EnsureArrayIndex(a_52_SciPlanetaryTechs, ca_52_SciPlanetaryTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData)); a_52_SciPlanetaryTechs[ca_52_SciPlanetaryTechs++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations23, ref readerCount23);
                                }
                                ReadEndElement();
                            }
                            o.SciPlanetaryTechs = (LostEmpire.LoadSave.DataElements.ScienceData[])ShrinkArray(a_52_SciPlanetaryTechs, ca_52_SciPlanetaryTechs, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false);
                        }
                    }
                    else if (!paramsRead[46] && (object)(Reader.LocalName) == (object)id53_playerStoriesContainer && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Read16_PlayerStoriesContainer runs with isNullable false, so this member
                        // is never set to null from XML. The container's own four lists are
                        // created inside that method.
                        o.playerStoriesContainer = Read16_PlayerStoriesContainer(false, true);
                        paramsRead[46] = true;
                    }
                    else if (!paramsRead[47] && (object)(Reader.LocalName) == (object)id54_ContactMessages && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // ContactMessages holds three dictionaries, read through IXmlSerializable
                        // inside Read17_ContactMessageConatiner.
                        o.ContactMessages = Read17_ContactMessageConatiner(false, true);
                        paramsRead[47] = true;
                    }
                    else {
                        // Handles any element not matched above, including a second copy of a
                        // scalar that is already flagged. It goes to UnknownNode with o and the
                        // full list of expected names, and the base class reports and consumes it
                        // so the loop can continue.
                        UnknownNode((object)o, @":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                    }
                }
                else {
                    // Non-element content directly inside PlayerData, such as stray text, is
                    // reported the same way. Whitespace and comments never reach here, because
                    // MoveToContent skips them.
                    UnknownNode((object)o, @":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                }
                // Positions the reader on the next element or end tag before the loop test runs
                // again.
                Reader.MoveToContent();
                // Last step of each outer pass. If a branch ever stopped consuming its element,
                // this check is what keeps the loop from spinning in place.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes </PlayerData>; the reader ends just past the element, ready for whatever
            // the caller reads next.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ContactMessageConatiner whose three members are SerializableDictionary
        /// instances. Each dictionary is read at most once; a repeated element goes to UnknownNode.
        /// Nullability and type checking follow the flags passed in; Read18_PlayerData passes false
        /// and true.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ContactMessageConatiner Read17_ContactMessageConatiner(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            // Accepts no xsi:type or exactly ContactMessageConatiner; anything else throws before
            // an instance is created.
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id55_ContactMessageConatiner && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            // A nil element yields null before any dictionary is created.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ContactMessageConatiner o = new LostEmpire.LoadSave.DataElements.ContactMessageConatiner();
            // Three slots guard DiplomaticMessages, MinorRaceMessages and MissionMessages, in that
            // order.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty element returns the container exactly as its constructor left it; no
            // dictionary is built.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations46 = 0;
            int readerCount46 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id56_DiplomaticMessages && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // ReadSerializable passes the reader to the new dictionary's
                        // IXmlSerializable.ReadXml, so the element's inner format is decided by
                        // SerializableDictionary. The instance returned is the one created here,
                        // and it replaces any dictionary the constructor had set.
                        o.DiplomaticMessages = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id57_MinorRaceMessages && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Same call with MinorRaceMessageData values. A fresh dictionary is
                        // created for each member, so the three members never share an instance.
                        o.MinorRaceMessages = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id58_MissionMessages && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // MissionMessages follows the same pattern with MissionMessageData values,
                        // guarded by slot 2.
                        o.MissionMessages = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>());
                        paramsRead[2] = true;
                    }
                    else {
                        // Unexpected children are reported with the three dictionary names as the
                        // expected set.
                        UnknownNode((object)o, @":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                    }
                }
                else {
                    UnknownNode((object)o, @":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations46, ref readerCount46);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a PlayerStoriesContainer: four PlayerStory lists plus storyPoints and playerID.
        /// The lists follow PlayerData's rules: created before reading, appended to, and never
        /// guarded.
        /// </summary>
        LostEmpire.GameLogic.Stories.PlayerStoriesContainer Read16_PlayerStoriesContainer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull is consulted only when isNullable is true; Read18_PlayerData passes false,
            // so xsi:nil is not honoured on this element.
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id59_PlayerStoriesContainer && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.GameLogic.Stories.PlayerStoriesContainer o = new LostEmpire.GameLogic.Stories.PlayerStoriesContainer();
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_60_minorArtifactStories = default(System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>);
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_62_majorArtifactStories = default(System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>);
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_63_immortalsStories = default(System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>);
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_64_raceStories = default(System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>);
            // Six slots in member order. Only 4 (storyPoints) and 5 (playerID) are ever set,
            // because the four list members are not guarded.
            bool[] paramsRead = new bool[6];
            // All four lists exist before any child is read, so an empty or list-less container
            // still exposes four empty lists.
            if (o.minorArtifactStories == null) {
                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            a_60_minorArtifactStories = o.minorArtifactStories;
            if (o.majorArtifactStories == null) {
                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            a_62_majorArtifactStories = o.majorArtifactStories;
            if (o.immortalsStories == null) {
                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            a_63_immortalsStories = o.immortalsStories;
            if (o.raceStories == null) {
                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            a_64_raceStories = o.raceStories;
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // For a self-closing element the four empty lists, together with the constructor's
            // storyPoints and playerID, are the whole result.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations69 = 0;
            int readerCount69 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // A minorArtifactStories element appends PlayerStory items; a second such
                    // element adds to the same list rather than replacing it.
                    if ((object)(Reader.LocalName) == (object)id60_minorArtifactStories && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.minorArtifactStories == null) {
                                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_60_minorArtifactStories_0 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations70 = 0;
                                int readerCount70 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // Read15_PlayerStory takes no nullability flag. An item
                                        // marked xsi:nil is therefore not turned into null; it
                                        // still produces a PlayerStory object.
                                        if ((object)(Reader.LocalName) == (object)id61_PlayerStory && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            if (a_60_minorArtifactStories_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_60_minorArtifactStories_0.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations70, ref readerCount70);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id62_majorArtifactStories && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.majorArtifactStories == null) {
                                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_62_majorArtifactStories_0 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations71 = 0;
                                int readerCount71 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // Stories go into majorArtifactStories purely because of
                                        // the wrapper name; each story's own type member is read
                                        // separately and is not checked against its wrapper.
                                        if ((object)(Reader.LocalName) == (object)id61_PlayerStory && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            if (a_62_majorArtifactStories_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_62_majorArtifactStories_0.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations71, ref readerCount71);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id63_immortalsStories && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.immortalsStories == null) {
                                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_63_immortalsStories_0 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations72 = 0;
                                int readerCount72 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id61_PlayerStory && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            if (a_63_immortalsStories_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_63_immortalsStories_0.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations72, ref readerCount72);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id64_raceStories && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.raceStories == null) {
                                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_64_raceStories_0 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations73 = 0;
                                int readerCount73 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        // raceStories items are read the same way as the other
                                        // three lists; items are appended in document order.
                                        if ((object)(Reader.LocalName) == (object)id61_PlayerStory && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            if (a_64_raceStories_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_64_raceStories_0.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations73, ref readerCount73);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)id65_storyPoints && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // storyPoints and playerID are plain ints guarded by slots 4 and 5, so a
                        // second storyPoints element is reported as unknown.
                        o.storyPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)id66_playerID && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.playerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else {
                        UnknownNode((object)o, @":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
                    }
                }
                else {
                    UnknownNode((object)o, @":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations69, ref readerCount69);
            }
            // Consumes the container's end tag after all lists and scalars have been read.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlayerStory. Only checkType is taken, so nil is never tested and the method
        /// cannot return null. The object is created through reflection, which lets PlayerStory
        /// keep its parameterless constructor non-public.
        /// </summary>
        LostEmpire.GameLogic.Stories.PlayerStory Read15_PlayerStory(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id61_PlayerStory && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            LostEmpire.GameLogic.Stories.PlayerStory o;
            try {
                // CreateInstance with the Instance, Public and NonPublic flags and an empty
                // argument array finds a parameterless constructor of any accessibility.
                o = (LostEmpire.GameLogic.Stories.PlayerStory)Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
            }
            catch (MissingMethodException e) {
                // No usable parameterless constructor: rethrown as the base class's
                // inaccessible-constructor error naming the type.
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            catch (System.Security.SecurityException e) {
                // Creation refused by a security check: rethrown as the constructor-security error
                // for the same type.
                throw CreateCtorHasSecurityException(@"global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            // Three slots guard storyID, systemID and type, in that order.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty PlayerStory element returns the reflection-created instance unchanged.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations74 = 0;
            int readerCount74 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id67_storyID && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.storyID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id68_systemID && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.systemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id69_type && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // type arrives as text and is mapped by Read14_storyTypes. An unknown
                        // value throws, which ends the whole read.
                        o.type = Read14_storyTypes(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode((object)o, @":storyID, :systemID, :type");
                    }
                }
                else {
                    UnknownNode((object)o, @":storyID, :systemID, :type");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations74, ref readerCount74);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps text to storyTypes by exact, case-sensitive comparison with the listed names, with
        /// no trimming. So " race" with a leading space, or "Race", does not match.
        /// </summary>
        LostEmpire.GameLogic.Stories.storyTypes Read14_storyTypes(System.String s) {
            switch (s) {
                case @"none": return LostEmpire.GameLogic.Stories.storyTypes.none;
                case @"immortals": return LostEmpire.GameLogic.Stories.storyTypes.immortals;
                case @"race": return LostEmpire.GameLogic.Stories.storyTypes.race;
                case @"majorArtifacts": return LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts;
                case @"minorArtifacst": return LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst;
                // Any text outside the five listed constants, including a numeric value such as
                // "2", is rejected with an exception naming the value and the enum type.
                default: throw CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Stories.storyTypes));
            }
        }
        
        /// <summary>
        /// Reads one ScienceData: Level and Progress as ints, Active and Locked as booleans, each
        /// at most once.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ScienceData Read13_ScienceData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // Every Sci array calls this with isNullable true, so a nil item returns null below
            // and becomes a null array slot.
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id33_ScienceData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ScienceData o = new LostEmpire.LoadSave.DataElements.ScienceData();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty ScienceData element yields a default instance, and it still counts as one
            // array item.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations75 = 0;
            int readerCount75 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id70_Level && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Level = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id71_Progress && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Progress = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id5_Active && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Uses ToBoolean here, although the same element name is an int inside
                        // PlayerData; "1" is accepted in both places and means true here.
                        o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)(Reader.LocalName) == (object)id72_Locked && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Locked = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        // Unexpected children are reported with the four ScienceData member names
                        // as the expected set.
                        UnknownNode((object)o, @":Level, :Progress, :Active, :Locked");
                    }
                }
                else {
                    UnknownNode((object)o, @":Level, :Progress, :Active, :Locked");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations75, ref readerCount75);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads KnowledgeBaseData: six int scalars from alertLevel to MaxTurnsBeforeAttack, four
        /// int arrays, and turnsSinceWar.
        /// </summary>
        LostEmpire.LoadSave.DataElements.KnowledgeBaseData Read12_KnowledgeBaseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id73_KnowledgeBaseData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.KnowledgeBaseData o = new LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
            // Eleven slots in member order. Slots 6 to 9 belong to the four arrays and stay
            // unused, so turnsSinceWar takes slot 10.
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations76 = 0;
            int readerCount76 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id74_alertLevel && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.alertLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id75_HullLevel && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.HullLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id76_RsLevel && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.RsLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)(Reader.LocalName) == (object)id77_TurnToAllyImmortal && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.TurnToAllyImmortal = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)id78_TurnsInPrepair && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.TurnsInPrepair = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)id79_MaxTurnsBeforeAttack && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.MaxTurnsBeforeAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((object)(Reader.LocalName) == (object)id80_homeFleets && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // homeFleets and the next three arrays all take int items. A repeated
                        // homeFleets element replaces the earlier array, and a nil one leaves it
                        // untouched.
                        if (!ReadNull()) {
                            int[] a_80_homeFleets = null;
                            int ca_80_homeFleets = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations77 = 0;
                                int readerCount77 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Each int item is parsed as it arrives. A bad value
                                            // throws before the array is assigned, and the
                                            // exception ends the whole read.
                                            a_80_homeFleets = (int[])EnsureArrayIndex(a_80_homeFleets, ca_80_homeFleets, typeof(int)); a_80_homeFleets[ca_80_homeFleets++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations77, ref readerCount77);
                                }
                                ReadEndElement();
                            }
                            // Five int items give a length-5 array trimmed from the 32-slot
                            // buffer; <homeFleets/> gives a zero-length array.
                            o.homeFleets = (int[])ShrinkArray(a_80_homeFleets, ca_80_homeFleets, typeof(int), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id82_atEnemyFleets && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            int[] a_82_atEnemyFleets = null;
                            int ca_82_atEnemyFleets = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations78 = 0;
                                int readerCount78 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_82_atEnemyFleets = (int[])EnsureArrayIndex(a_82_atEnemyFleets, ca_82_atEnemyFleets, typeof(int)); a_82_atEnemyFleets[ca_82_atEnemyFleets++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations78, ref readerCount78);
                                }
                                ReadEndElement();
                            }
                            // atEnemyFleets is rebuilt from its own buffer, independent of
                            // homeFleets, even though both use the same item name.
                            o.atEnemyFleets = (int[])ShrinkArray(a_82_atEnemyFleets, ca_82_atEnemyFleets, typeof(int), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id83_contactedRace && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            int[] a_83_contactedRace = null;
                            int ca_83_contactedRace = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations79 = 0;
                                int readerCount79 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_83_contactedRace = (int[])EnsureArrayIndex(a_83_contactedRace, ca_83_contactedRace, typeof(int)); a_83_contactedRace[ca_83_contactedRace++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations79, ref readerCount79);
                                }
                                ReadEndElement();
                            }
                            // contactedRace holds raw ints exactly as written; no lookup or
                            // deduplication happens, so repeated values stay repeated.
                            o.contactedRace = (int[])ShrinkArray(a_83_contactedRace, ca_83_contactedRace, typeof(int), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id84_warRace && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            int[] a_84_warRace = null;
                            int ca_84_warRace = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations80 = 0;
                                int readerCount80 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_84_warRace = (int[])EnsureArrayIndex(a_84_warRace, ca_84_warRace, typeof(int)); a_84_warRace[ca_84_warRace++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations80, ref readerCount80);
                                }
                                ReadEndElement();
                            }
                            o.warRace = (int[])ShrinkArray(a_84_warRace, ca_84_warRace, typeof(int), false);
                        }
                    }
                    else if (!paramsRead[10] && (object)(Reader.LocalName) == (object)id85_turnsSinceWar && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // turnsSinceWar is guarded by slot 10, the last slot of this array.
                        o.turnsSinceWar = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else {
                        UnknownNode((object)o, @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                    }
                }
                else {
                    UnknownNode((object)o, @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations76, ref readerCount76);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads Diplomaci_Data, whose members are all arrays: History, DeptToPlayers, HasEmassy,
        /// Influence and scienceInformation. With no scalar members there is no paramsRead array,
        /// so every member may repeat, and the last non-nil occurrence wins.
        /// </summary>
        LostEmpire.LoadSave.DataElements.Diplomaci_Data Read11_Diplomaci_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id86_Diplomaci_Data && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            // A nil Diplomaci_Data cannot occur through Read18_PlayerData, which passes isNullable
            // false; this return serves callers that pass true.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Diplomaci_Data o = new LostEmpire.LoadSave.DataElements.Diplomaci_Data();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations81 = 0;
            int readerCount81 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((object)(Reader.LocalName) == (object)id87_History && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a_87_History = null;
                            int ca_87_History = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations82 = 0;
                                int readerCount82 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id88_DiplomaticHistory_Data && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // History items go through
                                            // Read9_DiplomaticHistory_Data with nullability on; a
                                            // nil item stores null in its slot.
                                            a_87_History = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])EnsureArrayIndex(a_87_History, ca_87_History, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)); a_87_History[ca_87_History++] = Read9_DiplomaticHistory_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":DiplomaticHistory_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":DiplomaticHistory_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations82, ref readerCount82);
                                }
                                ReadEndElement();
                            }
                            // History order follows document order, and its length equals the
                            // number of DiplomaticHistory_Data children matched.
                            o.History = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])ShrinkArray(a_87_History, ca_87_History, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id89_DeptToPlayers && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            int[] a_89_DeptToPlayers = null;
                            int ca_89_DeptToPlayers = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations83 = 0;
                                int readerCount83 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Parsed item by item with XmlConvert.ToInt32, which
                                            // accepts negative values such as "-3" and a leading
                                            // "+".
                                            a_89_DeptToPlayers = (int[])EnsureArrayIndex(a_89_DeptToPlayers, ca_89_DeptToPlayers, typeof(int)); a_89_DeptToPlayers[ca_89_DeptToPlayers++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations83, ref readerCount83);
                                }
                                ReadEndElement();
                            }
                            o.DeptToPlayers = (int[])ShrinkArray(a_89_DeptToPlayers, ca_89_DeptToPlayers, typeof(int), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id90_HasEmassy && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            bool[] a_90_HasEmassy = null;
                            int ca_90_HasEmassy = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations84 = 0;
                                int readerCount84 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id28_boolean && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Same boolean handling as PlayerData.Knows: "True"
                                            // with a capital letter fails to parse and ends the
                                            // read.
                                            a_90_HasEmassy = (bool[])EnsureArrayIndex(a_90_HasEmassy, ca_90_HasEmassy, typeof(bool)); a_90_HasEmassy[ca_90_HasEmassy++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations84, ref readerCount84);
                                }
                                ReadEndElement();
                            }
                            o.HasEmassy = (bool[])ShrinkArray(a_90_HasEmassy, ca_90_HasEmassy, typeof(bool), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id91_Influence && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            int[] a_91_Influence = null;
                            int ca_91_Influence = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations85 = 0;
                                int readerCount85 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Influence items are plain ints in document order; no
                                            // relation to the other arrays' lengths is checked.
                                            a_91_Influence = (int[])EnsureArrayIndex(a_91_Influence, ca_91_Influence, typeof(int)); a_91_Influence[ca_91_Influence++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations85, ref readerCount85);
                                }
                                ReadEndElement();
                            }
                            o.Influence = (int[])ShrinkArray(a_91_Influence, ca_91_Influence, typeof(int), false);
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id92_scienceInformation && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ArrayHolder[] a_92_scienceInformation = null;
                            int ca_92_scienceInformation = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations86 = 0;
                                int readerCount86 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id93_ArrayHolder && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // ArrayHolder items are read by Read10_ArrayHolder
                                            // with checkType only, so a nil ArrayHolder still
                                            // becomes an object rather than null.
                                            a_92_scienceInformation = (LostEmpire.LoadSave.DataElements.ArrayHolder[])EnsureArrayIndex(a_92_scienceInformation, ca_92_scienceInformation, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder)); a_92_scienceInformation[ca_92_scienceInformation++] = Read10_ArrayHolder(true);
                                        }
                                        else {
                                            UnknownNode(null, @":ArrayHolder");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ArrayHolder");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations86, ref readerCount86);
                                }
                                ReadEndElement();
                            }
                            // scienceInformation ends up as an array of ArrayHolder objects, each
                            // wrapping its own bool array.
                            o.scienceInformation = (LostEmpire.LoadSave.DataElements.ArrayHolder[])ShrinkArray(a_92_scienceInformation, ca_92_scienceInformation, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, @":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                    }
                }
                else {
                    UnknownNode((object)o, @":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations81, ref readerCount81);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one ArrayHolder whose only member is the bool array data. It is created through
        /// reflection, like PlayerStory, and never returns null.
        /// </summary>
        LostEmpire.LoadSave.DataElements.ArrayHolder Read10_ArrayHolder(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id93_ArrayHolder && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            LostEmpire.LoadSave.DataElements.ArrayHolder o;
            try {
                // Same reflection-based creation as Read15_PlayerStory, so a non-public
                // parameterless ArrayHolder constructor is accepted.
                o = (LostEmpire.LoadSave.DataElements.ArrayHolder)Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
            }
            catch (MissingMethodException e) {
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            catch (System.Security.SecurityException e) {
                throw CreateCtorHasSecurityException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations87 = 0;
            int readerCount87 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // No paramsRead guard: a second data element replaces the first array.
                    if ((object)(Reader.LocalName) == (object)id94_data && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            bool[] a_94_data = null;
                            int ca_94_data = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations88 = 0;
                                int readerCount88 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id28_boolean && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_94_data = (bool[])EnsureArrayIndex(a_94_data, ca_94_data, typeof(bool)); a_94_data[ca_94_data++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations88, ref readerCount88);
                                }
                                ReadEndElement();
                            }
                            // An empty data element gives a zero-length array; a nil one leaves
                            // data as constructed.
                            o.data = (bool[])ShrinkArray(a_94_data, ca_94_data, typeof(bool), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, @":data");
                    }
                }
                else {
                    UnknownNode((object)o, @":data");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations87, ref readerCount87);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads DiplomaticHistory_Data, whose only member is the float array Modifiers.
        /// </summary>
        LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read9_DiplomaticHistory_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id88_DiplomaticHistory_Data && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o = new LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations89 = 0;
            int readerCount89 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((object)(Reader.LocalName) == (object)id95_Modifiers && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            float[] a_95_Modifiers = null;
                            int ca_95_Modifiers = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations90 = 0;
                                int readerCount90 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id96_float && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Each float is parsed with invariant rules: "1.5"
                                            // works, "1,5" throws, and "NaN" is accepted.
                                            a_95_Modifiers = (float[])EnsureArrayIndex(a_95_Modifiers, ca_95_Modifiers, typeof(float)); a_95_Modifiers[ca_95_Modifiers++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":float");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":float");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations90, ref readerCount90);
                                }
                                ReadEndElement();
                            }
                            // Three float items give a length-3 Modifiers array; an empty
                            // Modifiers element gives a zero-length one.
                            o.Modifiers = (float[])ShrinkArray(a_95_Modifiers, ca_95_Modifiers, typeof(float), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, @":Modifiers");
                    }
                }
                else {
                    UnknownNode((object)o, @":Modifiers");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations89, ref readerCount89);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads GovernmentData: currentGovernment and wantedGovernment once each, plus the stats
        /// array.
        /// </summary>
        LostEmpire.LoadSave.DataElements.GovernmentData Read8_GovernmentData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id97_GovernmentData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.GovernmentData o = new LostEmpire.LoadSave.DataElements.GovernmentData();
            // Slot 2 would belong to stats but is never set, because array members carry no guard.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations91 = 0;
            int readerCount91 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id98_currentGovernment && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.currentGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id99_wantedGovernment && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.wantedGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((object)(Reader.LocalName) == (object)id100_stats && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // stats items are GovernmentStatData elements read with nullability on, so
                        // nil items become null slots.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.GovernmentStatData[] a_100_stats = null;
                            int ca_100_stats = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations92 = 0;
                                int readerCount92 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id101_GovernmentStatData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_100_stats = (LostEmpire.LoadSave.DataElements.GovernmentStatData[])EnsureArrayIndex(a_100_stats, ca_100_stats, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData)); a_100_stats[ca_100_stats++] = Read7_GovernmentStatData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":GovernmentStatData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":GovernmentStatData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations92, ref readerCount92);
                                }
                                ReadEndElement();
                            }
                            // Repeated stats elements replace the array rather than extending it.
                            o.stats = (LostEmpire.LoadSave.DataElements.GovernmentStatData[])ShrinkArray(a_100_stats, ca_100_stats, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, @":currentGovernment, :wantedGovernment, :stats");
                    }
                }
                else {
                    UnknownNode((object)o, @":currentGovernment, :wantedGovernment, :stats");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations91, ref readerCount91);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads GovernmentStatData: statType as an int and currentValue as a float, each at most
        /// once.
        /// </summary>
        LostEmpire.LoadSave.DataElements.GovernmentStatData Read7_GovernmentStatData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id101_GovernmentStatData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.GovernmentStatData o = new LostEmpire.LoadSave.DataElements.GovernmentStatData();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations93 = 0;
            int readerCount93 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id102_statType && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.statType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id103_currentValue && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // currentValue accepts "NaN", "INF" and "-INF" as well as ordinary
                        // invariant decimals such as "0.75".
                        o.currentValue = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode((object)o, @":statType, :currentValue");
                    }
                }
                else {
                    UnknownNode((object)o, @":statType, :currentValue");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations93, ref readerCount93);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads BuildQueueItemData: five int members and a Vector3 position, each at most once.
        /// </summary>
        LostEmpire.LoadSave.DataElements.BuildQueueItemData Read6_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id24_BuildQueueItemData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations94 = 0;
            int readerCount94 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // HullDesignIndex is kept as a raw int; whether it points into hullDesigns is
                    // not checked here.
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id104_HullDesignIndex && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id105_HullClass && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id106_OwnerID && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)(Reader.LocalName) == (object)id107_DestinationFleet && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.DestinationFleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)id108_ConstructionDone && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // ConstructionDone is parsed as an int like the other counters; a
                        // fractional value such as "2.5" throws.
                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)id109_position && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // position is read by Read5_Vector3, which returns a value type, so the
                        // vector is copied into o.position.
                        o.position = Read5_Vector3(true);
                        paramsRead[5] = true;
                    }
                    else {
                        UnknownNode((object)o, @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                    }
                }
                else {
                    UnknownNode((object)o, @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations94, ref readerCount94);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Microsoft.DirectX.Vector3 from X, Y and Z child elements. There is no nullable
        /// parameter because the result is a value type. Missing components keep the value the
        /// reflection-created instance started with.
        /// </summary>
        Microsoft.DirectX.Vector3 Read5_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id110_Vector3 && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // For a value type, CreateInstance with no arguments yields the default instance,
                // so every component starts at zero.
                o = (Microsoft.DirectX.Vector3)Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
            }
            catch (MissingMethodException e) {
                throw CreateInaccessibleConstructorException(@"global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException e) {
                throw CreateCtorHasSecurityException(@"global::Microsoft.DirectX.Vector3");
            }
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations95 = 0;
            int readerCount95 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id111_X && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Each axis is set at most once: with <X>1</X><Z>3</Z> the result is (1,
                        // 0, 3), and a second <X> is reported as unknown.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id112_Y && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id113_Z && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode((object)o, @":X, :Y, :Z");
                    }
                }
                else {
                    UnknownNode((object)o, @":X, :Y, :Z");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations95, ref readerCount95);
            }
            ReadEndElement();
            // o is a local value; the caller receives a copy of the finished vector.
            return o;
        }
        
        /// <summary>
        /// Reads HullDesignData: nine scalar members, a HullDesignerData and nine EquipAreaData
        /// members.
        /// </summary>
        LostEmpire.LoadSave.DataElements.HullDesignData Read4_HullDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id22_HullDesignData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.HullDesignData o = new LostEmpire.LoadSave.DataElements.HullDesignData();
            // Nineteen slots, one per member. Every member here is guarded, so no child name is
            // accepted twice within one HullDesignData.
            bool[] paramsRead = new bool[19];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations96 = 0;
            int readerCount96 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)id114_hullDesignerData && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Read without nil handling. A present element that parses yields a
                        // HullDesignerData with its nine ID lists created.
                        o.hullDesignerData = Read2_HullDesignerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)id115_Touched && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Touched is parsed with ToBoolean, so only "true", "false", "1" or "0"
                        // are accepted.
                        o.Touched = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)id116_ownerID && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.ownerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)(Reader.LocalName) == (object)id117_index && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)id4_Name && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // Same atom as PlayerData's Name, but guarded by this method's own slot 4.
                        o.Name = Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)id118_buildCost && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.buildCost = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && (object)(Reader.LocalName) == (object)id119_engineType && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.engineType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && (object)(Reader.LocalName) == (object)id105_HullClass && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // HullClass uses slot 7 here; the same element name in BuildQueueItemData
                        // has its own slot there.
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && (object)(Reader.LocalName) == (object)id120_HasUpkeep && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.HasUpkeep = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && (object)(Reader.LocalName) == (object)id121_RenderOption && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.RenderOption = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (!paramsRead[10] && (object)(Reader.LocalName) == (object)id122_HullEquipment && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        // All nine equipment members go through the same Read3_EquipAreaData. Only
                        // the element name decides which member receives the result, each with its
                        // own slot from 10 to 18.
                        o.HullEquipment = Read3_EquipAreaData(false, true);
                        paramsRead[10] = true;
                    }
                    else if (!paramsRead[11] && (object)(Reader.LocalName) == (object)id123_Engines && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Engines = Read3_EquipAreaData(false, true);
                        paramsRead[11] = true;
                    }
                    else if (!paramsRead[12] && (object)(Reader.LocalName) == (object)id124_Electronics && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Electronics = Read3_EquipAreaData(false, true);
                        paramsRead[12] = true;
                    }
                    else if (!paramsRead[13] && (object)(Reader.LocalName) == (object)id125_Shields && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.Shields = Read3_EquipAreaData(false, true);
                        paramsRead[13] = true;
                    }
                    else if (!paramsRead[14] && (object)(Reader.LocalName) == (object)id126_EnergyWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.EnergyWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[14] = true;
                    }
                    else if (!paramsRead[15] && (object)(Reader.LocalName) == (object)id127_PlasmaWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.PlasmaWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[15] = true;
                    }
                    else if (!paramsRead[16] && (object)(Reader.LocalName) == (object)id128_AntimatterWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.AntimatterWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[16] = true;
                    }
                    else if (!paramsRead[17] && (object)(Reader.LocalName) == (object)id129_MissileWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.MissileWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[17] = true;
                    }
                    else if (!paramsRead[18] && (object)(Reader.LocalName) == (object)id130_PlanetaryWeapons && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        o.PlanetaryWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[18] = true;
                    }
                    else {
                        // Unexpected children are reported with all nineteen member names as the
                        // expected set.
                        UnknownNode((object)o, @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                    }
                }
                else {
                    UnknownNode((object)o, @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations96, ref readerCount96);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads EquipAreaData, whose only member is the int array EquipCount. There is no
        /// paramsRead array, so repeated EquipCount elements replace each other.
        /// </summary>
        LostEmpire.LoadSave.DataElements.EquipAreaData Read3_EquipAreaData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id131_EquipAreaData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            // Created with new rather than reflection, so EquipAreaData needs an accessible
            // parameterless constructor.
            LostEmpire.LoadSave.DataElements.EquipAreaData o = new LostEmpire.LoadSave.DataElements.EquipAreaData();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations97 = 0;
            int readerCount97 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((object)(Reader.LocalName) == (object)id132_EquipCount && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            int[] a_132_EquipCount = null;
                            int ca_132_EquipCount = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations98 = 0;
                                int readerCount98 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Example:
                                            // <EquipCount><int>2</int><int>0</int></EquipCount>
                                            // yields {2, 0} after ShrinkArray trims the 32-slot
                                            // buffer.
                                            a_132_EquipCount = (int[])EnsureArrayIndex(a_132_EquipCount, ca_132_EquipCount, typeof(int)); a_132_EquipCount[ca_132_EquipCount++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations98, ref readerCount98);
                                }
                                ReadEndElement();
                            }
                            // A nil EquipCount leaves the member as constructed; an empty one
                            // gives a zero-length array.
                            o.EquipCount = (int[])ShrinkArray(a_132_EquipCount, ca_132_EquipCount, typeof(int), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, @":EquipCount");
                    }
                }
                else {
                    UnknownNode((object)o, @":EquipCount");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations97, ref readerCount97);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads HullDesignerData: nine List&lt;int&gt; members of IDs.
        /// </summary>
        LostEmpire.LoadSave.DataElements.HullDesignerData Read2_HullDesignerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) { 
            if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)id133_HullDesignerData && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item)) {
            }
            else 
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.HullDesignerData o = new LostEmpire.LoadSave.DataElements.HullDesignerData();
            System.Collections.Generic.List<int> a_134_hullEquipmentIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_135_engineIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_136_electronicsIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_137_hullArmorIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_138_hullSizeIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_139_largeWeaponsIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_140_mediumWeaponsIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_141_pointWeaponsIDs = default(System.Collections.Generic.List<int>);
            System.Collections.Generic.List<int> a_142_smallWeaponsIDs = default(System.Collections.Generic.List<int>);
            // All nine lists are created, or the constructor's instances kept, before reading, so
            // even an empty HullDesignerData exposes nine empty lists.
            if (o.hullEquipmentIDs == null) {
                o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
            }
            a_134_hullEquipmentIDs = o.hullEquipmentIDs;
            if (o.engineIDs == null) {
                o.engineIDs = new System.Collections.Generic.List<int>();
            }
            a_135_engineIDs = o.engineIDs;
            if (o.electronicsIDs == null) {
                o.electronicsIDs = new System.Collections.Generic.List<int>();
            }
            a_136_electronicsIDs = o.electronicsIDs;
            if (o.hullArmorIDs == null) {
                o.hullArmorIDs = new System.Collections.Generic.List<int>();
            }
            a_137_hullArmorIDs = o.hullArmorIDs;
            if (o.hullSizeIDs == null) {
                o.hullSizeIDs = new System.Collections.Generic.List<int>();
            }
            a_138_hullSizeIDs = o.hullSizeIDs;
            if (o.largeWeaponsIDs == null) {
                o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            a_139_largeWeaponsIDs = o.largeWeaponsIDs;
            if (o.mediumWeaponsIDs == null) {
                o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            a_140_mediumWeaponsIDs = o.mediumWeaponsIDs;
            if (o.pointWeaponsIDs == null) {
                o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            a_141_pointWeaponsIDs = o.pointWeaponsIDs;
            if (o.smallWeaponsIDs == null) {
                o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            a_142_smallWeaponsIDs = o.smallWeaponsIDs;
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations99 = 0;
            int readerCount99 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if ((object)(Reader.LocalName) == (object)id134_hullEquipmentIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.hullEquipmentIDs == null) {
                                o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_134_hullEquipmentIDs_0 = (System.Collections.Generic.List<int>)o.hullEquipmentIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations100 = 0;
                                int readerCount100 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // Lists receive items through Add directly, so no
                                            // buffer or ShrinkArray step is needed; repeated
                                            // hullEquipmentIDs elements extend the same list.
                                            a_134_hullEquipmentIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations100, ref readerCount100);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id135_engineIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.engineIDs == null) {
                                o.engineIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_135_engineIDs_0 = (System.Collections.Generic.List<int>)o.engineIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations101 = 0;
                                int readerCount101 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // engineIDs items are appended in document order;
                                            // duplicate IDs are kept as separate entries.
                                            a_135_engineIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations101, ref readerCount101);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id136_electronicsIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.electronicsIDs == null) {
                                o.electronicsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_136_electronicsIDs_0 = (System.Collections.Generic.List<int>)o.electronicsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations102 = 0;
                                int readerCount102 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_136_electronicsIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations102, ref readerCount102);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id137_hullArmorIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.hullArmorIDs == null) {
                                o.hullArmorIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_137_hullArmorIDs_0 = (System.Collections.Generic.List<int>)o.hullArmorIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations103 = 0;
                                int readerCount103 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_137_hullArmorIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations103, ref readerCount103);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id138_hullSizeIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.hullSizeIDs == null) {
                                o.hullSizeIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_138_hullSizeIDs_0 = (System.Collections.Generic.List<int>)o.hullSizeIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations104 = 0;
                                int readerCount104 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            // hullSizeIDs follows the same append rules; its
                                            // contents are not checked against the other lists.
                                            a_138_hullSizeIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations104, ref readerCount104);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id139_largeWeaponsIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.largeWeaponsIDs == null) {
                                o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_139_largeWeaponsIDs_0 = (System.Collections.Generic.List<int>)o.largeWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations105 = 0;
                                int readerCount105 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_139_largeWeaponsIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations105, ref readerCount105);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id140_mediumWeaponsIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.mediumWeaponsIDs == null) {
                                o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_140_mediumWeaponsIDs_0 = (System.Collections.Generic.List<int>)o.mediumWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations106 = 0;
                                int readerCount106 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_140_mediumWeaponsIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations106, ref readerCount106);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id141_pointWeaponsIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.pointWeaponsIDs == null) {
                                o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_141_pointWeaponsIDs_0 = (System.Collections.Generic.List<int>)o.pointWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations107 = 0;
                                int readerCount107 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_141_pointWeaponsIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations107, ref readerCount107);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(Reader.LocalName) == (object)id142_smallWeaponsIDs && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                        if (!ReadNull()) {
                            if (o.smallWeaponsIDs == null) {
                                o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            System.Collections.Generic.List<int> a_142_smallWeaponsIDs_0 = (System.Collections.Generic.List<int>)o.smallWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations108 = 0;
                                int readerCount108 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)id81_int && (object)(Reader.NamespaceURI) == (object)id2_Item) {
                                            a_142_smallWeaponsIDs_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations108, ref readerCount108);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Unexpected children of HullDesignerData are reported with the nine list
                        // names as the expected set.
                        UnknownNode((object)o, @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                    }
                }
                else {
                    UnknownNode((object)o, @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations99, ref readerCount99);
            }
            // Consumes the HullDesignerData end tag once all nine lists have been read.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// The override is empty, so no read callbacks are registered with the base class; every
        /// type is handled by the ReadN methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds every element, type and namespace name used above to the reader's name table and
        /// keeps the returned atom. NameTable.Add returns the instance already stored for a name it
        /// has seen, which is what makes the reference comparisons valid. A new member needs its
        /// name added here; otherwise its field stays null and its elements are always reported as
        /// unknown.
        /// </summary>
        protected override void InitIDs() {
            id38_SciEngines = Reader.NameTable.Add(@"SciEngines");
            id47_SciAntimatterWeapons = Reader.NameTable.Add(@"SciAntimatterWeapons");
            id106_OwnerID = Reader.NameTable.Add(@"OwnerID");
            id101_GovernmentStatData = Reader.NameTable.Add(@"GovernmentStatData");
            id89_DeptToPlayers = Reader.NameTable.Add(@"DeptToPlayers");
            id118_buildCost = Reader.NameTable.Add(@"buildCost");
            id140_mediumWeaponsIDs = Reader.NameTable.Add(@"mediumWeaponsIDs");
            id132_EquipCount = Reader.NameTable.Add(@"EquipCount");
            id3_FleetIdCounter = Reader.NameTable.Add(@"FleetIdCounter");
            id135_engineIDs = Reader.NameTable.Add(@"engineIDs");
            id62_majorArtifactStories = Reader.NameTable.Add(@"majorArtifactStories");
            id125_Shields = Reader.NameTable.Add(@"Shields");
            id87_History = Reader.NameTable.Add(@"History");
            id81_int = Reader.NameTable.Add(@"int");
            id21_hullDesigns = Reader.NameTable.Add(@"hullDesigns");
            id46_SciPlasmaTechs = Reader.NameTable.Add(@"SciPlasmaTechs");
            id84_warRace = Reader.NameTable.Add(@"warRace");
            id110_Vector3 = Reader.NameTable.Add(@"Vector3");
            id127_PlasmaWeapons = Reader.NameTable.Add(@"PlasmaWeapons");
            id64_raceStories = Reader.NameTable.Add(@"raceStories");
            id35_SciPlanetaryDefense = Reader.NameTable.Add(@"SciPlanetaryDefense");
            id24_BuildQueueItemData = Reader.NameTable.Add(@"BuildQueueItemData");
            id69_type = Reader.NameTable.Add(@"type");
            id4_Name = Reader.NameTable.Add(@"Name");
            id136_electronicsIDs = Reader.NameTable.Add(@"electronicsIDs");
            id128_AntimatterWeapons = Reader.NameTable.Add(@"AntimatterWeapons");
            id93_ArrayHolder = Reader.NameTable.Add(@"ArrayHolder");
            id10_PlayerColor = Reader.NameTable.Add(@"PlayerColor");
            id134_hullEquipmentIDs = Reader.NameTable.Add(@"hullEquipmentIDs");
            id5_Active = Reader.NameTable.Add(@"Active");
            id97_GovernmentData = Reader.NameTable.Add(@"GovernmentData");
            id39_SciEngineTechs = Reader.NameTable.Add(@"SciEngineTechs");
            id80_homeFleets = Reader.NameTable.Add(@"homeFleets");
            id77_TurnToAllyImmortal = Reader.NameTable.Add(@"TurnToAllyImmortal");
            id119_engineType = Reader.NameTable.Add(@"engineType");
            id114_hullDesignerData = Reader.NameTable.Add(@"hullDesignerData");
            id72_Locked = Reader.NameTable.Add(@"Locked");
            id18_MineralDistribution = Reader.NameTable.Add(@"MineralDistribution");
            id98_currentGovernment = Reader.NameTable.Add(@"currentGovernment");
            id88_DiplomaticHistory_Data = Reader.NameTable.Add(@"DiplomaticHistory_Data");
            id124_Electronics = Reader.NameTable.Add(@"Electronics");
            id52_SciPlanetaryTechs = Reader.NameTable.Add(@"SciPlanetaryTechs");
            id45_SciPlasmaWeapons = Reader.NameTable.Add(@"SciPlasmaWeapons");
            id27_Knows = Reader.NameTable.Add(@"Knows");
            id48_SciAntimatterTechs = Reader.NameTable.Add(@"SciAntimatterTechs");
            id78_TurnsInPrepair = Reader.NameTable.Add(@"TurnsInPrepair");
            id130_PlanetaryWeapons = Reader.NameTable.Add(@"PlanetaryWeapons");
            id6_ID = Reader.NameTable.Add(@"ID");
            id104_HullDesignIndex = Reader.NameTable.Add(@"HullDesignIndex");
            id9_HomePlanet = Reader.NameTable.Add(@"HomePlanet");
            id105_HullClass = Reader.NameTable.Add(@"HullClass");
            id91_Influence = Reader.NameTable.Add(@"Influence");
            id63_immortalsStories = Reader.NameTable.Add(@"immortalsStories");
            id61_PlayerStory = Reader.NameTable.Add(@"PlayerStory");
            id60_minorArtifactStories = Reader.NameTable.Add(@"minorArtifactStories");
            id11_weaponFocus = Reader.NameTable.Add(@"weaponFocus");
            id131_EquipAreaData = Reader.NameTable.Add(@"EquipAreaData");
            id23_ItemsInTransit = Reader.NameTable.Add(@"ItemsInTransit");
            id138_hullSizeIDs = Reader.NameTable.Add(@"hullSizeIDs");
            id58_MissionMessages = Reader.NameTable.Add(@"MissionMessages");
            id141_pointWeaponsIDs = Reader.NameTable.Add(@"pointWeaponsIDs");
            id32_SciSystems = Reader.NameTable.Add(@"SciSystems");
            id95_Modifiers = Reader.NameTable.Add(@"Modifiers");
            id12_newFleetIndex = Reader.NameTable.Add(@"newFleetIndex");
            id116_ownerID = Reader.NameTable.Add(@"ownerID");
            id137_hullArmorIDs = Reader.NameTable.Add(@"hullArmorIDs");
            id107_DestinationFleet = Reader.NameTable.Add(@"DestinationFleet");
            id22_HullDesignData = Reader.NameTable.Add(@"HullDesignData");
            id56_DiplomaticMessages = Reader.NameTable.Add(@"DiplomaticMessages");
            id129_MissileWeapons = Reader.NameTable.Add(@"MissileWeapons");
            id59_PlayerStoriesContainer = Reader.NameTable.Add(@"PlayerStoriesContainer");
            id86_Diplomaci_Data = Reader.NameTable.Add(@"Diplomaci_Data");
            id37_SciHullTechs = Reader.NameTable.Add(@"SciHullTechs");
            id117_index = Reader.NameTable.Add(@"index");
            id25_Government = Reader.NameTable.Add(@"Government");
            id115_Touched = Reader.NameTable.Add(@"Touched");
            id83_contactedRace = Reader.NameTable.Add(@"contactedRace");
            id26_Diplomacy = Reader.NameTable.Add(@"Diplomacy");
            id50_SciMissileTechs = Reader.NameTable.Add(@"SciMissileTechs");
            id73_KnowledgeBaseData = Reader.NameTable.Add(@"KnowledgeBaseData");
            id142_smallWeaponsIDs = Reader.NameTable.Add(@"smallWeaponsIDs");
            id75_HullLevel = Reader.NameTable.Add(@"HullLevel");
            id13_FoodStock = Reader.NameTable.Add(@"FoodStock");
            id17_FoodDistribution = Reader.NameTable.Add(@"FoodDistribution");
            id108_ConstructionDone = Reader.NameTable.Add(@"ConstructionDone");
            id103_currentValue = Reader.NameTable.Add(@"currentValue");
            id28_boolean = Reader.NameTable.Add(@"boolean");
            id96_float = Reader.NameTable.Add(@"float");
            id92_scienceInformation = Reader.NameTable.Add(@"scienceInformation");
            id74_alertLevel = Reader.NameTable.Add(@"alertLevel");
            id67_storyID = Reader.NameTable.Add(@"storyID");
            id79_MaxTurnsBeforeAttack = Reader.NameTable.Add(@"MaxTurnsBeforeAttack");
            id16_ScienceTurnBonus = Reader.NameTable.Add(@"ScienceTurnBonus");
            id85_turnsSinceWar = Reader.NameTable.Add(@"turnsSinceWar");
            id82_atEnemyFleets = Reader.NameTable.Add(@"atEnemyFleets");
            id122_HullEquipment = Reader.NameTable.Add(@"HullEquipment");
            id51_SciPlanetaryWeapons = Reader.NameTable.Add(@"SciPlanetaryWeapons");
            id102_statType = Reader.NameTable.Add(@"statType");
            id19_CreditDistribution = Reader.NameTable.Add(@"CreditDistribution");
            id42_SciShieldTechs = Reader.NameTable.Add(@"SciShieldTechs");
            id36_SciHullEquip = Reader.NameTable.Add(@"SciHullEquip");
            id133_HullDesignerData = Reader.NameTable.Add(@"HullDesignerData");
            id109_position = Reader.NameTable.Add(@"position");
            id1_PlayerData = Reader.NameTable.Add(@"PlayerData");
            id33_ScienceData = Reader.NameTable.Add(@"ScienceData");
            id123_Engines = Reader.NameTable.Add(@"Engines");
            id55_ContactMessageConatiner = Reader.NameTable.Add(@"ContactMessageConatiner");
            id68_systemID = Reader.NameTable.Add(@"systemID");
            id100_stats = Reader.NameTable.Add(@"stats");
            id65_storyPoints = Reader.NameTable.Add(@"storyPoints");
            id41_SciShields = Reader.NameTable.Add(@"SciShields");
            id54_ContactMessages = Reader.NameTable.Add(@"ContactMessages");
            id120_HasUpkeep = Reader.NameTable.Add(@"HasUpkeep");
            id49_SciMissileWeapons = Reader.NameTable.Add(@"SciMissileWeapons");
            id43_SciEnergyWeapons = Reader.NameTable.Add(@"SciEnergyWeapons");
            id8_Race = Reader.NameTable.Add(@"Race");
            id7_Difficulty = Reader.NameTable.Add(@"Difficulty");
            id57_MinorRaceMessages = Reader.NameTable.Add(@"MinorRaceMessages");
            id30_StrategicState = Reader.NameTable.Add(@"StrategicState");
            id14_MineralStock = Reader.NameTable.Add(@"MineralStock");
            id20_CombatMorale = Reader.NameTable.Add(@"CombatMorale");
            id111_X = Reader.NameTable.Add(@"X");
            id112_Y = Reader.NameTable.Add(@"Y");
            id113_Z = Reader.NameTable.Add(@"Z");
            id40_SciElectronics = Reader.NameTable.Add(@"SciElectronics");
            id29_WarState = Reader.NameTable.Add(@"WarState");
            id76_RsLevel = Reader.NameTable.Add(@"RsLevel");
            id31_KnowledgeBase = Reader.NameTable.Add(@"KnowledgeBase");
            id99_wantedGovernment = Reader.NameTable.Add(@"wantedGovernment");
            id66_playerID = Reader.NameTable.Add(@"playerID");
            id34_SciLeaders = Reader.NameTable.Add(@"SciLeaders");
            // Stores the namespace atom compared in every element and xsi:type test throughout the
            // class.
            id2_Item = Reader.NameTable.Add(@"");
            id71_Progress = Reader.NameTable.Add(@"Progress");
            id44_SciEngergyTechs = Reader.NameTable.Add(@"SciEngergyTechs");
            id126_EnergyWeapons = Reader.NameTable.Add(@"EnergyWeapons");
            id90_HasEmassy = Reader.NameTable.Add(@"HasEmassy");
            id121_RenderOption = Reader.NameTable.Add(@"RenderOption");
            id70_Level = Reader.NameTable.Add(@"Level");
            id15_CreditsStock = Reader.NameTable.Add(@"CreditsStock");
            id53_playerStoriesContainer = Reader.NameTable.Add(@"playerStoriesContainer");
            id94_data = Reader.NameTable.Add(@"data");
            id139_largeWeaponsIDs = Reader.NameTable.Add(@"largeWeaponsIDs");
        }
    }
}
