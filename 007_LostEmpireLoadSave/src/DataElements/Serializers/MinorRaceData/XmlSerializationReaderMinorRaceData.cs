/*
 * Turns an XML MinorRaceData document into a LostEmpire.LoadSave.DataElements.MinorRaceData object
 * graph by recursive descent over an XmlReader. Read23_MinorRaceData checks the root and calls
 * Read22_MinorRaceData, whose member loop calls one private reader per nested type; those descend
 * further into player, science, diplomacy, story, hull-design and build-queue data. All readers
 * share the base class's Reader and the name atoms that InitIDs stores in the id fields, so
 * InitIDs must have run first. Each reader consumes its element from start tag to end tag and
 * leaves Reader on the next sibling for the parent loop. Unknown nodes are skipped, while a
 * mismatched xsi:type, unlisted enum text or malformed number throws.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MinorRaceData {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Derives from XmlSerializationReader, which supplies Reader and every helper used below:
    /// GetXsiType, ReadNull, UnknownNode, EnsureArrayIndex, ShrinkArray, ReadSerializable,
    /// CheckReaderCount and the Create...Exception factories. The only overrides are InitIDs and
    /// InitCallbacks. Every other member is a private reader reached from its parent, so reading
    /// starts at the public Read23_MinorRaceData once the base class holds an XmlReader and InitIDs
    /// has filled the name fields. The private readers carry no state of their own between calls;
    /// all shared state is Reader's position and the id fields.
    /// </summary>
    public class XmlSerializationReaderMinorRaceData : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Each idN_ field holds one element or type name as the string instance stored in
        /// Reader.NameTable. All of them are null until InitIDs runs; afterwards every dispatch
        /// test in the Read methods compares Reader.LocalName, Reader.NamespaceURI or an xsi:type
        /// name against these fields. Several fields serve more than one type, for example
        /// id13_OwnerID is matched in the fleet-management, ship-design and build-queue readers, so
        /// changing one string in InitIDs changes what every reader that uses it will accept. The
        /// numeric prefix only keeps the field names distinct.
        /// </summary>
        private string id61_SciEngines;
        private string id10_ShipDesigns;
        private string id123_GovernmentStatData;
        private string id111_DeptToPlayers;
        private string id138_buildCost;
        private string id100_TurnToAllyImmortal;
        private string id152_EquipCount;
        private string id155_engineIDs;
        private string id159_largeWeaponsIDs;
        private string id69_SciPlasmaTechs;
        private string id145_Shields;
        private string id149_MissileWeapons;
        private string id11_FleetManagement;
        private string id5_int;
        private string id45_hullDesigns;
        private string id18_NextID;
        private string id4_standing;
        private string id106_warRace;
        private string id130_Vector3;
        private string id147_PlasmaWeapons;
        private string id59_SciHullEquip;
        private string id104_atEnemyFleets;
        private string id58_SciPlanetaryDefense;
        private string id48_BuildQueueItemData;
        private string id92_type;
        private string id29_Name;
        private string id156_electronicsIDs;
        private string id148_AntimatterWeapons;
        private string id115_ArrayHolder;
        private string id34_PlayerColor;
        private string id107_turnsSinceWar;
        private string id1_MinorRaceData;
        private string id97_alertLevel;
        private string id154_hullEquipmentIDs;
        private string id30_Active;
        private string id62_SciEngineTechs;
        private string id103_homeFleets;
        private string id22_HullDesignID;
        private string id139_engineType;
        private string id134_hullDesignerData;
        private string id9_partsInReserve;
        private string id95_Locked;
        private string id16_NextToGetShip;
        private string id42_MineralDistribution;
        private string id120_currentGovernment;
        private string id20_MRShipDesignData;
        private string id19_AllDesigns;
        private string id144_Electronics;
        private string id17_MRShipDesignContainerData;
        private string id14_FleetControllers;
        private string id68_SciPlasmaWeapons;
        private string id51_Knows;
        private string id71_SciAntimatterTechs;
        private string id141_RenderOption;
        private string id24_ShipRole;
        private string id150_PlanetaryWeapons;
        private string id26_ID;
        private string id126_HullDesignIndex;
        private string id33_HomePlanet;
        private string id21_HullClass;
        private string id151_EquipAreaData;
        private string id113_Influence;
        private string id86_immortalsStories;
        private string id108_Diplomaci_Data;
        private string id83_minorArtifactStories;
        private string id35_weaponFocus;
        private string id136_ownerID;
        private string id15_NextToBuildID;
        private string id109_History;
        private string id158_hullSizeIDs;
        private string id81_MissionMessages;
        private string id161_pointWeaponsIDs;
        private string id55_SciSystems;
        private string id110_DiplomaticHistory_Data;
        private string id117_Modifiers;
        private string id36_newFleetIndex;
        private string id135_Touched;
        private string id157_hullArmorIDs;
        private string id127_DestinationFleet;
        private string id46_HullDesignData;
        private string id25_RoleRating;
        private string id79_DiplomaticMessages;
        private string id82_PlayerStoriesContainer;
        private string id119_GovernmentData;
        private string id60_SciHullTechs;
        private string id137_index;
        private string id49_Government;
        private string id3_playerData;
        private string id105_contactedRace;
        private string id73_SciMissileTechs;
        private string id75_SciPlanetaryTechs;
        private string id96_KnowledgeBaseData;
        private string id162_smallWeaponsIDs;
        private string id98_HullLevel;
        private string id37_FoodStock;
        private string id41_FoodDistribution;
        private string id128_ConstructionDone;
        private string id125_currentValue;
        private string id7_boolean;
        private string id118_float;
        private string id114_scienceInformation;
        private string id28_FleetIdCounter;
        private string id90_storyID;
        private string id102_MaxTurnsBeforeAttack;
        private string id40_ScienceTurnBonus;
        private string id160_mediumWeaponsIDs;
        private string id87_raceStories;
        private string id23_PrefferedRole;
        private string id142_HullEquipment;
        private string id74_SciPlanetaryWeapons;
        private string id13_OwnerID;
        private string id43_CreditDistribution;
        private string id65_SciShieldTechs;
        private string id84_PlayerStory;
        private string id12_MRFleetManagementData;
        private string id153_HullDesignerData;
        private string id129_position;
        private string id27_PlayerData;
        private string id56_ScienceData;
        private string id143_Engines;
        private string id78_ContactMessageConatiner;
        private string id91_systemID;
        private string id50_Diplomacy;
        private string id122_stats;
        private string id88_storyPoints;
        private string id64_SciShields;
        private string id77_ContactMessages;
        private string id140_HasUpkeep;
        private string id72_SciMissileWeapons;
        private string id66_SciEnergyWeapons;
        private string id32_Race;
        private string id31_Difficulty;
        private string id80_MinorRaceMessages;
        private string id53_StrategicState;
        private string id38_MineralStock;
        private string id44_CombatMorale;
        private string id85_majorArtifactStories;
        private string id132_Y;
        private string id131_X;
        private string id101_TurnsInPrepair;
        private string id63_SciElectronics;
        private string id52_WarState;
        private string id47_ItemsInTransit;
        private string id54_KnowledgeBase;
        private string id121_wantedGovernment;
        private string id133_Z;
        private string id89_playerID;
        private string id57_SciLeaders;
        private string id2_Item;
        private string id124_statType;
        private string id94_Progress;
        private string id67_SciEngergyTechs;
        private string id8_lastDemandAtTurn;
        private string id6_tradeTreaties;
        private string id112_HasEmassy;
        private string id99_RsLevel;
        private string id93_Level;
        private string id146_EnergyWeapons;
        private string id39_CreditsStock;
        private string id76_playerStoriesContainer;
        private string id116_data;
        private string id70_SciAntimatterWeapons;
        
        /// <summary>
        /// Public entry point: reads one MinorRaceData root and returns it as object, or null. The
        /// result is null when the root carries xsi:nil="true", or when no element is found after
        /// skipping leading non-content, for example an input that ends before any element. A root
        /// element with any other name or namespace throws instead of returning null, so a caller
        /// sees null for an absent or nil record and an exception for a document of the wrong
        /// shape. Nothing after the root is read.
        /// </summary>
        public object Read23_MinorRaceData() {
            object o = null;
            // MoveToContent steps over the XML declaration, whitespace, comments and processing
            // instructions and stops on the first content node, so the NodeType test below sees
            // the root element itself rather than a leading declaration. On an exhausted reader it
            // leaves NodeType at None, which takes the else branch and produces a null result
            // instead of an exception.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Both the local name and the namespace must match the atoms stored by InitIDs. A
                // root named PlayerData, or a MinorRaceData element in another namespace, fails
                // this test and throws below, so exactly one root shape is accepted; there is no
                // fallback to reading a differently named root as MinorRaceData.
                if (((Reader.LocalName == id1_MinorRaceData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // The root is read with isNullable and checkType both true: xsi:nil="true" on
                    // the root makes the result null, and an xsi:type naming anything other than
                    // MinorRaceData throws. Nested members further down are read with isNullable
                    // false, so apart from the root only the items inside collections can come
                    // back null through xsi:nil.
                    o = Read22_MinorRaceData(true, true);
                }
                else {
                    // CreateUnknownNodeException builds an exception describing the element at the
                    // current reader position. Throwing here ends the read before any object is
                    // constructed, so a caller never receives a partially filled MinorRaceData for
                    // a document whose root has the wrong name.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Reached only when the first content node is not an element, such as stray text
                // or the end of the input. UnknownNode reports it with the expected name for
                // diagnostics, o stays null, and the method returns null rather than throwing in
                // this case.
                UnknownNode(null, @":MinorRaceData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads one MinorRaceData element into a new object: checks xsi:type and, when asked,
        /// xsi:nil, passes extra attributes to UnknownNode, then loops over child elements and
        /// routes each one by name to its member. Scalar and object members are taken from their
        /// first occurrence only, while the three array members are rebuilt on every occurrence, so
        /// the last standing, tradeTreaties or lastDemandAtTurn element in the input is the one
        /// kept. On return Reader sits just after this element's closing tag.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MinorRaceData Read22_MinorRaceData(bool isNullable, bool checkType) {
            // GetXsiType reads the current element's xsi:type attribute as a qualified name and
            // yields null when the attribute is absent. Every call site in this class passes
            // checkType true, so the lookup always happens; a null result is treated as acceptable
            // by the check below, meaning most documents, which carry no xsi:type at all, pass it.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull returns true only when the element carries xsi:nil="true", and in that case
            // it also consumes the element, so after the early null return further down Reader is
            // already past it. With isNullable false the attribute is never examined and isNull
            // stays false.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            // The type check passes when no xsi:type was given or when it names exactly
            // MinorRaceData in the namespace held by id2_Item. Any other name, including a
            // subtype, reaches CreateUnknownTypeException, because there is no branch here for
            // other types. Example: xsi:type="PlayerData" on the root throws before any member is
            // read.
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id1_MinorRaceData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            // The null return comes after the type check, so an element marked nil but carrying a
            // foreign xsi:type still throws rather than yielding null.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.MinorRaceData o;
            // Members whose elements are missing from the XML keep whatever the parameterless
            // constructor assigns. Nothing in this method resets or validates members after the
            // loop, so defaults for absent data are defined entirely by the data class, and a
            // document holding only playerData still produces a usable object with constructor
            // values elsewhere.
            o = new LostEmpire.LoadSave.DataElements.MinorRaceData();
            // paramsRead has one slot per member in declaration order; slots 0, 4, 5 and 6
            // (playerData, partsInReserve, ShipDesigns, FleetManagement) are set after their first
            // read. A second playerData element then fails its guard, falls through to UnknownNode
            // and is skipped, so the first occurrence is kept. The three array members are matched
            // by name alone and have no guard.
            bool[] paramsRead = new bool[7];
            // MinorRaceData maps no members to attributes, so every attribute that is not a
            // namespace declaration is handed to UnknownNode, which raises the serializer's
            // unknown-attribute handling but leaves the object unchanged. MoveToNextAttribute
            // advances on its own, so this loop ends after the last attribute.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            // MoveToElement returns Reader from its last attribute to the owning element.
            // IsEmptyElement and ReadStartElement below are only meaningful on the element node,
            // so leaving the reader on an attribute would make them misjudge any element that had
            // attributes.
            Reader.MoveToElement();
            // A self-closing <MinorRaceData/> has no children and no separate end tag. Skip moves
            // past it and the object is returned with constructor defaults; going on to
            // ReadStartElement instead would leave the member loop reading the parent's following
            // siblings as if they were members.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // ReadStartElement consumes the start tag and moves to the first child node. From here
            // until the matching end tag, every node belongs to this method's loop, which must
            // consume each one in some branch to keep the reader advancing.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations2 and readerCount2 record the reader's progress for CheckReaderCount.
            // When the runtime's advance checking is enabled, that helper throws if the loop keeps
            // iterating while ReaderCount stays unchanged, turning a branch that fails to consume
            // its node into an exception instead of an endless loop.
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            // The loop ends at this element's end tag. The None test also stops it when the reader
            // runs out of nodes, so a document that ends inside MinorRaceData cannot keep the loop
            // spinning.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Every branch compares both the local name and the namespace. LocalName and
                    // the id fields come from the same NameTable, so equal names are the same
                    // string instance and the comparison succeeds on its reference check in the
                    // usual case; the order of the branches has no effect on which element
                    // matches.
                    if (((!paramsRead[0] && (Reader.LocalName == id3_playerData)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Read18_PlayerData is called with isNullable false, so xsi:nil on
                        // playerData is not treated as null; the element is read into a new
                        // PlayerData like any other, and the member is filled on the first
                        // playerData only.
                        o.playerData = Read18_PlayerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((Reader.LocalName == id4_standing) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // ReadNull handles xsi:nil on the array element itself. A nil standing is
                        // consumed and the assignment below is skipped, so o.standing keeps its
                        // constructor value, whereas an empty <standing/> assigns a zero-length
                        // array. The two forms therefore give different results and should not be
                        // treated as equivalent by callers.
                        if (!ReadNull()) {
                            // a_0 is a growable buffer and ca_0 the count of filled slots. The
                            // buffer is only allocated when the first int arrives, so a standing
                            // element with no int children never allocates a buffer; ShrinkArray
                            // then supplies the zero-length array.
                            int[] a_0 = null;
                            int ca_0 = 0;
                            // A self-closing standing element has no items. Skip steps past it,
                            // a_0 stays null and ca_0 stays 0, and ShrinkArray below turns that
                            // into an empty int array.
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // EnsureArrayIndex allocates a 32-slot array on first
                                            // use and doubles it whenever ca_0 reaches its length,
                                            // copying the items so far. Reading 40 ints: slots 0
                                            // to 31 fill the first buffer, index 32 triggers
                                            // growth to 64 slots, and the last 24 slots stay
                                            // unused until ShrinkArray trims them.
                                            a_0 = ((int[])(EnsureArrayIndex(a_0, ca_0, typeof(int))));
                                            // ReadElementString returns the element's text and
                                            // moves past its end tag. XmlConvert.ToInt32 applies
                                            // XML Schema rules: surrounding whitespace is allowed,
                                            // but "12.5" throws FormatException and "3000000000"
                                            // throws OverflowException, and either exception
                                            // aborts the whole MinorRaceData read.
                                            a_0[ca_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            // A child element with another name, such as <long>,
                                            // is reported and skipped. ca_0 does not advance, so
                                            // the skipped node leaves no gap or default value in
                                            // the array; indexes count accepted int items only.
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        // Text or CDATA directly inside standing is not an item;
                                        // UnknownNode reports it and moves past it so the loop can
                                        // continue with the next child.
                                        UnknownNode(null, @":int");
                                    }
                                    // MoveToContent after each item skips whitespace and comments
                                    // between <int> elements, so the loop condition sees either
                                    // another element or the closing tag; pretty-printed and
                                    // compact XML therefore read the same.
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                // ReadEndElement consumes </standing>; the outer member loop then
                                // resumes at the next member of MinorRaceData.
                                ReadEndElement();
                            }
                            // ShrinkArray copies the filled prefix into an array of exactly ca_0
                            // items, or returns the buffer unchanged when it is already exactly
                            // full. With isNullable false a null buffer becomes a zero-length
                            // array, never null. Example: five ints leave a 32-slot buffer, so a
                            // 5-element copy is assigned to o.standing.
                            o.standing = ((int[])(ShrinkArray(a_0, ca_0, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id6_tradeTreaties) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            bool[] a_1 = null;
                            int ca_1 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id7_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_1 = ((bool[])(EnsureArrayIndex(a_1, ca_1, typeof(bool))));
                                            // XmlConvert.ToBoolean accepts only "true", "false",
                                            // "1" and "0" after trimming whitespace, and the words
                                            // are case-sensitive: "1" reads as true, while "True"
                                            // or "yes" throws FormatException and aborts the read.
                                            a_1[ca_1++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                            }
                            o.tradeTreaties = ((bool[])(ShrinkArray(a_1, ca_1, typeof(bool), false)));
                        }
                    }
                    else if (((Reader.LocalName == id8_lastDemandAtTurn) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_2 = null;
                            int ca_2 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_2 = ((int[])(EnsureArrayIndex(a_2, ca_2, typeof(int))));
                                            a_2[ca_2++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                            }
                            o.lastDemandAtTurn = ((int[])(ShrinkArray(a_2, ca_2, typeof(int), false)));
                        }
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id9_partsInReserve)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.partsInReserve = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id10_ShipDesigns)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Read20_MRShipDesignContainerData is called with isNullable false, so
                        // xsi:nil on ShipDesigns is not checked and the container is built like
                        // any other element; a second ShipDesigns element is rejected by its guard
                        // and skipped.
                        o.ShipDesigns = Read20_MRShipDesignContainerData(false, true);
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && (Reader.LocalName == id11_FleetManagement)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // FleetManagement is read by Read21_MRFleetManagementData. Element order
                        // in the input does not matter, because each iteration tests every member
                        // name, so FleetManagement appearing before playerData reads exactly the
                        // same.
                        o.FleetManagement = Read21_MRFleetManagementData(false, true);
                        paramsRead[6] = true;
                    }
                    else {
                        // UnknownNode receives o and the list of expected names so the
                        // unknown-element notification can state what was allowed; the element is
                        // then skipped and the loop continues. An element whose name matches a
                        // member whose guard is already set also lands here, which is how
                        // duplicates are dropped.
                        UnknownNode((object)o, @":playerData, :standing, :tradeTreaties, :lastDemandAtTurn, :partsInReserve, :ShipDesigns, :FleetManagement");
                    }
                }
                else {
                    // Non-element content between members, such as text, also goes to UnknownNode
                    // and is skipped; whitespace never reaches this branch because MoveToContent
                    // has already passed over it.
                    UnknownNode((object)o, @":playerData, :standing, :tradeTreaties, :lastDemandAtTurn, :partsInReserve, :ShipDesigns, :FleetManagement");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // ReadEndElement consumes </MinorRaceData>, leaving Reader after this record.
            // Read23_MinorRaceData does no further reading, so any content after the root is left
            // for the caller.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads MRFleetManagementData: three int members and one dictionary of fleet controllers,
        /// each taken from its first occurrence. The dictionary is filled by its own
        /// IXmlSerializable implementation through ReadSerializable rather than by a loop here, so
        /// the layout inside FleetControllers is defined by SerializableDictionary's ReadXml, not
        /// by this method.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRFleetManagementData Read21_MRFleetManagementData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id12_MRFleetManagementData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.MRFleetManagementData o;
            o = new LostEmpire.LoadSave.DataElements.MRFleetManagementData();
            // Four slots cover OwnerID, FleetControllers, NextToBuildID and NextToGetShip in
            // member order; each member is accepted once and a repeated element is skipped through
            // UnknownNode.
            bool[] paramsRead = new bool[4];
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
            int whileIterations11 = 0;
            int readerCount11 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id13_OwnerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // OwnerID uses the same name atom as the OwnerID of MRShipDesignData and
                        // BuildQueueItemData; only the enclosing reader decides which object
                        // receives the value.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id14_FleetControllers)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // ReadSerializable hands Reader to the new dictionary's ReadXml, which has
                        // to consume the whole FleetControllers element and leave Reader after it,
                        // otherwise this loop would resume in the middle of that element. A fresh
                        // dictionary is created on each read and assigned, replacing whatever the
                        // MRFleetManagementData constructor put in FleetControllers.
                        o.FleetControllers = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MRFleetControllerData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MRFleetControllerData>())));
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id15_NextToBuildID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // NextToBuildID and NextToGetShip are plain ints; an empty
                        // <NextToBuildID/> gives an empty string to ToInt32, which throws
                        // FormatException rather than leaving the member at 0.
                        o.NextToBuildID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id16_NextToGetShip)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.NextToGetShip = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode((object)o, @":OwnerID, :FleetControllers, :NextToBuildID, :NextToGetShip");
                    }
                }
                else {
                    UnknownNode((object)o, @":OwnerID, :FleetControllers, :NextToBuildID, :NextToGetShip");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            // ReadEndElement consumes the closing FleetManagement tag so Read22_MinorRaceData
            // continues with its next member.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads MRShipDesignContainerData: a guarded NextID and an unguarded AllDesigns array of
        /// MRShipDesignData items. Items are read with isNullable true, so an item written as
        /// &lt;MRShipDesignData xsi:nil="true"/&gt; becomes a null entry at its position rather
        /// than being dropped, and the array length counts it.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRShipDesignContainerData Read20_MRShipDesignContainerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id17_MRShipDesignContainerData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.MRShipDesignContainerData o;
            o = new LostEmpire.LoadSave.DataElements.MRShipDesignContainerData();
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
            int whileIterations13 = 0;
            int readerCount13 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id18_NextID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.NextID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((Reader.LocalName == id19_AllDesigns) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.MRShipDesignData[] a_0 = null;
                            int ca_0 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations16 = 0;
                                int readerCount16 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id20_MRShipDesignData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // The item buffer grows the same way as the int
                                            // arrays, 32 slots and then doubling, but holds
                                            // references, so unfilled slots are null until
                                            // ShrinkArray copies only the filled prefix.
                                            a_0 = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(EnsureArrayIndex(a_0, ca_0, typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData))));
                                            // Read19_MRShipDesignData consumes one item element
                                            // including its end tag. Example: three items with the
                                            // middle one marked xsi:nil produce an AllDesigns
                                            // array of length 3 whose index 1 is null.
                                            a_0[ca_0++] = Read19_MRShipDesignData(true, true);
                                        }
                                        else {
                                            // Children named anything but MRShipDesignData are
                                            // skipped without taking a slot, so indexes in
                                            // AllDesigns count accepted items only.
                                            UnknownNode(null, @":MRShipDesignData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":MRShipDesignData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations16, ref readerCount16);
                                }
                                ReadEndElement();
                            }
                            // With no items read, ShrinkArray returns a zero-length
                            // MRShipDesignData array, never null, because isNullable is passed as
                            // false; a nil AllDesigns element skips this assignment altogether.
                            o.AllDesigns = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(ShrinkArray(a_0, ca_0, typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData), false)));
                        }
                    }
                    else {
                        UnknownNode((object)o, @":NextID, :AllDesigns");
                    }
                }
                else {
                    UnknownNode((object)o, @":NextID, :AllDesigns");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations13, ref readerCount13);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one MRShipDesignData: seven scalar members, six ints and the float RoleRating,
        /// each accepted once. There are no nested objects, so every child must be a simple text
        /// element; a child that itself contains markup makes ReadElementString throw instead of
        /// being skipped.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRShipDesignData Read19_MRShipDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id20_MRShipDesignData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.MRShipDesignData o;
            o = new LostEmpire.LoadSave.DataElements.MRShipDesignData();
            bool[] paramsRead = new bool[7];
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
            int whileIterations18 = 0;
            int readerCount18 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id13_OwnerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id21_HullClass)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id22_HullDesignID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullDesignID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id23_PrefferedRole)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.PrefferedRole = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id24_ShipRole)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ShipRole = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id25_RoleRating)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // RoleRating is parsed by XmlConvert.ToSingle with invariant rules and the
                        // XML Schema special values: "1.5E2" gives 150, "INF" gives positive
                        // infinity and "NaN" gives NaN, while the comma form "1,5" throws
                        // FormatException.
                        o.RoleRating = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && (Reader.LocalName == id26_ID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        UnknownNode((object)o, @":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                    }
                }
                else {
                    UnknownNode((object)o, @":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations18, ref readerCount18);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads PlayerData, the largest record: counters, stocks and distribution ratios, two
        /// lists, several nested objects, a bool array and twenty ScienceData arrays. Lists are
        /// appended to in place while arrays are replaced, so repeated hullDesigns or
        /// ItemsInTransit sections accumulate, but a repeated Sci array keeps only the last. Scalar
        /// and nested-object members are each taken once through the 48-slot paramsRead.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlayerData Read18_PlayerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id27_PlayerData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlayerData o;
            o = new LostEmpire.LoadSave.DataElements.PlayerData();
            // hullDesigns is made non-null before reading, and a_3 aliases the object's own list,
            // so items added through a_3 land directly in o.hullDesigns. If the constructor
            // already fills this list, read designs are appended after its entries; if no
            // hullDesigns element appears, the member is still an empty list rather than null.
            if ((o.hullDesigns == null)) {
                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a_3 = o.hullDesigns;
            // ItemsInTransit is prepared the same way and aliased by a_20, so build-queue items
            // read later are appended to the object's own list, and a PlayerData without that
            // section still has an empty, non-null list.
            if ((o.ItemsInTransit == null)) {
                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_20 = o.ItemsInTransit;
            // paramsRead is sized for all 48 members in declaration order; only the guarded scalar
            // and object members ever set their slot, for example slot 20 for Government and slot
            // 47 for ContactMessages.
            bool[] paramsRead = new bool[48];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // Even for an empty <playerData/>, hullDesigns and ItemsInTransit are already
            // non-null, because they were prepared before this early return.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations20 = 0;
            int readerCount20 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id28_FleetIdCounter)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.FleetIdCounter = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id29_Name)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Name is taken as raw text with no conversion: an empty <Name/> gives an
                        // empty string, and whitespace inside the element is kept as written.
                        o.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id30_Active)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Active here is an int, while Read13_ScienceData reads an element with
                        // the same name as a bool; the shared atom causes no clash because each
                        // reader converts by its own member type. "1" parses in both places, but
                        // "true" throws here.
                        o.Active = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id26_ID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id31_Difficulty)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Difficulty = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id32_Race)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && (Reader.LocalName == id33_HomePlanet)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HomePlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((!paramsRead[7] && (Reader.LocalName == id34_PlayerColor)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.PlayerColor = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((!paramsRead[8] && (Reader.LocalName == id35_weaponFocus)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.weaponFocus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((!paramsRead[9] && (Reader.LocalName == id36_newFleetIndex)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.newFleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((!paramsRead[10] && (Reader.LocalName == id37_FoodStock)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.FoodStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (((!paramsRead[11] && (Reader.LocalName == id38_MineralStock)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.MineralStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (((!paramsRead[12] && (Reader.LocalName == id39_CreditsStock)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.CreditsStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (((!paramsRead[13] && (Reader.LocalName == id40_ScienceTurnBonus)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ScienceTurnBonus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (((!paramsRead[14] && (Reader.LocalName == id41_FoodDistribution)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // FoodDistribution, MineralDistribution, CreditDistribution and
                        // CombatMorale are floats parsed with invariant rules by
                        // XmlConvert.ToSingle, so "0.25" reads the same on every machine locale,
                        // while "0,25" throws FormatException.
                        o.FoodDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (((!paramsRead[15] && (Reader.LocalName == id42_MineralDistribution)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.MineralDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (((!paramsRead[16] && (Reader.LocalName == id43_CreditDistribution)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.CreditDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (((!paramsRead[17] && (Reader.LocalName == id44_CombatMorale)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.CombatMorale = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if (((Reader.LocalName == id45_hullDesigns) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_3 == null)) {
                                a_3 = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations38 = 0;
                                int readerCount38 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id46_HullDesignData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Read4_HullDesignData is called with isNullable true,
                                            // so a nil HullDesignData item is added as a null
                                            // entry and still counts toward the list's length.
                                            if ((a_3 == null)) Reader.Skip(); else a_3.Add(Read4_HullDesignData(true, true));
                                        }
                                        else {
                                            UnknownNode(null, @":HullDesignData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":HullDesignData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations38, ref readerCount38);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id47_ItemsInTransit) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_20 == null)) {
                                a_20 = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations41 = 0;
                                int readerCount41 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id48_BuildQueueItemData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Each transit item comes from
                                            // Read6_BuildQueueItemData with isNullable true; a nil
                                            // item adds a null entry to ItemsInTransit.
                                            if ((a_20 == null)) Reader.Skip(); else a_20.Add(Read6_BuildQueueItemData(true, true));
                                        }
                                        else {
                                            UnknownNode(null, @":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":BuildQueueItemData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations41, ref readerCount41);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((!paramsRead[20] && (Reader.LocalName == id49_Government)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Government is read once by Read8_GovernmentData; a second Government
                        // element inside the same playerData is skipped, not merged into the
                        // first.
                        o.Government = Read8_GovernmentData(false, true);
                        paramsRead[20] = true;
                    }
                    else if (((!paramsRead[21] && (Reader.LocalName == id50_Diplomacy)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The Diplomacy element is read as Diplomaci_Data; any xsi:type on it is
                        // compared against that type name, not against the element name Diplomacy.
                        o.Diplomacy = Read11_Diplomaci_Data(false, true);
                        paramsRead[21] = true;
                    }
                    else if (((Reader.LocalName == id51_Knows) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            bool[] a_24 = null;
                            int ca_24 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations44 = 0;
                                int readerCount44 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id7_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_24 = ((bool[])(EnsureArrayIndex(a_24, ca_24, typeof(bool))));
                                            a_24[ca_24++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations44, ref readerCount44);
                                }
                                ReadEndElement();
                            }
                            o.Knows = ((bool[])(ShrinkArray(a_24, ca_24, typeof(bool), false)));
                        }
                    }
                    else if (((!paramsRead[23] && (Reader.LocalName == id52_WarState)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // WarState and StrategicState are stored as raw strings; no enum
                        // conversion happens here, so any text is accepted and an empty element
                        // gives an empty string.
                        o.WarState = Reader.ReadElementString();
                        paramsRead[23] = true;
                    }
                    else if (((!paramsRead[24] && (Reader.LocalName == id53_StrategicState)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.StrategicState = Reader.ReadElementString();
                        paramsRead[24] = true;
                    }
                    else if (((!paramsRead[25] && (Reader.LocalName == id54_KnowledgeBase)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // KnowledgeBase is read by Read12_KnowledgeBaseData; like the other nested
                        // objects it is not checked for xsi:nil here and is taken from its first
                        // occurrence only.
                        o.KnowledgeBase = Read12_KnowledgeBaseData(false, true);
                        paramsRead[25] = true;
                    }
                    else if (((Reader.LocalName == id55_SciSystems) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_26 = null;
                            int ca_26 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations46 = 0;
                                int readerCount46 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // a_26 and each following Sci array use their own
                                            // buffer and counter, so the twenty arrays never share
                                            // storage; each grows from 32 slots and is trimmed
                                            // separately.
                                            a_26 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_26, ca_26, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Read13_ScienceData is called with isNullable true;
                                            // an item marked xsi:nil stores null at its index in
                                            // SciSystems.
                                            a_26[ca_26++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations46, ref readerCount46);
                                }
                                ReadEndElement();
                            }
                            // The assignment replaces o.SciSystems outright, so a second
                            // SciSystems element discards the first one's items.
                            o.SciSystems = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_26, ca_26, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id57_SciLeaders) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciLeaders is parsed exactly like SciSystems; an empty <SciLeaders/>
                        // yields a zero-length array, never null, while a nil one leaves the
                        // member as constructed.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_27 = null;
                            int ca_27 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations48 = 0;
                                int readerCount48 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_27 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_27, ca_27, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_27[ca_27++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations48, ref readerCount48);
                                }
                                ReadEndElement();
                            }
                            o.SciLeaders = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_27, ca_27, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id58_SciPlanetaryDefense) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_28 = null;
                            int ca_28 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations50 = 0;
                                int readerCount50 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // In SciPlanetaryDefense, a child element other than
                                        // ScienceData, such as a misplaced <Level>, is skipped at
                                        // this level and applied to no item, since Level is
                                        // recognised only inside Read13_ScienceData.
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_28 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_28, ca_28, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_28[ca_28++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations50, ref readerCount50);
                                }
                                ReadEndElement();
                            }
                            o.SciPlanetaryDefense = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_28, ca_28, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id59_SciHullEquip) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // A SciHullEquip marked xsi:nil is consumed by ReadNull and the assignment
                        // is skipped, leaving whatever SciHullEquip the PlayerData constructor
                        // set.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_29 = null;
                            int ca_29 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations52 = 0;
                                int readerCount52 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_29 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_29, ca_29, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_29[ca_29++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations52, ref readerCount52);
                                }
                                ReadEndElement();
                            }
                            o.SciHullEquip = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_29, ca_29, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id60_SciHullTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_30 = null;
                            int ca_30 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations54 = 0;
                                int readerCount54 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Worked example for SciHullTechs: 33 items fill the
                                            // first 32-slot buffer, index 32 forces a copy into a
                                            // 64-slot buffer, and ShrinkArray then copies the 33
                                            // filled entries into the final array.
                                            a_30 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_30, ca_30, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_30[ca_30++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations54, ref readerCount54);
                                }
                                ReadEndElement();
                            }
                            o.SciHullTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_30, ca_30, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id61_SciEngines) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // No index element is read per item, so each SciEngines entry's position
                        // comes only from the order of accepted ScienceData children in the
                        // document.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_31 = null;
                            int ca_31 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations56 = 0;
                                int readerCount56 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_31 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_31, ca_31, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_31[ca_31++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations56, ref readerCount56);
                                }
                                ReadEndElement();
                            }
                            o.SciEngines = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_31, ca_31, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id62_SciEngineTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_32 = null;
                            int ca_32 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                // Whitespace and comments between SciEngineTechs items are passed
                                // over by MoveToContent after each item, so indentation has no
                                // effect on the result.
                                Reader.MoveToContent();
                                int whileIterations58 = 0;
                                int readerCount58 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_32 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_32, ca_32, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_32[ca_32++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations58, ref readerCount58);
                                }
                                ReadEndElement();
                            }
                            o.SciEngineTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_32, ca_32, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id63_SciElectronics) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_33 = null;
                            int ca_33 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations60 = 0;
                                int readerCount60 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_33 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_33, ca_33, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_33[ca_33++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        // Text placed directly inside SciElectronics, outside any
                                        // ScienceData item, is reported by UnknownNode and
                                        // skipped; it neither fails the read nor creates an item.
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations60, ref readerCount60);
                                }
                                ReadEndElement();
                            }
                            o.SciElectronics = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_33, ca_33, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id64_SciShields) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciShields and SciShieldTechs are separate members with separate
                        // buffers; nothing here links their lengths, so the XML may hold different
                        // numbers of items in each.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_34 = null;
                            int ca_34 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations62 = 0;
                                int readerCount62 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_34 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_34, ca_34, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_34[ca_34++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations62, ref readerCount62);
                                }
                                ReadEndElement();
                            }
                            o.SciShields = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_34, ca_34, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id65_SciShieldTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_35 = null;
                            int ca_35 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations64 = 0;
                                int readerCount64 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_35 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_35, ca_35, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_35[ca_35++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations64, ref readerCount64);
                                }
                                // ReadEndElement for SciShieldTechs expects the reader on the
                                // closing tag; malformed nesting inside the section makes it throw
                                // an XmlException.
                                ReadEndElement();
                            }
                            o.SciShieldTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_35, ca_35, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id66_SciEnergyWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_36 = null;
                            int ca_36 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                // Each nested loop keeps its own progress counters, such as
                                // whileIterations66 here, so a stalled item loop inside
                                // SciEnergyWeapons is detected by CheckReaderCount independently
                                // of the PlayerData loop.
                                int whileIterations66 = 0;
                                int readerCount66 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_36 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_36, ca_36, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_36[ca_36++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations66, ref readerCount66);
                                }
                                ReadEndElement();
                            }
                            o.SciEnergyWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_36, ca_36, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id67_SciEngergyTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_37 = null;
                            int ca_37 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations68 = 0;
                                int readerCount68 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_37 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_37, ca_37, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // An xsi:type on a ScienceData item in SciEngergyTechs
                                            // must be absent or name ScienceData;
                                            // Read13_ScienceData throws otherwise, ending the
                                            // whole read.
                                            a_37[ca_37++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations68, ref readerCount68);
                                }
                                ReadEndElement();
                            }
                            o.SciEngergyTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_37, ca_37, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id68_SciPlasmaWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_38 = null;
                            int ca_38 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations70 = 0;
                                int readerCount70 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_38 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_38, ca_38, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Item order is preserved and duplicate ScienceData
                                            // items are kept as separate entries; nothing here
                                            // removes repeats or sorts by Level.
                                            a_38[ca_38++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations70, ref readerCount70);
                                }
                                ReadEndElement();
                            }
                            o.SciPlasmaWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_38, ca_38, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id69_SciPlasmaTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_39 = null;
                            int ca_39 = 0;
                            if ((Reader.IsEmptyElement)) {
                                // A self-closing <SciPlasmaTechs/> takes this branch and
                                // ReadEndElement is not called for it; ReadStartElement at this
                                // point would make the loop read the following PlayerData members
                                // as items.
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations72 = 0;
                                int readerCount72 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_39 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_39, ca_39, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_39[ca_39++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations72, ref readerCount72);
                                }
                                ReadEndElement();
                            }
                            o.SciPlasmaTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_39, ca_39, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id70_SciAntimatterWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_40 = null;
                            int ca_40 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations74 = 0;
                                int readerCount74 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_40 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_40, ca_40, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // If a ScienceData item in SciAntimatterWeapons has a
                                            // malformed Level, the FormatException from
                                            // Read13_ScienceData propagates through here and
                                            // aborts the entire MinorRaceData read; no partial
                                            // PlayerData is returned to the caller.
                                            a_40[ca_40++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations74, ref readerCount74);
                                }
                                ReadEndElement();
                            }
                            o.SciAntimatterWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_40, ca_40, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id71_SciAntimatterTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_41 = null;
                            int ca_41 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations76 = 0;
                                int readerCount76 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_41 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_41, ca_41, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_41[ca_41++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations76, ref readerCount76);
                                }
                                ReadEndElement();
                            }
                            o.SciAntimatterTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_41, ca_41, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id72_SciMissileWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_42 = null;
                            int ca_42 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations78 = 0;
                                int readerCount78 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // The namespace must match as well: a ScienceData child of
                                        // SciMissileWeapons in a different namespace fails this
                                        // test and is skipped like any unknown element.
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_42 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_42, ca_42, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_42[ca_42++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations78, ref readerCount78);
                                }
                                ReadEndElement();
                            }
                            o.SciMissileWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_42, ca_42, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id73_SciMissileTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_43 = null;
                            int ca_43 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations80 = 0;
                                int readerCount80 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_43 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_43, ca_43, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_43[ca_43++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations80, ref readerCount80);
                                }
                                ReadEndElement();
                            }
                            o.SciMissileTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_43, ca_43, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id74_SciPlanetaryWeapons) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_44 = null;
                            int ca_44 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations82 = 0;
                                int readerCount82 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_44 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_44, ca_44, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_44[ca_44++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations82, ref readerCount82);
                                }
                                ReadEndElement();
                            }
                            o.SciPlanetaryWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_44, ca_44, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((Reader.LocalName == id75_SciPlanetaryTechs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // SciPlanetaryTechs is the last of the twenty Sci arrays; after it only
                        // playerStoriesContainer and ContactMessages remain, both guarded single
                        // objects.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_45 = null;
                            int ca_45 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations84 = 0;
                                int readerCount84 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id56_ScienceData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_45 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_45, ca_45, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_45[ca_45++] = Read13_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations84, ref readerCount84);
                                }
                                ReadEndElement();
                            }
                            o.SciPlanetaryTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_45, ca_45, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((!paramsRead[46] && (Reader.LocalName == id76_playerStoriesContainer)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // playerStoriesContainer is read by Read16_PlayerStoriesContainer into a
                        // LostEmpire.GameLogic.Stories type, the one PlayerData member whose type
                        // lies outside LostEmpire.LoadSave.DataElements and outside the
                        // primitives.
                        o.playerStoriesContainer = Read16_PlayerStoriesContainer(false, true);
                        paramsRead[46] = true;
                    }
                    else if (((!paramsRead[47] && (Reader.LocalName == id77_ContactMessages)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The element is named ContactMessages, but any xsi:type on it must name
                        // ContactMessageConatiner, the type name checked inside
                        // Read17_ContactMessageConatiner.
                        o.ContactMessages = Read17_ContactMessageConatiner(false, true);
                        paramsRead[47] = true;
                    }
                    else {
                        // The expected-name list covers all 48 members and is passed only for
                        // diagnostics; matching relies on the branches above, so a new member
                        // needs both a branch and an entry here for reports to stay accurate.
                        UnknownNode((object)o, @":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                    }
                }
                else {
                    UnknownNode((object)o, @":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations20, ref readerCount20);
            }
            // ReadEndElement consumes the closing playerData tag, returning control to
            // Read22_MinorRaceData at its next member.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ContactMessageConatiner: three int-keyed dictionaries, for diplomatic, minor-race
        /// and mission messages, each filled through ReadSerializable from its first occurrence.
        /// The element layout inside each dictionary is decided by SerializableDictionary's
        /// ReadXml, so this method only routes each section to a new dictionary.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ContactMessageConatiner Read17_ContactMessageConatiner(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id78_ContactMessageConatiner) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ContactMessageConatiner o;
            o = new LostEmpire.LoadSave.DataElements.ContactMessageConatiner();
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
            int whileIterations89 = 0;
            int readerCount89 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id79_DiplomaticMessages)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // A new dictionary is constructed per read and replaces the constructor's
                        // one; ReadXml on it consumes the DiplomaticMessages element, after which
                        // slot 0 blocks any repeat.
                        o.DiplomaticMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.DipmlomaticMessageData>())));
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id80_MinorRaceMessages)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // MinorRaceMessages follows the same route with MinorRaceMessageData
                        // values; a second MinorRaceMessages element is skipped, so messages are
                        // never merged across sections.
                        o.MinorRaceMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MinorRaceMessageData>())));
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id81_MissionMessages)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.MissionMessages = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MissionMessageData>())));
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode((object)o, @":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                    }
                }
                else {
                    UnknownNode((object)o, @":DiplomaticMessages, :MinorRaceMessages, :MissionMessages");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations89, ref readerCount89);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads PlayerStoriesContainer: four PlayerStory lists plus storyPoints and playerID. The
        /// lists are made non-null and aliased before reading, so stories are appended to the
        /// object's own lists and repeated sections of one kind accumulate. Stories are read
        /// without xsi:nil handling, so each listed PlayerStory element becomes a real object.
        /// </summary>
        private LostEmpire.GameLogic.Stories.PlayerStoriesContainer Read16_PlayerStoriesContainer(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id82_PlayerStoriesContainer) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.GameLogic.Stories.PlayerStoriesContainer o;
            o = new LostEmpire.GameLogic.Stories.PlayerStoriesContainer();
            // Each list is created only when the constructor left it null; a pre-filled list keeps
            // its entries and read stories are appended after them.
            if ((o.minorArtifactStories == null)) {
                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_49 = o.minorArtifactStories;
            if ((o.majorArtifactStories == null)) {
                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_50 = o.majorArtifactStories;
            if ((o.immortalsStories == null)) {
                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_51 = o.immortalsStories;
            if ((o.raceStories == null)) {
                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
            }
            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a_52 = o.raceStories;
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
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id83_minorArtifactStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_49 == null)) {
                                a_49 = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations97 = 0;
                                int readerCount97 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id84_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Read15_PlayerStory takes only checkType and never
                                            // calls ReadNull, so a story marked xsi:nil still
                                            // yields a PlayerStory object rather than a null
                                            // entry.
                                            if ((a_49 == null)) Reader.Skip(); else a_49.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations97, ref readerCount97);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id85_majorArtifactStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_50 == null)) {
                                a_50 = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations99 = 0;
                                int readerCount99 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id84_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_50 == null)) Reader.Skip(); else a_50.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations99, ref readerCount99);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id86_immortalsStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_51 == null)) {
                                a_51 = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations101 = 0;
                                int readerCount101 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id84_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_51 == null)) Reader.Skip(); else a_51.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations101, ref readerCount101);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id87_raceStories) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_52 == null)) {
                                a_52 = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations103 = 0;
                                int readerCount103 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id84_PlayerStory) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            if ((a_52 == null)) Reader.Skip(); else a_52.Add(Read15_PlayerStory(true));
                                        }
                                        else {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations103, ref readerCount103);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id88_storyPoints)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // storyPoints and playerID are the two guarded scalars, slots 4 and 5; the
                        // four list members are matched by name without a guard.
                        o.storyPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id89_playerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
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
                CheckReaderCount(ref whileIterations94, ref readerCount94);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one PlayerStory through Activator.CreateInstance with public and non-public
        /// binding flags, so a private or internal parameterless constructor is enough, then fills
        /// storyID, systemID and the enum type. There is no nil handling; the element is always
        /// turned into an object.
        /// </summary>
        private LostEmpire.GameLogic.Stories.PlayerStory Read15_PlayerStory(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id84_PlayerStory) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            LostEmpire.GameLogic.Stories.PlayerStory o;
            try {
                // The empty argument array selects the parameterless constructor, and
                // BindingFlags.NonPublic lets reflection reach it even when it is not public.
                o = ((LostEmpire.GameLogic.Stories.PlayerStory)(System.Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[] {
                                                                                                                                                                                                                                                                                    }, null)));
            }
            catch (System.MissingMethodException) {
                // MissingMethodException means no parameterless constructor exists; it is rethrown
                // as the serializer's inaccessible-constructor error naming the type.
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            catch (System.Security.SecurityException) {
                // A SecurityException from invoking the constructor is rethrown as the
                // serializer's constructor-security error, also naming PlayerStory.
                throw CreateCtorHasSecurityException(@"global::LostEmpire.GameLogic.Stories.PlayerStory");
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
            int whileIterations113 = 0;
            int readerCount113 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id90_storyID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.storyID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id91_systemID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.systemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id92_type)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // type is text converted by Read14_storyTypes; unlike the int members, an
                        // unrecognised value throws from that switch rather than from XmlConvert.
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
                CheckReaderCount(ref whileIterations113, ref readerCount113);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the exact text of a type element to storyTypes. The switch compares strings
        /// ordinally and case-sensitively, so "race" maps to storyTypes.race but "Race" or " race"
        /// with a leading space throws. Each of the five labels mirrors a storyTypes member name
        /// character for character.
        /// </summary>
        private LostEmpire.GameLogic.Stories.storyTypes Read14_storyTypes(string s) {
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
                return LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst;
                default:
                // Any other text, including an empty element, reaches
                // CreateUnknownConstantException, which reports the text and the storyTypes type;
                // throwing ends the whole read.
                throw CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Stories.storyTypes));
            }
        }
        
        /// <summary>
        /// Reads one ScienceData item: Level and Progress as ints, Active and Locked as bools, each
        /// accepted once. All twenty Sci arrays of PlayerData funnel through here with isNullable
        /// true, so nil items become null entries in those arrays.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ScienceData Read13_ScienceData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id56_ScienceData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ScienceData o;
            o = new LostEmpire.LoadSave.DataElements.ScienceData();
            bool[] paramsRead = new bool[4];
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
            int whileIterations115 = 0;
            int readerCount115 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id93_Level)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Level = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id94_Progress)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Progress = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id30_Active)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Active is a bool in this type; "true", "false", "1" and "0" are
                        // accepted, so a value such as "2", valid for PlayerData's int Active,
                        // throws FormatException here.
                        o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id95_Locked)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Locked = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode((object)o, @":Level, :Progress, :Active, :Locked");
                    }
                }
                else {
                    UnknownNode((object)o, @":Level, :Progress, :Active, :Locked");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations115, ref readerCount115);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads KnowledgeBaseData: six guarded ints, four unguarded int arrays (homeFleets,
        /// atEnemyFleets, contactedRace, warRace) and a guarded turnsSinceWar. The arrays follow
        /// the replace-on-repeat rule and become zero-length when their element is empty.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.KnowledgeBaseData Read12_KnowledgeBaseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id96_KnowledgeBaseData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.KnowledgeBaseData o;
            o = new LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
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
            int whileIterations116 = 0;
            int readerCount116 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id97_alertLevel)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // alertLevel is read as an int like HullLevel and RsLevel below; a value
                        // outside the int range, such as "2147483648", throws OverflowException.
                        o.alertLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id98_HullLevel)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id99_RsLevel)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.RsLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id100_TurnToAllyImmortal)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.TurnToAllyImmortal = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id101_TurnsInPrepair)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.TurnsInPrepair = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id102_MaxTurnsBeforeAttack)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.MaxTurnsBeforeAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((Reader.LocalName == id103_homeFleets) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Worked example: <homeFleets><int>4</int><int>7</int></homeFleets> yields
                        // the two-element array {4, 7}, trimmed from a 32-slot buffer.
                        if (!ReadNull()) {
                            int[] a_60 = null;
                            int ca_60 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations118 = 0;
                                int readerCount118 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_60 = ((int[])(EnsureArrayIndex(a_60, ca_60, typeof(int))));
                                            a_60[ca_60++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations118, ref readerCount118);
                                }
                                ReadEndElement();
                            }
                            o.homeFleets = ((int[])(ShrinkArray(a_60, ca_60, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id104_atEnemyFleets) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // atEnemyFleets is read independently of homeFleets; nothing here checks
                        // that a fleet id appears in only one of them.
                        if (!ReadNull()) {
                            int[] a_61 = null;
                            int ca_61 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations120 = 0;
                                int readerCount120 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_61 = ((int[])(EnsureArrayIndex(a_61, ca_61, typeof(int))));
                                            a_61[ca_61++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations120, ref readerCount120);
                                }
                                ReadEndElement();
                            }
                            o.atEnemyFleets = ((int[])(ShrinkArray(a_61, ca_61, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id105_contactedRace) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_62 = null;
                            int ca_62 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations122 = 0;
                                int readerCount122 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_62 = ((int[])(EnsureArrayIndex(a_62, ca_62, typeof(int))));
                                            a_62[ca_62++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations122, ref readerCount122);
                                }
                                ReadEndElement();
                            }
                            o.contactedRace = ((int[])(ShrinkArray(a_62, ca_62, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id106_warRace) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_63 = null;
                            int ca_63 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations124 = 0;
                                int readerCount124 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_63 = ((int[])(EnsureArrayIndex(a_63, ca_63, typeof(int))));
                                            a_63[ca_63++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations124, ref readerCount124);
                                }
                                ReadEndElement();
                            }
                            o.warRace = ((int[])(ShrinkArray(a_63, ca_63, typeof(int), false)));
                        }
                    }
                    else if (((!paramsRead[10] && (Reader.LocalName == id107_turnsSinceWar)) 
                                && (Reader.NamespaceURI == id2_Item))) {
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
                CheckReaderCount(ref whileIterations116, ref readerCount116);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads Diplomaci_Data, whose members are all arrays, so there is no paramsRead guard:
        /// History of DiplomaticHistory_Data, DeptToPlayers and Influence of ints, HasEmassy of
        /// bools, and scienceInformation of ArrayHolder. Every array is rebuilt per occurrence, so
        /// a repeated member element replaces the earlier one.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Diplomaci_Data Read11_Diplomaci_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id108_Diplomaci_Data) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Diplomaci_Data o;
            o = new LostEmpire.LoadSave.DataElements.Diplomaci_Data();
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
            int whileIterations126 = 0;
            int readerCount126 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id109_History) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a_72 = null;
                            int ca_72 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations128 = 0;
                                int readerCount128 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id110_DiplomaticHistory_Data) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_72 = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(EnsureArrayIndex(a_72, ca_72, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data))));
                                            // History items come from Read9_DiplomaticHistory_Data
                                            // with isNullable true, so a nil entry leaves null at
                                            // its index.
                                            a_72[ca_72++] = Read9_DiplomaticHistory_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":DiplomaticHistory_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":DiplomaticHistory_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations128, ref readerCount128);
                                }
                                ReadEndElement();
                            }
                            o.History = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(ShrinkArray(a_72, ca_72, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data), false)));
                        }
                    }
                    else if (((Reader.LocalName == id111_DeptToPlayers) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_73 = null;
                            int ca_73 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations130 = 0;
                                int readerCount130 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_73 = ((int[])(EnsureArrayIndex(a_73, ca_73, typeof(int))));
                                            a_73[ca_73++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations130, ref readerCount130);
                                }
                                ReadEndElement();
                            }
                            o.DeptToPlayers = ((int[])(ShrinkArray(a_73, ca_73, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id112_HasEmassy) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            bool[] a_74 = null;
                            int ca_74 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations132 = 0;
                                int readerCount132 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id7_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_74 = ((bool[])(EnsureArrayIndex(a_74, ca_74, typeof(bool))));
                                            a_74[ca_74++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations132, ref readerCount132);
                                }
                                ReadEndElement();
                            }
                            o.HasEmassy = ((bool[])(ShrinkArray(a_74, ca_74, typeof(bool), false)));
                        }
                    }
                    else if (((Reader.LocalName == id113_Influence) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_75 = null;
                            int ca_75 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations134 = 0;
                                int readerCount134 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_75 = ((int[])(EnsureArrayIndex(a_75, ca_75, typeof(int))));
                                            a_75[ca_75++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations134, ref readerCount134);
                                }
                                ReadEndElement();
                            }
                            o.Influence = ((int[])(ShrinkArray(a_75, ca_75, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id114_scienceInformation) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // scienceInformation is an array of ArrayHolder, each wrapping its own
                        // bool array, so the result is jagged: rows may differ in length, and an
                        // ArrayHolder with an empty data element gives a zero-length row.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ArrayHolder[] a_76 = null;
                            int ca_76 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations136 = 0;
                                int readerCount136 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id115_ArrayHolder) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_76 = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(EnsureArrayIndex(a_76, ca_76, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder))));
                                            // Read10_ArrayHolder takes only checkType and never
                                            // honours xsi:nil, so each ArrayHolder element yields
                                            // an object, never a null row.
                                            a_76[ca_76++] = Read10_ArrayHolder(true);
                                        }
                                        else {
                                            UnknownNode(null, @":ArrayHolder");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ArrayHolder");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations136, ref readerCount136);
                                }
                                ReadEndElement();
                            }
                            o.scienceInformation = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(ShrinkArray(a_76, ca_76, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), false)));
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
                CheckReaderCount(ref whileIterations126, ref readerCount126);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Creates an ArrayHolder through reflection, accepting a non-public parameterless
        /// constructor, then reads its single member data as a bool array. A missing data element
        /// leaves data at its constructor value; an empty one gives a zero-length array.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ArrayHolder Read10_ArrayHolder(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id115_ArrayHolder) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            LostEmpire.LoadSave.DataElements.ArrayHolder o;
            try {
                o = ((LostEmpire.LoadSave.DataElements.ArrayHolder)(System.Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[] {
                                                                                                                                                                                                                    }, null)));
            }
            catch (System.MissingMethodException) {
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            catch (System.Security.SecurityException) {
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
            int whileIterations138 = 0;
            int readerCount138 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // data has no guard, so a second data element inside one ArrayHolder replaces
                    // the values read from the first.
                    if (((Reader.LocalName == id116_data) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            bool[] a_80 = null;
                            int ca_80 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations140 = 0;
                                int readerCount140 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id7_boolean) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_80 = ((bool[])(EnsureArrayIndex(a_80, ca_80, typeof(bool))));
                                            a_80[ca_80++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations140, ref readerCount140);
                                }
                                ReadEndElement();
                            }
                            o.data = ((bool[])(ShrinkArray(a_80, ca_80, typeof(bool), false)));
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
                CheckReaderCount(ref whileIterations138, ref readerCount138);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads DiplomaticHistory_Data, whose only member, Modifiers, is a float array with item
        /// elements named float.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read9_DiplomaticHistory_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id110_DiplomaticHistory_Data) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o;
            o = new LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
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
            int whileIterations142 = 0;
            int readerCount142 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id117_Modifiers) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            float[] a_81 = null;
                            int ca_81 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations144 = 0;
                                int readerCount144 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id118_float) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_81 = ((float[])(EnsureArrayIndex(a_81, ca_81, typeof(float))));
                                            // Each float uses XmlConvert.ToSingle with invariant
                                            // rules: "-0.5" and "2E-1" both parse, "INF" gives
                                            // infinity, and an empty <float/> throws
                                            // FormatException.
                                            a_81[ca_81++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":float");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":float");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations144, ref readerCount144);
                                }
                                ReadEndElement();
                            }
                            o.Modifiers = ((float[])(ShrinkArray(a_81, ca_81, typeof(float), false)));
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
                CheckReaderCount(ref whileIterations142, ref readerCount142);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads GovernmentData: guarded ints currentGovernment and wantedGovernment, and an
        /// unguarded stats array of GovernmentStatData items replaced on each occurrence.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GovernmentData Read8_GovernmentData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id119_GovernmentData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.GovernmentData o;
            o = new LostEmpire.LoadSave.DataElements.GovernmentData();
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
            int whileIterations146 = 0;
            int readerCount146 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id120_currentGovernment)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.currentGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id121_wantedGovernment)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.wantedGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((Reader.LocalName == id122_stats) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.GovernmentStatData[] a_84 = null;
                            int ca_84 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations148 = 0;
                                int readerCount148 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id123_GovernmentStatData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_84 = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(EnsureArrayIndex(a_84, ca_84, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData))));
                                            // GovernmentStatData items are read as nullable, so
                                            // <GovernmentStatData xsi:nil="true"/> becomes a null
                                            // entry in stats.
                                            a_84[ca_84++] = Read7_GovernmentStatData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":GovernmentStatData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":GovernmentStatData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations148, ref readerCount148);
                                }
                                ReadEndElement();
                            }
                            o.stats = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(ShrinkArray(a_84, ca_84, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData), false)));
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
                CheckReaderCount(ref whileIterations146, ref readerCount146);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one GovernmentStatData: statType as an int and currentValue as a float, each taken
        /// once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GovernmentStatData Read7_GovernmentStatData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id123_GovernmentStatData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.GovernmentStatData o;
            o = new LostEmpire.LoadSave.DataElements.GovernmentStatData();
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
            int whileIterations150 = 0;
            int readerCount150 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id124_statType)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.statType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id125_currentValue)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // currentValue accepts decimal and exponent forms, so "0.75" and "7.5E-1"
                        // both give 0.75.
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
                CheckReaderCount(ref whileIterations150, ref readerCount150);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads BuildQueueItemData: five ints and a Vector3 position, each accepted once. position
        /// is produced whole by Read5_Vector3 and assigned, so coordinates missing inside position
        /// take the values from Read5_Vector3's creation, not from the member's previous value.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueItemData Read6_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id48_BuildQueueItemData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o;
            o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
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
            int whileIterations152 = 0;
            int readerCount152 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id126_HullDesignIndex)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id21_HullClass)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id13_OwnerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id127_DestinationFleet)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.DestinationFleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id128_ConstructionDone)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id129_position)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Read5_Vector3 is called with checkType only; an xsi:type on position
                        // must be absent or name Vector3.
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
                CheckReaderCount(ref whileIterations152, ref readerCount152);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads X, Y and Z floats into a Microsoft.DirectX.Vector3 created through
        /// Activator.CreateInstance with no arguments. Components absent from the XML keep the
        /// values that creation produced; for
        /// &lt;position&gt;&lt;X&gt;1&lt;/X&gt;&lt;Z&gt;3&lt;/Z&gt;&lt;/position&gt; the result has
        /// X 1, Z 3 and Y as created.
        /// </summary>
        private Microsoft.DirectX.Vector3 Read5_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id130_Vector3) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            Microsoft.DirectX.Vector3 o;
            try {
                o = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[] {
                                                                                                                                                                                                                                                                            }, null)));
            }
            catch (System.MissingMethodException) {
                throw CreateInaccessibleConstructorException(@"global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException) {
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
            int whileIterations155 = 0;
            int readerCount155 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id131_X)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // X, Y and Z may appear in any order; a repeated X fails its guard and is
                        // skipped, so the first X wins.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id132_Y)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id133_Z)) 
                                && (Reader.NamespaceURI == id2_Item))) {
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
                CheckReaderCount(ref whileIterations155, ref readerCount155);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads HullDesignData: nineteen guarded members, including a nested HullDesignerData,
        /// scalar fields and nine EquipAreaData groups. All nine groups go through
        /// Read3_EquipAreaData; only the wrapping element name, such as Engines or Shields, decides
        /// which member receives the result.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.HullDesignData Read4_HullDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id46_HullDesignData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.HullDesignData o;
            o = new LostEmpire.LoadSave.DataElements.HullDesignData();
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
            int whileIterations157 = 0;
            int readerCount157 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id134_hullDesignerData)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // hullDesignerData is read with isNullable false, so this call never
                        // returns null; if the element is missing, the member keeps its
                        // constructor value.
                        o.hullDesignerData = Read2_HullDesignerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id135_Touched)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Touched and HasUpkeep are bools; "1" is accepted as true, while "yes"
                        // throws FormatException.
                        o.Touched = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id136_ownerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ownerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id137_index)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id29_Name)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Name is stored as raw text; it shares its atom with PlayerData's Name,
                        // but is matched here only among HullDesignData's children.
                        o.Name = Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id138_buildCost)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.buildCost = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && (Reader.LocalName == id139_engineType)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.engineType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((!paramsRead[7] && (Reader.LocalName == id21_HullClass)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((!paramsRead[8] && (Reader.LocalName == id140_HasUpkeep)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HasUpkeep = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((!paramsRead[9] && (Reader.LocalName == id141_RenderOption)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.RenderOption = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((!paramsRead[10] && (Reader.LocalName == id142_HullEquipment)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // HullEquipment and the eight EquipAreaData members after it each create a
                        // fresh EquipAreaData; a repeated Engines element is skipped by its guard,
                        // so the first Engines section is kept.
                        o.HullEquipment = Read3_EquipAreaData(false, true);
                        paramsRead[10] = true;
                    }
                    else if (((!paramsRead[11] && (Reader.LocalName == id143_Engines)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Engines = Read3_EquipAreaData(false, true);
                        paramsRead[11] = true;
                    }
                    else if (((!paramsRead[12] && (Reader.LocalName == id144_Electronics)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Electronics = Read3_EquipAreaData(false, true);
                        paramsRead[12] = true;
                    }
                    else if (((!paramsRead[13] && (Reader.LocalName == id145_Shields)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Shields = Read3_EquipAreaData(false, true);
                        paramsRead[13] = true;
                    }
                    else if (((!paramsRead[14] && (Reader.LocalName == id146_EnergyWeapons)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.EnergyWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[14] = true;
                    }
                    else if (((!paramsRead[15] && (Reader.LocalName == id147_PlasmaWeapons)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.PlasmaWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[15] = true;
                    }
                    else if (((!paramsRead[16] && (Reader.LocalName == id148_AntimatterWeapons)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.AntimatterWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[16] = true;
                    }
                    else if (((!paramsRead[17] && (Reader.LocalName == id149_MissileWeapons)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.MissileWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[17] = true;
                    }
                    else if (((!paramsRead[18] && (Reader.LocalName == id150_PlanetaryWeapons)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.PlanetaryWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[18] = true;
                    }
                    else {
                        UnknownNode((object)o, @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                    }
                }
                else {
                    UnknownNode((object)o, @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations157, ref readerCount157);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads EquipAreaData, whose single member EquipCount is an int array. There is no guard,
        /// so each EquipCount element rebuilds and replaces the array.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.EquipAreaData Read3_EquipAreaData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id151_EquipAreaData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.EquipAreaData o;
            o = new LostEmpire.LoadSave.DataElements.EquipAreaData();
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
            int whileIterations159 = 0;
            int readerCount159 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id152_EquipCount) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_85 = null;
                            int ca_85 = 0;
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations161 = 0;
                                int readerCount161 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_85 = ((int[])(EnsureArrayIndex(a_85, ca_85, typeof(int))));
                                            // Worked example:
                                            // <EquipCount><int>2</int><int>0</int><int>1</int></EquipCount>
                                            // yields {2, 0, 1}; the zero is kept as an ordinary
                                            // entry.
                                            a_85[ca_85++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations161, ref readerCount161);
                                }
                                ReadEndElement();
                            }
                            o.EquipCount = ((int[])(ShrinkArray(a_85, ca_85, typeof(int), false)));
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
                CheckReaderCount(ref whileIterations159, ref readerCount159);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads HullDesignerData: nine List&lt;int&gt; members filled in place. Unlike the int
        /// arrays elsewhere, items are added straight to each list, so no 32-slot buffer or
        /// trimming is involved, and repeated sections of one member append rather than replace.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.HullDesignerData Read2_HullDesignerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (((object)(xsiType) == null) 
                        || ((xsiType.Name == id153_HullDesignerData) 
                        && (xsiType.Namespace == id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.HullDesignerData o;
            o = new LostEmpire.LoadSave.DataElements.HullDesignerData();
            // Each list is created only if the constructor left it null, and the local alias
            // points at the object's list, so an absent section still leaves a non-null empty
            // list.
            if ((o.hullEquipmentIDs == null)) {
                o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_86 = o.hullEquipmentIDs;
            if ((o.engineIDs == null)) {
                o.engineIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_87 = o.engineIDs;
            if ((o.electronicsIDs == null)) {
                o.electronicsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_88 = o.electronicsIDs;
            if ((o.hullArmorIDs == null)) {
                o.hullArmorIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_89 = o.hullArmorIDs;
            if ((o.hullSizeIDs == null)) {
                o.hullSizeIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_90 = o.hullSizeIDs;
            if ((o.largeWeaponsIDs == null)) {
                o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_91 = o.largeWeaponsIDs;
            if ((o.mediumWeaponsIDs == null)) {
                o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_92 = o.mediumWeaponsIDs;
            if ((o.pointWeaponsIDs == null)) {
                o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_93 = o.pointWeaponsIDs;
            if ((o.smallWeaponsIDs == null)) {
                o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            System.Collections.Generic.List<int> a_94 = o.smallWeaponsIDs;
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
            // These counters share their names with the ones in Read3_EquipAreaData but are
            // separate locals; each method's loop has its own progress check.
            int whileIterations161 = 0;
            int readerCount161 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((Reader.LocalName == id154_hullEquipmentIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_86 == null)) {
                                a_86 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations172 = 0;
                                int readerCount172 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Values go straight into o.hullEquipmentIDs through
                                            // the alias a_86; two hullEquipmentIDs sections
                                            // holding {1, 2} and {3} give {1, 2, 3}.
                                            a_86.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations172, ref readerCount172);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id155_engineIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_87 == null)) {
                                a_87 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations174 = 0;
                                int readerCount174 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_87.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations174, ref readerCount174);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id156_electronicsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_88 == null)) {
                                a_88 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations176 = 0;
                                int readerCount176 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_88.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations176, ref readerCount176);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id157_hullArmorIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_89 == null)) {
                                a_89 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations178 = 0;
                                int readerCount178 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_89.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations178, ref readerCount178);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id158_hullSizeIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_90 == null)) {
                                a_90 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations180 = 0;
                                int readerCount180 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_90.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations180, ref readerCount180);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id159_largeWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_91 == null)) {
                                a_91 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations182 = 0;
                                int readerCount182 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_91.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations182, ref readerCount182);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id160_mediumWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_92 == null)) {
                                a_92 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations184 = 0;
                                int readerCount184 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_92.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations184, ref readerCount184);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id161_pointWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_93 == null)) {
                                a_93 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations186 = 0;
                                int readerCount186 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a_93.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations186, ref readerCount186);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((Reader.LocalName == id162_smallWeaponsIDs) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        if (!ReadNull()) {
                            if ((a_94 == null)) {
                                a_94 = new System.Collections.Generic.List<int>();
                            }
                            if ((Reader.IsEmptyElement)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations188 = 0;
                                int readerCount188 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // smallWeaponsIDs is the last of the nine lists; like
                                            // the others it keeps duplicates, so two <int>5</int>
                                            // items add 5 twice.
                                            a_94.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations188, ref readerCount188);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Any child outside the nine list names, including a scalar element, is
                        // reported and skipped, since HullDesignerData is read here as lists only.
                        UnknownNode((object)o, @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                    }
                }
                else {
                    UnknownNode((object)o, @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations161, ref readerCount161);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No read callbacks are registered: every type is reached by a direct call from its parent
        /// reader, so the override stays empty.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Atomizes every element and type name into Reader.NameTable and stores the returned
        /// instance in the matching id field. NameTable.Add returns the table's existing string
        /// when the name is already present, so afterwards the id fields and the names the reader
        /// reports are the same instances. It must run against the Reader used for reading, before
        /// any Read method.
        /// </summary>
        protected override void InitIDs() {
            id61_SciEngines = Reader.NameTable.Add(@"SciEngines");
            id10_ShipDesigns = Reader.NameTable.Add(@"ShipDesigns");
            id123_GovernmentStatData = Reader.NameTable.Add(@"GovernmentStatData");
            id111_DeptToPlayers = Reader.NameTable.Add(@"DeptToPlayers");
            id138_buildCost = Reader.NameTable.Add(@"buildCost");
            id100_TurnToAllyImmortal = Reader.NameTable.Add(@"TurnToAllyImmortal");
            id152_EquipCount = Reader.NameTable.Add(@"EquipCount");
            id155_engineIDs = Reader.NameTable.Add(@"engineIDs");
            id159_largeWeaponsIDs = Reader.NameTable.Add(@"largeWeaponsIDs");
            id69_SciPlasmaTechs = Reader.NameTable.Add(@"SciPlasmaTechs");
            id145_Shields = Reader.NameTable.Add(@"Shields");
            id149_MissileWeapons = Reader.NameTable.Add(@"MissileWeapons");
            id11_FleetManagement = Reader.NameTable.Add(@"FleetManagement");
            // int, boolean and float are item element names inside primitive arrays, not member
            // names; every int, bool and float array in the readers matches its items against
            // these three atoms.
            id5_int = Reader.NameTable.Add(@"int");
            id45_hullDesigns = Reader.NameTable.Add(@"hullDesigns");
            id18_NextID = Reader.NameTable.Add(@"NextID");
            id4_standing = Reader.NameTable.Add(@"standing");
            id106_warRace = Reader.NameTable.Add(@"warRace");
            // Vector3 is used only as an xsi:type name, checked in Read5_Vector3; the element
            // itself is matched as position by its parent.
            id130_Vector3 = Reader.NameTable.Add(@"Vector3");
            id147_PlasmaWeapons = Reader.NameTable.Add(@"PlasmaWeapons");
            id59_SciHullEquip = Reader.NameTable.Add(@"SciHullEquip");
            id104_atEnemyFleets = Reader.NameTable.Add(@"atEnemyFleets");
            id58_SciPlanetaryDefense = Reader.NameTable.Add(@"SciPlanetaryDefense");
            id48_BuildQueueItemData = Reader.NameTable.Add(@"BuildQueueItemData");
            id92_type = Reader.NameTable.Add(@"type");
            id29_Name = Reader.NameTable.Add(@"Name");
            id156_electronicsIDs = Reader.NameTable.Add(@"electronicsIDs");
            id148_AntimatterWeapons = Reader.NameTable.Add(@"AntimatterWeapons");
            id115_ArrayHolder = Reader.NameTable.Add(@"ArrayHolder");
            id34_PlayerColor = Reader.NameTable.Add(@"PlayerColor");
            id107_turnsSinceWar = Reader.NameTable.Add(@"turnsSinceWar");
            // MinorRaceData serves twice: as the required root element name in
            // Read23_MinorRaceData and as the only accepted xsi:type in Read22_MinorRaceData.
            id1_MinorRaceData = Reader.NameTable.Add(@"MinorRaceData");
            id97_alertLevel = Reader.NameTable.Add(@"alertLevel");
            id154_hullEquipmentIDs = Reader.NameTable.Add(@"hullEquipmentIDs");
            // Active is one atom for two members of different types, PlayerData's int Active and
            // ScienceData's bool Active.
            id30_Active = Reader.NameTable.Add(@"Active");
            id62_SciEngineTechs = Reader.NameTable.Add(@"SciEngineTechs");
            id103_homeFleets = Reader.NameTable.Add(@"homeFleets");
            id22_HullDesignID = Reader.NameTable.Add(@"HullDesignID");
            id139_engineType = Reader.NameTable.Add(@"engineType");
            id134_hullDesignerData = Reader.NameTable.Add(@"hullDesignerData");
            id9_partsInReserve = Reader.NameTable.Add(@"partsInReserve");
            id95_Locked = Reader.NameTable.Add(@"Locked");
            id16_NextToGetShip = Reader.NameTable.Add(@"NextToGetShip");
            id42_MineralDistribution = Reader.NameTable.Add(@"MineralDistribution");
            id120_currentGovernment = Reader.NameTable.Add(@"currentGovernment");
            id20_MRShipDesignData = Reader.NameTable.Add(@"MRShipDesignData");
            id19_AllDesigns = Reader.NameTable.Add(@"AllDesigns");
            id144_Electronics = Reader.NameTable.Add(@"Electronics");
            id17_MRShipDesignContainerData = Reader.NameTable.Add(@"MRShipDesignContainerData");
            id14_FleetControllers = Reader.NameTable.Add(@"FleetControllers");
            id68_SciPlasmaWeapons = Reader.NameTable.Add(@"SciPlasmaWeapons");
            id51_Knows = Reader.NameTable.Add(@"Knows");
            id71_SciAntimatterTechs = Reader.NameTable.Add(@"SciAntimatterTechs");
            id141_RenderOption = Reader.NameTable.Add(@"RenderOption");
            id24_ShipRole = Reader.NameTable.Add(@"ShipRole");
            id150_PlanetaryWeapons = Reader.NameTable.Add(@"PlanetaryWeapons");
            // ID is matched both among MRShipDesignData's children and among PlayerData's.
            id26_ID = Reader.NameTable.Add(@"ID");
            id126_HullDesignIndex = Reader.NameTable.Add(@"HullDesignIndex");
            id33_HomePlanet = Reader.NameTable.Add(@"HomePlanet");
            // HullClass is shared by MRShipDesignData, BuildQueueItemData and HullDesignData.
            id21_HullClass = Reader.NameTable.Add(@"HullClass");
            id151_EquipAreaData = Reader.NameTable.Add(@"EquipAreaData");
            id113_Influence = Reader.NameTable.Add(@"Influence");
            id86_immortalsStories = Reader.NameTable.Add(@"immortalsStories");
            id108_Diplomaci_Data = Reader.NameTable.Add(@"Diplomaci_Data");
            id83_minorArtifactStories = Reader.NameTable.Add(@"minorArtifactStories");
            id35_weaponFocus = Reader.NameTable.Add(@"weaponFocus");
            id136_ownerID = Reader.NameTable.Add(@"ownerID");
            id15_NextToBuildID = Reader.NameTable.Add(@"NextToBuildID");
            id109_History = Reader.NameTable.Add(@"History");
            id158_hullSizeIDs = Reader.NameTable.Add(@"hullSizeIDs");
            id81_MissionMessages = Reader.NameTable.Add(@"MissionMessages");
            id161_pointWeaponsIDs = Reader.NameTable.Add(@"pointWeaponsIDs");
            id55_SciSystems = Reader.NameTable.Add(@"SciSystems");
            id110_DiplomaticHistory_Data = Reader.NameTable.Add(@"DiplomaticHistory_Data");
            id117_Modifiers = Reader.NameTable.Add(@"Modifiers");
            id36_newFleetIndex = Reader.NameTable.Add(@"newFleetIndex");
            id135_Touched = Reader.NameTable.Add(@"Touched");
            id157_hullArmorIDs = Reader.NameTable.Add(@"hullArmorIDs");
            id127_DestinationFleet = Reader.NameTable.Add(@"DestinationFleet");
            id46_HullDesignData = Reader.NameTable.Add(@"HullDesignData");
            id25_RoleRating = Reader.NameTable.Add(@"RoleRating");
            id79_DiplomaticMessages = Reader.NameTable.Add(@"DiplomaticMessages");
            id82_PlayerStoriesContainer = Reader.NameTable.Add(@"PlayerStoriesContainer");
            id119_GovernmentData = Reader.NameTable.Add(@"GovernmentData");
            id60_SciHullTechs = Reader.NameTable.Add(@"SciHullTechs");
            id137_index = Reader.NameTable.Add(@"index");
            id49_Government = Reader.NameTable.Add(@"Government");
            id3_playerData = Reader.NameTable.Add(@"playerData");
            id105_contactedRace = Reader.NameTable.Add(@"contactedRace");
            id73_SciMissileTechs = Reader.NameTable.Add(@"SciMissileTechs");
            id75_SciPlanetaryTechs = Reader.NameTable.Add(@"SciPlanetaryTechs");
            id96_KnowledgeBaseData = Reader.NameTable.Add(@"KnowledgeBaseData");
            id162_smallWeaponsIDs = Reader.NameTable.Add(@"smallWeaponsIDs");
            id98_HullLevel = Reader.NameTable.Add(@"HullLevel");
            id37_FoodStock = Reader.NameTable.Add(@"FoodStock");
            id41_FoodDistribution = Reader.NameTable.Add(@"FoodDistribution");
            id128_ConstructionDone = Reader.NameTable.Add(@"ConstructionDone");
            id125_currentValue = Reader.NameTable.Add(@"currentValue");
            id7_boolean = Reader.NameTable.Add(@"boolean");
            id118_float = Reader.NameTable.Add(@"float");
            id114_scienceInformation = Reader.NameTable.Add(@"scienceInformation");
            id28_FleetIdCounter = Reader.NameTable.Add(@"FleetIdCounter");
            id90_storyID = Reader.NameTable.Add(@"storyID");
            id102_MaxTurnsBeforeAttack = Reader.NameTable.Add(@"MaxTurnsBeforeAttack");
            id40_ScienceTurnBonus = Reader.NameTable.Add(@"ScienceTurnBonus");
            id160_mediumWeaponsIDs = Reader.NameTable.Add(@"mediumWeaponsIDs");
            id87_raceStories = Reader.NameTable.Add(@"raceStories");
            id23_PrefferedRole = Reader.NameTable.Add(@"PrefferedRole");
            id142_HullEquipment = Reader.NameTable.Add(@"HullEquipment");
            id74_SciPlanetaryWeapons = Reader.NameTable.Add(@"SciPlanetaryWeapons");
            // OwnerID is matched in MRFleetManagementData, MRShipDesignData and
            // BuildQueueItemData; HullDesignData uses the separate lower-case ownerID atom, and
            // matching is case-sensitive.
            id13_OwnerID = Reader.NameTable.Add(@"OwnerID");
            id43_CreditDistribution = Reader.NameTable.Add(@"CreditDistribution");
            id65_SciShieldTechs = Reader.NameTable.Add(@"SciShieldTechs");
            id84_PlayerStory = Reader.NameTable.Add(@"PlayerStory");
            id12_MRFleetManagementData = Reader.NameTable.Add(@"MRFleetManagementData");
            id153_HullDesignerData = Reader.NameTable.Add(@"HullDesignerData");
            id129_position = Reader.NameTable.Add(@"position");
            id27_PlayerData = Reader.NameTable.Add(@"PlayerData");
            // ScienceData is both the item element name in all twenty Sci arrays and the xsi:type
            // name accepted by Read13_ScienceData.
            id56_ScienceData = Reader.NameTable.Add(@"ScienceData");
            id143_Engines = Reader.NameTable.Add(@"Engines");
            id78_ContactMessageConatiner = Reader.NameTable.Add(@"ContactMessageConatiner");
            id91_systemID = Reader.NameTable.Add(@"systemID");
            id50_Diplomacy = Reader.NameTable.Add(@"Diplomacy");
            id122_stats = Reader.NameTable.Add(@"stats");
            id88_storyPoints = Reader.NameTable.Add(@"storyPoints");
            id64_SciShields = Reader.NameTable.Add(@"SciShields");
            // ContactMessages is the member element name; ContactMessageConatiner, added
            // separately, is the type name used in the xsi:type check.
            id77_ContactMessages = Reader.NameTable.Add(@"ContactMessages");
            id140_HasUpkeep = Reader.NameTable.Add(@"HasUpkeep");
            id72_SciMissileWeapons = Reader.NameTable.Add(@"SciMissileWeapons");
            id66_SciEnergyWeapons = Reader.NameTable.Add(@"SciEnergyWeapons");
            id32_Race = Reader.NameTable.Add(@"Race");
            id31_Difficulty = Reader.NameTable.Add(@"Difficulty");
            id80_MinorRaceMessages = Reader.NameTable.Add(@"MinorRaceMessages");
            id53_StrategicState = Reader.NameTable.Add(@"StrategicState");
            id38_MineralStock = Reader.NameTable.Add(@"MineralStock");
            id44_CombatMorale = Reader.NameTable.Add(@"CombatMorale");
            id85_majorArtifactStories = Reader.NameTable.Add(@"majorArtifactStories");
            id132_Y = Reader.NameTable.Add(@"Y");
            id131_X = Reader.NameTable.Add(@"X");
            id101_TurnsInPrepair = Reader.NameTable.Add(@"TurnsInPrepair");
            id63_SciElectronics = Reader.NameTable.Add(@"SciElectronics");
            id52_WarState = Reader.NameTable.Add(@"WarState");
            id47_ItemsInTransit = Reader.NameTable.Add(@"ItemsInTransit");
            id54_KnowledgeBase = Reader.NameTable.Add(@"KnowledgeBase");
            id121_wantedGovernment = Reader.NameTable.Add(@"wantedGovernment");
            id133_Z = Reader.NameTable.Add(@"Z");
            id89_playerID = Reader.NameTable.Add(@"playerID");
            id57_SciLeaders = Reader.NameTable.Add(@"SciLeaders");
            // id2_Item is the namespace atom compared against every element's NamespaceURI and
            // every xsi:type namespace above, so it fixes the single namespace this reader
            // accepts.
            id2_Item = Reader.NameTable.Add(@"");
            id124_statType = Reader.NameTable.Add(@"statType");
            id94_Progress = Reader.NameTable.Add(@"Progress");
            id67_SciEngergyTechs = Reader.NameTable.Add(@"SciEngergyTechs");
            id8_lastDemandAtTurn = Reader.NameTable.Add(@"lastDemandAtTurn");
            id6_tradeTreaties = Reader.NameTable.Add(@"tradeTreaties");
            id112_HasEmassy = Reader.NameTable.Add(@"HasEmassy");
            id99_RsLevel = Reader.NameTable.Add(@"RsLevel");
            id93_Level = Reader.NameTable.Add(@"Level");
            id146_EnergyWeapons = Reader.NameTable.Add(@"EnergyWeapons");
            id39_CreditsStock = Reader.NameTable.Add(@"CreditsStock");
            id76_playerStoriesContainer = Reader.NameTable.Add(@"playerStoriesContainer");
            id116_data = Reader.NameTable.Add(@"data");
            id70_SciAntimatterWeapons = Reader.NameTable.Add(@"SciAntimatterWeapons");
        }
    }
}
