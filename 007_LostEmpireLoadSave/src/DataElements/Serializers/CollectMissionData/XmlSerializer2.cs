/*
 * Reads a CollectMissionData element back into an object and exposes the matching reader and
 * writer to XmlSerializer. The reader checks the root name and handles xsi:nil and xsi:type. It
 * then fills a new object from child elements that may come in any order and are each taken at
 * most once. Names are compared by reference against strings that InitIDs places in the reader's
 * NameTable, so InitIDs must run before any read. CollectMissionDataSerializer routes Serialize
 * and Deserialize to the entry methods. XmlSerializerContract registers that serializer, the entry
 * method names, and fresh reader and writer instances for the one supported type.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.CollectMissionData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationReaderCollectMissionData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN_ field holds the NameTable instance of one element name, set in InitIDs.
        /// id2_Item is compared against the namespace of the root, of every child, and of any
        /// xsi:type.
        /// </summary>
        private string id3_id;
        
        private string id6_fleetTargetsIndices;
        
        private string id1_CollectMissionData;
        
        private string id8_status;
        
        private string id4_activationTurn;
        
        private string id5_objectives;
        
        private string id2_Item;
        
        private string id9_systemToCollectAtIndex;
        
        private string id7_systemTargetsIndices;
        
        /// <summary>
        /// Skips to the first content node. If that node is an element, it must be
        /// CollectMissionData in the expected namespace, otherwise this throws. If no element is
        /// found, UnknownNode reports the expected name and the method returns null.
        /// </summary>
        public object Read13_CollectMissionData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference comparison is enough because the reader returns names from the same
                // NameTable that InitIDs filled, so equal names are the same string instance.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_CollectMissionData) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Both flags are true, so a nil root yields null and an xsi:type attribute is
                    // checked.
                    o = this.Read12_CollectMissionData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":CollectMissionData");
            }
            return o;
        }
        
        /// <summary>
        /// Builds one CollectMissionData from the element under the reader. The type attribute is
        /// read first, then a nil element returns null. The attributes are walked next, and an
        /// empty element returns a fresh object with every field as its constructor left it.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.CollectMissionData Read12_CollectMissionData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // Only the CollectMissionData type name passes; any other xsi:type throws instead of
            // reading the element as this type.
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id1_CollectMissionData) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.CollectMissionData o = new LostEmpire.LoadSave.DataElements.CollectMissionData();
            // One flag per child, in the order id, activationTurn, objectives,
            // fleetTargetsIndices, systemTargetsIndices, status, systemToCollectAtIndex. Once a
            // flag is set, a second element with that name falls through to UnknownNode and the
            // first value is kept.
            bool[] paramsRead = new bool[7];
            // Any attribute other than a namespace declaration is reported as unknown.
            // MoveToElement then returns the reader from the attributes to the element itself, so
            // IsEmptyElement and ReadStartElement see the element.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // For <CollectMissionData/>, Skip consumes the tag. No ReadEndElement follows because
            // there is no end tag.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // These counters go to CheckReaderCount on each pass, so the base reader can notice a
            // loop that has stopped moving through the input.
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            // Runs until the closing tag or the end of input. A child that never appears leaves
            // its field at the constructor value.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((((paramsRead[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id3_id) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        // XmlConvert.ToInt32 throws on text that is not an integer, such as abc,
                        // or on a value out of range, such as 3000000000, and that aborts the
                        // whole read.
                        o.id = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_activationTurn) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        o.activationTurn = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((((paramsRead[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id5_objectives) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        // A new empty list reads its own content through IXmlSerializable, and the
                        // returned object replaces the field. When no objectives element appears,
                        // the field keeps what the constructor set.
                        o.objectives = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>())))));
                        paramsRead[2] = true;
                    }
                    else if ((((paramsRead[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id6_fleetTargetsIndices) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        o.fleetTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())))));
                        paramsRead[3] = true;
                    }
                    else if ((((paramsRead[4] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id7_systemTargetsIndices) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        o.systemTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())))));
                        paramsRead[4] = true;
                    }
                    else if ((((paramsRead[5] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id8_status) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        // The status text must match a member name exactly, including case;
                        // anything else makes Read1_QuestStatus throw.
                        o.status = this.Read1_QuestStatus(this.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((((paramsRead[6] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id9_systemToCollectAtIndex) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        o.systemToCollectAtIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        // An unexpected name, or a repeat of a child already read, goes to
                        // UnknownNode together with the list of expected names and the object
                        // being filled.
                        this.UnknownNode(((object)(o)), ":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :systemToCollectAtIndex");
                    }
                }
                else {
                    // Text, comments and other non-element nodes between the children are reported
                    // the same way.
                    this.UnknownNode(((object)(o)), ":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :systemToCollectAtIndex");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag, so the reader is left just past this element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reverses Write1_QuestStatus: each member name written there maps back to the same value,
        /// so Failed gives QuestStatus.Failed.
        /// </summary>
        private LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s) {
            switch (s) {
                case "NeverPresented":
                    return LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented;
                case "BeingPresented":
                    return LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented;
                case "Declined":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Declined;
                case "Active":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Active;
                case "Failed":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Failed;
                case "Completed":
                    return LostEmpire.GameLogic.Missions.QuestStatus.Completed;
                case "CompletedAndRewardsGiven":
                    return LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven;
                default:
                    // Text such as active, or an empty string, throws an exception that names
                    // QuestStatus instead of choosing a default.
                    throw this.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Missions.QuestStatus));
            }
        }
        
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds each name to the reader's NameTable and keeps the returned instance. The reference
        /// comparisons above depend on these instances, so a child name added to the reader also
        /// needs an entry here.
        /// </summary>
        protected override void InitIDs() {
            this.id3_id = this.Reader.NameTable.Add("id");
            this.id6_fleetTargetsIndices = this.Reader.NameTable.Add("fleetTargetsIndices");
            this.id1_CollectMissionData = this.Reader.NameTable.Add("CollectMissionData");
            this.id8_status = this.Reader.NameTable.Add("status");
            this.id4_activationTurn = this.Reader.NameTable.Add("activationTurn");
            this.id5_objectives = this.Reader.NameTable.Add("objectives");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id9_systemToCollectAtIndex = this.Reader.NameTable.Add("systemToCollectAtIndex");
            this.id7_systemTargetsIndices = this.Reader.NameTable.Add("systemTargetsIndices");
        }
    }

    /// <summary>
    /// Base serializer that hands XmlSerializer the reader and writer for this namespace whenever
    /// it asks for one.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderCollectMissionData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterCollectMissionData();
        }
    }
    
    public sealed class CollectMissionDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only when the reader is at a start element named CollectMissionData. IsStartElement
        /// first moves past whitespace and comments.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("CollectMissionData", "");
        }
        
        /// <summary>
        /// The writer comes from CreateWriter, so this cast matches it. The object is not checked
        /// here; Write13_CollectMissionData casts it.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterCollectMissionData)(writer)).Write13_CollectMissionData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns null when the input has no root element or the root is marked nil.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderCollectMissionData)(reader)).Read13_CollectMissionData();
        }
    }
    
    /// <summary>
    /// Lets XmlSerializer find this code by type. Each table is built on first access and kept in
    /// its field. The keys are the CollectMissionData type name followed by ::.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private global::System.Collections.Hashtable readMethods = null;
        
        private global::System.Collections.Hashtable writeMethods = null;
        
        private global::System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Returns a new reader on every access, so separate reads do not share reader state.
        /// </summary>
        public override XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderCollectMissionData();
            }
        }
        
        public override XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterCollectMissionData();
            }
        }

        public  override global::System.Collections.Hashtable ReadMethods {
            get {
                // The inner null check keeps a table that is already stored rather than replacing
                // it.
                if ((readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The value must match the reader's entry method name exactly, so it must
                    // change whenever that method is renamed.
                    _tmp[@"LostEmpire.LoadSave.DataElements.CollectMissionData::"] = @"Read13_CollectMissionData";
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        public  override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The value must match Write13_CollectMissionData in the writer exactly.
                    _tmp[@"LostEmpire.LoadSave.DataElements.CollectMissionData::"] = @"Write13_CollectMissionData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        public  override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add throws on a duplicate key, unlike the indexer used in the other tables,
                    // but this table holds a single entry.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.CollectMissionData::", new CollectMissionDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact CollectMissionData type is reported, which matches the writer's exact
        /// type check; a derived type gets false.
        /// </summary>
        public  override global::System.Boolean CanSerialize(global::System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.CollectMissionData))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new serializer for the supported type and null for any other, so callers must
        /// check the result for null.
        /// </summary>
        public  override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.CollectMissionData))) {
                return new CollectMissionDataSerializer();
            }
            return null;
        }
    }
}
