/*
 * Reads a CombinedForcesMissionData element into an object and registers the reader and writer for
 * it with XmlSerializer. The reader verifies the root name and honours xsi:nil and xsi:type. It
 * fills a fresh object from children in any order, each field at most once, and leaves unseen
 * fields as constructed. Element names are matched by reference against NameTable strings that
 * InitIDs stores, so InitIDs must run first. CombinedForcesMissionDataSerializer connects the base
 * serializer to the entry methods, and XmlSerializerContract maps the one supported type to those
 * methods and that serializer.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.CombinedForcesMissionData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationReaderCombinedForcesMissionData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN_ field holds the NameTable instance of an element name, filled by InitIDs.
        /// id2_Item is the namespace that every name match also compares.
        /// </summary>
        private string id3_id;
        
        private string id9_playerToMakeTreatyWithIndex;
        
        private string id5_objectives;
        
        private string id8_status;
        
        private string id4_activationTurn;
        
        private string id2_Item;
        
        private string id1_CombinedForcesMissionData;
        
        private string id6_fleetTargetsIndices;
        
        private string id7_systemTargetsIndices;
        
        /// <summary>
        /// Moves to the first content node. A root element with another name throws, and input with
        /// no element at all goes to UnknownNode and returns null.
        /// </summary>
        public object Read13_CombinedForcesMissionData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Works by reference because LocalName and NamespaceURI come from the same
                // NameTable that InitIDs filled.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_CombinedForcesMissionData) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Passing true lets a nil root return null and makes any xsi:type on the root
                    // be checked.
                    o = this.Read12_CombinedForcesMissionData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":CombinedForcesMissionData");
            }
            return o;
        }
        
        /// <summary>
        /// Fills one CombinedForcesMissionData from the current element. The xsi:type is read
        /// before ReadNull, a nil element returns null, and the attributes are checked before the
        /// content is read.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.CombinedForcesMissionData Read12_CombinedForcesMissionData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // Any xsi:type other than CombinedForcesMissionData throws, even one naming a related
            // type.
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(this.id1_CombinedForcesMissionData) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.CombinedForcesMissionData o = new LostEmpire.LoadSave.DataElements.CombinedForcesMissionData();
            // Slot order is id, activationTurn, objectives, fleetTargetsIndices,
            // systemTargetsIndices, status, playerToMakeTreatyWithIndex. A set slot sends a
            // duplicate child to UnknownNode, so the first occurrence wins.
            bool[] paramsRead = new bool[7];
            // Namespace declarations are allowed; every other attribute is reported as unknown
            // before the reader returns to the element.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element is skipped and returned with every field at its constructor
            // value; there is no end tag to read.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // The counters let CheckReaderCount notice a pass that leaves the reader where it was.
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            // Stops at the parent's end tag or at the end of input. Child order does not matter
            // because each pass tests every remaining name.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((((paramsRead[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id3_id) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        // Parsing uses XmlConvert, so text such as 7 works, while 7.0 or a number
                        // beyond the int range throws and ends the read.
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
                        // The fresh list parses its own subtree through IXmlSerializable, and the
                        // list returned replaces the field.
                        o.objectives = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)(this.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>())))));
                        paramsRead[2] = true;
                    }
                    else if ((((paramsRead[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id6_fleetTargetsIndices) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        // The two index lists are read the same way as the objectives list, each
                        // into a new list.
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
                        // The text must equal a member name exactly, otherwise Read1_QuestStatus
                        // throws.
                        o.status = this.Read1_QuestStatus(this.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((((paramsRead[6] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id9_playerToMakeTreatyWithIndex) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) 
                                && (true && true))) {
                        // The treaty index is parsed like the other integers, so a missing element
                        // leaves it at its constructor value.
                        o.playerToMakeTreatyWithIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        // A child with an unknown name, or a second copy of one already read, goes
                        // to UnknownNode with the expected names.
                        this.UnknownNode(((object)(o)), ":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :playerToMakeTreatyWithIndex");
                    }
                }
                else {
                    // Non-element content such as text between the children goes to UnknownNode
                    // too.
                    this.UnknownNode(((object)(o)), ":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :playerToMakeTreatyWithIndex");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Reads the end tag and leaves the reader just after this element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Parses the names that Write1_QuestStatus writes; for example, CompletedAndRewardsGiven
        /// maps back to that member.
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
                    // Any other text, such as Done or an empty string, throws rather than falling
                    // back to a default status.
                    throw this.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Missions.QuestStatus));
            }
        }
        
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Puts each expected name into the reader's NameTable and keeps the returned instance for
        /// the reference comparisons in the read methods. A name missing here could never match.
        /// </summary>
        protected override void InitIDs() {
            this.id3_id = this.Reader.NameTable.Add("id");
            this.id9_playerToMakeTreatyWithIndex = this.Reader.NameTable.Add("playerToMakeTreatyWithIndex");
            this.id5_objectives = this.Reader.NameTable.Add("objectives");
            this.id8_status = this.Reader.NameTable.Add("status");
            this.id4_activationTurn = this.Reader.NameTable.Add("activationTurn");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id1_CombinedForcesMissionData = this.Reader.NameTable.Add("CombinedForcesMissionData");
            this.id6_fleetTargetsIndices = this.Reader.NameTable.Add("fleetTargetsIndices");
            this.id7_systemTargetsIndices = this.Reader.NameTable.Add("systemTargetsIndices");
        }
    }

    /// <summary>
    /// Base serializer in this namespace that supplies XmlSerializer with the reader and writer for
    /// CombinedForcesMissionData.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderCombinedForcesMissionData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterCombinedForcesMissionData();
        }
    }
    
    /// <summary>
    /// Links the base serializer's abstract steps to the entry methods of this namespace's reader
    /// and writer.
    /// </summary>
    public sealed class CombinedForcesMissionDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only for a start element named CombinedForcesMissionData. IsStartElement skips
        /// whitespace and comments first.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("CombinedForcesMissionData", "");
        }
        
        /// <summary>
        /// The cast matches the writer produced by CreateWriter, and the object is cast later by
        /// Write13_CombinedForcesMissionData.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterCombinedForcesMissionData)(writer)).Write13_CombinedForcesMissionData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns null when there is no root element or the root is marked nil.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderCombinedForcesMissionData)(reader)).Read13_CombinedForcesMissionData();
        }
    }
    
    /// <summary>
    /// Lets XmlSerializer find this code by type. The tables are built on first access, kept in
    /// their fields, and keyed by the CombinedForcesMissionData type name followed by ::.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private global::System.Collections.Hashtable readMethods = null;
        
        private global::System.Collections.Hashtable writeMethods = null;
        
        private global::System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Returns a new reader on every access, so reads do not share reader state.
        /// </summary>
        public override XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderCombinedForcesMissionData();
            }
        }
        
        public override XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterCombinedForcesMissionData();
            }
        }

        public  override global::System.Collections.Hashtable ReadMethods {
            get {
                // The inner null check keeps a table already stored in the field instead of
                // replacing it.
                if ((readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The value must match the name of Read13_CombinedForcesMissionData, so a
                    // rename there requires a change here.
                    _tmp[@"LostEmpire.LoadSave.DataElements.CombinedForcesMissionData::"] = @"Read13_CombinedForcesMissionData";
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
                    // The value must match the name of Write13_CombinedForcesMissionData in the
                    // writer.
                    _tmp[@"LostEmpire.LoadSave.DataElements.CombinedForcesMissionData::"] = @"Write13_CombinedForcesMissionData";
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
                    // Add would throw on a duplicate key, but this table holds a single entry.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.CombinedForcesMissionData::", new CombinedForcesMissionDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact CombinedForcesMissionData type returns true, which matches the writer's
        /// exact type check.
        /// </summary>
        public  override global::System.Boolean CanSerialize(global::System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.CombinedForcesMissionData))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new serializer for the supported type and null for any other, so callers must
        /// check for null.
        /// </summary>
        public  override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.CombinedForcesMissionData))) {
                return new CombinedForcesMissionDataSerializer();
            }
            return null;
        }
    }
}
