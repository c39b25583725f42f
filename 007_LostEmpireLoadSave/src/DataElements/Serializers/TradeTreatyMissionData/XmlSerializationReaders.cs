/*
 * Turns a TradeTreatyMissionData element in the empty namespace into a TradeTreatyMissionData
 * object, and links that reader and a matching writer to the XmlSerializer machinery.
 * Deserialization runs from TradeTreatyMissionDataSerializer.Deserialize to Read13, which checks
 * the root element. Read13 then calls Read12, which fills the object from its child elements,
 * using Read1_QuestStatus for the status text and ReadSerializable for the list fields. Every name
 * test compares references against strings that InitIDs stored from the current reader's name
 * table, so InitIDs must have run before any Read method. XmlSerializerContract maps the one
 * supported type to this serializer and to the read and write method names.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.TradeTreatyMissionData {
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System;
    
    
    /// <remarks/>
    public class XmlSerializationReaderTradeTreatyMissionData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <remarks/>
        public object Read13_TradeTreatyMissionData() {
            object o = null;
            // Skips whitespace, comments and the XML declaration so the check below sees the first
            // real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference equality works because the reader returns names atomized through its
                // name table, and InitIDs stored those same instances; a root with any other name
                // or namespace throws.
                if (((object)(Reader.LocalName) == (object)(this.id1_TradeTreatyMissionData) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Both flags are true here: an xsi:nil root yields null and a conflicting
                    // xsi:type throws.
                    o = this.Read12_TradeTreatyMissionData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // If there is no element at all, for example in an empty document, the node is
                // reported as unknown and o stays null, so the method returns null rather than
                // throwing.
                this.UnknownNode(null, @":TradeTreatyMissionData");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Builds one TradeTreatyMissionData from the current element; isNullable lets
        /// xsi:nil="true" produce null, and checkType makes an xsi:type other than
        /// TradeTreatyMissionData in the empty namespace fail.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.TradeTreatyMissionData Read12_TradeTreatyMissionData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull moves past a nil element, so the null return below leaves the reader
                // positioned after it.
                isNull = this.ReadNull();
            }
            // The type is checked before the nil result is honoured, so even a nil element with a
            // wrong xsi:type throws.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((object)(xsiType.Name) != (object)(this.id1_TradeTreatyMissionData) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.TradeTreatyMissionData o;
            o = new LostEmpire.LoadSave.DataElements.TradeTreatyMissionData();
            // Holds one flag per field, in the order id, activationTurn, objectives,
            // fleetTargetsIndices, systemTargetsIndices, status, playerToMakeTreatyWithIndex; once
            // a field is read, a repeat of its element falls through to UnknownNode, so the first
            // value wins.
            bool[] paramsRead = new bool[7];
            // Attributes carry no data for this type; each non-xmlns attribute is reported as
            // unknown and otherwise ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Returns from the attribute walk to the element itself so that IsEmptyElement and
            // ReadStartElement act on it.
            Reader.MoveToElement();
            // A self-closing element has no children, so the object keeps whatever its constructor
            // set.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These counters let CheckReaderCount notice a pass of the loop that did not move the
            // reader, which would otherwise repeat forever.
            int whileIterations18 = 0;
            int readerCount18 = this.ReaderCount;
            // Child elements are matched one at a time and in any order; a field whose element is
            // absent keeps its constructor value.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_id) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // ReadElementString consumes the whole element; XmlConvert.ToInt32 throws
                        // on text that is not an integer or that overflows Int32, such as "12a" or
                        // "3000000000".
                        o.id = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id4_activationTurn) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.activationTurn = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id5_objectives) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // ReadSerializable hands a fresh list to that list's own IXmlSerializable
                        // reading logic and returns it, replacing any list the constructor
                        // created.
                        o.objectives = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>())));
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id6_fleetTargetsIndices) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.fleetTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())));
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id7_systemTargetsIndices) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.systemTargetsIndices = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(this.ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())));
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id8_status) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // The element text is turned into a QuestStatus by exact name match.
                        o.status = this.Read1_QuestStatus(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object)(Reader.LocalName) == (object)(this.id9_playerToMakeTreatyWithIndex) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.playerToMakeTreatyWithIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        // Unrecognised or repeated child elements are skipped and reported through
                        // the serializer's unknown-node handling instead of stopping the read.
                        this.UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :playerToMakeTreatyWithIndex");
                    }
                }
                else {
                    // Text or other non-element content between the fields is handled the same
                    // way.
                    this.UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :playerToMakeTreatyWithIndex");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations18, ref readerCount18);
            }
            // Consumes the closing tag so the caller resumes after this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Matching is case-sensitive: "Active" gives QuestStatus.Active, while "active" or a
        /// number such as "3" falls to the default branch and throws.
        /// </summary>
        private LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s) {
            switch (s) {
                case @"NeverPresented": return LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented;
                case @"BeingPresented": return LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented;
                case @"Declined": return LostEmpire.GameLogic.Missions.QuestStatus.Declined;
                case @"Active": return LostEmpire.GameLogic.Missions.QuestStatus.Active;
                case @"Failed": return LostEmpire.GameLogic.Missions.QuestStatus.Failed;
                case @"Completed": return LostEmpire.GameLogic.Missions.QuestStatus.Completed;
                case @"CompletedAndRewardsGiven": return LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven;
                default:  throw this.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Missions.QuestStatus));
            }
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and keeps the returned instance, which makes
        /// the reference comparisons in the Read methods valid; id2_Item is the empty namespace.
        /// </summary>
        protected override void InitIDs() {
            this.id3_id = Reader.NameTable.Add(@"id");
            this.id9_playerToMakeTreatyWithIndex = Reader.NameTable.Add(@"playerToMakeTreatyWithIndex");
            this.id6_fleetTargetsIndices = Reader.NameTable.Add(@"fleetTargetsIndices");
            this.id8_status = Reader.NameTable.Add(@"status");
            this.id4_activationTurn = Reader.NameTable.Add(@"activationTurn");
            this.id5_objectives = Reader.NameTable.Add(@"objectives");
            this.id1_TradeTreatyMissionData = Reader.NameTable.Add(@"TradeTreatyMissionData");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id7_systemTargetsIndices = Reader.NameTable.Add(@"systemTargetsIndices");
        }

        private string id3_id;
        
        private string id9_playerToMakeTreatyWithIndex;
        
        private string id6_fleetTargetsIndices;
        
        private string id8_status;
        
        private string id4_activationTurn;
        
        private string id5_objectives;
        
        private string id1_TradeTreatyMissionData;
        
        private string id2_Item;

        private string id7_systemTargetsIndices;

    }

    /// <summary>
    /// Supplies the XmlSerializer base with the reader and writer for this type.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderTradeTreatyMissionData();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterTradeTreatyMissionData();
        }
    }

    /// <remarks/>
    public sealed class TradeTreatyMissionDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Accepts only a TradeTreatyMissionData start tag in the empty namespace; IsStartElement
        /// first moves past non-content nodes.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"TradeTreatyMissionData", @"");
        }
        
        /// <summary>
        /// The writer passed in is cast to the type that CreateWriter produces, so any other writer
        /// type would throw InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterTradeTreatyMissionData)(writer)).Write13_TradeTreatyMissionData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderTradeTreatyMissionData)(reader)).Read13_TradeTreatyMissionData();
        }
    }

    /// <summary>
    /// Lookup tables that let the serialization runtime find the read method, the write method and
    /// the serializer for TradeTreatyMissionData by key.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Built on first access and then reused.
        /// </summary>
        private global::System.Collections.Hashtable readMethods;
        
        private global::System.Collections.Hashtable writeMethods;
        
        private global::System.Collections.Hashtable typedSerializers;
        
        /// <remarks/>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                // Returns a new reader on each access, so callers do not share reader state such
                // as the stored name ids.
                return new XmlSerializationReaderTradeTreatyMissionData();
            }
        }
        
        /// <remarks/>
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterTradeTreatyMissionData();
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The key is the full type name followed by "::", and the value is the name of
                    // the public top-level read method.
                    _tmp[@"LostEmpire.LoadSave.DataElements.TradeTreatyMissionData::"] = @"Read13_TradeTreatyMissionData";
                    // The table is built in a local and stored only if the field is still null, so
                    // a table that is already stored is kept.
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.TradeTreatyMissionData::"] = @"Write13_TradeTreatyMissionData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Unlike the method tables, this table holds a serializer instance, which
                    // every lookup through this property shares.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.TradeTreatyMissionData::", new LostEmpire.LoadSave.DataElements.Serializers.TradeTreatyMissionData.TradeTreatyMissionDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type) {
            // Only an exact type match is accepted; a subclass of TradeTreatyMissionData is not.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.TradeTreatyMissionData))) {
                return true;
            }
            return false;
        }

        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.TradeTreatyMissionData))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.TradeTreatyMissionData.TradeTreatyMissionDataSerializer();
            }
            // Null tells the caller that this contract has no serializer for the type.
            return null;
        }
    }
}
