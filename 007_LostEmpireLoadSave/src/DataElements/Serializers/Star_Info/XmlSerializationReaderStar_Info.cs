/*
 * Rebuilds a Star_Info object graph from an XmlReader positioned on a Star_Info element.
 * Read10_Star_Info is the entry point and hands the root to Read9_Star_Info. That method fills the
 * AllStars list by calling Read8_PlanetarySystemData for each entry, which calls the readers for
 * build queues, planet arrays, planetary defense and Vector3 positions, and those call the army
 * and queue-item readers. Every element check compares names by reference against the id fields,
 * so InitIDs must add those names to the reader's NameTable before any Read method runs. Each
 * reader follows one pattern: optional xsi:type and xsi:nil checks, object creation, attributes
 * skipped, then a loop over child elements in any order, with unmatched nodes passed to
 * UnknownNode.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Star_Info {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Extends the framework XmlSerializationReader, which supplies Reader, ReadNull, GetXsiType,
    /// UnknownNode, the array helpers and the loop guard used below. This class adds only the
    /// type-specific reading methods and the name setup. Every method advances the one shared
    /// Reader, so each method expects the reader to be on the element it reads and leaves it just
    /// after that element for the caller's loop.
    /// </summary>
    public class XmlSerializationReaderStar_Info : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each id field holds the NameTable copy of the name it is called after, stored by
        /// InitIDs; all are null until InitIDs has run, and no element can match before then.
        /// </summary>
        private string id20_AreasForBioShperes;
        
        private string id34_boolean;
        
        private string id64_Y;
        
        private string id56_ArmySize;
        
        /// <summary>
        /// Namespace that every element and xsi:type check requires; an element whose NamespaceURI
        /// is not this same atomized instance is treated as unknown, even when its local name
        /// matches.
        /// </summary>
        private string id2_Item;
        
        private string id40_PlanetData;
        
        private string id33_Scanned;
        
        private string id36_StoryType;
        
        private string id15_Terraforming;
        
        private string id24_SpaceYards;
        
        private string id44_protectionRange;
        
        private string id10_SpecialDestination;
        
        private string id35_StoryID;
        
        private string id54_owningSystemID;
        
        private string id69_CurrentlyBuilding;
        
        private string id48_maximizeArmy;
        
        private string id39_Planets;
        
        private string id74_ConstructionDone;
        
        private string id1_Star_Info;
        
        private string id37_BuildQueue;
        
        private string id17_Mineral_Density;
        
        private string id5_Index;
        
        private string id12_MainPlanet;
        
        private string id47_targetArmySize;
        
        private string id61_Size;
        
        private string id8_Owner;
        
        private string id46_DefendingArmy;
        
        private string id75_position;
        
        private string id49_AntiShipWeapons;
        
        private string id73_DestinationFleet;
        
        private string id66_BuildQueueData;
        
        private string id18_ConstructionMaterials;
        
        private string id13_Brightness;
        
        private string id55_ArmyData;
        
        private string id6_Name;
        
        private string id52_PlanetaryShieldGenerators;
        
        private string id43_DSScannerRange;
        
        private string id45_PlanetaryDefenseData;
        
        private string id42_CSScannerRange;
        
        private string id32_Contact;
        
        private string id58_positionID;
        
        private string id68_BuildQueueItemData;
        
        /// <summary>
        /// Item element name inside the int arrays ExtraMineralsForImprovements and Contact;
        /// id34_boolean plays the same role for the Scanned array.
        /// </summary>
        private string id28_int;
        
        private string id63_X;
        
        private string id51_maximizeAntiShipWeapons;
        
        private string id21_Inhabitants;
        
        private string id26_Biospheres;
        
        private string id50_TargetAntiShipWeapons;
        
        private string id70_SystemIndex;
        
        private string id41_planetaryDefense;
        
        private string id27_ExtraMineralsForImprovements;
        
        private string id14_AverageTemperature;
        
        private string id53_currentShieldStrength;
        
        private string id60_Type;
        
        private string id67_QueuedItems;
        
        private string id31_SystemType;
        
        private string id22_Farms;
        
        private string id4_PlanetarySystemData;
        
        private string id59_positionType;
        
        private string id65_Z;
        
        private string id3_AllStars;
        
        private string id23_Mines;
        
        private string id16_Agriculture_Areas;
        
        /// <summary>
        /// Shared by three readers: ArmyData, BuildQueueData and BuildQueueItemData all match their
        /// OwnerID element against this one atomized string.
        /// </summary>
        private string id57_OwnerID;
        
        private string id19_TradeGoods;
        
        private string id38_Position;
        
        private string id9_Special;
        
        private string id71_HullDesignIndex;
        
        private string id72_HullClass;
        
        private string id11_SunType;
        
        private string id7_IsColonized;
        
        private string id29_Population;
        
        private string id30_BasePopulation;
        
        private string id62_Vector3;
        
        private string id25_TradePorts;
        
        /// <summary>
        /// Public entry point. MoveToContent first skips the XML declaration, comments and
        /// whitespace, then the root must be a Star_Info element in the id2_Item namespace. A root
        /// element with any other name throws from CreateUnknownNodeException instead of being
        /// skipped.
        /// </summary>
        public object Read10_Star_Info() {
            object o;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The (object) casts force reference comparison, which is correct only because
                // LocalName and NamespaceURI come back as the NameTable's atomized strings and
                // InitIDs stored the same instances; an equal string from elsewhere would not
                // match.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_Star_Info) 
                            && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Both flags are true, so the root may carry xsi:nil to produce null, and any
                    // xsi:type it carries must name Star_Info.
                    o = this.Read9_Star_Info(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content at the top, such as end of input, is handed to UnknownNode
                // and the method returns null rather than throwing.
                this.UnknownNode(null, @":Star_Info");
                o = null;
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one Star_Info. The xsi:type check throws for any other type name, xsi:nil returns
        /// null before any object is made, and attributes are ignored. The only child element it
        /// recognises is the AllStars wrapper, whose PlanetarySystemData children are appended in
        /// document order.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.Star_Info Read9_Star_Info(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                // GetXsiType reads the xsi:type attribute of the current element and gives null
                // when there is none, so an untyped element passes the check below.
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                // ReadNull checks for xsi:nil set to true and, when it is, also consumes the
                // element, which is why the method can return at once at the null check further
                // down.
                isNull = this.ReadNull();
            }
            // The type check runs before the nil return, so an element carrying both xsi:nil and a
            // wrong xsi:type still throws.
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id1_Star_Info)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // Returning here leaves the reader past the nil element, ready for the caller's next
            // sibling.
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.Star_Info o;
            o = new global::LostEmpire.LoadSave.DataElements.Star_Info();
            // The list is created up front, so a Star_Info with no AllStars element, or an empty
            // one, ends up with an empty list rather than null.
            if ((o.AllStars == null)) {
                o.AllStars = new System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.PlanetarySystemData>();
            }
            global::System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.PlanetarySystemData> a_4 = o.AllStars;
            // Each attribute other than a namespace declaration goes to UnknownNode together with
            // the new object; none is stored on it.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // MoveToElement brings the reader back from the last attribute to the element itself,
            // which IsEmptyElement and ReadStartElement need.
            this.Reader.MoveToElement();
            // A self-closing Star_Info is skipped whole and returned with only its empty list;
            // ReadEndElement must not run for it because there is no end tag to consume.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            // ReadStartElement consumes the start tag and MoveToContent skips whitespace and
            // comments, so the loop begins on the first child or the end tag.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // whileIterations5 and readerCount6 feed CheckReaderCount at the end of each pass,
            // letting the base class detect a loop that has stopped moving the reader forward
            // instead of spinning forever.
            int whileIterations5 = 0;
            int readerCount6 = this.ReaderCount;
            // The loop stops at the closing tag of Star_Info or at end of input, where NodeType is
            // None; text or other non-element nodes between children go to UnknownNode.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // No read-once flag guards AllStars, so several AllStars elements all append
                    // to the same list: two wrappers holding 3 and 2 systems give a list of 5.
                    if (((object)(this.Reader.LocalName) == (object)(this.id3_AllStars) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // An AllStars carrying xsi:nil is consumed by ReadNull and leaves the list
                        // as it was.
                        if ((this.ReadNull() == false)) {
                            if ((o.AllStars == null)) {
                                o.AllStars = new System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.PlanetarySystemData>();
                            }
                            global::System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.PlanetarySystemData> a_8 = o.AllStars;
                            // An empty AllStars adds nothing and the list keeps whatever earlier
                            // wrappers put in it.
                            if ((this.Reader.IsEmptyElement == true)) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount10 = this.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id4_PlanetarySystemData) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_8 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // Each item is read with nil allowed and type
                                                // checked, so an item marked xsi:nil adds a null
                                                // entry and later items keep their document
                                                // positions.
                                                a_8.Add(((global::LostEmpire.LoadSave.DataElements.PlanetarySystemData)(this.Read8_PlanetarySystemData(true, true))));
                                            }
                                        }
                                        else {
                                            // Children with other names inside AllStars are
                                            // skipped through UnknownNode and add no entry.
                                            this.UnknownNode(null, @":PlanetarySystemData");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":PlanetarySystemData");
                                    }
                                    // MoveToContent after each item skips whitespace so the loop
                                    // condition sees the next element or the wrapper's end tag.
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations9, ref readerCount10);
                                }
                                // Consumes the AllStars end tag so the outer loop resumes at the
                                // next sibling of the wrapper.
                                this.ReadEndElement();
                            }
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":AllStars");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":AllStars");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount6);
            }
            // Consumes the Star_Info end tag, leaving the reader just after the root element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlanetarySystemData, matching 37 possible child elements in any order. Scalar
        /// members are converted with XmlConvert and guarded by a flag, while nested records go to
        /// Read4_BuildQueueData, Read2_Vector3, Read5_PlanetData and Read7_PlanetaryDefenseData.
        /// The four array members, ExtraMineralsForImprovements, Contact, Scanned and Planets, are
        /// collected item by item and trimmed to size.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.PlanetarySystemData Read8_PlanetarySystemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id4_PlanetarySystemData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.PlanetarySystemData o;
            o = new global::LostEmpire.LoadSave.DataElements.PlanetarySystemData();
            // One flag per member, indexed in the order of the name list in the UnknownNode call
            // below: Index is 0, Name is 1, protectionRange is 36. A set flag makes a repeated
            // element fall through to UnknownNode, so the first value wins: Owner 2 followed by
            // Owner 5 leaves Owner at 2. The array members at 22, 26, 27 and 32 never set their
            // flags.
            bool[] paramsRead0 = new bool[37];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element returns an object with every member at the value the
            // PlanetarySystemData constructor gave it.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            // From here on the element has content; the end tag consumed after the loop pairs with
            // this start tag.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations17 = 0;
            int readerCount18 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead0[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id5_Index) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // XmlConvert.ToInt32 parses the XSD integer form regardless of the current
                        // culture; text such as 12.0, an empty element or a value beyond Int32
                        // range throws, and nothing in this class catches it.
                        o.Index = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[0] = true;
                    }
                    else if (((paramsRead0[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id6_Name) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // ReadElementString returns the text content and moves past the end tag;
                        // an element holding child elements throws, and an empty Name element
                        // gives an empty string rather than null.
                        o.Name = this.Reader.ReadElementString();
                        paramsRead0[1] = true;
                    }
                    else if (((paramsRead0[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id7_IsColonized) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0 with surrounding
                        // whitespace and throws on anything else, so True with a capital letter
                        // fails.
                        o.IsColonized = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead0[2] = true;
                    }
                    else if (((paramsRead0[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id8_Owner) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Owner = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[3] = true;
                    }
                    else if (((paramsRead0[4] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id9_Special) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Special = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[4] = true;
                    }
                    else if (((paramsRead0[5] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id10_SpecialDestination) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.SpecialDestination = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[5] = true;
                    }
                    else if (((paramsRead0[6] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id11_SunType) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.SunType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[6] = true;
                    }
                    else if (((paramsRead0[7] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id12_MainPlanet) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.MainPlanet = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[7] = true;
                    }
                    else if (((paramsRead0[8] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id13_Brightness) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Brightness = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[8] = true;
                    }
                    else if (((paramsRead0[9] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id14_AverageTemperature) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // XmlConvert.ToSingle uses a dot for decimals on every locale and also
                        // accepts INF, -INF and NaN, so 21.5 reads as 21.5 whatever the machine's
                        // culture.
                        o.AverageTemperature = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead0[9] = true;
                    }
                    else if (((paramsRead0[10] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id15_Terraforming) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Terraforming = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead0[10] = true;
                    }
                    else if (((paramsRead0[11] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id16_Agriculture_Areas) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Agriculture_Areas = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[11] = true;
                    }
                    else if (((paramsRead0[12] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id17_Mineral_Density) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Mineral_Density = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[12] = true;
                    }
                    else if (((paramsRead0[13] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id18_ConstructionMaterials) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ConstructionMaterials = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[13] = true;
                    }
                    else if (((paramsRead0[14] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id19_TradeGoods) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.TradeGoods = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[14] = true;
                    }
                    else if (((paramsRead0[15] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id20_AreasForBioShperes) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.AreasForBioShperes = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[15] = true;
                    }
                    else if (((paramsRead0[16] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id21_Inhabitants) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Inhabitants = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[16] = true;
                    }
                    else if (((paramsRead0[17] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id22_Farms) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Farms = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[17] = true;
                    }
                    else if (((paramsRead0[18] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id23_Mines) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Mines = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[18] = true;
                    }
                    else if (((paramsRead0[19] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id24_SpaceYards) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.SpaceYards = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[19] = true;
                    }
                    else if (((paramsRead0[20] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id25_TradePorts) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.TradePorts = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[20] = true;
                    }
                    else if (((paramsRead0[21] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id26_Biospheres) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Biospheres = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[21] = true;
                    }
                    else if (((object)(this.Reader.LocalName) == (object)(this.id27_ExtraMineralsForImprovements) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // ExtraMineralsForImprovements has no read-once flag; each occurrence
                        // builds a fresh array and replaces what an earlier one stored, while
                        // xsi:nil leaves the member untouched.
                        if ((this.ReadNull() == false)) {
                            // a_22_0 starts null and a_22_0_ca counts filled slots;
                            // EnsureArrayIndex returns an array with room at that count,
                            // reallocating as it grows, so capacity can exceed the count until
                            // ShrinkArray trims it.
                            int[] a_22_0 = null;
                            int a_22_0_ca = 0;
                            if ((this.Reader.IsEmptyElement == true)) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations21 = 0;
                                int readerCount22 = this.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id28_int) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            // Only int children in the id2_Item namespace become
                                            // entries; any other child is skipped by UnknownNode
                                            // without leaving a gap.
                                            a_22_0 = ((int[])(this.EnsureArrayIndex(a_22_0, a_22_0_ca, typeof(int))));
                                            // Post-increment writes the current slot and then
                                            // advances the count: after int 4 and int 7 the buffer
                                            // holds 4 and 7 and the count is 2.
                                            a_22_0[a_22_0_ca++] = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                        }
                                        else {
                                            this.UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":int");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations21, ref readerCount22);
                                }
                                this.ReadEndElement();
                            }
                            // ShrinkArray cuts the buffer to exactly the count; because isNullable
                            // is false, an empty ExtraMineralsForImprovements element yields a
                            // zero-length array rather than null.
                            o.ExtraMineralsForImprovements = ((int[])(this.ShrinkArray(a_22_0, a_22_0_ca, typeof(int), false)));
                        }
                    }
                    else if (((paramsRead0[23] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id29_Population) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Population = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[23] = true;
                    }
                    else if (((paramsRead0[24] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id30_BasePopulation) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.BasePopulation = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[24] = true;
                    }
                    else if (((paramsRead0[25] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id31_SystemType) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.SystemType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[25] = true;
                    }
                    else if (((object)(this.Reader.LocalName) == (object)(this.id32_Contact) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // Contact follows the same pattern as ExtraMineralsForImprovements: no
                        // read-once flag, xsi:nil leaves it unchanged, and each occurrence
                        // replaces the array.
                        if ((this.ReadNull() == false)) {
                            int[] a_26_0 = null;
                            int a_26_0_ca = 0;
                            if ((this.Reader.IsEmptyElement == true)) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations25 = 0;
                                int readerCount26 = this.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Items must be named int; for example Contact holding int
                                        // 1, int 0 and int 3 gives the array {1, 0, 3}.
                                        if (((object)(this.Reader.LocalName) == (object)(this.id28_int) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_26_0 = ((int[])(this.EnsureArrayIndex(a_26_0, a_26_0_ca, typeof(int))));
                                            a_26_0[a_26_0_ca++] = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                        }
                                        else {
                                            this.UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":int");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations25, ref readerCount26);
                                }
                                this.ReadEndElement();
                            }
                            // An empty or item-less Contact gives a zero-length array, since
                            // ShrinkArray is told the result is not nullable.
                            o.Contact = ((int[])(this.ShrinkArray(a_26_0, a_26_0_ca, typeof(int), false)));
                        }
                    }
                    else if (((object)(this.Reader.LocalName) == (object)(this.id33_Scanned) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // Scanned is read as a bool array with items named boolean, each parsed by
                        // XmlConvert.ToBoolean; like the other arrays it has no read-once flag and
                        // xsi:nil leaves it unchanged.
                        if ((this.ReadNull() == false)) {
                            bool[] a_30_0 = null;
                            int a_30_0_ca = 0;
                            if ((this.Reader.IsEmptyElement == true)) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations29 = 0;
                                int readerCount30 = this.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id34_boolean) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_30_0 = ((bool[])(this.EnsureArrayIndex(a_30_0, a_30_0_ca, typeof(bool))));
                                            // Items 1 and false become {true, false}; any other
                                            // text in an item throws.
                                            a_30_0[a_30_0_ca++] = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                                        }
                                        else {
                                            this.UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":boolean");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations29, ref readerCount30);
                                }
                                this.ReadEndElement();
                            }
                            o.Scanned = ((bool[])(this.ShrinkArray(a_30_0, a_30_0_ca, typeof(bool), false)));
                        }
                    }
                    else if (((paramsRead0[28] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id35_StoryID) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.StoryID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[28] = true;
                    }
                    else if (((paramsRead0[29] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id36_StoryType) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.StoryType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[29] = true;
                    }
                    else if (((paramsRead0[30] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id37_BuildQueue) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // BuildQueue is read with isNullable false, so xsi:nil is not treated as
                        // null here and a BuildQueueData object is created whenever the element is
                        // present.
                        o.BuildQueue = this.Read4_BuildQueueData(false, true);
                        // Once set, a second BuildQueue element is skipped and the first queue
                        // read is kept.
                        paramsRead0[30] = true;
                    }
                    else if (((paramsRead0[31] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id38_Position) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Position is a struct, so Read2_Vector3 takes only the type check and has
                        // no nil handling; the returned copy is stored in full.
                        o.Position = ((global::Microsoft.DirectX.Vector3)(this.Read2_Vector3(true)));
                        paramsRead0[31] = true;
                    }
                    else if (((object)(this.Reader.LocalName) == (object)(this.id39_Planets) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // Planets collects PlanetData entries the same way as the int arrays, but
                        // each entry is read by Read5_PlanetData with nil allowed, so an item
                        // marked xsi:nil stores a null slot in the array.
                        if ((this.ReadNull() == false)) {
                            global::LostEmpire.LoadSave.DataElements.PlanetData[] a_33_0 = null;
                            int a_33_0_ca = 0;
                            if ((this.Reader.IsEmptyElement == true)) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations34 = 0;
                                int readerCount35 = this.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id40_PlanetData) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_33_0 = ((global::LostEmpire.LoadSave.DataElements.PlanetData[])(this.EnsureArrayIndex(a_33_0, a_33_0_ca, typeof(global::LostEmpire.LoadSave.DataElements.PlanetData))));
                                            // Planets holding three PlanetData items and one stray
                                            // element yields a three-element array; the stray
                                            // element is skipped and leaves no slot.
                                            a_33_0[a_33_0_ca++] = ((global::LostEmpire.LoadSave.DataElements.PlanetData)(this.Read5_PlanetData(true, true)));
                                        }
                                        else {
                                            this.UnknownNode(null, @":PlanetData");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":PlanetData");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations34, ref readerCount35);
                                }
                                this.ReadEndElement();
                            }
                            // With no PlanetData children the array is zero-length, not null.
                            o.Planets = ((global::LostEmpire.LoadSave.DataElements.PlanetData[])(this.ShrinkArray(a_33_0, a_33_0_ca, typeof(global::LostEmpire.LoadSave.DataElements.PlanetData), false)));
                        }
                    }
                    else if (((paramsRead0[33] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id41_planetaryDefense) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Like BuildQueue, planetaryDefense is read with nil handling off, so it
                        // receives a fresh PlanetaryDefenseData whenever the element appears.
                        o.planetaryDefense = this.Read7_PlanetaryDefenseData(false, true);
                        paramsRead0[33] = true;
                    }
                    else if (((paramsRead0[34] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id42_CSScannerRange) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // CSScannerRange and DSScannerRange are whole numbers parsed by ToInt32,
                        // so a fractional value throws.
                        o.CSScannerRange = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[34] = true;
                    }
                    else if (((paramsRead0[35] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id43_DSScannerRange) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.DSScannerRange = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead0[35] = true;
                    }
                    else if (((paramsRead0[36] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id44_protectionRange) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // protectionRange is a float read with XmlConvert.ToSingle, unlike the
                        // integer scanner ranges above.
                        o.protectionRange = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead0[36] = true;
                    }
                    else {
                        // The name list is passed to UnknownNode as the expected names it reports
                        // with the unknown element; any element that matches no member, or whose
                        // flag is already set, is skipped here without changing o.
                        this.UnknownNode(((object)(o)), @":Index, :Name, :IsColonized, :Owner, :Special, :SpecialDestination, :SunType, :MainPlanet, :Brightness, :AverageTemperature, :Terraforming, :Agriculture_Areas, :Mineral_Density, :ConstructionMaterials, :TradeGoods, :AreasForBioShperes, :Inhabitants, :Farms, :Mines, :SpaceYards, :TradePorts, :Biospheres, :ExtraMineralsForImprovements, :Population, :BasePopulation, :SystemType, :Contact, :Scanned, :StoryID, :StoryType, :BuildQueue, :Position, :Planets, :planetaryDefense, :CSScannerRange, :DSScannerRange, :protectionRange");
                    }
                }
                else {
                    // Non-element nodes between members, such as stray text, land here with the
                    // same expected-name list.
                    this.UnknownNode(((object)(o)), @":Index, :Name, :IsColonized, :Owner, :Special, :SpecialDestination, :SunType, :MainPlanet, :Brightness, :AverageTemperature, :Terraforming, :Agriculture_Areas, :Mineral_Density, :ConstructionMaterials, :TradeGoods, :AreasForBioShperes, :Inhabitants, :Farms, :Mines, :SpaceYards, :TradePorts, :Biospheres, :ExtraMineralsForImprovements, :Population, :BasePopulation, :SystemType, :Contact, :Scanned, :StoryID, :StoryType, :BuildQueue, :Position, :Planets, :planetaryDefense, :CSScannerRange, :DSScannerRange, :protectionRange");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations17, ref readerCount18);
            }
            // Consumes the PlanetarySystemData end tag, so the caller's loop resumes at the next
            // item.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads PlanetaryDefenseData: an ArmyData child read by Read6_ArmyData and eight scalar
        /// members, each accepted once, in any order. Its one caller, Read8_PlanetarySystemData,
        /// passes isNullable false, so the xsi:nil branch never yields null from that call.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.PlanetaryDefenseData Read7_PlanetaryDefenseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id45_PlanetaryDefenseData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o;
            o = new global::LostEmpire.LoadSave.DataElements.PlanetaryDefenseData();
            // Nine flags in the order of the UnknownNode name list, DefendingArmy at 0 through
            // owningSystemID at 8; a repeated member is skipped and the first value kept.
            bool[] paramsRead37 = new bool[9];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element returns the new object with constructor defaults and no army
            // read.
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations38 = 0;
            int readerCount39 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead37[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id46_DefendingArmy) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The army is read with isNullable false, so DefendingArmy is a new
                        // ArmyData whenever the element is present, even when it is empty.
                        o.DefendingArmy = this.Read6_ArmyData(false, true);
                        paramsRead37[0] = true;
                    }
                    else if (((paramsRead37[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id47_targetArmySize) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.targetArmySize = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead37[1] = true;
                    }
                    else if (((paramsRead37[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id48_maximizeArmy) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // maximizeArmy and maximizeAntiShipWeapons go through
                        // XmlConvert.ToBoolean, so their text must be true, false, 1 or 0.
                        o.maximizeArmy = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead37[2] = true;
                    }
                    else if (((paramsRead37[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id49_AntiShipWeapons) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.AntiShipWeapons = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead37[3] = true;
                    }
                    else if (((paramsRead37[4] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id50_TargetAntiShipWeapons) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.TargetAntiShipWeapons = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead37[4] = true;
                    }
                    else if (((paramsRead37[5] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id51_maximizeAntiShipWeapons) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.maximizeAntiShipWeapons = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead37[5] = true;
                    }
                    else if (((paramsRead37[6] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id52_PlanetaryShieldGenerators) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.PlanetaryShieldGenerators = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead37[6] = true;
                    }
                    else if (((paramsRead37[7] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id53_currentShieldStrength) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // currentShieldStrength is parsed as an integer; a fractional value such
                        // as 12.5 throws.
                        o.currentShieldStrength = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead37[7] = true;
                    }
                    else if (((paramsRead37[8] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id54_owningSystemID) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.owningSystemID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead37[8] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations38, ref readerCount39);
            }
            // Consumes the end tag of the defense element before returning to
            // Read8_PlanetarySystemData.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads ArmyData, four integer members accepted once each in any order; unknown children
        /// and attributes are skipped. A self-closing element returns an ArmyData with constructor
        /// defaults.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.ArmyData Read6_ArmyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id55_ArmyData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.ArmyData o;
            o = new global::LostEmpire.LoadSave.DataElements.ArmyData();
            // Flags 0 to 3 follow ArmySize, OwnerID, positionID and positionType, the order of the
            // name list below.
            bool[] paramsRead40 = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations41 = 0;
            int readerCount42 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead40[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id56_ArmySize) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ArmySize = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead40[0] = true;
                    }
                    else if (((paramsRead40[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id57_OwnerID) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // OwnerID is matched against id57_OwnerID, the same atomized name the
                        // build queue readers use.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead40[1] = true;
                    }
                    else if (((paramsRead40[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id58_positionID) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.positionID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead40[2] = true;
                    }
                    else if (((paramsRead40[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id59_positionType) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.positionType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead40[3] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":ArmySize, :OwnerID, :positionID, :positionType");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":ArmySize, :OwnerID, :positionID, :positionType");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations41, ref readerCount42);
            }
            // Consumes the army's end tag so Read7_PlanetaryDefenseData continues with its next
            // member.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlanetData with two integer members, Type and Size, each taken once.
        /// Read8_PlanetarySystemData calls it with isNullable true for every Planets item, which is
        /// how a nil item becomes a null array slot.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.PlanetData Read5_PlanetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id40_PlanetData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.PlanetData o;
            o = new global::LostEmpire.LoadSave.DataElements.PlanetData();
            // Flag 0 is Type and flag 1 is Size; Type 1 followed by Type 4 keeps 1 and skips the
            // second.
            bool[] paramsRead43 = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations44 = 0;
            int readerCount45 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead43[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id60_Type) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Type = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead43[0] = true;
                    }
                    else if (((paramsRead43[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id61_Size) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Size = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead43[1] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":Type, :Size");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":Type, :Size");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations44, ref readerCount45);
            }
            // Consumes the PlanetData end tag so the Planets loop can move to the next item.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Vector3 struct with float members X, Y and Z. It takes no isNullable argument
        /// and has no nil branch because a struct cannot be null; a missing coordinate keeps the
        /// value the instance was created with.
        /// </summary>
        private global::Microsoft.DirectX.Vector3 Read2_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id62_Vector3)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            global::Microsoft.DirectX.Vector3 o;
            try {
                // The instance is created through Activator.CreateInstance with public and
                // non-public binding and no arguments; for a struct without its own parameterless
                // constructor this gives the zeroed value, so a Position holding only X 1 yields
                // (1, 0, 0).
                o = ((global::Microsoft.DirectX.Vector3)(global::System.Activator.CreateInstance(typeof(global::Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance 
                                | (System.Reflection.BindingFlags.CreateInstance 
                                | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)), null, new object[0], null)));
            }
            catch (System.MissingMethodException ) {
                // A MissingMethodException is rethrown as the serializer's
                // inaccessible-constructor error naming the type.
                throw this.CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException ) {
                // A SecurityException during creation is likewise rethrown as the serializer's own
                // error for the type.
                throw this.CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            // Flags 0, 1 and 2 guard X, Y and Z, so a repeated coordinate is skipped and the first
            // value kept.
            bool[] paramsRead46 = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                // For a self-closing element the freshly created vector is returned as it is.
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations47 = 0;
            int readerCount48 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead46[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id63_X) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // o is a local copy of the struct; these member writes change that copy,
                        // which is returned by value at the end.
                        o.X = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead46[0] = true;
                    }
                    else if (((paramsRead46[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id64_Y) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Y = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead46[1] = true;
                    }
                    else if (((paramsRead46[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id65_Z) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.Z = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead46[2] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":X, :Y, :Z");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":X, :Y, :Z");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations47, ref readerCount48);
            }
            // Consumes the vector's end tag so the calling reader continues with its next member.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a BuildQueueData: a QueuedItems wrapper of BuildQueueItemData entries read by
        /// Read3_BuildQueueItemData, plus CurrentlyBuilding, OwnerID and SystemIndex. The list is
        /// created before reading so it is not null afterwards, and repeated QueuedItems wrappers
        /// append to the same list.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.BuildQueueData Read4_BuildQueueData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id66_BuildQueueData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.BuildQueueData o;
            o = new global::LostEmpire.LoadSave.DataElements.BuildQueueData();
            // Creating the list here means a self-closing BuildQueue, returned just below, still
            // carries an empty QueuedItems list.
            if ((o.QueuedItems == null)) {
                o.QueuedItems = new System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            global::System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_49 = o.QueuedItems;
            // Flags 1 to 3 match CurrentlyBuilding, OwnerID and SystemIndex; QueuedItems has no
            // flag, like the list members elsewhere.
            bool[] paramsRead49 = new bool[4];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations50 = 0;
            int readerCount51 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((object)(this.Reader.LocalName) == (object)(this.id67_QueuedItems) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // A nil QueuedItems is consumed and leaves the list empty or as earlier
                        // wrappers filled it.
                        if ((this.ReadNull() == false)) {
                            if ((o.QueuedItems == null)) {
                                o.QueuedItems = new System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            global::System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_54 = o.QueuedItems;
                            // An empty QueuedItems adds nothing to the list.
                            if ((this.Reader.IsEmptyElement == true)) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations55 = 0;
                                int readerCount56 = this.ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(this.Reader.LocalName) == (object)(this.id68_BuildQueueItemData) 
                                                    && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if ((a_54 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                // Each item is read with nil allowed, so an item
                                                // marked xsi:nil adds a null entry; item order
                                                // follows the document.
                                                a_54.Add(((global::LostEmpire.LoadSave.DataElements.BuildQueueItemData)(this.Read3_BuildQueueItemData(true, true))));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, @":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, @":BuildQueueItemData");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations55, ref readerCount56);
                                }
                                // Consumes the QueuedItems end tag so the outer loop resumes with
                                // the next BuildQueue member.
                                this.ReadEndElement();
                            }
                        }
                    }
                    else if (((paramsRead49[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id69_CurrentlyBuilding) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.CurrentlyBuilding = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead49[1] = true;
                    }
                    else if (((paramsRead49[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id57_OwnerID) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead49[2] = true;
                    }
                    else if (((paramsRead49[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id70_SystemIndex) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.SystemIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead49[3] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations50, ref readerCount51);
            }
            // Consumes the BuildQueue end tag before returning to Read8_PlanetarySystemData.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one BuildQueueItemData: five integers and a position vector, each accepted once,
        /// in any order. The position element is handed to Read2_Vector3, which reads its X, Y and
        /// Z children and returns a value stored into the item.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.BuildQueueItemData Read3_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType;
            if ((checkType == true)) {
                xsiType = this.GetXsiType();
            }
            else {
                xsiType = null;
            }
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if ((((object)(xsiType.Name) != (object)(this.id68_BuildQueueItemData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.BuildQueueItemData o;
            o = new global::LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            // Six flags, ordered HullDesignIndex, HullClass, OwnerID, DestinationFleet,
            // ConstructionDone and position; a second copy of any of them is skipped.
            bool[] paramsRead57 = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if ((this.Reader.IsEmptyElement == true)) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations58 = 0;
            int readerCount59 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead57[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id71_HullDesignIndex) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead57[0] = true;
                    }
                    else if (((paramsRead57[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id72_HullClass) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead57[1] = true;
                    }
                    else if (((paramsRead57[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id57_OwnerID) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead57[2] = true;
                    }
                    else if (((paramsRead57[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id73_DestinationFleet) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.DestinationFleet = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead57[3] = true;
                    }
                    else if (((paramsRead57[4] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id74_ConstructionDone) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead57[4] = true;
                    }
                    else if (((paramsRead57[5] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id75_position) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // The name matched here is lower-case position, distinct from the Position
                        // element of PlanetarySystemData; because the check is against
                        // id75_position, a capitalised Position inside a queue item goes to
                        // UnknownNode.
                        o.position = ((global::Microsoft.DirectX.Vector3)(this.Read2_Vector3(true)));
                        paramsRead57[5] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations58, ref readerCount59);
            }
            // Consumes the item's end tag so the QueuedItems loop can read the next entry.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered; the base class's abstract hook is met with an empty body.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds every element, item and type name to the reader's NameTable and keeps the instance
        /// that Add returns. NameTable.Add returns the string already stored when an equal one
        /// exists, so these fields are the same objects the reader hands out as LocalName and
        /// NamespaceURI, which the reference comparisons in every Read method depend on. It must
        /// have run against this reader's NameTable before any Read method.
        /// </summary>
        protected override void InitIDs() {
            this.id20_AreasForBioShperes = this.Reader.NameTable.Add(@"AreasForBioShperes");
            this.id34_boolean = this.Reader.NameTable.Add(@"boolean");
            this.id64_Y = this.Reader.NameTable.Add(@"Y");
            this.id56_ArmySize = this.Reader.NameTable.Add(@"ArmySize");
            // id2_Item is atomized like the names, so NamespaceURI comparisons use the same
            // reference check.
            this.id2_Item = this.Reader.NameTable.Add(@"");
            this.id40_PlanetData = this.Reader.NameTable.Add(@"PlanetData");
            this.id33_Scanned = this.Reader.NameTable.Add(@"Scanned");
            this.id36_StoryType = this.Reader.NameTable.Add(@"StoryType");
            this.id15_Terraforming = this.Reader.NameTable.Add(@"Terraforming");
            this.id24_SpaceYards = this.Reader.NameTable.Add(@"SpaceYards");
            this.id44_protectionRange = this.Reader.NameTable.Add(@"protectionRange");
            this.id10_SpecialDestination = this.Reader.NameTable.Add(@"SpecialDestination");
            this.id35_StoryID = this.Reader.NameTable.Add(@"StoryID");
            this.id54_owningSystemID = this.Reader.NameTable.Add(@"owningSystemID");
            this.id69_CurrentlyBuilding = this.Reader.NameTable.Add(@"CurrentlyBuilding");
            this.id48_maximizeArmy = this.Reader.NameTable.Add(@"maximizeArmy");
            this.id39_Planets = this.Reader.NameTable.Add(@"Planets");
            this.id74_ConstructionDone = this.Reader.NameTable.Add(@"ConstructionDone");
            // Star_Info serves both the root element check in Read10_Star_Info and the xsi:type
            // check in Read9_Star_Info.
            this.id1_Star_Info = this.Reader.NameTable.Add(@"Star_Info");
            this.id37_BuildQueue = this.Reader.NameTable.Add(@"BuildQueue");
            this.id17_Mineral_Density = this.Reader.NameTable.Add(@"Mineral_Density");
            this.id5_Index = this.Reader.NameTable.Add(@"Index");
            this.id12_MainPlanet = this.Reader.NameTable.Add(@"MainPlanet");
            this.id47_targetArmySize = this.Reader.NameTable.Add(@"targetArmySize");
            this.id61_Size = this.Reader.NameTable.Add(@"Size");
            this.id8_Owner = this.Reader.NameTable.Add(@"Owner");
            this.id46_DefendingArmy = this.Reader.NameTable.Add(@"DefendingArmy");
            this.id75_position = this.Reader.NameTable.Add(@"position");
            this.id49_AntiShipWeapons = this.Reader.NameTable.Add(@"AntiShipWeapons");
            this.id73_DestinationFleet = this.Reader.NameTable.Add(@"DestinationFleet");
            // BuildQueueData, PlanetaryDefenseData and ArmyData are compared only against xsi:type
            // values, since the elements holding those records are named after the members
            // instead.
            this.id66_BuildQueueData = this.Reader.NameTable.Add(@"BuildQueueData");
            this.id18_ConstructionMaterials = this.Reader.NameTable.Add(@"ConstructionMaterials");
            this.id13_Brightness = this.Reader.NameTable.Add(@"Brightness");
            this.id55_ArmyData = this.Reader.NameTable.Add(@"ArmyData");
            this.id6_Name = this.Reader.NameTable.Add(@"Name");
            this.id52_PlanetaryShieldGenerators = this.Reader.NameTable.Add(@"PlanetaryShieldGenerators");
            this.id43_DSScannerRange = this.Reader.NameTable.Add(@"DSScannerRange");
            this.id45_PlanetaryDefenseData = this.Reader.NameTable.Add(@"PlanetaryDefenseData");
            this.id42_CSScannerRange = this.Reader.NameTable.Add(@"CSScannerRange");
            this.id32_Contact = this.Reader.NameTable.Add(@"Contact");
            this.id58_positionID = this.Reader.NameTable.Add(@"positionID");
            this.id68_BuildQueueItemData = this.Reader.NameTable.Add(@"BuildQueueItemData");
            // int and boolean are the item names inside the array wrappers, not the names of any
            // member.
            this.id28_int = this.Reader.NameTable.Add(@"int");
            this.id63_X = this.Reader.NameTable.Add(@"X");
            this.id51_maximizeAntiShipWeapons = this.Reader.NameTable.Add(@"maximizeAntiShipWeapons");
            this.id21_Inhabitants = this.Reader.NameTable.Add(@"Inhabitants");
            this.id26_Biospheres = this.Reader.NameTable.Add(@"Biospheres");
            this.id50_TargetAntiShipWeapons = this.Reader.NameTable.Add(@"TargetAntiShipWeapons");
            this.id70_SystemIndex = this.Reader.NameTable.Add(@"SystemIndex");
            this.id41_planetaryDefense = this.Reader.NameTable.Add(@"planetaryDefense");
            this.id27_ExtraMineralsForImprovements = this.Reader.NameTable.Add(@"ExtraMineralsForImprovements");
            this.id14_AverageTemperature = this.Reader.NameTable.Add(@"AverageTemperature");
            this.id53_currentShieldStrength = this.Reader.NameTable.Add(@"currentShieldStrength");
            this.id60_Type = this.Reader.NameTable.Add(@"Type");
            this.id67_QueuedItems = this.Reader.NameTable.Add(@"QueuedItems");
            this.id31_SystemType = this.Reader.NameTable.Add(@"SystemType");
            this.id22_Farms = this.Reader.NameTable.Add(@"Farms");
            this.id4_PlanetarySystemData = this.Reader.NameTable.Add(@"PlanetarySystemData");
            this.id59_positionType = this.Reader.NameTable.Add(@"positionType");
            this.id65_Z = this.Reader.NameTable.Add(@"Z");
            this.id3_AllStars = this.Reader.NameTable.Add(@"AllStars");
            this.id23_Mines = this.Reader.NameTable.Add(@"Mines");
            this.id16_Agriculture_Areas = this.Reader.NameTable.Add(@"Agriculture_Areas");
            this.id57_OwnerID = this.Reader.NameTable.Add(@"OwnerID");
            this.id19_TradeGoods = this.Reader.NameTable.Add(@"TradeGoods");
            this.id38_Position = this.Reader.NameTable.Add(@"Position");
            this.id9_Special = this.Reader.NameTable.Add(@"Special");
            this.id71_HullDesignIndex = this.Reader.NameTable.Add(@"HullDesignIndex");
            this.id72_HullClass = this.Reader.NameTable.Add(@"HullClass");
            this.id11_SunType = this.Reader.NameTable.Add(@"SunType");
            this.id7_IsColonized = this.Reader.NameTable.Add(@"IsColonized");
            this.id29_Population = this.Reader.NameTable.Add(@"Population");
            this.id30_BasePopulation = this.Reader.NameTable.Add(@"BasePopulation");
            // Vector3 is compared only against an xsi:type value in Read2_Vector3, never against
            // an element name.
            this.id62_Vector3 = this.Reader.NameTable.Add(@"Vector3");
            this.id25_TradePorts = this.Reader.NameTable.Add(@"TradePorts");
        }
    }
}
