/*
 * Converts XML back into a DefendMissionData object and hooks that reader, together with
 * XmlSerializationWriterDefendMissionData, into the XmlSerializer framework. XmlSerializerContract
 * hands out DefendMissionDataSerializer instances, whose Deserialize calls
 * Read13_DefendMissionData. Read13 checks the root element, and Read12 fills the fields from child
 * elements. Element names are compared by reference against strings that InitIDs adds to the
 * reader's NameTable, so InitIDs must have run on that NameTable before any read.
 * Read1_QuestStatus maps the status text to QuestStatus.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.DefendMissionData {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.Xml.Schema;
    using System.Collections;
    
    
    public class XmlSerializationReaderDefendMissionData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN_ field holds the NameTable copy of one element name, set in InitIDs, so the
        /// reads below can test names with reference equality instead of comparing characters.
        /// </summary>
        private string id3_id;
        
        private string id6_fleetTargetsIndices;
        
        private string id8_status;
        
        private string id4_activationTurn;
        
        private string id5_objectives;
        
        private string id9_systemToDefendIndex;
        
        private string id1_DefendMissionData;
        
        /// <summary>
        /// id2_Item holds the NameTable copy of the empty string, the namespace that the root and
        /// every child element are matched against.
        /// </summary>
        private string id2_Item;
        
        private string id7_systemTargetsIndices;
        
        /// <summary>
        /// Entry point for Deserialize: skips to the first content node. A root element other than
        /// DefendMissionData in the empty namespace throws; a non-element node goes to UnknownNode
        /// and null is returned.
        /// </summary>
        public object Read13_DefendMissionData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference comparison only works because LocalName and NamespaceURI come from the
                // same NameTable that InitIDs filled.
                if (((object)(Reader.LocalName) == (object)(this.id1_DefendMissionData) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Both flags are true, so an xsi:nil root yields null and an xsi:type naming
                    // any other type throws.
                    o = this.Read12_DefendMissionData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, @":DefendMissionData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one DefendMissionData from the current element: it validates xsi:type and
        /// xsi:nil, ignores attributes, then reads child elements in any order, each name at most
        /// once, into the matching field.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.DefendMissionData Read12_DefendMissionData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // The type check runs before the nil check, so a nil element that carries a foreign
            // xsi:type still throws.
            if ((checkType && !(xsiType == null))) {
                if (((object)(xsiType.Name) != (object)(this.id1_DefendMissionData) | (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.DefendMissionData o = new LostEmpire.LoadSave.DataElements.DefendMissionData();
            // One flag per field, indexed 0 to 6 in the order of the checks below. A second
            // element with the same name fails its flag test and falls through to UnknownNode, so
            // the first value wins.
            bool[] paramsRead = new bool[7];
            // Every attribute other than a namespace declaration is reported through UnknownNode;
            // no field is read from attributes.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // Returns from the last attribute to the element itself, so IsEmptyElement and
            // ReadStartElement look at the element and not at an attribute.
            Reader.MoveToElement();
            // An empty <DefendMissionData/> has no children, so all seven fields keep whatever the
            // constructor set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            // whileIterations2 and readerCount2 let CheckReaderCount detect a loop in which the
            // reader stops advancing.
            int readerCount2 = base.ReaderCount;
            // The loop ends at the closing tag or at end of input (NodeType None).
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((paramsRead[0] == false) && ((object)(Reader.LocalName) == (object)(this.id3_id) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or does not fit
                        // Int32; for example "2147483648" overflows.
                        o.id = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((paramsRead[1] == false) && ((object)(Reader.LocalName) == (object)(this.id4_activationTurn) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                            o.activationTurn = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((paramsRead[2] == false) && ((object)(Reader.LocalName) == (object)(this.id5_objectives) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                // The objectives list and the two index lists go through
                                // ReadSerializable into a fresh SerializableList, which reads its
                                // own element content through IXmlSerializable.
                                o.objectives = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>())));
                                paramsRead[2] = true;
                            }
                            else {
                                if ((paramsRead[3] == false) && ((object)(Reader.LocalName) == (object)(this.id6_fleetTargetsIndices) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    o.fleetTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())));
                                    paramsRead[3] = true;
                                }
                                else {
                                    if ((paramsRead[4] == false) && ((object)(Reader.LocalName) == (object)(this.id7_systemTargetsIndices) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                        o.systemTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())));
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if ((paramsRead[5] == false) && ((object)(Reader.LocalName) == (object)(this.id8_status) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            // Status text must exactly match an enum name,
                                            // including case, so "active" throws in
                                            // Read1_QuestStatus.
                                            o.status = this.Read1_QuestStatus(Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if ((paramsRead[6] == false) && ((object)(Reader.LocalName) == (object)(this.id9_systemToDefendIndex) & (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                                o.systemToDefendIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                // Any child element that is unexpected or repeated
                                                // is reported here, with the list of expected names.
                                                UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :systemToDefendIndex");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    // Non-element nodes inside the object, such as text, are reported the same
                    // way.
                    UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :systemToDefendIndex");
                }
                // Skips whitespace and comments so that the loop condition sees the next element
                // or the closing tag.
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // Consumes </DefendMissionData>, leaving the reader after the object.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Only the seven listed names are accepted. Any other text throws the exception built by
        /// CreateUnknownConstantException, naming the text and QuestStatus.
        /// </summary>
        private LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s) {
            switch (s) {
                case @"NeverPresented":
                    return LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented;
                case @"BeingPresented":
                    return LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented;
                case @"Declined":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Declined;
                case @"Active":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Active;
                case @"Failed":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Failed;
                case @"Completed":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Completed;
                case @"CompletedAndRewardsGiven":
                    return LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven;
                default:
                    throw base.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Missions.QuestStatus));
            }
        }
        
        /// <summary>
        /// No read callbacks are registered, since every type here is read by a method of this
        /// class.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each element name and the empty namespace to the reader's NameTable. The returned
        /// instances are what the reference comparisons in Read12 and Read13 test against.
        /// </summary>
        protected override void InitIDs() {
            this.id3_id = Reader.NameTable.Add(@"id");
            this.id6_fleetTargetsIndices = Reader.NameTable.Add(@"fleetTargetsIndices");
            this.id8_status = Reader.NameTable.Add(@"status");
            this.id4_activationTurn = Reader.NameTable.Add(@"activationTurn");
            this.id5_objectives = Reader.NameTable.Add(@"objectives");
            this.id9_systemToDefendIndex = Reader.NameTable.Add(@"systemToDefendIndex");
            this.id1_DefendMissionData = Reader.NameTable.Add(@"DefendMissionData");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id7_systemTargetsIndices = Reader.NameTable.Add(@"systemTargetsIndices");
        }
    }
    
    /// <summary>
    /// The XmlSerializer base uses CreateReader and CreateWriter to obtain the reader and writer it
    /// passes to Deserialize and Serialize.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDefendMissionData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDefendMissionData();
        }
    }
    
    public sealed class DefendMissionDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only when the content node reached by IsStartElement is a DefendMissionData start
        /// tag in the empty namespace.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"DefendMissionData", @"");
        }
        
        /// <summary>
        /// The cast relies on the writer coming from CreateWriter above; a writer of another type
        /// throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDefendMissionData)(writer)).Write13_DefendMissionData(objectToSerialize);
        }
        
        /// <summary>
        /// Likewise relies on the reader coming from CreateReader.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDefendMissionData)(reader)).Read13_DefendMissionData();
        }
    }
    
    /// <summary>
    /// Describes to the framework which type this assembly handles, which reader and writer methods
    /// serve it, and which serializer instance to use.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// The three tables start null and are built on first access to the matching property.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderDefendMissionData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterDefendMissionData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and then stored, so the field is never seen
                // holding a partly filled table.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key is the type's full name followed by "::" and maps to the method that
                    // reads it.
                    _tmp[@"LostEmpire.LoadSave.DataElements.DefendMissionData::"] = @"Read13_DefendMissionData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.DefendMissionData::"] = @"Write13_DefendMissionData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.DefendMissionData::", new DefendMissionDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact DefendMissionData type matches; derived types return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.DefendMissionData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Any other type returns null, and the caller has to supply a serializer another way.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.DefendMissionData))) {
                return new DefendMissionDataSerializer();
            }
            return null;
        }
    }
}
