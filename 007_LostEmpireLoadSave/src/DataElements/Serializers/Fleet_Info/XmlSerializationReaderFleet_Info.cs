/*
 * Turns an XML document rooted at a Fleet_Info element into a Fleet_Info object graph: fleets,
 * with their waypoints, ships, army, AI command, goal and path data. Read11_Fleet_Info is the
 * entry point. It hands the root element to Read10_Fleet_Info, which calls Read9_FleetData for
 * each fleet, and that method calls the smaller readers for the nested parts. Every reader checks
 * element names by reference against strings that InitIDs adds to the reader's NameTable, so
 * InitIDs must run before any read. All readers share the base class's Reader cursor and leave it
 * just past the element they consumed, so the caller's loop can go on to the next sibling.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.Fleet_Info {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A reader built on XmlSerializationReader. Its fields each hold one element or type name,
    /// taken from the reader's name table. Its private ReadN methods each build one object type
    /// from the current element and return it. Child elements may come in any order. Each method
    /// records, per object, which single-valued members it has already read.
    /// </summary>
    public class XmlSerializationReaderFleet_Info : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// The atom "X" serves two readers: the integer X of a fleet in Read9_FleetData and the
        /// float X of a Vector3 in Read2_Vector3.
        /// </summary>
        private string id11_X;

        private string id12_Y;

        private string id55_Z;

        private string id30_isMissionTarget;

        /// <summary>
        /// Used twice: as the element name the root must have in Read11_Fleet_Info, and as the
        /// xsi:type name Read10_Fleet_Info accepts.
        /// </summary>
        private string id1_Fleet_Info;

        private string id29_rotationSpeed;

        private string id38_positionType;

        /// <summary>
        /// The atom "type" is used by both Read5_CommandData and Read4_GoalData, for an integer
        /// member in each.
        /// </summary>
        private string id46_type;

        /// <summary>
        /// The atom "target" is used by three readers. In PathData and GoalData it is an integer,
        /// but in CommandData it is a nested GoalData element.
        /// </summary>
        private string id34_target;

        /// <summary>
        /// The atom "OwnerID" is used by the fleet, army and ship readers, so one name check serves
        /// all three types.
        /// </summary>
        private string id9_OwnerID;

        private string id18_ScannedBy;

        private string id44_ownerFleetID;

        /// <summary>
        /// The list element for a fleet's ships. Its children must be named by id22_ShipData.
        /// </summary>
        private string id21_ships;

        private string id4_FleetData;

        private string id47_asset;

        private string id24_drawRotation;

        private string id16_CSRange;

        private string id50_priority;

        private string id3_fleets;

        private string id32_Path;

        private string id49_targettype;

        private string id7_Index;

        private string id36_ArmySize;

        private string id39_HitPoints;

        /// <summary>
        /// The namespace atom. Every element-name check and every xsi:type check in this class
        /// compares against it by reference.
        /// </summary>
        private string id2_Item;

        private string id52_position;

        private string id51_upgradeBudget;

        private string id35_ArmyData;

        private string id20_AICommand;

        private string id10_Name;

        private string id5_waypoints;

        private string id23_armyData;

        private string id25_rotation;

        private string id6_WayPointData;

        private string id22_ShipData;

        private string id26_oldRotation;

        private string id41_HulldesignID;

        private string id42_HullClass;

        private string id45_CommandData;

        private string id13_Order;

        private string id37_positionID;

        private string id8_Born;

        private string id14_Intercept;

        private string id17_InOrbit;

        private string id33_PathData;

        private string id53_canReachDestination;

        private string id43_Role;

        /// <summary>
        /// The item name for each entry inside a ScannedBy list. Each such entry is read as one
        /// bool.
        /// </summary>
        private string id19_boolean;

        private string id28_rotationProgress;

        private string id27_deltaRotation;

        private string id31_FleetType;

        private string id15_DSRange;

        private string id40_Damage;

        private string id54_Vector3;

        private string id48_GoalData;

        /// <summary>
        /// Public entry point. It returns the parsed Fleet_Info as object, or null when the reader
        /// is not positioned on an element.
        /// </summary>
        public object Read11_Fleet_Info() {
            object o = null;
            // Skips whitespace, comments and processing instructions, so the node test below sees
            // the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Plain reference comparison works here because the reader atomizes LocalName and
                // NamespaceURI through the same NameTable that InitIDs filled. A string with the
                // same text that was not atomized there would never match.
                if (((((object)Reader.LocalName) == ((object)this.id1_Fleet_Info)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item)))) {
                    // The root may carry xsi:nil (nullable) and an xsi:type, which must also name
                    // Fleet_Info, or the call throws.
                    o = this.Read10_Fleet_Info(true, true);
                }
                else {
                    // A root element with any other name or namespace is rejected outright rather
                    // than skipped.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // A non-element node here, for example at end of input, is reported to the base
                // class's unknown-node handling, and the method returns null.
                UnknownNode(null, @":Fleet_Info");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one Fleet_Info from the current element. Its only recognised child is the fleets
        /// list. Returns null when isNullable is true and the element is marked xsi:nil.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Fleet_Info Read10_Fleet_Info(bool isNullable, bool checkType) {
            // Reads the element's xsi:type attribute only when checkType is set; otherwise no type
            // check is done.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull consumes the whole element when it carries xsi:nil="true", so a true
                // result means the cursor has already moved past it.
                isNull = this.ReadNull();
            }
            // An absent xsi:type is accepted. A present one must match both name and namespace
            // exactly, so a subtype name throws CreateUnknownTypeException.
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id1_Fleet_Info)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The type check runs before this return, so a nil element with a wrong xsi:type still
            // throws instead of yielding null.
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.Fleet_Info o = new LostEmpire.LoadSave.DataElements.Fleet_Info();
            // Fleet_Info takes no attributes. Namespace declarations are passed over and any other
            // attribute goes to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Returns the cursor from the last attribute to the element itself, so IsEmptyElement
            // and ReadStartElement see the element node.
            Reader.MoveToElement();
            // A self-closing <Fleet_Info/> yields an object with only its constructor defaults, so
            // fleets is whatever the constructor leaves.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Steps inside the element; the loop below then runs until the matching end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Loop counters for CheckReaderCount, which lets the base class spot a loop whose
            // reader position stops advancing.
            int whileIterations2 = 0;
            int readerCount2 = base.ReaderCount;
            // Stops at the parent's end tag, or at XmlNodeType.None when input ends early. In the
            // second case the ReadEndElement after the loop reports the truncated document.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The fleets element has no paramsRead guard. If it appears twice, the second
                    // list replaces the first when o.fleets is assigned below.
                    if ((((object)Reader.LocalName) == ((object)this.id3_fleets)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                        // A nil fleets element is consumed and leaves o.fleets untouched.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.FleetData[] a_0 = null;
                            int a_0_ = 0;
                            // An empty <fleets/> is skipped. a_0 stays null with count 0, and
                            // ShrinkArray then gives fleets a zero-length array rather than null.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)Reader.LocalName) == ((object)this.id4_FleetData)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                                            // EnsureArrayIndex makes a buffer on first use and
                                            // doubles it whenever the next index reaches its
                                            // length. For example, the 33rd fleet grows a 32-slot
                                            // buffer to 64, and ShrinkArray later trims it to 33.
                                            a_0 = ((LostEmpire.LoadSave.DataElements.FleetData[])(EnsureArrayIndex(a_0, a_0_, typeof(LostEmpire.LoadSave.DataElements.FleetData))));
                                            // Each entry is nullable, so a nil FleetData element
                                            // stores a null slot in the array instead of being
                                            // dropped.
                                            a_0[a_0_++] = this.Read9_FleetData(true, true);
                                        }
                                        else {
                                            // A child element with another name inside fleets goes
                                            // to UnknownNode with null as the target object, since
                                            // it belongs to no FleetData.
                                            UnknownNode(null, @":FleetData");
                                        }
                                    }
                                    else {
                                        // Non-element content inside the list, such as text, is
                                        // handled the same way as an unrecognised element.
                                        UnknownNode(null, @":FleetData");
                                    }
                                    // Moves past whitespace before the loop condition re-tests the
                                    // node type.
                                    Reader.MoveToContent();
                                    // Lets the base class detect an iteration that consumed
                                    // nothing from the reader.
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                // Consumes the </fleets> end tag, so the outer loop resumes at the
                                // next sibling.
                                ReadEndElement();
                            }
                            // Trims the buffer to exactly a_0_ entries. With isNullable false,
                            // zero entries gives an empty array rather than null.
                            o.fleets = ((LostEmpire.LoadSave.DataElements.FleetData[])(ShrinkArray(a_0, a_0_, typeof(LostEmpire.LoadSave.DataElements.FleetData), false)));
                        }
                    }
                    else {
                        // Any child other than fleets is passed to UnknownNode with the object,
                        // which lets the base class's event handlers see where it appeared.
                        this.UnknownNode(((object)(o)), @":fleets");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":fleets");
                }
                // Positions on the next content node for the loop test.
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // Consumes </Fleet_Info>. It throws if the loop stopped at end of input instead of at
            // an end tag.
            ReadEndElement();
            return o;
        }

        
        /// <summary>
        /// Builds one FleetData from 25 possible child elements, in any order. Returns null when
        /// the element is nil and isNullable is true. Even for an empty element, the returned
        /// fleet's waypoints list is never null.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.FleetData Read9_FleetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id4_FleetData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.FleetData o = new LostEmpire.LoadSave.DataElements.FleetData();
            // The list is created before attributes or children are looked at, so even
            // <FleetData/> returns a fleet with an empty, non-null waypoints list.
            if ((o.waypoints == null)) {
                o.waypoints = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> a_0 = o.waypoints;
            // One flag per member slot, indexed in the order of the expected-names list below. A
            // set flag makes any later element with that name fall through to UnknownNode, so the
            // first value wins. Slots 0, 12 and 14 belong to waypoints, ScannedBy and ships, which
            // are never flagged.
            bool[] paramsRead = new bool[25];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // The empty-element exit happens after the list was created, so an empty fleet still
            // has its list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // waypoints is not guarded by paramsRead. A second waypoints element appends
                    // its entries to the same list instead of replacing it, so two lists of 3
                    // waypoints give 6.
                    if ((((object)Reader.LocalName) == ((object)this.id5_waypoints)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                        if (!ReadNull()) {
                            // Re-checks the list in case it was set to null. The appends below
                            // then go into the fleet's own list, not a copy.
                            if ((o.waypoints == null)) {
                                o.waypoints = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>();
                            }
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> a_0_0 = o.waypoints;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if ((((object)Reader.LocalName) == ((object)this.id6_WayPointData)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                                            if ((a_0_0 == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                // Read3_WayPointData takes no nullable flag and does
                                                // no xsi:nil check, so every WayPointData element
                                                // adds a constructed object and never a null.
                                                a_0_0.Add(this.Read3_WayPointData(true));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":WayPointData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":WayPointData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Index is accepted only the first time. For
                        // <Index>1</Index><Index>2</Index>, Index stays 1 and the second element
                        // goes to UnknownNode.
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id7_Index)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            // XmlConvert.ToInt32 uses XML Schema number rules. Text like "1.5" or
                            // a value beyond int range throws, and that aborts the whole read.
                            o.Index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((((object)Reader.LocalName) == ((object)this.id8_Born)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                // Same integer parsing and first-one-wins rule as Index.
                                o.Born = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((((object)Reader.LocalName) == ((object)this.id9_OwnerID)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                    o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if ((!paramsRead[4] 
                                                && ((((object)Reader.LocalName) == ((object)this.id10_Name)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                        // Name keeps the element's text as is. An empty <Name/>
                                        // gives an empty string, not null.
                                        o.Name = Reader.ReadElementString();
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if ((!paramsRead[5] 
                                                    && ((((object)Reader.LocalName) == ((object)this.id11_X)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                            // The fleet's X is an int here, unlike Vector3's X,
                                            // which is read as a float under the same atom.
                                            o.X = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if ((!paramsRead[6] 
                                                        && ((((object)Reader.LocalName) == ((object)this.id12_Y)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                o.Y = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                if ((!paramsRead[7] 
                                                            && ((((object)Reader.LocalName) == ((object)this.id13_Order)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                    o.Order = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                    paramsRead[7] = true;
                                                }
                                                else {
                                                    if ((!paramsRead[8] 
                                                                && ((((object)Reader.LocalName) == ((object)this.id14_Intercept)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                        o.Intercept = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                        paramsRead[8] = true;
                                                    }
                                                    else {
                                                        if ((!paramsRead[9] 
                                                                    && ((((object)Reader.LocalName) == ((object)this.id15_DSRange)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                            o.DSRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                            paramsRead[9] = true;
                                                        }
                                                        else {
                                                            if ((!paramsRead[10] 
                                                                        && ((((object)Reader.LocalName) == ((object)this.id16_CSRange)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                o.CSRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                paramsRead[10] = true;
                                                            }
                                                            else {
                                                                if ((!paramsRead[11] 
                                                                            && ((((object)Reader.LocalName) == ((object)this.id17_InOrbit)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                    // XmlConvert.ToBoolean accepts "true", "false", "1"
                                                                    // and "0" (surrounding whitespace is allowed). Any
                                                                    // other text, such as "True" or "yes", throws.
                                                                    o.InOrbit = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                                    paramsRead[11] = true;
                                                                }
                                                                else {
                                                                    // ScannedBy is not guarded by paramsRead. A later
                                                                    // ScannedBy element replaces the whole array; it is
                                                                    // not merged with the earlier one.
                                                                    if ((((object)Reader.LocalName) == ((object)this.id18_ScannedBy)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                                                                        // A nil ScannedBy is consumed and leaves the
                                                                        // existing array unchanged.
                                                                        if (!ReadNull()) {
                                                                            bool[] a_18 = null;
                                                                            int a_18_ = 0;
                                                                            if (Reader.IsEmptyElement) {
                                                                                Reader.Skip();
                                                                            }
                                                                            else {
                                                                                Reader.ReadStartElement();
                                                                                Reader.MoveToContent();
                                                                                int whileIterations12 = 0;
                                                                                int readerCount12 = base.ReaderCount;
                                                                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                                            && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                                                                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                                        // Only children named boolean count as entries. Any
                                                                                        // other child is reported and does not add a slot.
                                                                                        if ((((object)Reader.LocalName) == ((object)this.id19_boolean)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                                                                                            a_18 = ((bool[])(EnsureArrayIndex(a_18, a_18_, typeof(bool))));
                                                                                            // Entries are kept in document order, so position n
                                                                                            // in the array comes from the nth boolean element.
                                                                                            a_18[a_18_++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                                                        }
                                                                                        else {
                                                                                            UnknownNode(null, @":boolean");
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        UnknownNode(null, @":boolean");
                                                                                    }
                                                                                    Reader.MoveToContent();
                                                                                    CheckReaderCount(ref whileIterations12, ref readerCount12);
                                                                                }
                                                                                ReadEndElement();
                                                                            }
                                                                            // Trimmed to the number read. An empty ScannedBy
                                                                            // gives a zero-length bool array.
                                                                            o.ScannedBy = ((bool[])(ShrinkArray(a_18, a_18_, typeof(bool), false)));
                                                                        }
                                                                    }
                                                                    else {
                                                                        if ((!paramsRead[13] 
                                                                                    && ((((object)Reader.LocalName) == ((object)this.id20_AICommand)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                            // isNullable is false, so xsi:nil on AICommand is
                                                                            // not checked here and a CommandData object is
                                                                            // always built.
                                                                            o.AICommand = this.Read5_CommandData(false, true);
                                                                            paramsRead[13] = true;
                                                                        }
                                                                        else {
                                                                            // ships is not guarded by paramsRead either. A
                                                                            // repeated ships element replaces the earlier array.
                                                                            if ((((object)Reader.LocalName) == ((object)this.id21_ships)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                                                                                if (!ReadNull()) {
                                                                                    LostEmpire.LoadSave.DataElements.ShipData[] a_14 = null;
                                                                                    int a_14_ = 0;
                                                                                    if (Reader.IsEmptyElement) {
                                                                                        Reader.Skip();
                                                                                    }
                                                                                    else {
                                                                                        Reader.ReadStartElement();
                                                                                        Reader.MoveToContent();
                                                                                        int whileIterations15 = 0;
                                                                                        int readerCount15 = base.ReaderCount;
                                                                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                                                    && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                                                                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                                                if ((((object)Reader.LocalName) == ((object)this.id22_ShipData)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))) {
                                                                                                    a_14 = ((LostEmpire.LoadSave.DataElements.ShipData[])(EnsureArrayIndex(a_14, a_14_, typeof(LostEmpire.LoadSave.DataElements.ShipData))));
                                                                                                    // Ship entries are nullable, so <ShipData
                                                                                                    // xsi:nil="true"/> leaves a null element in ships.
                                                                                                    a_14[a_14_++] = this.Read6_ShipData(true, true);
                                                                                                }
                                                                                                else {
                                                                                                    UnknownNode(null, @":ShipData");
                                                                                                }
                                                                                            }
                                                                                            else {
                                                                                                UnknownNode(null, @":ShipData");
                                                                                            }
                                                                                            Reader.MoveToContent();
                                                                                            CheckReaderCount(ref whileIterations15, ref readerCount15);
                                                                                        }
                                                                                        ReadEndElement();
                                                                                    }
                                                                                    // Zero ShipData children still give a non-null empty
                                                                                    // array.
                                                                                    o.ships = ((LostEmpire.LoadSave.DataElements.ShipData[])(ShrinkArray(a_14, a_14_, typeof(LostEmpire.LoadSave.DataElements.ShipData), false)));
                                                                                }
                                                                            }
                                                                            else {
                                                                                if ((!paramsRead[15] 
                                                                                            && ((((object)Reader.LocalName) == ((object)this.id23_armyData)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                    // armyData is read without nil checking. The element
                                                                                    // name is lower-case armyData here, while the
                                                                                    // xsi:type name it must match, if present, is
                                                                                    // ArmyData.
                                                                                    o.armyData = this.Read7_ArmyData(false, true);
                                                                                    paramsRead[15] = true;
                                                                                }
                                                                                else {
                                                                                    if ((!paramsRead[16] 
                                                                                                && ((((object)Reader.LocalName) == ((object)this.id24_drawRotation)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                        // XmlConvert.ToSingle uses XML Schema float syntax:
                                                                                        // "INF", "-INF" and "NaN" are accepted, while a
                                                                                        // comma decimal separator throws regardless of
                                                                                        // culture.
                                                                                        o.drawRotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                        paramsRead[16] = true;
                                                                                    }
                                                                                    else {
                                                                                        if ((!paramsRead[17] 
                                                                                                    && ((((object)Reader.LocalName) == ((object)this.id25_rotation)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                            o.rotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                            paramsRead[17] = true;
                                                                                        }
                                                                                        else {
                                                                                            if ((!paramsRead[18] 
                                                                                                        && ((((object)Reader.LocalName) == ((object)this.id26_oldRotation)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                o.oldRotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                paramsRead[18] = true;
                                                                                            }
                                                                                            else {
                                                                                                if ((!paramsRead[19] 
                                                                                                            && ((((object)Reader.LocalName) == ((object)this.id27_deltaRotation)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                    o.deltaRotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                    paramsRead[19] = true;
                                                                                                }
                                                                                                else {
                                                                                                    if ((!paramsRead[20] 
                                                                                                                && ((((object)Reader.LocalName) == ((object)this.id28_rotationProgress)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                        o.rotationProgress = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                        paramsRead[20] = true;
                                                                                                    }
                                                                                                    else {
                                                                                                        if ((!paramsRead[21] 
                                                                                                                    && ((((object)Reader.LocalName) == ((object)this.id29_rotationSpeed)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                            o.rotationSpeed = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                            paramsRead[21] = true;
                                                                                                        }
                                                                                                        else {
                                                                                                            if ((!paramsRead[22] 
                                                                                                                        && ((((object)Reader.LocalName) == ((object)this.id30_isMissionTarget)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                                // Same boolean rules as InOrbit, with
                                                                                                                // first-one-wins.
                                                                                                                o.isMissionTarget = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                                                                                paramsRead[22] = true;
                                                                                                            }
                                                                                                            else {
                                                                                                                if ((!paramsRead[23] 
                                                                                                                            && ((((object)Reader.LocalName) == ((object)this.id31_FleetType)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                                    // FleetType is stored as a plain int; no range is
                                                                                                                    // checked here.
                                                                                                                    o.FleetType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                                                    paramsRead[23] = true;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if ((!paramsRead[24] 
                                                                                                                                && ((((object)Reader.LocalName) == ((object)this.id32_Path)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                                                                                        // Path is built by Read8_PathData without a nil
                                                                                                                        // check, so a Path element always gives an object.
                                                                                                                        o.Path = this.Read8_PathData(false, true);
                                                                                                                        paramsRead[24] = true;
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        // Reached by unknown names and also by duplicates of
                                                                                                                        // guarded members. The string lists the expected
                                                                                                                        // names for the base class's error or event
                                                                                                                        // reporting.
                                                                                                                        this.UnknownNode(((object)(o)), @":waypoints, :Index, :Born, :OwnerID, :Name, :X, :Y, :Order, :Intercept, :DSRange, :CSRange, :InOrbit, :ScannedBy, :AICommand, :ships, :armyData, :drawRotation, :rotation, :oldRotation, :deltaRotation, :rotationProgress, :rotationSpeed, :isMissionTarget, :FleetType, :Path");
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Text or other non-element nodes directly inside FleetData are reported with
                    // the same expected-names list.
                    this.UnknownNode(((object)(o)), @":waypoints, :Index, :Born, :OwnerID, :Name, :X, :Y, :Order, :Intercept, :DSRange, :CSRange, :InOrbit, :ScannedBy, :AICommand, :ships, :armyData, :drawRotation, :rotation, :oldRotation, :deltaRotation, :rotationProgress, :rotationSpeed, :isMissionTarget, :FleetType, :Path");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            // Consumes </FleetData>, leaving the cursor at the next sibling in the fleets list.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a PathData whose only accepted child is the integer target. Returns null only for
        /// a nil element when isNullable is true, which its caller in this class never passes.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PathData Read8_PathData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id33_PathData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.PathData o = new LostEmpire.LoadSave.DataElements.PathData();
            // One slot, for target. A second target element is reported rather than overwriting
            // the first.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // <Path/> returns a PathData with constructor defaults for target.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations18 = 0;
            int readerCount18 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id34_target)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // Here target is an integer, unlike CommandData's target, which is a
                        // nested element.
                        o.target = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        // Anything other than a first target element is sent to UnknownNode.
                        this.UnknownNode(((object)(o)), @":target");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":target");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations18, ref readerCount18);
            }
            // Consumes the end tag of the Path element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds an ArmyData from four integer children, in any order, each taken once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ArmyData Read7_ArmyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id35_ArmyData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ArmyData o = new LostEmpire.LoadSave.DataElements.ArmyData();
            // Slots in order: ArmySize, OwnerID, positionID, positionType.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations21 = 0;
            int readerCount21 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id36_ArmySize)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // A non-integer ArmySize throws and aborts the whole read.
                        o.ArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id9_OwnerID)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            // Uses the same OwnerID atom as FleetData and ShipData; only the
                            // target object differs.
                            o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((((object)Reader.LocalName) == ((object)this.id37_positionID)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                o.positionID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((((object)Reader.LocalName) == ((object)this.id38_positionType)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                    // positionType is kept as a raw int; its meaning is not
                                    // checked here.
                                    o.positionType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    // Unknown or repeated children are reported with the four
                                    // expected names.
                                    this.UnknownNode(((object)(o)), @":ArmySize, :OwnerID, :positionID, :positionType");
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":ArmySize, :OwnerID, :positionID, :positionType");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations21, ref readerCount21);
            }
            // Consumes the end tag of the armyData element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one ShipData from seven integer children. Returns null for a nil element, since
        /// Read9_FleetData calls it with isNullable true.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ShipData Read6_ShipData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id22_ShipData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ShipData o = new LostEmpire.LoadSave.DataElements.ShipData();
            // Slots in order: HitPoints, Damage, HulldesignID, OwnerID, HullClass, Role,
            // ownerFleetID.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // <ShipData/> yields a ship with constructor defaults for all seven members.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations24 = 0;
            int readerCount24 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id39_HitPoints)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // Each member is parsed as int, so a fractional HitPoints value such as
                        // "10.5" throws instead of being rounded.
                        o.HitPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id40_Damage)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            o.Damage = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((((object)Reader.LocalName) == ((object)this.id41_HulldesignID)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                o.HulldesignID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((((object)Reader.LocalName) == ((object)this.id9_OwnerID)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                    o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if ((!paramsRead[4] 
                                                && ((((object)Reader.LocalName) == ((object)this.id42_HullClass)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if ((!paramsRead[5] 
                                                    && ((((object)Reader.LocalName) == ((object)this.id43_Role)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                            o.Role = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if ((!paramsRead[6] 
                                                        && ((((object)Reader.LocalName) == ((object)this.id44_ownerFleetID)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                                // ownerFleetID is stored as read. Nothing here
                                                // checks it against the Index of the fleet that
                                                // contains the ship.
                                                o.ownerFleetID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                // Second occurrences of any of the seven names land
                                                // here as well as truly unknown names.
                                                this.UnknownNode(((object)(o)), @":HitPoints, :Damage, :HulldesignID, :OwnerID, :HullClass, :Role, :ownerFleetID");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":HitPoints, :Damage, :HulldesignID, :OwnerID, :HullClass, :Role, :ownerFleetID");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations24, ref readerCount24);
            }
            // Consumes </ShipData> so the ships loop can read the next entry.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a CommandData from an integer type, an integer asset and a nested GoalData under
        /// the element name target.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.CommandData Read5_CommandData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id45_CommandData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.CommandData o = new LostEmpire.LoadSave.DataElements.CommandData();
            // Slots: type, asset, target.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations27 = 0;
            int readerCount27 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id46_type)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // The atom for type is shared with GoalData, but the value goes to
                        // CommandData's own member here.
                        o.type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id47_asset)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            // asset is a raw int; it is not checked against any other data here.
                            o.asset = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((((object)Reader.LocalName) == ((object)this.id34_target)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                // The nested target goes through Read4_GoalData with isNullable
                                // false, so a nil target still yields a GoalData object.
                                o.target = this.Read4_GoalData(false, true);
                                paramsRead[2] = true;
                            }
                            else {
                                // A repeated target, type or asset is reported here, and the first
                                // value read is kept.
                                this.UnknownNode(((object)(o)), @":type, :asset, :target");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":type, :asset, :target");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations27, ref readerCount27);
            }
            // Consumes the AICommand end tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a GoalData from five children: integers targettype, target, type and
        /// upgradeBudget, and a float priority.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GoalData Read4_GoalData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id48_GoalData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.GoalData o = new LostEmpire.LoadSave.DataElements.GoalData();
            // Slots in order: targettype, target, priority, type, upgradeBudget.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty target element under AICommand gives a GoalData with constructor defaults.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations30 = 0;
            int readerCount30 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id49_targettype)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // targettype and target are read as separate integers; nothing here checks
                        // whether they are consistent.
                        o.targettype = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id34_target)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            // Inside GoalData, target is an integer, so a target element nested
                            // one level deeper is a flat number.
                            o.target = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((((object)Reader.LocalName) == ((object)this.id50_priority)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                // priority uses float parsing, so "0.5" works and "INF" gives
                                // positive infinity.
                                o.priority = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((((object)Reader.LocalName) == ((object)this.id46_type)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                    o.type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if ((!paramsRead[4] 
                                                && ((((object)Reader.LocalName) == ((object)this.id51_upgradeBudget)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                        // upgradeBudget is an int, so a value like "1e3" throws
                                        // rather than parsing as 1000.
                                        o.upgradeBudget = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        // Unknown or repeated children of a goal are reported with
                                        // the five expected names.
                                        this.UnknownNode(((object)(o)), @":targettype, :target, :priority, :type, :upgradeBudget");
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":targettype, :target, :priority, :type, :upgradeBudget");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations30, ref readerCount30);
            }
            // Consumes the end tag of the nested target element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds one WayPointData from a position vector and a canReachDestination flag. Unlike
        /// the other object readers it takes no isNullable flag and never returns null.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.WayPointData Read3_WayPointData(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            // Only the xsi:type check runs here. An xsi:nil attribute would not be read as nil and
            // is reported as an unknown attribute in the loop below.
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id6_WayPointData)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            LostEmpire.LoadSave.DataElements.WayPointData o;
            try {
                // Creates the instance through reflection with the NonPublic flag as well as
                // Public, so a non-public parameterless constructor can be used.
                o = ((LostEmpire.LoadSave.DataElements.WayPointData)(Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.WayPointData), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException ) {
                // A missing parameterless constructor is turned into the serializer's own
                // inaccessible-constructor error.
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.WayPointData");
            }
            catch (System.Security.SecurityException ) {
                // Same for a constructor that the runtime's security checks refuse.
                throw CreateCtorHasSecurityException(@"global::LostEmpire.LoadSave.DataElements.WayPointData");
            }
            // Slots: position, canReachDestination.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations33 = 0;
            int readerCount33 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id52_position)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // Read2_Vector3 returns a value, so the finished vector is copied into
                        // position in one assignment.
                        o.position = this.Read2_Vector3(true);
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id53_canReachDestination)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            // Same boolean syntax rules as the other flags; "1" reads as true.
                            o.canReachDestination = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            // A second position or flag element, or any other name, is reported
                            // here.
                            this.UnknownNode(((object)(o)), @":position, :canReachDestination");
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":position, :canReachDestination");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations33, ref readerCount33);
            }
            // Consumes </WayPointData> so the waypoints loop sees the next entry.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Builds a Microsoft.DirectX.Vector3 from optional X, Y and Z float children. Any child
        /// that is missing keeps its default value, so
        /// &lt;position&gt;&lt;X&gt;2&lt;/X&gt;&lt;/position&gt; gives (2, 0, 0).
        /// </summary>
        private Microsoft.DirectX.Vector3 Read2_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if ((checkType && !((xsiType == null)))) {
                if (((((object)xsiType.Name != (object)this.id54_Vector3)) 
                            || (((object)xsiType.Namespace != (object)this.id2_Item)))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // Vector3 is a value type, so this call yields a zeroed vector and the field
                // writes below change this local copy.
                o = ((Microsoft.DirectX.Vector3)(Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException ) {
                // Kept in the same pattern as the other reflection-built types; the error text
                // names the Vector3 type.
                throw CreateInaccessibleConstructorException(@"global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException ) {
                throw CreateCtorHasSecurityException(@"global::Microsoft.DirectX.Vector3");
            }
            // Slots: X, Y, Z. A repeated coordinate keeps its first value.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty position element returns the zero vector.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations36 = 0;
            int readerCount36 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && ((int)(Reader.NodeType) != (int)(System.Xml.XmlNodeType.None)))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((((object)Reader.LocalName) == ((object)this.id11_X)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                        // Coordinates are floats here, so "1.25" parses, while the same X atom in
                        // FleetData expects an integer.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((((object)Reader.LocalName) == ((object)this.id12_Y)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                            o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((((object)Reader.LocalName) == ((object)this.id55_Z)) && (((object)Reader.NamespaceURI) == ((object)this.id2_Item))))) {
                                // Z has its own atom because no other reader uses that name.
                                o.Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                // Any other child, such as a W coordinate, is passed to
                                // UnknownNode.
                                this.UnknownNode(((object)(o)), @":X, :Y, :Z");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":X, :Y, :Z");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations36, ref readerCount36);
            }
            ReadEndElement();
            // Returns the vector by value, so the caller gets a copy that holds every coordinate
            // set above.
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Fills every name field from the reader's NameTable. The base class runs this while
        /// setting up, before any read; without it, all the reference comparisons above would be
        /// against null and nothing would match.
        /// </summary>
        protected override void InitIDs() {
            // NameTable.Add returns the one shared instance for the text, the same instance the
            // reader hands back as LocalName, so reference equality works for the name checks.
            this.id11_X = Reader.NameTable.Add(@"X");
            this.id12_Y = Reader.NameTable.Add(@"Y");
            this.id55_Z = Reader.NameTable.Add(@"Z");
            this.id30_isMissionTarget = Reader.NameTable.Add(@"isMissionTarget");
            this.id1_Fleet_Info = Reader.NameTable.Add(@"Fleet_Info");
            this.id29_rotationSpeed = Reader.NameTable.Add(@"rotationSpeed");
            this.id38_positionType = Reader.NameTable.Add(@"positionType");
            this.id46_type = Reader.NameTable.Add(@"type");
            this.id34_target = Reader.NameTable.Add(@"target");
            this.id9_OwnerID = Reader.NameTable.Add(@"OwnerID");
            this.id18_ScannedBy = Reader.NameTable.Add(@"ScannedBy");
            this.id44_ownerFleetID = Reader.NameTable.Add(@"ownerFleetID");
            this.id21_ships = Reader.NameTable.Add(@"ships");
            this.id4_FleetData = Reader.NameTable.Add(@"FleetData");
            this.id47_asset = Reader.NameTable.Add(@"asset");
            this.id24_drawRotation = Reader.NameTable.Add(@"drawRotation");
            this.id16_CSRange = Reader.NameTable.Add(@"CSRange");
            this.id50_priority = Reader.NameTable.Add(@"priority");
            this.id3_fleets = Reader.NameTable.Add(@"fleets");
            this.id32_Path = Reader.NameTable.Add(@"Path");
            this.id49_targettype = Reader.NameTable.Add(@"targettype");
            this.id7_Index = Reader.NameTable.Add(@"Index");
            this.id36_ArmySize = Reader.NameTable.Add(@"ArmySize");
            this.id39_HitPoints = Reader.NameTable.Add(@"HitPoints");
            // This atom is the namespace every element name and xsi:type is checked against. If
            // the document uses any other namespace, every element falls to UnknownNode or the
            // root throws.
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id52_position = Reader.NameTable.Add(@"position");
            this.id51_upgradeBudget = Reader.NameTable.Add(@"upgradeBudget");
            this.id35_ArmyData = Reader.NameTable.Add(@"ArmyData");
            this.id20_AICommand = Reader.NameTable.Add(@"AICommand");
            this.id10_Name = Reader.NameTable.Add(@"Name");
            this.id5_waypoints = Reader.NameTable.Add(@"waypoints");
            this.id23_armyData = Reader.NameTable.Add(@"armyData");
            this.id25_rotation = Reader.NameTable.Add(@"rotation");
            this.id6_WayPointData = Reader.NameTable.Add(@"WayPointData");
            this.id22_ShipData = Reader.NameTable.Add(@"ShipData");
            this.id26_oldRotation = Reader.NameTable.Add(@"oldRotation");
            this.id41_HulldesignID = Reader.NameTable.Add(@"HulldesignID");
            this.id42_HullClass = Reader.NameTable.Add(@"HullClass");
            this.id45_CommandData = Reader.NameTable.Add(@"CommandData");
            this.id13_Order = Reader.NameTable.Add(@"Order");
            this.id37_positionID = Reader.NameTable.Add(@"positionID");
            this.id8_Born = Reader.NameTable.Add(@"Born");
            this.id14_Intercept = Reader.NameTable.Add(@"Intercept");
            this.id17_InOrbit = Reader.NameTable.Add(@"InOrbit");
            this.id33_PathData = Reader.NameTable.Add(@"PathData");
            this.id53_canReachDestination = Reader.NameTable.Add(@"canReachDestination");
            this.id43_Role = Reader.NameTable.Add(@"Role");
            // The item name checked for each entry of a ScannedBy list.
            this.id19_boolean = Reader.NameTable.Add(@"boolean");
            this.id28_rotationProgress = Reader.NameTable.Add(@"rotationProgress");
            this.id27_deltaRotation = Reader.NameTable.Add(@"deltaRotation");
            this.id31_FleetType = Reader.NameTable.Add(@"FleetType");
            this.id15_DSRange = Reader.NameTable.Add(@"DSRange");
            this.id40_Damage = Reader.NameTable.Add(@"Damage");
            this.id54_Vector3 = Reader.NameTable.Add(@"Vector3");
            // Last of the atoms. A name added to any reader above also needs a field and an Add
            // line here, or its comparison can never succeed.
            this.id48_GoalData = Reader.NameTable.Add(@"GoalData");
        }
    }
}

#pragma warning restore 1591
