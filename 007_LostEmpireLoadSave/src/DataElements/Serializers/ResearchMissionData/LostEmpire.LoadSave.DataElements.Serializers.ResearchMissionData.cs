/*
 * Converts ResearchMissionData to and from an XML element. The element carries the shared mission
 * fields (id, activationTurn, the objectives, fleetTargetsIndices and systemTargetsIndices lists,
 * and status), followed by scienceIndex and level. Integers go through XmlConvert, the three lists
 * use their own IXmlSerializable code via WriteSerializable and ReadSerializable, and status is
 * stored as the text name of its QuestStatus member. Write13 and Read13 are the entry points that
 * ResearchMissionDataSerializer calls, and XmlSerializerContract exposes them to XmlSerializer.
 * Writing uses a fixed child order, while reading accepts any order and takes each child at most
 * once.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ResearchMissionData {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using LostEmpire.LoadSave.SerializationHelpers;
    using LostEmpire.GameLogic.Missions;

    public class XmlSerializationWriterResearchMissionData : System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// A null object produces a single ResearchMissionData element marked xsi:nil. Anything
        /// else must be exactly ResearchMissionData, or Write12 throws.
        /// </summary>
        public void Write13_ResearchMissionData(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"ResearchMissionData", @"");
                return;
            }
            TopLevelElement();
            Write12_ResearchMissionData(@"ResearchMissionData", @"", ((global::LostEmpire.LoadSave.DataElements.ResearchMissionData)o), true, false);
        }

        /// <summary>
        /// Writes the mission fields through the MissionData type, then scienceIndex and level, in
        /// the same order the reader lists them in its unknown-node text. With needType true an
        /// xsi:type attribute is added.
        /// </summary>
        private void Write12_ResearchMissionData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ResearchMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = ((object)o).GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ResearchMissionData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ResearchMissionData", @"");
            // activationTurn is an Int32 written in invariant form, like id, so -1 becomes the
            // text -1.
            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@activationTurn));
            // With isNullable false and wrapped true, a non-null list is enclosed in an
            // <objectives> element around whatever its WriteXml emits. A null list writes nothing,
            // so on reading the field keeps the value it had on construction.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@objectives, "objectives", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@fleetTargetsIndices, "fleetTargetsIndices", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@systemTargetsIndices, "systemTargetsIndices", @"", false, true);
            // status is written as its member name rather than its number, so text written earlier
            // still maps by name if the members' numeric values change.
            WriteElementString(@"status", @"", Write1_QuestStatus(((global::LostEmpire.LoadSave.DataElements.MissionData)o).@status));
            WriteElementStringRaw(@"scienceIndex", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.ResearchMissionData)o).@scienceIndex));
            // level is a UInt32, so values from 0 to 4294967295 round-trip; the reader rejects
            // negative text such as -1.
            WriteElementStringRaw(@"level", @"", System.Xml.XmlConvert.ToString((global::System.UInt32)((global::LostEmpire.LoadSave.DataElements.ResearchMissionData)o).@level));
            WriteEndElement(o);
        }

        /// <summary>
        /// Maps each of the seven named QuestStatus members to its exact name. Any other value,
        /// such as one cast from 99, throws an invalid-enum exception that quotes the number 99 in
        /// invariant form.
        /// </summary>
        private string Write1_QuestStatus(global::LostEmpire.GameLogic.Missions.QuestStatus v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented: s = @"NeverPresented"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented: s = @"BeingPresented"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Declined: s = @"Declined"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Active: s = @"Active"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Failed: s = @"Failed"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Completed: s = @"Completed"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven: s = @"CompletedAndRewardsGiven"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.QuestStatus");
            }
            return s;
        }

        protected override void InitCallbacks() {
        }
    }

    public class XmlSerializationReaderResearchMissionData : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Requires a root named ResearchMissionData in the empty namespace. An element with
        /// another name throws. A non-element node goes to UnknownNode and the method returns null.
        /// </summary>
        public object Read13_ResearchMissionData() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_ResearchMissionData && (object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read12_ResearchMissionData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":ResearchMissionData");
            }
            return (object)o;
        }

        /// <summary>
        /// Reads one ResearchMissionData. If isNullable is set, an xsi:nil element returns null. An
        /// xsi:type naming anything but ResearchMissionData throws, while a missing xsi:type is
        /// accepted.
        /// </summary>
        global::LostEmpire.LoadSave.DataElements.ResearchMissionData Read12_ResearchMissionData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id1_ResearchMissionData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                { }
                else
                    throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            global::LostEmpire.LoadSave.DataElements.ResearchMissionData o = new global::LostEmpire.LoadSave.DataElements.ResearchMissionData();
            // Eight flags, in the order id, activationTurn, objectives, fleetTargetsIndices,
            // systemTargetsIndices, status, scienceIndex, level. Once a flag is set, a repeated
            // element of that name goes to UnknownNode.
            bool[] paramsRead = new bool[8];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // <ResearchMissionData/> returns a new object with no field taken from XML.
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Children may come in any order, for example level before id. A child that never
            // appears leaves its field at the constructed value.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Mission fields are assigned through the MissionData type, matching how the
                    // writer reads them.
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_id && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        ((global::LostEmpire.LoadSave.DataElements.MissionData)o).@id = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_activationTurn && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        ((global::LostEmpire.LoadSave.DataElements.MissionData)o).@activationTurn = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_objectives && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        ((global::LostEmpire.LoadSave.DataElements.MissionData)o).@objectives = (LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>());
                        // The objectives list was read by handing a new SerializableList to
                        // ReadSerializable. That list's own ReadXml consumes the element, and the
                        // same instance is returned and cast back to its element type.
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id6_fleetTargetsIndices && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        ((global::LostEmpire.LoadSave.DataElements.MissionData)o).@fleetTargetsIndices = (LostEmpire.LoadSave.SerializationHelpers.SerializableList<System.Int32>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)new LostEmpire.LoadSave.SerializationHelpers.SerializableList<System.Int32>());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id7_systemTargetsIndices && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        ((global::LostEmpire.LoadSave.DataElements.MissionData)o).@systemTargetsIndices = (LostEmpire.LoadSave.SerializationHelpers.SerializableList<System.Int32>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)new LostEmpire.LoadSave.SerializationHelpers.SerializableList<System.Int32>());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id8_status && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        ((global::LostEmpire.LoadSave.DataElements.MissionData)o).@status = Read1_QuestStatus(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id9_scienceIndex && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        // scienceIndex and level are set on ResearchMissionData directly, without
                        // a cast.
                        o.@scienceIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id10_level && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        // ToUInt32 throws an OverflowException for -1 or 4294967296 and a
                        // FormatException for non-numeric text, which stops the whole read.
                        o.@level = System.Xml.XmlConvert.ToUInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else {
                        // The text lists each accepted child as namespace:name, with an empty
                        // namespace before each colon; UnknownNode uses it in its report and reads
                        // past the node.
                        UnknownNode((object)o, @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :scienceIndex, :level");
                    }
                }
                else {
                    UnknownNode((object)o, @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :scienceIndex, :level");
                }
                Reader.MoveToContent();
                // Stops an endless loop if an iteration does not move the reader forward.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes </ResearchMissionData>, leaving the reader on the node after this element.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reverses Write1_QuestStatus. Matching is exact and case-sensitive, so "active" or a
        /// numeric string such as "3" throws rather than mapping to a member.
        /// </summary>
        global::LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s) {
            switch (s) {
                case @"NeverPresented": return global::LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented;
                case @"BeingPresented": return global::LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented;
                case @"Declined": return global::LostEmpire.GameLogic.Missions.QuestStatus.Declined;
                case @"Active": return global::LostEmpire.GameLogic.Missions.QuestStatus.Active;
                case @"Failed": return global::LostEmpire.GameLogic.Missions.QuestStatus.Failed;
                case @"Completed": return global::LostEmpire.GameLogic.Missions.QuestStatus.Completed;
                case @"CompletedAndRewardsGiven": return global::LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven;
                default: throw CreateUnknownConstantException(s, typeof(global::LostEmpire.GameLogic.Missions.QuestStatus));
            }
        }

        protected override void InitCallbacks() {
        }
        string id3_id;
        string id6_fleetTargetsIndices;
        string id8_status;
        string id4_activationTurn;
        string id5_objectives;
        string id1_ResearchMissionData;
        string id2_Item;
        string id9_scienceIndex;
        string id10_level;
        string id7_systemTargetsIndices;

        /// <summary>
        /// Must run before any read, because every name test in this reader compares these atomized
        /// instances by reference. The empty string marks the empty namespace.
        /// </summary>
        protected override void InitIDs() {
            id3_id = Reader.NameTable.Add(@"id");
            id6_fleetTargetsIndices = Reader.NameTable.Add(@"fleetTargetsIndices");
            id8_status = Reader.NameTable.Add(@"status");
            id4_activationTurn = Reader.NameTable.Add(@"activationTurn");
            id5_objectives = Reader.NameTable.Add(@"objectives");
            id1_ResearchMissionData = Reader.NameTable.Add(@"ResearchMissionData");
            id2_Item = Reader.NameTable.Add(@"");
            id9_scienceIndex = Reader.NameTable.Add(@"scienceIndex");
            id10_level = Reader.NameTable.Add(@"level");
            id7_systemTargetsIndices = Reader.NameTable.Add(@"systemTargetsIndices");
        }
    }

    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() { return new XmlSerializationReaderResearchMissionData(); }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() { return new XmlSerializationWriterResearchMissionData(); }
    }

    /// <summary>
    /// Accepts input only when the next start element is ResearchMissionData with no namespace.
    /// Serialize and Deserialize cast to the writer and reader types that CreateWriter and
    /// CreateReader supply.
    /// </summary>
    public sealed class ResearchMissionDataSerializer : XmlSerializer1 {

        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"ResearchMissionData", @"");
        }

        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterResearchMissionData)writer).Write13_ResearchMissionData(objectToSerialize);
        }

        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderResearchMissionData)reader).Read13_ResearchMissionData();
        }
    }

    /// <summary>
    /// Publishes the ResearchMissionData entry points to XmlSerializer, by method name and as a
    /// ready serializer, under the key formed from the type's full name plus "::".
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        private System.Collections.Hashtable readMethods = null;
        public override System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderResearchMissionData(); } }
        public override System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterResearchMissionData(); } }
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is built in a local and assigned only once complete, so a concurrent
                // caller never sees it half-filled; a race at worst builds it twice.
                if (readMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.ResearchMissionData::"] = @"Read13_ResearchMissionData";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        private System.Collections.Hashtable writeMethods = null;
        public override System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.ResearchMissionData::"] = @"Write13_ResearchMissionData";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        private System.Collections.Hashtable typedSerializers = null;
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Every later read of TypedSerializers returns this same table, so this
                    // serializer instance is shared by all later callers.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.ResearchMissionData::", new ResearchMissionDataSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Accepts the exact type only, so MissionData and any other subclass are refused.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.ResearchMissionData)) return true;
            return false;
        }

        /// <summary>
        /// Any type other than ResearchMissionData gets null.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.ResearchMissionData)) return new ResearchMissionDataSerializer();
            return null;
        }
    }
}
