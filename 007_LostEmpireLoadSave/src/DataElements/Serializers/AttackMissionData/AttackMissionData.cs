/*
 * Converts AttackMissionData objects to and from XML. Write13_AttackMissionData starts the
 * document, and Write12_AttackMissionData writes the inherited MissionData fields and then the
 * attack fields as child elements in a fixed order, with QuestStatus as its member name.
 * Read13_AttackMissionData checks the root element, and Read12_AttackMissionData fills a new
 * object from child elements in any order, taking each at most once. Read1_QuestStatus turns
 * status names back into enum values. The list fields are read and written by their own
 * IXmlSerializable code in both directions, while AttackMissionDataSerializer and
 * XmlSerializerContract connect this reader and writer to XmlSerializer.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.AttackMissionData {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Write13_AttackMissionData is the entry point. It opens the document before
    /// Write12_AttackMissionData writes any element.
    /// </summary>
    public class XmlSerializationWriterAttackMissionData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write13_AttackMissionData(object o) {
            WriteStartDocument();
            // A null object still produces the root element, marked nil, so the output always has
            // a root.
            if (o == null) {
                WriteNullTagLiteral(@"AttackMissionData", @"");
                return;
            }
            TopLevelElement();
            // isNullable is true and needType is false, so the root gets no xsi:type and Write12
            // insists on the exact AttackMissionData type.
            Write12_AttackMissionData(@"AttackMissionData", @"", ((global::LostEmpire.LoadSave.DataElements.AttackMissionData)(o)), true, false);
        }
        
        private void Write12_AttackMissionData(string n, string ns, global::LostEmpire.LoadSave.DataElements.AttackMissionData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // With needType false, a subclass of AttackMissionData is rejected with an exception
            // instead of being written as the base type.
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.AttackMissionData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, ((global::LostEmpire.LoadSave.DataElements.AttackMissionData)(o)), false, null);
            if (needType) WriteXsiType(@"AttackMissionData", @"");
            // The inherited MissionData fields are written first, in the order id, activationTurn,
            // objectives, fleetTargetsIndices, systemTargetsIndices, status. The attack fields
            // follow. Read12 does not depend on this order.
            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            // Each list writes its own content through IXmlSerializable inside an element with the
            // given name. With isNullable false, a null list writes no element, so on reading that
            // field keeps the constructor's value.
            WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)(((global::LostEmpire.LoadSave.DataElements.MissionData)o).objectives)), @"objectives", @"", false, true);
            WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)(((global::LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices)), @"fleetTargetsIndices", @"", false, true);
            WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)(((global::LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices)), @"systemTargetsIndices", @"", false, true);
            // status is written as the enum member's name rather than its number, which is the
            // form Read1_QuestStatus maps back.
            WriteElementString(@"status", @"", Write1_QuestStatus(((global::LostEmpire.LoadSave.DataElements.MissionData)o).status));
            // playerToAttackIndex is written as invariant integer text; for example, 3 becomes 3
            // with no culture-specific formatting.
            WriteElementStringRaw(@"playerToAttackIndex", @"", System.Xml.XmlConvert.ToString(o.playerToAttackIndex));
            WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)(o.attackTargets)), @"attackTargets", @"", false, true);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the seven named QuestStatus members to its name. Any other value, such as
        /// an undefined number cast to the enum, throws with that number formatted in invariant
        /// culture.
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
                default: throw CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.QuestStatus");
            }
            return s;
        }
        
        /// <remarks/>
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Every element name test here compares references against the NameTable atoms that InitIDs
    /// stores.
    /// </summary>
    public class XmlSerializationReaderAttackMissionData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// ids 3 to 10 match the eight child elements, and each maps to the paramsRead slot
        /// numbered two lower than its id. For example, id8_status uses slot 5 and
        /// id10_attackTargets uses slot 7.
        /// </summary>
        private string id3_id;
        private string id6_fleetTargetsIndices;
        private string id8_status;
        private string id1_AttackMissionData;
        private string id5_objectives;
        private string id2_Item;
        private string id9_playerToAttackIndex;
        private string id4_activationTurn;
        private string id10_attackTargets;
        private string id7_systemTargetsIndices;
        
        /// <remarks/>
        public object Read13_AttackMissionData() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // A wrong root name throws. A non-element node goes to UnknownNode and null is
                // returned.
                if (((object)(Reader.LocalName) == (object)(this.id1_AttackMissionData))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // Both flags are true, so the root may carry xsi:nil and an xsi:type.
                    o = Read12_AttackMissionData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":AttackMissionData");
            }
            return ((object)(o));
        }
        
        private global::LostEmpire.LoadSave.DataElements.AttackMissionData Read12_AttackMissionData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull consumes an element marked xsi:nil. The type check below still runs before
            // null is returned, so a nil element with a wrong xsi:type throws.
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if ((xsiType == null) 
                        || (((object)(xsiType.Name) == (object)(this.id1_AttackMissionData))
                        && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            // A nil root gives null rather than an empty object.
            if (isNull) return null;
            // Any child element that is absent leaves its field at the value the AttackMissionData
            // constructor sets.
            global::LostEmpire.LoadSave.DataElements.AttackMissionData o = new global::LostEmpire.LoadSave.DataElements.AttackMissionData();
            // One flag per child element, from slot 0 for id to slot 7 for attackTargets. Once a
            // flag is set, a second element of that name no longer matches its branch and falls
            // through to UnknownNode. With two status elements, the first sets status and slot 5,
            // and the second is only reported.
            bool[] paramsRead = new bool[8];
            // Attributes other than namespace declarations are reported through UnknownNode and
            // set no field.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty AttackMissionData element returns the freshly constructed object with no
            // fields read.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // The if-else chain lets children arrive in any order. Each branch tests the node
                // type, its own flag, the local name and the namespace, in that order.
                if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[0]) 
                            && ((object)(Reader.LocalName) == (object)(this.id3_id))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // XmlConvert.ToInt32 parses invariant integer text: 12 gives 12, while 1e3 or
                    // 2147483648 throws and aborts the read.
                    o.id = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    paramsRead[0] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[1]) 
                            && ((object)(Reader.LocalName) == (object)(this.id4_activationTurn))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.activationTurn = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    paramsRead[1] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[2]) 
                            && ((object)(Reader.LocalName) == (object)(this.id5_objectives))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // An empty list is created and passed to ReadSerializable, which has the list
                    // read its own element. The returned object is cast back to the list type.
                    o.objectives = ((global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>)(ReadSerializable(((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay>())))));
                    paramsRead[2] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[3]) 
                            && ((object)(Reader.LocalName) == (object)(this.id6_fleetTargetsIndices))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.fleetTargetsIndices = ((global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(ReadSerializable(((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())))));
                    paramsRead[3] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[4]) 
                            && ((object)(Reader.LocalName) == (object)(this.id7_systemTargetsIndices))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.systemTargetsIndices = ((global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>)(ReadSerializable(((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<int>())))));
                    paramsRead[4] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[5]) 
                            && ((object)(Reader.LocalName) == (object)(this.id8_status))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // An unrecognised status name throws inside Read1_QuestStatus, so one bad
                    // status aborts the whole read.
                    o.status = Read1_QuestStatus(Reader.ReadElementString());
                    paramsRead[5] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[6]) 
                            && ((object)(Reader.LocalName) == (object)(this.id9_playerToAttackIndex))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.playerToAttackIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                    paramsRead[6] = true;
                }
                else if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && !paramsRead[7]) 
                            && ((object)(Reader.LocalName) == (object)(this.id10_attackTargets))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o.attackTargets = ((global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<global::LostEmpire.LoadSave.DataElements.AttackTargetData>)(ReadSerializable(((global::System.Xml.Serialization.IXmlSerializable)(new global::LostEmpire.LoadSave.SerializationHelpers.SerializableList<global::LostEmpire.LoadSave.DataElements.AttackTargetData>())))));
                    paramsRead[7] = true;
                }
                else {
                    // The string lists the expected names for UnknownNode's report. Repeats of
                    // children already read also end up here.
                    UnknownNode(((object)(o)), @":id, :activationTurn, :objectives, :fleetTargetsIndices, :systemTargetsIndices, :status, :playerToAttackIndex, :attackTargets");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing AttackMissionData tag, leaving the reader just past this
            // element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Inverse of Write1_QuestStatus. The match is case-sensitive, so Active gives
        /// QuestStatus.Active while active throws.
        /// </summary>
        private global::LostEmpire.GameLogic.Missions.QuestStatus Read1_QuestStatus(string s) {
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
        
        /// <remarks/>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Must run before any Read method. Each Add returns the reader's atom for the name, which
        /// is what the reference tests compare against.
        /// </summary>
        protected override void InitIDs() {
            this.id3_id = Reader.NameTable.Add(@"id");
            this.id6_fleetTargetsIndices = Reader.NameTable.Add(@"fleetTargetsIndices");
            this.id8_status = Reader.NameTable.Add(@"status");
            this.id1_AttackMissionData = Reader.NameTable.Add(@"AttackMissionData");
            this.id5_objectives = Reader.NameTable.Add(@"objectives");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id9_playerToAttackIndex = Reader.NameTable.Add(@"playerToAttackIndex");
            this.id4_activationTurn = Reader.NameTable.Add(@"activationTurn");
            this.id10_attackTargets = Reader.NameTable.Add(@"attackTargets");
            this.id7_systemTargetsIndices = Reader.NameTable.Add(@"systemTargetsIndices");
        }
    }
    
    /// <summary>
    /// Pairs this namespace's reader and writer. AttackMissionDataSerializer casts the objects
    /// these methods create, so the types here and there must match.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderAttackMissionData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterAttackMissionData();
        }
    }
    
    public sealed class AttackMissionDataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Looks only at the start tag's name and namespace; the content is not checked until
            // Deserialize.
            return xmlReader.IsStartElement(@"AttackMissionData", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterAttackMissionData)writer).Write13_AttackMissionData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderAttackMissionData)reader).Read13_AttackMissionData();
        }
    }
    
    /// <summary>
    /// Lookup surface for the XmlSerializer infrastructure. Reader and Writer return a new instance
    /// on each access.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderAttackMissionData(); } }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterAttackMissionData(); } }
        
        private global::System.Collections.Hashtable readMethods = null;
        
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    // Built in a local and stored only when complete. The key is the full type
                    // name plus two colons, and the value must stay equal to
                    // Read13_AttackMissionData.
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.AttackMissionData::"] = @"Read13_AttackMissionData";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        
        private global::System.Collections.Hashtable writeMethods = null;
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    // Same pattern as ReadMethods; the value must stay equal to
                    // Write13_AttackMissionData.
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.AttackMissionData::"] = @"Write13_AttackMissionData";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        
        private global::System.Collections.Hashtable typedSerializers = null;
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    // Holds one shared AttackMissionDataSerializer, unlike GetSerializer, which
                    // creates a new one per call.
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.AttackMissionData::", new global::LostEmpire.LoadSave.DataElements.Serializers.AttackMissionData.AttackMissionDataSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }
        
        public override Boolean CanSerialize(System.Type type) {
            // Exact type match only. A subclass gives false, consistent with the writer rejecting
            // subclasses.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.AttackMissionData)) return true;
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Returns null for any type other than AttackMissionData.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.AttackMissionData)) return new global::LostEmpire.LoadSave.DataElements.Serializers.AttackMissionData.AttackMissionDataSerializer();
            return null;
        }
    }
}

#pragma warning restore 1591
