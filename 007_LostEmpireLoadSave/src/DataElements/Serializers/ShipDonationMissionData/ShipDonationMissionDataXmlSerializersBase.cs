/*
 * Converts ShipDonationMissionData objects to and from XML through a writer and a reader built on
 * the XmlSerializer base classes, handling each element explicitly rather than reflecting over the
 * type. The writer emits the inherited mission fields first and the donation fields after them,
 * while the reader accepts the same child elements in any order. The reader matches names by
 * reference against strings atomized in InitIDs. ShipDonationMissionDataSerializer joins the pair
 * to XmlSerializer through XmlSerializer1, and XmlSerializerContract exposes that serializer, the
 * method names and the type check as lookup tables. Enums travel as member names, integer arrays
 * as wrappers of <int> children, and the three list fields use their own IXmlSerializable code.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Xml;
using LostEmpire.LoadSave.DataElements;
using LostEmpire.LoadSave.SerializationHelpers;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Missions;

namespace LostEmpire.LoadSave.DataElements.Serializers.ShipDonationMissionData {
        #region Writer
        /// <summary>
        /// Turns one ShipDonationMissionData into XML elements with no namespace. The public entry
        /// point is Write13_ShipDonationMissionData, which XmlSerializer reaches through
        /// ShipDonationMissionDataSerializer.Serialize.
        /// </summary>
        public class XmlSerializationWriterShipDonationMissionData : XmlSerializationWriter
        {
            /// <summary>
            /// Entry point for a whole document. A null object still produces a root element,
            /// marked nil, so the reader can tell "saved as null" apart from a missing document.
            /// </summary>
            public void Write13_ShipDonationMissionData(Object o)
            {
                WriteStartDocument();
                if (o == null)
                {
                    WriteNullTagLiteral(@"ShipDonationMissionData", @"");
                    return;
                }
                // Marks the next element as the document root, so the base class can add the
                // namespace declarations it needs there, such as the one for xsi.
                TopLevelElement();
                // isNullable true lets a null reach WriteNullTagLiteral again inside, and needType
                // false means no xsi:type attribute is written for the root.
                Write12_ShipDonationMissionData(@"ShipDonationMissionData", @"", ((global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData)o), true, false);
            }
            /// <summary>
            /// Writes one ShipDonationMissionData as element n in namespace ns. The reader expects
            /// these children: six MissionData fields, then donationSystemIndex, hasDonated,
            /// shipCount and shipClass, then up to three integer arrays.
            /// </summary>
            void Write12_ShipDonationMissionData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData o, bool isNullable, bool needType)
            {
                if ((object)o == null)
                {
                    if (isNullable) WriteNullTagLiteral(n, ns);
                    return;
                }
                // When no xsi:type will be written, only the exact type is accepted. A derived
                // class would throw here, because its extra fields could not be told apart on
                // reading.
                if (!needType)
                {
                    System.Type t = o.GetType();
                    if (t != typeof(global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData))
                    {
                        throw CreateUnknownTypeException(o);
                    }
                }

                // Opens the element and writes any pending namespace declarations. The matching
                // close is WriteEndElement(o) at the end of the method.
                WriteStartElement(n, ns, o, false, null);
                if (needType) WriteXsiType(@"ShipDonationMissionData", @"");
                {
                    // The casts to MissionData reach the inherited fields. Integers go through
                    // XmlConvert, so 42 is always written as "42" whatever the current culture.
                    WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString((int)((global::LostEmpire.LoadSave.DataElements.MissionData)o).id));
                    WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString((int)((global::LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
                    // The three list fields write their own content through IXmlSerializable.
                    // Passing false for isNullable means a null list is skipped rather than
                    // written as nil, so on reading that field keeps what the constructor set.
                    WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).objectives), @"objectives", @"", false, true);
                    WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices), @"fleetTargetsIndices", @"", false, true);
                    WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices), @"systemTargetsIndices", @"", false, true);
                    // Status is written as its member name rather than its number, for example
                    // "Active", and is parsed back by Read1_QuestStatus.
                    WriteElementString(@"status", @"", Write1_QuestStatus(((global::LostEmpire.LoadSave.DataElements.MissionData)o).status));
                }
                WriteElementStringRaw(@"donationSystemIndex", @"", System.Xml.XmlConvert.ToString((int)o.donationSystemIndex));
                // XmlConvert writes booleans as lowercase "true" or "false".
                WriteElementStringRaw(@"hasDonated", @"", System.Xml.XmlConvert.ToString((bool)o.hasDonated));
                // shipCount is unsigned, so the text can never be negative; the reader parses it
                // back with ToUInt32.
                WriteElementStringRaw(@"shipCount", @"", System.Xml.XmlConvert.ToString((uint)o.shipCount));
                WriteElementString(@"shipClass", @"", Write11_HullClasses(((global::LostEmpire.GameLogic.HullClasses)o.shipClass)));
                {
                    // Each array becomes a wrapper element named after the field, holding one
                    // <int> child per entry in order. For example, {3, 7} gives
                    // <equipmentRequirementsAmount><int>3</int><int>7</int></equipmentRequirementsAmount>.
                    int[] a = (int[])o.@equipmentRequirementsEnumIndex;
                    // A null array writes nothing at all, and an empty array writes an empty
                    // wrapper. On reading, the first leaves the field as constructed and the
                    // second yields a zero-length array.
                    if (a != null)
                    {
                        WriteStartElement(@"equipmentRequirementsEnumIndex", @"", null, false);
                        for (int ai = 0; ai < a.Length; ai++)
                        {
                            int ia = (int)((int)a[ai]);
                            WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ia));
                        }
                        WriteEndElement();
                    }
                }

                {
                    // Same layout as the array above. The reader recognises this wrapper through
                    // the field id15_Item.
                    int[] a = (int[])o.@equipmentRequirementsScienceIndices;
                    if (a != null)
                    {
                        WriteStartElement(@"equipmentRequirementsScienceIndices", @"", null, false);
                        for (int ai = 0; ai < a.Length; ai++)
                        {
                            int ia = (int)((int)a[ai]);
                            WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ia));
                        }
                        WriteEndElement();
                    }
                }

                {
                    // Same layout again. The three arrays are written independently, so nothing
                    // here checks that their lengths match.
                    int[] a = (int[])o.@equipmentRequirementsAmount;
                    if (a != null)
                    {
                        WriteStartElement(@"equipmentRequirementsAmount", @"", null, false);
                        for (int ai = 0; ai < a.Length; ai++)
                        {
                            int ia = (int)((int)a[ai]);
                            WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ia));
                        }
                        WriteEndElement();
                    }
                }

                // Closes the element opened by WriteStartElement, passing o so the base class can
                // finish any bookkeeping for that object.
                WriteEndElement(o);
            }
            /// <summary>
            /// Maps each of the eight named HullClasses members to its name; Read11_HullClasses
            /// does the reverse mapping.
            /// </summary>
            string Write11_HullClasses(global::LostEmpire.GameLogic.HullClasses v)
            {
                string s = null;
                switch (v)
                {
                    case global::LostEmpire.GameLogic.HullClasses.@Scout: s = @"Scout"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Patrol: s = @"Patrol"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Frigate: s = @"Frigate"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Destroyer: s = @"Destroyer"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Cruiser: s = @"Cruiser"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Battleship: s = @"Battleship"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Colonyship: s = @"Colonyship"; break;
                    case global::LostEmpire.GameLogic.HullClasses.@Starbase: s = @"Starbase"; break;
        // A value with no named member, such as a cast integer, stops serialization with an
        // exception that quotes the number, formatted in the invariant culture.
        default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.HullClasses");
                }
                return s;
            }
            /// <summary>
            /// Maps the seven QuestStatus members to their names, mirroring Read1_QuestStatus.
            /// </summary>
            string Write1_QuestStatus(global::LostEmpire.GameLogic.Missions.QuestStatus v)
            {
                string s = null;
                switch (v)
                {
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@NeverPresented: s = @"NeverPresented"; break;
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@BeingPresented: s = @"BeingPresented"; break;
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@Declined: s = @"Declined"; break;
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@Active: s = @"Active"; break;
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@Failed: s = @"Failed"; break;
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@Completed: s = @"Completed"; break;
                    case global::LostEmpire.GameLogic.Missions.QuestStatus.@CompletedAndRewardsGiven: s = @"CompletedAndRewardsGiven"; break;
        // As with hull classes, an unnamed numeric value throws rather than being written as a
        // number the reader could not parse.
        default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.QuestStatus");
                }
                return s;
            }

            /// <summary>
            /// No write callbacks are registered; every type is written inline by the methods
            /// above.
            /// </summary>
            protected override void InitCallbacks()
            {                
            }
        }

        /// <summary>
        /// Rebuilds a ShipDonationMissionData from XML produced by the writer above. Element names
        /// are compared by object reference, which only works because InitIDs stores the
        /// NameTable-atomized copies in the fields below.
        /// </summary>
        public class XmlSerializationReaderShipDonationMissionData : XmlSerializationReader
        {
            /// <summary>
            /// Each field holds the atomized string for one element name. id2_Item is the empty
            /// namespace and id15_Item is equipmentRequirementsScienceIndices.
            /// </summary>
            string id16_equipmentRequirementsAmount;
            string id3_id;
            string id5_objectives;
            string id8_status;
            string id4_activationTurn;
            string id12_shipClass;
            string id13_equipmentRequirementsEnumIndex;
            string id10_hasDonated;
            string id2_Item;
            string id11_shipCount;
            string id9_donationSystemIndex;
            string id14_int;
            string id15_Item;
            string id6_fleetTargetsIndices;
            string id1_ShipDonationMissionData;
            string id7_systemTargetsIndices;

            /// <summary>
            /// Entry point used by ShipDonationMissionDataSerializer.Deserialize. It returns the
            /// object, or null when the root was nil or was not an element.
            /// </summary>
            public object Read13_ShipDonationMissionData()
            {
                object o = null;
                // Skips the XML declaration, comments and whitespace so that NodeType reflects the
                // first real node.
                Reader.MoveToContent();
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // The root must be ShipDonationMissionData in no namespace. Any other element
                    // name throws at once rather than returning null.
                    if (((object) Reader.LocalName == (object)id1_ShipDonationMissionData && (object) Reader.NamespaceURI == (object)id2_Item))
                    {
                        o = Read12_ShipDonationMissionData(true, true);
                    }
                    else
                        throw CreateUnknownNodeException();
                }
                else
                    UnknownNode(null, @":ShipDonationMissionData");
                // A non-element root is passed to UnknownNode and leaves o null, so the caller
                // receives null instead of an exception.
                return (object)o;
            }

            /// <summary>
            /// Reads one element into a new object. isNullable allows xsi:nil, and checkType allows
            /// an xsi:type attribute, which must name this same type.
            /// </summary>
            global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData Read12_ShipDonationMissionData(bool isNullable, bool checkType)
            {
                // Reads xsi:type before ReadNull, which may skip past the element.
                System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
                bool isNull = false;
                if (isNullable) isNull = ReadNull();

                if (checkType)
                {
                // No xsi:type, or one naming ShipDonationMissionData in the empty namespace, is
                // accepted. Anything else throws, even when the element is also nil.
                if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id1_ShipDonationMissionData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                    {
                    }
                    else
                        throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
                }

                // A nil element has already been consumed by ReadNull, so returning here leaves
                // the reader after it.
                if (isNull) return null;
                // Fields not found in the XML keep whatever this parameterless constructor
                // assigns.
                global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData o = new global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData();
                // One flag per scalar field, set on first read. A second <id> is sent to
                // UnknownNode instead of overwriting the first value.
                bool[] paramsRead = new bool[13];
                // Only xmlns declarations are expected as attributes. Any other attribute is
                // reported through UnknownNode and otherwise ignored.
                while (Reader.MoveToNextAttribute())
                {
                    if (!IsXmlnsAttribute(Reader.Name))
                    {
                        UnknownNode((object)o);
                    }
                }
                // Returns from the attribute nodes to the element itself so that IsEmptyElement
                // and ReadStartElement act on the element.
                Reader.MoveToElement();
                // A self-closing <ShipDonationMissionData/> yields an object holding only
                // constructor defaults.
                if (Reader.IsEmptyElement)
                {
                    Reader.Skip();
                    return o;
                }
                Reader.ReadStartElement();
                Reader.MoveToContent();
                // These counters feed CheckReaderCount, which lets the base class notice a loop in
                // which the reader stops advancing.
                int whileIterations0 = 0;
                int readerCount0 = ReaderCount;
                // Children may arrive in any order. The loop ends at the parent's end tag, or at
                // end of input when the XML is truncated.
                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                {
                    if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        // Each branch requires both the local name and the empty namespace. A
                        // matching element is consumed entirely by ReadElementString, which also
                        // advances the reader.
                        if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_id && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            ((global::LostEmpire.LoadSave.DataElements.MissionData)o).id = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[0] = true;
                        }
                        else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_activationTurn && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            ((global::LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_objectives && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            ((global::LostEmpire.LoadSave.DataElements.MissionData)o).objectives = (global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)ReadSerializable((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>()));
                            paramsRead[2] = true;
                        }
                        else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id6_fleetTargetsIndices && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            ((global::LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices = (global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)ReadSerializable((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>()));
                            paramsRead[3] = true;
                        }
                        else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id7_systemTargetsIndices && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            ((global::LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices = (global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)ReadSerializable((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>()));
                            paramsRead[4] = true;
                        }
                        else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id8_status && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            ((global::LostEmpire.LoadSave.DataElements.MissionData)o).status = Read1_QuestStatus(Reader.ReadElementString());
                            paramsRead[5] = true;
                        }
                        else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id9_donationSystemIndex && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            o.@donationSystemIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[6] = true;
                        }
                        else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id10_hasDonated && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            // XmlConvert accepts "true", "false", "1" or "0", so "1" loads as true
                            // and is written back as "true".
                            o.@hasDonated = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                            paramsRead[7] = true;
                        }
                        else if (!paramsRead[8] && ((object) Reader.LocalName == (object)id11_shipCount && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            // A negative or out-of-range value such as "-1" throws instead of
                            // wrapping around.
                            o.@shipCount = System.Xml.XmlConvert.ToUInt32(Reader.ReadElementString());
                            paramsRead[8] = true;
                        }
                        else if (!paramsRead[9] && ((object) Reader.LocalName == (object)id12_shipClass && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            // Parsed by exact, case-sensitive name, so "scout" would throw.
                            o.@shipClass = Read11_HullClasses(Reader.ReadElementString());
                            paramsRead[9] = true;
                        }
                        else if (((object) Reader.LocalName == (object)id13_equipmentRequirementsEnumIndex && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            // The array branches have no paramsRead flag, so a repeated wrapper
                            // replaces the earlier array. A nil wrapper leaves the field
                            // unassigned.
                            if (!ReadNull())
                            {
                                int[] a = null;
                                int ca = 0;
                                // An empty wrapper skips the loop, and ShrinkArray below then
                                // produces a zero-length array from the null buffer.
                                if (Reader.IsEmptyElement)
                                {
                                    Reader.Skip();
                                }
                                else
                                {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations1 = 0;
                                    int readerCount1 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                    {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            if ((object) Reader.LocalName == (object)id14_int && (object) Reader.NamespaceURI == (object)id2_Item)
                                            {
                                                // EnsureArrayIndex grows the buffer whenever ca
                                                // reaches its length, then the value is stored and
                                                // ca advances. Two <int> children leave ca at 2.
                                                a = (int[])EnsureArrayIndex(a, ca, typeof(int));a[ca++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            }
                                            else
                                            {
                                                // Any child other than <int> is reported and
                                                // skipped, so it contributes no entry.
                                                UnknownNode(null, @":int");
                                            }
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":int");
                                        }
                                        Reader.MoveToContent();
                                        // Must follow MoveToContent each pass; it relies on
                                        // ReaderCount changing when the reader has moved.
                                        CheckReaderCount(ref whileIterations1, ref readerCount1);
                                    }
                                    ReadEndElement();
                                }
                                // Trims the oversized buffer to exactly ca entries. For example, a
                                // buffer holding 3 and 7 becomes {3, 7}.
                                o.@equipmentRequirementsEnumIndex = (int[])ShrinkArray(a, ca, typeof(int), false);
                            }
                        }
                        else if (((object) Reader.LocalName == (object)id15_Item && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            // Same steps as the enum-index array, using separate locals and
                            // counters for this wrapper.
                            if (!ReadNull())
                            {
                                int[] a_0 = null;
                                int ca_0 = 0;
                                if (Reader.IsEmptyElement)
                                {
                                    Reader.Skip();
                                }
                                else
                                {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations2 = 0;
                                    int readerCount2 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                    {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            if ((object) Reader.LocalName == (object)id14_int && (object) Reader.NamespaceURI == (object)id2_Item)
                                            {
                                                a_0 = (int[])EnsureArrayIndex(a_0, ca_0, typeof(int));a_0[ca_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":int");
                                            }
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":int");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations2, ref readerCount2);
                                    }
                                    ReadEndElement();
                                }
                                // Stores the trimmed science-index array and, like the other
                                // arrays, replaces any value set by an earlier wrapper of the same
                                // name.
                                o.@equipmentRequirementsScienceIndices = (int[])ShrinkArray(a_0, ca_0, typeof(int), false);
                            }
                        }
                        else if (((object) Reader.LocalName == (object)id16_equipmentRequirementsAmount && (object) Reader.NamespaceURI == (object)id2_Item))
                        {
                            // Third array, read the same way into its own locals.
                            if (!ReadNull())
                            {
                                int[] a_1 = null;
                                int ca_1 = 0;
                                if (Reader.IsEmptyElement)
                                {
                                    Reader.Skip();
                                }
                                else
                                {
                                    Reader.ReadStartElement();
                                    Reader.MoveToContent();
                                    int whileIterations3 = 0;
                                    int readerCount3 = ReaderCount;
                                    while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
                                    {
                                        if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                        {
                                            if ((object) Reader.LocalName == (object)id14_int && (object) Reader.NamespaceURI == (object)id2_Item)
                                            {
                                                a_1 = (int[])EnsureArrayIndex(a_1, ca_1, typeof(int));a_1[ca_1++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                            }
                                            else
                                            {
                                                UnknownNode(null, @":int");
                                            }
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":int");
                                        }
                                        Reader.MoveToContent();
                                        CheckReaderCount(ref whileIterations3, ref readerCount3);
                                    }
                                    ReadEndElement();
                                }
                                // Nothing compares this length against the other two arrays; each
                                // is stored as read.
                                o.@equipmentRequirementsAmount = (int[])ShrinkArray(a_1, ca_1, typeof(int), false);
                            }
                        }
                        else
                        {
                            // An unrecognised or repeated child element is handed to UnknownNode
                            // with the list of expected names, then skipped, and reading goes on.
                            UnknownNode((object)o, @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :donationSystemIndex, :hasDonated, :shipCount, :shipClass, :equipmentRequirementsEnumIndex, :equipmentRequirementsScienceIndices, :equipmentRequirementsAmount");
                        }
                    }
                    else
                    {
                        // Text or other non-element content directly under the parent is also
                        // reported and skipped.
                        UnknownNode((object)o, @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :donationSystemIndex, :hasDonated, :shipCount, :shipClass, :equipmentRequirementsEnumIndex, :equipmentRequirementsScienceIndices, :equipmentRequirementsAmount");
                    }
                    Reader.MoveToContent();
                    // Runs once per pass of the outer loop, for the same no-progress check as the
                    // inner loops.
                    CheckReaderCount(ref whileIterations0, ref readerCount0);
                }
                // Consumes the parent's end tag so the caller's reader sits after this element.
                ReadEndElement();
                return o;
            }
            /// <summary>
            /// Inverse of Write11_HullClasses; only the eight exact names are accepted.
            /// </summary>
            global::LostEmpire.GameLogic.HullClasses Read11_HullClasses(string s)
            {
                switch (s)
                {
                    case @"Scout": return global::LostEmpire.GameLogic.HullClasses.@Scout;
                    case @"Patrol": return global::LostEmpire.GameLogic.HullClasses.@Patrol;
                    case @"Frigate": return global::LostEmpire.GameLogic.HullClasses.@Frigate;
                    case @"Destroyer": return global::LostEmpire.GameLogic.HullClasses.@Destroyer;
                    case @"Cruiser": return global::LostEmpire.GameLogic.HullClasses.@Cruiser;
                    case @"Battleship": return global::LostEmpire.GameLogic.HullClasses.@Battleship;
                    case @"Colonyship": return global::LostEmpire.GameLogic.HullClasses.@Colonyship;
                    case @"Starbase": return global::LostEmpire.GameLogic.HullClasses.@Starbase;
                    // Unknown or empty text throws, naming the offending string and the enum type.
                    default: throw CreateUnknownConstantException(s, typeof(global::LostEmpire.GameLogic.HullClasses));
                }
            }
            /// <summary>
            /// Inverse of Write1_QuestStatus; only the seven exact names are accepted.
            /// </summary>
            global::LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s)
            {
                switch (s)
                {
                    case @"NeverPresented": return global::LostEmpire.GameLogic.Missions.QuestStatus.@NeverPresented;
                    case @"BeingPresented": return global::LostEmpire.GameLogic.Missions.QuestStatus.@BeingPresented;
                    case @"Declined": return global::LostEmpire.GameLogic.Missions.QuestStatus.@Declined;
                    case @"Active": return global::LostEmpire.GameLogic.Missions.QuestStatus.@Active;
                    case @"Failed": return global::LostEmpire.GameLogic.Missions.QuestStatus.@Failed;
                    case @"Completed": return global::LostEmpire.GameLogic.Missions.QuestStatus.@Completed;
                    case @"CompletedAndRewardsGiven": return global::LostEmpire.GameLogic.Missions.QuestStatus.@CompletedAndRewardsGiven;
                    default: throw CreateUnknownConstantException(s, typeof(global::LostEmpire.GameLogic.Missions.QuestStatus));
                }
            }

            protected override void InitCallbacks()
            {
            }

            /// <summary>
            /// Called by the base class when the reader is set up, before any Read method runs. Add
            /// returns the table's shared instance of each string, which is what makes the
            /// reference comparisons above valid.
            /// </summary>
            protected override void InitIDs()
            {
                id16_equipmentRequirementsAmount = Reader.NameTable.Add(@"equipmentRequirementsAmount");
                id3_id = Reader.NameTable.Add(@"id");
                id5_objectives = Reader.NameTable.Add(@"objectives");
                id8_status = Reader.NameTable.Add(@"status");
                id4_activationTurn = Reader.NameTable.Add(@"activationTurn");
                id12_shipClass = Reader.NameTable.Add(@"shipClass");
                id13_equipmentRequirementsEnumIndex = Reader.NameTable.Add(@"equipmentRequirementsEnumIndex");
                id10_hasDonated = Reader.NameTable.Add(@"hasDonated");
                // The empty string serves as the namespace for every element this reader matches.
                id2_Item = Reader.NameTable.Add(@"");
                id11_shipCount = Reader.NameTable.Add(@"shipCount");
                id9_donationSystemIndex = Reader.NameTable.Add(@"donationSystemIndex");
                id14_int = Reader.NameTable.Add(@"int");
                // The field name id15_Item stands for equipmentRequirementsScienceIndices, and the
                // matching branch in Read12 compares against this field.
                id15_Item = Reader.NameTable.Add(@"equipmentRequirementsScienceIndices");
                id6_fleetTargetsIndices = Reader.NameTable.Add(@"fleetTargetsIndices");
                id1_ShipDonationMissionData = Reader.NameTable.Add(@"ShipDonationMissionData");
                id7_systemTargetsIndices = Reader.NameTable.Add(@"systemTargetsIndices");
            }
        }

        /// <summary>
        /// Shared base that gives each serializer derived from it a new reader or writer of this
        /// file's classes for every operation.
        /// </summary>
        public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
        {
            /// <summary>
            /// A new reader per call, so no name table or parse state is shared between
            /// deserializations.
            /// </summary>
            protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
            {
                return new XmlSerializationReaderShipDonationMissionData();
            }
            protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
            {
                return new XmlSerializationWriterShipDonationMissionData();
            }
        }

        /// <summary>
        /// The serializer that XmlSerializerContract hands out for ShipDonationMissionData. It only
        /// forwards to the reader and writer entry points.
        /// </summary>
        public sealed class ShipDonationMissionDataSerializer : XmlSerializer1 {

            /// <summary>
            /// Checks only the root name in the empty namespace, without reading further into the
            /// document.
            /// </summary>
            public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
                return xmlReader.IsStartElement(@"ShipDonationMissionData", @"");
            }

            /// <summary>
            /// The cast holds because CreateWriter in XmlSerializer1 always supplies this writer
            /// type.
            /// </summary>
            protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
                ((XmlSerializationWriterShipDonationMissionData)writer).Write13_ShipDonationMissionData(objectToSerialize);
            }

            /// <summary>
            /// Returns null for a nil root or a non-element root, and throws for a root with a
            /// different element name.
            /// </summary>
            protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
                return ((XmlSerializationReaderShipDonationMissionData)reader).Read13_ShipDonationMissionData();
            }
        }
        #endregion
        #region Contract
        /// <summary>
        /// Lets XmlSerializer find the reader, writer and typed serializer for
        /// ShipDonationMissionData through keyed tables rather than by building them itself.
        /// </summary>
        public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
            private System.Collections.Hashtable readMethods = null;

            /// <summary>
            /// Each get returns a new reader, matching XmlSerializer1.CreateReader.
            /// </summary>
            public override System.Xml.Serialization.XmlSerializationReader Reader {
                get { return new XmlSerializationReaderShipDonationMissionData(); }
            }

            private System.Collections.Hashtable writeMethods = null;

            public override System.Xml.Serialization.XmlSerializationWriter Writer {
                get { return new XmlSerializationWriterShipDonationMissionData(); }
            }

            /// <summary>
            /// Built on first use and cached afterwards. The inner null check keeps a table stored
            /// by another caller in between, rather than overwriting it.
            /// </summary>
            public override System.Collections.Hashtable ReadMethods {
                get {
                    if (readMethods == null) {
                        System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                        // The key is the full type name followed by "::" and the empty namespace,
                        // and it maps to the name of the reader entry method.
                        _tmp[@"LostEmpire.LoadSave.DataElements.ShipDonationMissionData::"] = @"Read13_ShipDonationMissionData";
                        if (readMethods == null) readMethods = _tmp;
                    }
                    return readMethods;
                }
            }

            public override System.Collections.Hashtable WriteMethods {
                get {
                    if (writeMethods == null) {
                        System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                        // Same key as ReadMethods, mapped to the writer entry method.
                        _tmp[@"LostEmpire.LoadSave.DataElements.ShipDonationMissionData::"] = @"Write13_ShipDonationMissionData";
                        if (writeMethods == null) writeMethods = _tmp;
                    }
                    return writeMethods;
                }
            }

            private System.Collections.Hashtable typedSerializers = null;

            /// <summary>
            /// Lazily caches a single ShipDonationMissionDataSerializer under the same key, so
            /// lookups through this table share one instance.
            /// </summary>
            public override System.Collections.Hashtable TypedSerializers {
                get {
                    if (typedSerializers == null) {
                        System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                        _tmp.Add(@"LostEmpire.LoadSave.DataElements.ShipDonationMissionData::", new LostEmpire.LoadSave.DataElements.Serializers.ShipDonationMissionData.ShipDonationMissionDataSerializer());
                        if (typedSerializers == null) typedSerializers = _tmp;
                    }
                    return typedSerializers;
                }
            }

            /// <summary>
            /// Only the exact type qualifies; derived types are refused, in line with the writer's
            /// exact-type check.
            /// </summary>
            public override System.Boolean CanSerialize(System.Type type) {
                if (type == typeof(global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData)) return true;
                return false;
            }

            /// <summary>
            /// Unlike TypedSerializers, this returns a new serializer on every call. Any other type
            /// yields null.
            /// </summary>
            public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
                if (type == typeof(global::LostEmpire.LoadSave.DataElements.ShipDonationMissionData)) return new global::LostEmpire.LoadSave.DataElements.Serializers.ShipDonationMissionData.ShipDonationMissionDataSerializer();
                return null;
            }
        }
        #endregion
}
