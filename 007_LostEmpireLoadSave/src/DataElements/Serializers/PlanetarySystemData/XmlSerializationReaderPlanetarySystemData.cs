/*
 * Turns XML into a PlanetarySystemData graph. The graph holds scalar fields, three primitive
 * arrays, a planet array, a build queue with its items, a Microsoft.DirectX.Vector3 position, and
 * a planetary defense record with its army. Read9_PlanetarySystemData checks the root and calls
 * Read8_PlanetarySystemData, which dispatches each child to a conversion or to one of the nested
 * Read methods. Read2_Vector3 serves both the system position and the position of each queued
 * item. Every name test compares by reference with atoms set in InitIDs, which must run first, and
 * unknown content goes to UnknownNode.
 */
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetarySystemData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationReaderPlanetarySystemData : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Name-table atoms for every element, type and namespace name this reader compares
        /// against. InitIDs fills them, and before it runs they are null.
        /// </summary>
        private string id18_AreasForBioShperes;
        
        /// <summary>
        /// Element name of the items inside the Scanned array.
        /// </summary>
        private string id32_boolean;
        
        private string id62_Y;
        
        private string id54_ArmySize;
        
        /// <summary>
        /// Namespace atom checked alongside each LocalName and xsi:type name in this reader.
        /// </summary>
        private string id2_Item;
        
        /// <summary>
        /// Serves both as the item element name inside Planets and as the xsi:type name that
        /// Read5_PlanetData accepts.
        /// </summary>
        private string id38_PlanetData;
        
        private string id31_Scanned;
        
        private string id34_StoryType;
        
        private string id13_Terraforming;
        
        private string id22_SpaceYards;
        
        private string id42_protectionRange;
        
        private string id8_SpecialDestination;
        
        private string id33_StoryID;
        
        private string id52_owningSystemID;
        
        private string id67_CurrentlyBuilding;
        
        private string id46_maximizeArmy;
        
        private string id37_Planets;
        
        private string id72_ConstructionDone;
        
        private string id35_BuildQueue;
        
        private string id15_Mineral_Density;
        
        private string id3_Index;
        
        private string id10_MainPlanet;
        
        private string id45_targetArmySize;
        
        private string id59_Size;
        
        private string id6_Owner;
        
        private string id44_DefendingArmy;
        
        /// <summary>
        /// Lowercase position child of a queue item. It is a separate atom from id36_Position
        /// because name matching is case-sensitive.
        /// </summary>
        private string id73_position;
        
        private string id47_AntiShipWeapons;
        
        private string id71_DestinationFleet;
        
        private string id64_BuildQueueData;
        
        private string id16_ConstructionMaterials;
        
        private string id11_Brightness;
        
        private string id53_ArmyData;
        
        private string id4_Name;
        
        private string id50_PlanetaryShieldGenerators;
        
        private string id41_DSScannerRange;
        
        /// <summary>
        /// The xsi:type name accepted for planetaryDefense. The element itself is matched through
        /// id39_planetaryDefense.
        /// </summary>
        private string id43_PlanetaryDefenseData;
        
        private string id40_CSScannerRange;
        
        private string id30_Contact;
        
        private string id56_positionID;
        
        /// <summary>
        /// Item element name inside QueuedItems, and the xsi:type name accepted by
        /// Read3_BuildQueueItemData.
        /// </summary>
        private string id66_BuildQueueItemData;
        
        /// <summary>
        /// Element name of the items inside both ExtraMineralsForImprovements and Contact.
        /// </summary>
        private string id26_int;
        
        private string id61_X;
        
        private string id49_maximizeAntiShipWeapons;
        
        private string id19_Inhabitants;
        
        private string id24_Biospheres;
        
        private string id48_TargetAntiShipWeapons;
        
        private string id68_SystemIndex;
        
        private string id39_planetaryDefense;
        
        private string id25_ExtraMineralsForImprovements;
        
        private string id12_AverageTemperature;
        
        private string id51_currentShieldStrength;
        
        private string id58_Type;
        
        private string id65_QueuedItems;
        
        private string id29_SystemType;
        
        private string id20_Farms;
        
        private string id1_PlanetarySystemData;
        
        private string id57_positionType;
        
        private string id63_Z;
        
        private string id21_Mines;
        
        private string id14_Agriculture_Areas;
        
        /// <summary>
        /// Shared by ArmyData, BuildQueueData and BuildQueueItemData, since all three read an
        /// OwnerID child.
        /// </summary>
        private string id55_OwnerID;
        
        private string id17_TradeGoods;
        
        /// <summary>
        /// Capitalized Position child of PlanetarySystemData, distinct from the lowercase
        /// id73_position.
        /// </summary>
        private string id36_Position;
        
        private string id7_Special;
        
        private string id69_HullDesignIndex;
        
        private string id70_HullClass;
        
        private string id9_SunType;
        
        private string id5_IsColonized;
        
        private string id27_Population;
        
        private string id28_BasePopulation;
        
        /// <summary>
        /// The xsi:type name accepted by Read2_Vector3.
        /// </summary>
        private string id60_Vector3;
        
        private string id23_TradePorts;
        
        /// <summary>
        /// Entry point. It returns the PlanetarySystemData, or null when the root is nil or the
        /// first content node is not an element. A root element with another name or namespace
        /// throws, and Read8 receives isNullable and checkType as true.
        /// </summary>
        public object Read9_PlanetarySystemData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_PlanetarySystemData) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                    o = this.Read8_PlanetarySystemData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content at the top, such as the end of input, is reported, and the
                // method returns null.
                UnknownNode(null, ":PlanetarySystemData");
            }
            return o;
        }
        
        /// <summary>
        /// Builds a PlanetarySystemData from the current element and its children. The xsi:type
        /// check runs before the nil return, so a nil root with a foreign type still throws, while
        /// an absent xsi:type is accepted.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetarySystemData Read8_PlanetarySystemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                // The && binds tighter than ||: the element is accepted when xsi:type is absent,
                // or when both its name and namespace match. The empty block is the accept case.
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id1_PlanetarySystemData)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetarySystemData o = new LostEmpire.LoadSave.DataElements.PlanetarySystemData();
            // 37 flags, one per child in branch order. Scalar children set their flag on first
            // read, so a repeat falls to UnknownNode and the first value stays. Indices 22, 26, 27
            // and 32 belong to ExtraMineralsForImprovements, Contact, Scanned and Planets, whose
            // branches neither test nor set a flag, so a repeated array element is read again and
            // its array replaces the earlier one.
            bool[] paramsRead = new bool[37];
            // Attributes other than namespace declarations go to UnknownNode. MoveToElement brings
            // the reader back from the attribute list to the element.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty PlanetarySystemData element returns an object with constructor values only,
            // and the arrays and nested objects are left as the constructor set them.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These counters let CheckReaderCount detect a pass of the loop that did not move the
            // reader.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Children may arrive in any order. The loop runs until the closing tag, or until
            // NodeType None at the end of input.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id3_Index) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // Integer children go through XmlConvert.ToInt32: <Index>3</Index> sets
                        // Index to 3, while empty or non-numeric text throws FormatException.
                        o.Index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id4_Name) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // Name keeps the element text with no conversion. An empty Name element
                        // yields a zero-length string rather than null.
                        o.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id5_IsColonized) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // Parsed as an XML boolean, so true, false, 1 and 0 are accepted and other
                        // text throws.
                        o.IsColonized = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id6_Owner) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Owner = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id7_Special) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Special = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id8_SpecialDestination) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.SpecialDestination = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id9_SunType) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.SunType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((paramsRead[7] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id10_MainPlanet) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.MainPlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((paramsRead[8] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id11_Brightness) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Brightness = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((paramsRead[9] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id12_AverageTemperature) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // XmlConvert.ToSingle uses the invariant format and also accepts INF, -INF
                        // and NaN, so "21.5" becomes 21.5f whatever the machine's culture.
                        o.AverageTemperature = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((paramsRead[10] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id13_Terraforming) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Terraforming = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (((paramsRead[11] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id14_Agriculture_Areas) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Agriculture_Areas = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (((paramsRead[12] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id15_Mineral_Density) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Mineral_Density = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (((paramsRead[13] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id16_ConstructionMaterials) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.ConstructionMaterials = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (((paramsRead[14] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id17_TradeGoods) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.TradeGoods = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (((paramsRead[15] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id18_AreasForBioShperes) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.AreasForBioShperes = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (((paramsRead[16] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id19_Inhabitants) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Inhabitants = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (((paramsRead[17] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id20_Farms) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Farms = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if (((paramsRead[18] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id21_Mines) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Mines = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[18] = true;
                    }
                    else if (((paramsRead[19] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id22_SpaceYards) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.SpaceYards = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[19] = true;
                    }
                    else if (((paramsRead[20] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id23_TradePorts) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.TradePorts = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[20] = true;
                    }
                    else if (((paramsRead[21] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id24_Biospheres) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Biospheres = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[21] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id25_ExtraMineralsForImprovements) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        if (!ReadNull()) {
                            // a_20_0 is a growing buffer and ca_20_0 is the number of items stored
                            // in it so far.
                            int[] a_20_0 = null;
                            int ca_20_0 = 0;
                            // An empty wrapper reads no items, and ShrinkArray below turns the
                            // still-null buffer into a zero-length array.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                // Inner loop over the wrapper's children. It ends at the wrapper's
                                // closing tag or at the end of input.
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id26_int) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            // EnsureArrayIndex returns the buffer unchanged while
                                            // index ca_20_0 fits, and otherwise a larger copy: 32
                                            // slots at first, then doubled. With 33 items, 32
                                            // slots are allocated first, then 64 when the 33rd
                                            // arrives.
                                            a_20_0 = ((int[])(EnsureArrayIndex(a_20_0, ca_20_0, typeof(int))));
                                            a_20_0[ca_20_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            // A child that is not an int element is reported with
                                            // :int as the expected name and consumed. It adds
                                            // nothing to the array.
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes the wrapper's closing tag before the outer loop
                                // continues.
                                ReadEndElement();
                            }
                            // ShrinkArray returns an array of exactly ca_20_0 items, so 33 items
                            // end up as a 33-element array. With its last argument false, a null
                            // buffer becomes a zero-length array instead of null.
                            o.ExtraMineralsForImprovements = ((int[])(ShrinkArray(a_20_0, ca_20_0, typeof(int), false)));
                        }
                    }
                    else if (((paramsRead[23] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id27_Population) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Population = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[23] = true;
                    }
                    else if (((paramsRead[24] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id28_BasePopulation) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.BasePopulation = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[24] = true;
                    }
                    else if (((paramsRead[25] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id29_SystemType) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.SystemType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[25] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id30_Contact) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        if (!ReadNull()) {
                            int[] a_46_0 = null;
                            int ca_46_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id26_int) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            a_46_0 = ((int[])(EnsureArrayIndex(a_46_0, ca_46_0, typeof(int))));
                                            a_46_0[ca_46_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            // An empty Contact wrapper ends up as a zero-length array, while an
                            // absent or nil one leaves the field untouched.
                            o.Contact = ((int[])(ShrinkArray(a_46_0, ca_46_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id31_Scanned) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        if (!ReadNull()) {
                            bool[] a_11_0 = null;
                            int ca_11_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id32_boolean) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            // The bool buffer grows by the same rule as the int
                                            // buffers: 32 slots first, then doubling.
                                            a_11_0 = ((bool[])(EnsureArrayIndex(a_11_0, ca_11_0, typeof(bool))));
                                            a_11_0[ca_11_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, ":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                            o.Scanned = ((bool[])(ShrinkArray(a_11_0, ca_11_0, typeof(bool), false)));
                        }
                    }
                    else if (((paramsRead[28] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id33_StoryID) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.StoryID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[28] = true;
                    }
                    else if (((paramsRead[29] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id34_StoryType) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.StoryType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[29] = true;
                    }
                    else if (((paramsRead[30] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id35_BuildQueue) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // BuildQueue is read with isNullable false. An xsi:nil on it reaches
                        // UnknownNode as an attribute, and an empty BuildQueueData is produced
                        // rather than null.
                        o.BuildQueue = this.Read4_BuildQueueData(false, true);
                        paramsRead[30] = true;
                    }
                    else if (((paramsRead[31] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id36_Position) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // Position is a struct, so Read2_Vector3 has no nil handling. The returned
                        // copy is what gets stored in the field.
                        o.Position = this.Read2_Vector3(true);
                        paramsRead[31] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id37_Planets) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.PlanetData[] a_38_0 = null;
                            int ca_38_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id38_PlanetData) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            a_38_0 = ((LostEmpire.LoadSave.DataElements.PlanetData[])(EnsureArrayIndex(a_38_0, ca_38_0, 
                                                    typeof(LostEmpire.LoadSave.DataElements.PlanetData))));
                                            // Items are read with isNullable true, so <PlanetData
                                            // xsi:nil="true"/> becomes a null entry in the array
                                            // rather than being dropped.
                                            a_38_0[ca_38_0++] = this.Read5_PlanetData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":PlanetData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlanetData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                            // A wrapper with three PlanetData children yields a three-element
                            // array, and an empty wrapper yields a zero-length one.
                            o.Planets = ((LostEmpire.LoadSave.DataElements.PlanetData[])(ShrinkArray(a_38_0, ca_38_0, typeof(LostEmpire.LoadSave.DataElements.PlanetData), 
                                    false)));
                        }
                    }
                    else if (((paramsRead[33] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id39_planetaryDefense) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // planetaryDefense is read with isNullable false, as BuildQueue is, so a
                        // nil marker still yields an object.
                        o.planetaryDefense = this.Read7_PlanetaryDefenseData(false, true);
                        paramsRead[33] = true;
                    }
                    else if (((paramsRead[34] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id40_CSScannerRange) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.CSScannerRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[34] = true;
                    }
                    else if (((paramsRead[35] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id41_DSScannerRange) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.DSScannerRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[35] = true;
                    }
                    else if (((paramsRead[36] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id42_protectionRange) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // protectionRange is the second float child and follows the same invariant
                        // parsing as AverageTemperature.
                        o.protectionRange = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[36] = true;
                    }
                    else {
                        // Unmatched element names, and repeats of scalar children already read,
                        // are reported with the full list of expected names.
                        UnknownNode((object)o, ":Index, :Name, :IsColonized, :Owner, :Special, :SpecialDestination, :SunType, :MainPlanet, :Brightness, :AverageTemperature, :Terraforming, :Agriculture_Areas, :Mineral_Density, :ConstructionMaterials, :TradeGoods, :AreasForBioShperes, :Inhabitants, :Farms, :Mines, :SpaceYards, :TradePorts, :Biospheres, :ExtraMineralsForImprovements, :Population, :BasePopulation, :SystemType, :Contact, :Scanned, :StoryID, :StoryType, :BuildQueue, :Position, :Planets, :planetaryDefense, :CSScannerRange, :DSScannerRange, :protectionRange");
                    }
                }
                else {
                    // Text or other non-element content directly inside PlanetarySystemData is
                    // also reported through UnknownNode.
                    UnknownNode((object)o, ":Index, :Name, :IsColonized, :Owner, :Special, :SpecialDestination, :SunType, :MainPlanet, :Brightness, :AverageTemperature, :Terraforming, :Agriculture_Areas, :Mineral_Density, :ConstructionMaterials, :TradeGoods, :AreasForBioShperes, :Inhabitants, :Farms, :Mines, :SpaceYards, :TradePorts, :Biospheres, :ExtraMineralsForImprovements, :Population, :BasePopulation, :SystemType, :Contact, :Scanned, :StoryID, :StoryType, :BuildQueue, :Position, :Planets, :planetaryDefense, :CSScannerRange, :DSScannerRange, :protectionRange");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing PlanetarySystemData tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Same shape as Read8 for a PlanetaryDefenseData. It reads an army plus eight scalar
        /// children, each scalar once, in any order.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetaryDefenseData Read7_PlanetaryDefenseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id43_PlanetaryDefenseData)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o = new LostEmpire.LoadSave.DataElements.PlanetaryDefenseData();
            // Nine flags in branch order. A second targetArmySize, for example, falls to
            // UnknownNode and the first value is kept.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty planetaryDefense element returns an object whose DefendingArmy and other
            // fields keep their constructor values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id44_DefendingArmy) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // The army is read with isNullable false, so a nil DefendingArmy still
                        // produces an ArmyData.
                        o.DefendingArmy = this.Read6_ArmyData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id45_targetArmySize) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.targetArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id46_maximizeArmy) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.maximizeArmy = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id47_AntiShipWeapons) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.AntiShipWeapons = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id48_TargetAntiShipWeapons) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.TargetAntiShipWeapons = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id49_maximizeAntiShipWeapons) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.maximizeAntiShipWeapons = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id50_PlanetaryShieldGenerators) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.PlanetaryShieldGenerators = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((paramsRead[7] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id51_currentShieldStrength) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.currentShieldStrength = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((paramsRead[8] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id52_owningSystemID) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.owningSystemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else {
                        // Any other child, or a repeat of one already read, is reported and
                        // consumed.
                        UnknownNode((object)o, ":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                    }
                }
                else {
                    UnknownNode((object)o, ":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            // Closes the planetaryDefense element so Read8 continues with the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an ArmyData with four integer children. The call from Read7 passes isNullable
        /// false, so ReadNull is not consulted.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ArmyData Read6_ArmyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id53_ArmyData)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ArmyData o = new LostEmpire.LoadSave.DataElements.ArmyData();
            // Flags for ArmySize, OwnerID, positionID and positionType. A child missing from the
            // XML keeps its constructor value.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty army element returns a default ArmyData.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id54_ArmySize) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.ArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id55_OwnerID) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id56_positionID) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.positionID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id57_positionType) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.positionType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        // Unknown or repeated children are reported with the four expected names.
                        UnknownNode((object)o, ":ArmySize, :OwnerID, :positionID, :positionType");
                    }
                }
                else {
                    UnknownNode((object)o, ":ArmySize, :OwnerID, :positionID, :positionType");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one planet with integer Type and Size children. It is reached from the Planets
        /// array with isNullable true, so a nil item returns null before any object is created.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetData Read5_PlanetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id38_PlanetData)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetData o = new LostEmpire.LoadSave.DataElements.PlanetData();
            // Two flags, for Type then Size.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty <PlanetData/> yields a planet with constructor values rather than null,
            // unlike a nil one.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id58_Type) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id59_Size) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Size = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // A third kind of child, or a second Type or Size, is reported and
                        // consumed.
                        UnknownNode((object)o, ":Type, :Size");
                    }
                }
                else {
                    UnknownNode((object)o, ":Type, :Size");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Microsoft.DirectX.Vector3 from X, Y and Z float children. It takes no isNullable
        /// parameter because a struct value cannot be null.
        /// </summary>
        private Microsoft.DirectX.Vector3 Read2_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) {
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id60_Vector3)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    // An xsi:type naming anything other than Vector3 in the expected namespace
                    // throws.
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // Activator.CreateInstance with public and non-public binding flags and no
                // arguments yields, for a struct, the default value with X, Y and Z at zero.
                // MissingMethodException and SecurityException are rethrown as the base reader's
                // matching exceptions.
                o = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException ) {
                throw CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException ) {
                throw CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            // Three flags for X, Y and Z. A component missing from the XML stays zero:
            // <Position><X>1</X><Z>2</Z></Position> gives (1, 0, 2).
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty Position element returns the zero vector.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id61_X) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // These assignments change the local copy o, which the method returns by
                        // value.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id62_Y) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id63_Z) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        // Unknown or repeated components are reported with :X, :Y, :Z as the
                        // expected names.
                        UnknownNode((object)o, ":X, :Y, :Z");
                    }
                }
                else {
                    UnknownNode((object)o, ":X, :Y, :Z");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            // Consumes the vector's closing tag, whether it was named Position or position.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a BuildQueueData whose QueuedItems list is filled in place rather than replaced,
        /// followed by three scalar children.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueData Read4_BuildQueueData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id64_BuildQueueData)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.BuildQueueData o = new LostEmpire.LoadSave.DataElements.BuildQueueData();
            // Ensures a list exists even when the XML has no QueuedItems child, so the returned
            // object does not carry a null QueuedItems through this path.
            if ((o.QueuedItems == null)) {
                o.QueuedItems = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_64_0 = o.QueuedItems;
            // Four flags in branch order. Flag 0 is never tested or set, so repeated QueuedItems
            // wrappers all add to the same list.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty BuildQueue element returns with QueuedItems as the non-null list prepared
            // above.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // A nil QueuedItems wrapper is consumed by ReadNull and leaves the list as it
                    // was.
                    if (((object)(Reader.LocalName) == (object)(this.id65_QueuedItems) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.QueuedItems == null)) {
                                o.QueuedItems = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            // Items are appended to whatever list QueuedItems holds, including any
                            // entries it already had after construction.
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_65_0 = o.QueuedItems;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations10 = 0;
                                int readerCount10 = ReaderCount;
                                // Loop over the wrapper's children. It ends at the QueuedItems
                                // closing tag or at the end of input.
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id66_BuildQueueItemData) 
                                                    && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                                            if ((a_65_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Items are read with isNullable true, so a nil
                                                // BuildQueueItemData element adds a null entry to
                                                // the list.
                                                a_65_0.Add(this.Read3_BuildQueueItemData(true, true));
                                            }
                                        }
                                        else {
                                            // A non-item child of QueuedItems is reported with
                                            // :BuildQueueItemData as the expected name and
                                            // consumed.
                                            UnknownNode(null, ":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":BuildQueueItemData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations10, ref readerCount10);
                                }
                                // Consumes the QueuedItems closing tag before the remaining
                                // BuildQueue children are read.
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id67_CurrentlyBuilding) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // CurrentlyBuilding is parsed as an XML boolean.
                        o.CurrentlyBuilding = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id55_OwnerID) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // This OwnerID is matched through the same id55_OwnerID atom used by
                        // ArmyData and the queue items.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id68_SystemIndex) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.SystemIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        // Any other child, or a repeat of CurrentlyBuilding, OwnerID or
                        // SystemIndex, is reported and consumed.
                        UnknownNode((object)o, ":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                    }
                }
                else {
                    UnknownNode((object)o, ":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Consumes the BuildQueue closing tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one queued item: five integer children plus a position read through Read2_Vector3.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueItemData Read3_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
                if (((xsiType == null) 
                            || (((object)(xsiType.Name) == (object)(this.id66_BuildQueueItemData)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item))))) {
                }
                else {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            // Six flags, with index 5 for the position child. A missing position keeps the item's
            // constructor value.
            bool[] paramsRead = new bool[6];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty item element returns an item with constructor values.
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
                    if (((paramsRead[0] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id69_HullDesignIndex) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id70_HullClass) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id55_OwnerID) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id71_DestinationFleet) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.DestinationFleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id72_ConstructionDone) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)(Reader.LocalName) == (object)(this.id73_position) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // Only the lowercase position name matches here. A Position child with a
                        // capital P falls to UnknownNode, because LocalName matching is
                        // case-sensitive.
                        o.position = this.Read2_Vector3(true);
                        paramsRead[5] = true;
                    }
                    else {
                        // Unknown or repeated children are reported with the six expected names.
                        UnknownNode((object)o, ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                    }
                }
                else {
                    UnknownNode((object)o, ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            // Closes the item element so the QueuedItems loop continues.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// This reader registers no read callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and stores the returned atom. Add returns the
        /// stored instance for a name already present, so these atoms are the same objects that
        /// LocalName reports, and the order of the adds does not matter.
        /// </summary>
        protected override void InitIDs() {
            id18_AreasForBioShperes = Reader.NameTable.Add("AreasForBioShperes");
            id32_boolean = Reader.NameTable.Add("boolean");
            id62_Y = Reader.NameTable.Add("Y");
            id54_ArmySize = Reader.NameTable.Add("ArmySize");
            id2_Item = Reader.NameTable.Add("");
            id38_PlanetData = Reader.NameTable.Add("PlanetData");
            id31_Scanned = Reader.NameTable.Add("Scanned");
            id34_StoryType = Reader.NameTable.Add("StoryType");
            id13_Terraforming = Reader.NameTable.Add("Terraforming");
            id22_SpaceYards = Reader.NameTable.Add("SpaceYards");
            id42_protectionRange = Reader.NameTable.Add("protectionRange");
            id8_SpecialDestination = Reader.NameTable.Add("SpecialDestination");
            id33_StoryID = Reader.NameTable.Add("StoryID");
            id52_owningSystemID = Reader.NameTable.Add("owningSystemID");
            id67_CurrentlyBuilding = Reader.NameTable.Add("CurrentlyBuilding");
            id46_maximizeArmy = Reader.NameTable.Add("maximizeArmy");
            id37_Planets = Reader.NameTable.Add("Planets");
            id72_ConstructionDone = Reader.NameTable.Add("ConstructionDone");
            id35_BuildQueue = Reader.NameTable.Add("BuildQueue");
            id15_Mineral_Density = Reader.NameTable.Add("Mineral_Density");
            id3_Index = Reader.NameTable.Add("Index");
            id10_MainPlanet = Reader.NameTable.Add("MainPlanet");
            id45_targetArmySize = Reader.NameTable.Add("targetArmySize");
            id59_Size = Reader.NameTable.Add("Size");
            id6_Owner = Reader.NameTable.Add("Owner");
            id44_DefendingArmy = Reader.NameTable.Add("DefendingArmy");
            id73_position = Reader.NameTable.Add("position");
            id47_AntiShipWeapons = Reader.NameTable.Add("AntiShipWeapons");
            id71_DestinationFleet = Reader.NameTable.Add("DestinationFleet");
            id64_BuildQueueData = Reader.NameTable.Add("BuildQueueData");
            id16_ConstructionMaterials = Reader.NameTable.Add("ConstructionMaterials");
            id11_Brightness = Reader.NameTable.Add("Brightness");
            id53_ArmyData = Reader.NameTable.Add("ArmyData");
            id4_Name = Reader.NameTable.Add("Name");
            id50_PlanetaryShieldGenerators = Reader.NameTable.Add("PlanetaryShieldGenerators");
            id41_DSScannerRange = Reader.NameTable.Add("DSScannerRange");
            id43_PlanetaryDefenseData = Reader.NameTable.Add("PlanetaryDefenseData");
            id40_CSScannerRange = Reader.NameTable.Add("CSScannerRange");
            id30_Contact = Reader.NameTable.Add("Contact");
            id56_positionID = Reader.NameTable.Add("positionID");
            id66_BuildQueueItemData = Reader.NameTable.Add("BuildQueueItemData");
            id26_int = Reader.NameTable.Add("int");
            id61_X = Reader.NameTable.Add("X");
            id49_maximizeAntiShipWeapons = Reader.NameTable.Add("maximizeAntiShipWeapons");
            id19_Inhabitants = Reader.NameTable.Add("Inhabitants");
            id24_Biospheres = Reader.NameTable.Add("Biospheres");
            id48_TargetAntiShipWeapons = Reader.NameTable.Add("TargetAntiShipWeapons");
            id68_SystemIndex = Reader.NameTable.Add("SystemIndex");
            id39_planetaryDefense = Reader.NameTable.Add("planetaryDefense");
            id25_ExtraMineralsForImprovements = Reader.NameTable.Add("ExtraMineralsForImprovements");
            id12_AverageTemperature = Reader.NameTable.Add("AverageTemperature");
            id51_currentShieldStrength = Reader.NameTable.Add("currentShieldStrength");
            id58_Type = Reader.NameTable.Add("Type");
            id65_QueuedItems = Reader.NameTable.Add("QueuedItems");
            id29_SystemType = Reader.NameTable.Add("SystemType");
            id20_Farms = Reader.NameTable.Add("Farms");
            id1_PlanetarySystemData = Reader.NameTable.Add("PlanetarySystemData");
            id57_positionType = Reader.NameTable.Add("positionType");
            id63_Z = Reader.NameTable.Add("Z");
            id21_Mines = Reader.NameTable.Add("Mines");
            id14_Agriculture_Areas = Reader.NameTable.Add("Agriculture_Areas");
            id55_OwnerID = Reader.NameTable.Add("OwnerID");
            id17_TradeGoods = Reader.NameTable.Add("TradeGoods");
            id36_Position = Reader.NameTable.Add("Position");
            id7_Special = Reader.NameTable.Add("Special");
            id69_HullDesignIndex = Reader.NameTable.Add("HullDesignIndex");
            id70_HullClass = Reader.NameTable.Add("HullClass");
            id9_SunType = Reader.NameTable.Add("SunType");
            id5_IsColonized = Reader.NameTable.Add("IsColonized");
            id27_Population = Reader.NameTable.Add("Population");
            id28_BasePopulation = Reader.NameTable.Add("BasePopulation");
            id60_Vector3 = Reader.NameTable.Add("Vector3");
            id23_TradePorts = Reader.NameTable.Add("TradePorts");
        }
    }
}
