/*
 * Rebuilds fleet, ship, command, goal, path, waypoint and trade objects from a saved-game XML
 * stream, one element at a time, using the base class's shared Reader. Read26_FleetData is the
 * widest reader here: it fills a FleetData and hands nested elements to Read25_PathData,
 * Read24_ShipData, Read23_CommandData (which calls Read22_GoalData), Read21_WayPointData and
 * Read15_ArmyData. Read20_Trade_Info drives Read19_Trade_Data in the same way. Every reader
 * follows one sequence: check xsi:type against the expected name, honour xsi:nil when nullable,
 * report stray attributes, return a default object for an empty element, then loop over child
 * elements until the closing tag. Each must be entered with the reader on its element's start tag,
 * and it leaves the reader just past that element's end tag.
 */
namespace LostEmpire.LoadSave.Serializers.StoredGameData
{
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System;
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using System.Web.Services.Protocols;
    using System.CodeDom.Compiler;
	using LostEmpire.LoadSave.DataElements;
	
	
	
    public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader
    {
        
        /// <summary>
        /// Reads one FleetData element with its scalar fields, waypoint list, ScannedBy and ships
        /// arrays, and nested command, army and path objects. With isNullable true, an xsi:nil
        /// element gives null. With checkType true, an xsi:type naming anything other than
        /// id254_FleetData in id2_Item throws. The reader must sit on the FleetData start tag on
        /// entry. On return it sits on the node after the matching end tag, so the caller's own
        /// child loop can continue directly.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.FleetData Read26_FleetData(bool isNullable, bool checkType) {
            // The xsi:type attribute is read only when checkType is set. Otherwise xsiType stays
            // null and the type test below is skipped entirely.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                // ReadNull reports whether xsi:nil is true and, when it is, consumes the whole
                // element. So returning null further down leaves the reader already past this
                // element.
                isNull = this.ReadNull();
            }
            // The type test runs before the null return. A nil element that also carries a
            // mismatched xsi:type therefore still throws instead of quietly yielding null.
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id254_FleetData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // A nil fleet yields null. Because ReadNull already consumed it, no further reader
            // movement is needed here.
            if ((isNull == true)) {
                return null;
            }
            // Fields that no child element names keep whatever the FleetData constructor gave
            // them. The loop below only overwrites fields whose elements actually appear.
            LostEmpire.LoadSave.DataElements.FleetData o = new LostEmpire.LoadSave.DataElements.FleetData();
            // The waypoint list is guaranteed to exist before any reading. Even an empty
            // <FleetData/> or one with no waypoints element therefore returns a non-null list.
            if ((o.waypoints == null)) {
                o.waypoints = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> existingWaypoints = o.waypoints;
            // One flag per field position. A scalar field's flag is set after its first matching
            // element, so a repeated element of that name is not assigned again and instead falls
            // through to UnknownNode. The collection elements carry no flag, so they may repeat.
            bool[] paramsRead = new bool[25];
            // Every attribute other than namespace declarations is passed to UnknownNode with the
            // fleet as context. This leaves the attribute unread rather than mapped to a field.
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // The attribute walk leaves the reader on an attribute node. It must return to the
            // element before IsEmptyElement and ReadStartElement can be tested or called.
            Reader.MoveToElement();
            // A self-closing <FleetData/> has no children and no end tag. Skip moves past it, and
            // the freshly constructed fleet is returned with only the defaults and the empty
            // waypoint list.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag. MoveToContent then skips whitespace, comments and processing
            // instructions, so the loop test sees the first real child or the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // The iteration counter and the saved ReaderCount feed CheckReaderCount at the bottom
            // of the loop. This lets the base class detect a pass that fails to move the reader
            // forward instead of spinning on one node.
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            // The loop stops at this element's end tag, or at None if the input ends early. In the
            // early-end case the ReadEndElement after the loop is what reports the truncation.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Only element nodes are matched against field names. Stray text or CDATA directly
                // inside FleetData goes to the UnknownNode call at the far else of this test.
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Waypoints are checked before any flagged field and have no flag. Two
                    // <waypoints> blocks therefore both append to the same list: one with 2
                    // entries and one with 3 give a list of 5.
                    if (((Reader.LocalName == this.id255_waypoints) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        // A nil <waypoints xsi:nil="true"/> is consumed by ReadNull and leaves the
                        // existing list untouched rather than clearing it or setting it to null.
                        if ((this.ReadNull() == false)) {
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> waypointList = null;
                            // The list is re-created here only if it was nulled after the earlier
                            // initialisation. Normally o.waypoints already exists, and new entries
                            // append to it.
                            if ((o.waypoints == null)) {
                                o.waypoints = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>();
                            }
                            waypointList = o.waypoints;
                            // An empty <waypoints/> adds nothing and leaves the list as it was,
                            // including any entries from an earlier waypoints block.
                            if ((Reader.IsEmptyElement == true)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = this.ReaderCount;
                                // The inner loop walks the children of <waypoints> with its own
                                // counters, so progress is checked separately from the outer fleet
                                // loop.
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only children named by id256_WayPointData become list
                                        // entries. Read21_WayPointData has no null path, so each
                                        // such child adds exactly one object.
                                        if (((Reader.LocalName == this.id256_WayPointData) 
                                                    && (Reader.NamespaceURI == this.id2_Item))) {
                                            if ((waypointList == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                waypointList.Add(this.Read21_WayPointData(true));
                                            }
                                        }
                                        else {
                                            // Any other child inside <waypoints> is reported with
                                            // no target object and the single expected name
                                            // ":WayPointData", then left unread.
                                            this.UnknownNode(((object)(null)), ":WayPointData");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(((object)(null)), ":WayPointData");
                                    }
                                    // After each child, MoveToContent skips whitespace before the
                                    // loop condition re-examines the node type.
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes </waypoints>. The outer loop then resumes with the next
                                // child of FleetData.
                                this.ReadEndElement();
                            }
                        }
                    }
                    else {
                        // First of a chain of single-use fields. Each branch fires only if its
                        // flag is clear and the local name and namespace match. For example,
                        // <Index>7</Index> followed by <Index>9</Index> leaves Index at 7, and the
                        // second element reaches the final UnknownNode.
                        if (((paramsRead[1] == false) 
                                    && ((Reader.LocalName == this.id257_Index) 
                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                            // ReadElementString takes the element's text and moves past its end
                            // tag. XmlConvert.ToInt32 throws on text such as "7.5" or on values
                            // beyond the Int32 range, which aborts the whole fleet read.
                            o.Index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if (((paramsRead[2] == false) 
                                        && ((Reader.LocalName == this.id258_Born) 
                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                // Born is parsed the same way as Index: a whole-number text, read
                                // only from the first <Born> element.
                                o.Born = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if (((paramsRead[3] == false) 
                                            && ((Reader.LocalName == this.id42_OwnerID) 
                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                    // The OwnerID element name string is shared with ShipData
                                    // below, so the same element name maps to OwnerID on both
                                    // fleet and ship.
                                    o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((paramsRead[4] == false) 
                                                && ((Reader.LocalName == this.id47_Name) 
                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                        // Name is stored as the raw element text with no
                                        // conversion, so any string content is accepted. Child
                                        // markup inside <Name> is not accepted, because
                                        // ReadElementString requires text-only content.
                                        o.Name = Reader.ReadElementString();
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if (((paramsRead[5] == false) 
                                                    && ((Reader.LocalName == this.id192_X) 
                                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                                            // X and Y are read as separate Int32 elements in
                                            // whatever order they appear, since each branch is
                                            // tested on every pass of the loop.
                                            o.X = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if (((paramsRead[6] == false) 
                                                        && ((Reader.LocalName == this.id193_Y) 
                                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                                o.Y = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                if (((paramsRead[7] == false) 
                                                            && ((Reader.LocalName == this.id259_Order) 
                                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                                    // Order, Intercept, DSRange and CSRange are all
                                                    // plain Int32 values. No range check is applied
                                                    // here, so negative numbers are stored as written.
                                                    o.Order = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                    paramsRead[7] = true;
                                                }
                                                else {
                                                    if (((paramsRead[8] == false) 
                                                                && ((Reader.LocalName == this.id260_Intercept) 
                                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                                        o.Intercept = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                        paramsRead[8] = true;
                                                    }
                                                    else {
                                                        if (((paramsRead[9] == false) 
                                                                    && ((Reader.LocalName == this.id261_DSRange) 
                                                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                                                            // DSRange and CSRange are independent flags, so each
                                                            // can appear once regardless of whether the other is
                                                            // present.
                                                            o.DSRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                            paramsRead[9] = true;
                                                        }
                                                        else {
                                                            if (((paramsRead[10] == false) 
                                                                        && ((Reader.LocalName == this.id262_CSRange) 
                                                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                o.CSRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                paramsRead[10] = true;
                                                            }
                                                            else {
                                                                if (((paramsRead[11] == false) 
                                                                            && ((Reader.LocalName == this.id263_InOrbit) 
                                                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                    // XmlConvert.ToBoolean accepts "true", "false", "1"
                                                                    // and "0" with surrounding whitespace. Other text
                                                                    // such as "True" or "yes" throws.
                                                                    o.InOrbit = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                                    paramsRead[11] = true;
                                                                }
                                                                else {
                                                                    // ScannedBy has no flag and collects into a fresh
                                                                    // local buffer on every occurrence. A second
                                                                    // <ScannedBy> block replaces the first array instead
                                                                    // of appending to it, unlike waypoints.
                                                                    if (((Reader.LocalName == this.id264_ScannedBy) 
                                                                                && (Reader.NamespaceURI == this.id2_Item))) {
                                                                        // A nil ScannedBy is consumed and leaves o.ScannedBy
                                                                        // at its prior value. This differs from an empty
                                                                        // element, which produces an empty array.
                                                                        if ((this.ReadNull() == false)) {
                                                                            bool[] scannedBy = null;
                                                                            int scannedByCount = 0;
                                                                            // For an empty <ScannedBy/>, the buffer stays null
                                                                            // and the count stays 0 before ShrinkArray runs.
                                                                            if ((Reader.IsEmptyElement == true)) {
                                                                                Reader.Skip();
                                                                            }
                                                                            else {
                                                                                Reader.ReadStartElement();
                                                                                Reader.MoveToContent();
                                                                                int whileIterations2 = 0;
                                                                                int readerCount2 = this.ReaderCount;
                                                                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                                        // Each child named by id116_boolean contributes one
                                                                                        // entry. Other child names or text nodes go to
                                                                                        // UnknownNode and do not occupy a slot.
                                                                                        if (((Reader.LocalName == this.id116_boolean) 
                                                                                                    && (Reader.NamespaceURI == this.id2_Item))) {
                                                                                            // EnsureArrayIndex returns an array with room at
                                                                                            // index scannedByCount, allocating or enlarging as
                                                                                            // needed. The buffer can therefore be longer than
                                                                                            // the number of values read.
                                                                                            scannedBy = ((bool[])(this.EnsureArrayIndex(scannedBy, scannedByCount, typeof(bool))));
                                                                                            // Stores the value and advances the count. For
                                                                                            // example, three boolean children "true", "0" and
                                                                                            // "1" give scannedByCount 3 with values true, false,
                                                                                            // true.
                                                                                            scannedBy[scannedByCount++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                                                        }
                                                                                        else {
                                                                                            this.UnknownNode(((object)(null)), ":boolean");
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        this.UnknownNode(((object)(null)), ":boolean");
                                                                                    }
                                                                                    Reader.MoveToContent();
                                                                                    this.CheckReaderCount(ref whileIterations2, ref readerCount2);
                                                                                }
                                                                                // Consumes </ScannedBy>, so the outer loop's
                                                                                // MoveToContent starts from the next FleetData
                                                                                // child.
                                                                                this.ReadEndElement();
                                                                            }
                                                                            // ShrinkArray trims the buffer to exactly
                                                                            // scannedByCount entries. With the last argument
                                                                            // false, a null buffer becomes a zero-length bool
                                                                            // array, so an empty <ScannedBy/> yields an empty
                                                                            // array, not null.
                                                                            o.ScannedBy = ((bool[])(this.ShrinkArray(scannedBy, scannedByCount, typeof(bool), false)));
                                                                        }
                                                                    }
                                                                    else {
                                                                        // AICommand is read through Read23_CommandData with
                                                                        // isNullable false, so xsi:nil is not honoured here.
                                                                        // The xsi:type is still checked against the command
                                                                        // type name.
                                                                        if (((paramsRead[13] == false) 
                                                                                    && ((Reader.LocalName == this.id265_AICommand) 
                                                                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                            o.AICommand = this.Read23_CommandData(false, true);
                                                                            paramsRead[13] = true;
                                                                        }
                                                                        else {
                                                                            // Ships follow the same buffer-then-shrink pattern
                                                                            // as ScannedBy. A repeated <ships> block replaces
                                                                            // the array, and a nil block keeps the previous one.
                                                                            if (((Reader.LocalName == this.id266_ships) 
                                                                                        && (Reader.NamespaceURI == this.id2_Item))) {
                                                                                if ((this.ReadNull() == false)) {
                                                                                    LostEmpire.LoadSave.DataElements.ShipData[] shipArray = null;
                                                                                    int shipCount = 0;
                                                                                    // An empty <ships/> leaves the buffer null, which
                                                                                    // ShrinkArray later turns into a zero-length
                                                                                    // ShipData array.
                                                                                    if ((Reader.IsEmptyElement == true)) {
                                                                                        Reader.Skip();
                                                                                    }
                                                                                    else {
                                                                                        Reader.ReadStartElement();
                                                                                        Reader.MoveToContent();
                                                                                        int whileIterations3 = 0;
                                                                                        int readerCount3 = this.ReaderCount;
                                                                                        while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                                                                                    && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                                                                            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                                                                                // Only children named by id267_ShipData become
                                                                                                // ships. Anything else inside <ships> is reported
                                                                                                // with ":ShipData" as the expected name.
                                                                                                if (((Reader.LocalName == this.id267_ShipData) 
                                                                                                            && (Reader.NamespaceURI == this.id2_Item))) {
                                                                                                    // Grows the ship buffer so index shipCount is valid
                                                                                                    // before the next ship is stored.
                                                                                                    shipArray = ((LostEmpire.LoadSave.DataElements.ShipData[])(this.EnsureArrayIndex(shipArray, shipCount, typeof(LostEmpire.LoadSave.DataElements.ShipData))));
                                                                                                    // Read24_ShipData is called with isNullable true. A
                                                                                                    // <ShipData xsi:nil="true"/> therefore stores a null
                                                                                                    // entry and still counts: two real ships plus one
                                                                                                    // nil give shipCount 3 with one null slot.
                                                                                                    shipArray[shipCount++] = this.Read24_ShipData(true, true);
                                                                                                }
                                                                                                else {
                                                                                                    this.UnknownNode(((object)(null)), ":ShipData");
                                                                                                }
                                                                                            }
                                                                                            else {
                                                                                                this.UnknownNode(((object)(null)), ":ShipData");
                                                                                            }
                                                                                            Reader.MoveToContent();
                                                                                            this.CheckReaderCount(ref whileIterations3, ref readerCount3);
                                                                                        }
                                                                                        // Closes the <ships> element before the array is
                                                                                        // trimmed and assigned.
                                                                                        this.ReadEndElement();
                                                                                    }
                                                                                    // The trimmed array replaces o.ships outright. No
                                                                                    // ship from an earlier <ships> block survives, and
                                                                                    // an empty block assigns an empty array.
                                                                                    o.ships = ((LostEmpire.LoadSave.DataElements.ShipData[])(this.ShrinkArray(shipArray, shipCount, typeof(LostEmpire.LoadSave.DataElements.ShipData), false)));
                                                                                }
                                                                            }
                                                                            else {
                                                                                if (((paramsRead[15] == false) 
                                                                                            && ((Reader.LocalName == this.id268_armyData) 
                                                                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                    // armyData is read non-nullable with type checking,
                                                                                    // through Read15_ArmyData.
                                                                                    o.armyData = this.Read15_ArmyData(false, true);
                                                                                    paramsRead[15] = true;
                                                                                }
                                                                                else {
                                                                                    if (((paramsRead[16] == false) 
                                                                                                && ((Reader.LocalName == this.id269_drawRotation) 
                                                                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                        // The rotation-related fields are parsed with
                                                                                        // XmlConvert.ToSingle, which uses invariant culture
                                                                                        // formatting. It accepts "INF", "-INF" and "NaN" and
                                                                                        // rejects a comma decimal separator such as "1,5".
                                                                                        o.drawRotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                        paramsRead[16] = true;
                                                                                    }
                                                                                    else {
                                                                                        if (((paramsRead[17] == false) 
                                                                                                    && ((Reader.LocalName == this.id270_rotation) 
                                                                                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                            o.rotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                            paramsRead[17] = true;
                                                                                        }
                                                                                        else {
                                                                                            if (((paramsRead[18] == false) 
                                                                                                        && ((Reader.LocalName == this.id271_oldRotation) 
                                                                                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                o.oldRotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                paramsRead[18] = true;
                                                                                            }
                                                                                            else {
                                                                                                if (((paramsRead[19] == false) 
                                                                                                            && ((Reader.LocalName == this.id272_deltaRotation) 
                                                                                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                    o.deltaRotation = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                    paramsRead[19] = true;
                                                                                                }
                                                                                                else {
                                                                                                    if (((paramsRead[20] == false) 
                                                                                                                && ((Reader.LocalName == this.id273_rotationProgress) 
                                                                                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                        o.rotationProgress = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                        paramsRead[20] = true;
                                                                                                    }
                                                                                                    else {
                                                                                                        if (((paramsRead[21] == false) 
                                                                                                                    && ((Reader.LocalName == this.id274_rotationSpeed) 
                                                                                                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                            o.rotationSpeed = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                                                                                            paramsRead[21] = true;
                                                                                                        }
                                                                                                        else {
                                                                                                            if (((paramsRead[22] == false) 
                                                                                                                        && ((Reader.LocalName == this.id275_isMissionTarget) 
                                                                                                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                                // isMissionTarget follows the same boolean text
                                                                                                                // rules as InOrbit.
                                                                                                                o.isMissionTarget = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                                                                                                paramsRead[22] = true;
                                                                                                            }
                                                                                                            else {
                                                                                                                if (((paramsRead[23] == false) 
                                                                                                                            && ((Reader.LocalName == this.id276_FleetType) 
                                                                                                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                                    // FleetType is stored as a raw Int32 with no mapping
                                                                                                                    // or validation here.
                                                                                                                    o.FleetType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                                                                                    paramsRead[23] = true;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if (((paramsRead[24] == false) 
                                                                                                                                && ((Reader.LocalName == this.id277_Path) 
                                                                                                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                                                                                                        // Path is delegated to Read25_PathData, non-nullable
                                                                                                                        // and type-checked. A <Path/> element yields a
                                                                                                                        // PathData with default fields.
                                                                                                                        o.Path = this.Read25_PathData(false, true);
                                                                                                                        paramsRead[24] = true;
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        // Reached for an unrecognised element name, a wrong
                                                                                                                        // namespace, or a second occurrence of an
                                                                                                                        // already-read scalar field. The string lists every
                                                                                                                        // expected child name for UnknownNode's report.
                                                                                                                        this.UnknownNode(((object)(o)), ":waypoints, :Index, :Born, :OwnerID, :Name, :X, :Y, :Order, :Intercept, :DSRange, :CSRange, :InOrbit, :ScannedBy, :AICommand, :ships, :armyData, :drawRotation, :rotation, :oldRotation, :deltaRotation, :rotationProgress, :rotationSpeed, :isMissionTarget, :FleetType, :Path");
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
                    // Non-element content directly inside FleetData, such as stray text, is
                    // reported against the same list of expected names.
                    this.UnknownNode(((object)(o)), ":waypoints, :Index, :Born, :OwnerID, :Name, :X, :Y, :Order, :Intercept, :DSRange, :CSRange, :InOrbit, :ScannedBy, :AICommand, :ships, :armyData, :drawRotation, :rotation, :oldRotation, :deltaRotation, :rotationProgress, :rotationSpeed, :isMissionTarget, :FleetType, :Path");
                }
                Reader.MoveToContent();
                // Runs once per child, whichever branch handled it, so every pass through the
                // fleet loop is checked for forward progress.
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes </FleetData>. If the input ended early and the loop stopped at None, this
            // call is where the read fails.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a PathData whose only mapped child is a single Int32 target. It uses the same nil,
        /// type, attribute and empty-element handling as the fleet reader. For example,
        /// &lt;Path&gt;&lt;target&gt;12&lt;/target&gt;&lt;/Path&gt; gives target 12, and
        /// &lt;Path/&gt; leaves target at the PathData default.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PathData Read25_PathData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id278_PathData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.PathData o = new LostEmpire.LoadSave.DataElements.PathData();
            // A single flag guards target, so only the first <target> is applied.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The target element name string is shared with CommandData and GoalData. Here
                    // it is parsed as an integer, whereas CommandData reads an element of the same
                    // name as a nested GoalData.
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == this.id279_target) 
                                && (Reader.NamespaceURI == this.id2_Item)))) {
                        o.target = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        // Any child other than the first target, including a repeated target, is
                        // reported as unexpected with ":target" listed.
                        this.UnknownNode(((object)(o)), ":target");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":target");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            // Consumes </Path>, leaving the reader on the next sibling for the fleet loop.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one ShipData made of seven Int32 fields, each taken from the first matching child
        /// element. For example,
        /// &lt;HitPoints&gt;40&lt;/HitPoints&gt;&lt;Damage&gt;15&lt;/Damage&gt; sets those two
        /// fields and leaves the other five at their constructor values.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ShipData Read24_ShipData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id267_ShipData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ShipData o = new LostEmpire.LoadSave.DataElements.ShipData();
            // Seven flags, one for each field from HitPoints through ownerFleetID, in the order
            // the branches test them.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty <ShipData/> returns a ship with all constructor defaults, which still
            // counts as an entry in the fleet's ship array.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == this.id280_HitPoints) 
                                && (Reader.NamespaceURI == this.id2_Item)))) {
                        // Every ship field goes through XmlConvert.ToInt32. One malformed value,
                        // such as "12a" in HitPoints, throws and abandons the whole fleet being
                        // read.
                        o.HitPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false) 
                                    && ((Reader.LocalName == this.id281_Damage) 
                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                            o.Damage = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if (((paramsRead[2] == false) 
                                        && ((Reader.LocalName == this.id282_HulldesignID) 
                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                o.HulldesignID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if (((paramsRead[3] == false) 
                                            && ((Reader.LocalName == this.id42_OwnerID) 
                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                    // The same OwnerID element name as FleetData. Ship and fleet
                                    // owner values are read independently, and nothing here checks
                                    // that they agree.
                                    o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((paramsRead[4] == false) 
                                                && ((Reader.LocalName == this.id187_HullClass) 
                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if (((paramsRead[5] == false) 
                                                    && ((Reader.LocalName == this.id283_Role) 
                                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                                            o.Role = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if (((paramsRead[6] == false) 
                                                        && ((Reader.LocalName == this.id284_ownerFleetID) 
                                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                                // ownerFleetID is stored exactly as written. It is
                                                // not compared with the Index of the fleet whose
                                                // <ships> block contains this ship.
                                                o.ownerFleetID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                // Lists the seven expected names when an unknown or
                                                // repeated child is met.
                                                this.UnknownNode(((object)(o)), ":HitPoints, :Damage, :HulldesignID, :OwnerID, :HullClass, :Role, :ownerFleetID");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":HitPoints, :Damage, :HulldesignID, :OwnerID, :HullClass, :Role, :ownerFleetID");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a CommandData with two Int32 fields, type and asset, and a nested GoalData under
        /// target. Each of the three is taken only from its first matching element.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.CommandData Read23_CommandData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id285_CommandData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.CommandData o = new LostEmpire.LoadSave.DataElements.CommandData();
            // Three flags, covering type, asset and target respectively.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == this.id152_type) 
                                && (Reader.NamespaceURI == this.id2_Item)))) {
                        // Unlike the fleet's integer fields, type here has no local conversion
                        // beyond ToInt32, so any Int32 is accepted.
                        o.type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false) 
                                    && ((Reader.LocalName == this.id286_asset) 
                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                            o.asset = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if (((paramsRead[2] == false) 
                                        && ((Reader.LocalName == this.id279_target) 
                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                // The nested goal is read non-nullable and type-checked. An empty
                                // <target/> gives a GoalData with defaults rather than null.
                                o.target = this.Read22_GoalData(false, true);
                                paramsRead[2] = true;
                            }
                            else {
                                // Reports anything other than the first type, asset or target
                                // child.
                                this.UnknownNode(((object)(o)), ":type, :asset, :target");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":type, :asset, :target");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a GoalData of four Int32 fields and one float, priority. For example,
        /// &lt;priority&gt;0.75&lt;/priority&gt;&lt;type&gt;2&lt;/type&gt; sets priority to 0.75f
        /// and type to 2, and the other fields keep their defaults.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GoalData Read22_GoalData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id287_GoalData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.GoalData o = new LostEmpire.LoadSave.DataElements.GoalData();
            // Five flags, in the order targettype, target, priority, type, upgradeBudget.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == this.id288_targettype) 
                                && (Reader.NamespaceURI == this.id2_Item)))) {
                        // targettype and target are separate elements, and each is read once as an
                        // integer.
                        o.targettype = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false) 
                                    && ((Reader.LocalName == this.id279_target) 
                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                            o.target = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if (((paramsRead[2] == false) 
                                        && ((Reader.LocalName == this.id289_priority) 
                                        && (Reader.NamespaceURI == this.id2_Item)))) {
                                // priority uses XmlConvert.ToSingle, so "1E2" reads as 100 and a
                                // culture-specific "0,5" throws.
                                o.priority = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if (((paramsRead[3] == false) 
                                            && ((Reader.LocalName == this.id152_type) 
                                            && (Reader.NamespaceURI == this.id2_Item)))) {
                                    o.type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((paramsRead[4] == false) 
                                                && ((Reader.LocalName == this.id290_upgradeBudget) 
                                                && (Reader.NamespaceURI == this.id2_Item)))) {
                                        // upgradeBudget is stored as written. Negative values pass
                                        // through unchanged.
                                        o.upgradeBudget = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        // Reports any unlisted or repeated child of the goal
                                        // element.
                                        this.UnknownNode(((object)(o)), ":targettype, :target, :priority, :type, :upgradeBudget");
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":targettype, :target, :priority, :type, :upgradeBudget");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one WayPointData. It takes only checkType and never calls ReadNull, so every
        /// matching element produces an object and this method never returns null. An xsi:nil
        /// attribute here is treated like any other non-namespace attribute.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.WayPointData Read21_WayPointData(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id256_WayPointData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The object is built through Activator.CreateInstance with both Public and NonPublic
            // instance flags, so a non-public parameterless constructor is also usable.
            LostEmpire.LoadSave.DataElements.WayPointData o;
            try {
                o = ((LostEmpire.LoadSave.DataElements.WayPointData)(System.Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.WayPointData), ((System.Reflection.BindingFlags.Instance 
                                | (System.Reflection.BindingFlags.Public 
                                | (System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance)))), null, new object[0], null)));
            }
            catch (System.MissingMethodException e) {
                // No parameterless constructor is reachable, so the failure is reported as an
                // inaccessible-constructor serialization exception naming the type.
                throw this.CreateInaccessibleConstructorException("global::LostEmpire.LoadSave.DataElements.WayPointData");
            }
            catch (System.Security.SecurityException e) {
                // A security check that rejects running the constructor is turned into the
                // serializer's constructor-security exception.
                throw this.CreateCtorHasSecurityException("global::LostEmpire.LoadSave.DataElements.WayPointData");
            }
            // Two flags, covering position and canReachDestination.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == this.id190_position) 
                                && (Reader.NamespaceURI == this.id2_Item)))) {
                        // position is delegated to Read11_Vector3 with the argument true. Only the
                        // first <position> child is applied.
                        o.position = this.Read11_Vector3(true);
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false) 
                                    && ((Reader.LocalName == this.id291_canReachDestination) 
                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                            // canReachDestination follows the standard XML boolean text rules of
                            // XmlConvert.ToBoolean.
                            o.canReachDestination = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            // Unknown or repeated children of a waypoint are reported with the two
                            // expected names.
                            this.UnknownNode(((object)(o)), ":position, :canReachDestination");
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":position, :canReachDestination");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a Trade_Info whose only mapped content is the tradeRoutes list of Trade_Data
        /// entries. Repeated &lt;tradeRoutes&gt; blocks append to one list, so blocks of 1 and 2
        /// routes give a list of 3.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Trade_Info Read20_Trade_Info(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id292_Trade_Info) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.Trade_Info o = new LostEmpire.LoadSave.DataElements.Trade_Info();
            // The route list is created before any reading, so an empty <Trade_Info/> still
            // returns a non-null, empty list.
            if ((o.tradeRoutes == null)) {
                o.tradeRoutes = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data> existingTradeRoutes = o.tradeRoutes;
            // This reader has no flag array, because its only child element is a repeatable
            // collection.
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Only the tradeRoutes element name is recognised at this level. All other
                    // children are sent to UnknownNode with ":tradeRoutes" as the expected name.
                    if (((Reader.LocalName == this.id293_tradeRoutes) 
                                && (Reader.NamespaceURI == this.id2_Item))) {
                        // A nil <tradeRoutes> is consumed and leaves the existing list unchanged.
                        if ((this.ReadNull() == false)) {
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data> tradeRouteList = null;
                            if ((o.tradeRoutes == null)) {
                                o.tradeRoutes = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>();
                            }
                            tradeRouteList = o.tradeRoutes;
                            // An empty <tradeRoutes/> adds no routes.
                            if ((Reader.IsEmptyElement == true)) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations10 = 0;
                                int readerCount10 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Each child named by id294_Trade_Data is read with
                                        // isNullable true. A nil child appends a null entry, so
                                        // the list can contain nulls.
                                        if (((Reader.LocalName == this.id294_Trade_Data) 
                                                    && (Reader.NamespaceURI == this.id2_Item))) {
                                            if ((tradeRouteList == null)) {
                                                Reader.Skip();
                                            }
                                            else {
                                                tradeRouteList.Add(this.Read19_Trade_Data(true, true));
                                            }
                                        }
                                        else {
                                            // Other children inside <tradeRoutes> are reported
                                            // with no target object and left unread.
                                            this.UnknownNode(((object)(null)), ":Trade_Data");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(((object)(null)), ":Trade_Data");
                                    }
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations10, ref readerCount10);
                                }
                                // Closes <tradeRoutes>, and the outer loop continues with the next
                                // Trade_Info child.
                                this.ReadEndElement();
                            }
                        }
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":tradeRoutes");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":tradeRoutes");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Consumes </Trade_Info>, leaving the reader on the next node for the caller.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one Trade_Data with two Int32 fields, ConnectedSystemID and TradeHubID, each from
        /// its first matching element. For example,
        /// &lt;ConnectedSystemID&gt;4&lt;/ConnectedSystemID&gt;&lt;TradeHubID&gt;9&lt;/TradeHubID&gt;
        /// gives 4 and 9, and a missing element leaves its field at the constructor value.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Trade_Data Read19_Trade_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id294_Trade_Data) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.Trade_Data o = new LostEmpire.LoadSave.DataElements.Trade_Data();
            // Two flags, for ConnectedSystemID and TradeHubID in that order.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if ((this.IsXmlnsAttribute(Reader.Name) == false)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations11 = 0;
            int readerCount11 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == this.id295_ConnectedSystemID) 
                                && (Reader.NamespaceURI == this.id2_Item)))) {
                        // The values are stored as read. Nothing here checks that the IDs refer to
                        // existing systems or hubs.
                        o.ConnectedSystemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false) 
                                    && ((Reader.LocalName == this.id296_TradeHubID) 
                                    && (Reader.NamespaceURI == this.id2_Item)))) {
                            o.TradeHubID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            // Reports any unknown or repeated child of a trade route.
                            this.UnknownNode(((object)(o)), ":ConnectedSystemID, :TradeHubID");
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ConnectedSystemID, :TradeHubID");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations11, ref readerCount11);
            }
            this.ReadEndElement();
            return o;
        }
    }
}
