/*
 * Turns XML into MissionManagerData and MissionManagerInfo objects, and MissionManagerInfo objects
 * into XML, by walking an XmlReader or XmlWriter one element at a time and mapping each child
 * element to one field. A top-level Read method checks the root element and hands it to a per-type
 * Read method. That method builds the object, fills scalar fields through XmlConvert and passes
 * the two mission lists to SerializableList's own IXmlSerializable code. XmlSerializer1,
 * MissionManagerDataSerializer and XmlSerializerContract connect these readers to the
 * XmlSerializer machinery for MissionManagerData. Every reader compares names against strings
 * cached by InitIDs, so that method must have run before any Read method is called.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MissionManagerData {
    using System.Xml.Serialization;

    /// <summary>
    /// Reads one MissionManagerData element; the public entry point is Read3_MissionManagerData,
    /// and Read2_MissionManagerData does the per-field work.
    /// </summary>
    public class XmlSerializationReaderMissionManagerData : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Each id field holds the reader's name-table copy of one element or type name, filled by
        /// InitIDs and compared against LocalName and NamespaceURI while reading.
        /// </summary>
        private string id13_proposalActive;
        private string id6_currentBythosQuestLevel;
        private string id10_playerID;
        private string id4_allBythosMission;
        private string id9_Item;
        private string id12_presentedMissionID;
        private string id7_noOfTurnsTilNextEnaisMission;
        private string id2_Item;
        private string id8_noOfTurnsTilNextBythosMission;
        private string id5_currentEnaisQuestLevel;
        private string id11_currentMissionID;
        private string id1_MissionManagerData;
        private string id3_allEnaisMission;

        /// <summary>
        /// Returns the object read from the root element, or null when the root carries an xsi:nil
        /// marker or the reader is not on an element at all.
        /// </summary>
        public object Read3_MissionManagerData() {
            object o = null;
            // Skips whitespace, comments and processing instructions so the NodeType test below
            // looks at the first real node.
            base.Reader.MoveToContent();
            if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Only a root element whose name and namespace both match is accepted; any other
                // element name stops the read with an exception instead of being skipped.
                if (((base.Reader.LocalName == id1_MissionManagerData)
                            && (base.Reader.NamespaceURI == id2_Item))) {
                    o = this.Read2_MissionManagerData(true, true);
                }
                else {
                    throw base.CreateUnknownNodeException();
                }
            }
            else {
                // No element to read: the base class reports the unexpected node, and the method
                // falls through to return null.
                base.UnknownNode(null, ":MissionManagerData");
            }
            return o;
        }

        /// <summary>
        /// isNullable allows an xsi:nil element to yield null, and checkType allows an xsi:type
        /// attribute, which must then name MissionManagerData. Child elements may appear in any
        /// order. Missing ones leave the field at whatever the MissionManagerData constructor set.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MissionManagerData Read2_MissionManagerData(bool isNullable, bool checkType) {
            // With checkType false, no xsi:type is read, so the type test below always passes.
            System.Xml.XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            // ReadNull is checked before the type test, but a nil element still has its xsi:type
            // validated before null is returned.
            if (isNullable) {
                isNull = base.ReadNull();
            }
            if ((checkType && (!((xsiType == null)
                            || ((xsiType.Name == id1_MissionManagerData)
                                && (xsiType.Namespace == id2_Item)))))) {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // The object exists before any children are read, so an empty or partly filled element
            // still yields a usable instance.
            LostEmpire.LoadSave.DataElements.MissionManagerData o;
            o = new LostEmpire.LoadSave.DataElements.MissionManagerData();
            // One flag per field, in the order the branches below test them. A second element with
            // an already-read name fails its branch test and goes to UnknownNode, so the first
            // occurrence wins. For example, two playerID elements holding 3 and 7 leave playerID
            // at 3.
            bool[] paramsRead = new bool[11];
            // Attributes carry no data for this type; anything other than a namespace declaration
            // is reported as unknown and ignored.
            while (base.Reader.MoveToNextAttribute()) {
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            // Returns from the attribute list to the element node, because IsEmptyElement and
            // ReadStartElement only apply there.
            base.Reader.MoveToElement();
            // A self-closing element has no children and no end tag, so it is skipped in one step
            // and the defaults are returned.
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            // These two counters feed CheckReaderCount, which verifies that each pass of the loop
            // has moved the reader forward.
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            // Runs until the parent's end tag is reached; None also stops it when the input ends
            // early.
            while (((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        && (base.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false)
                                && ((base.Reader.LocalName == id3_allEnaisMission)
                                && (base.Reader.NamespaceURI == id2_Item)))) {
                        // A fresh list is created and passed to ReadSerializable, which lets the
                        // list read its own subtree. The cast back is needed because
                        // ReadSerializable returns the interface type.
                        o.allEnaisMission = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>)(base.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>())))));
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false)
                                    && ((base.Reader.LocalName == id4_allBythosMission)
                                    && (base.Reader.NamespaceURI == id2_Item)))) {
                            o.allBythosMission = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>)(base.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>())))));
                            paramsRead[1] = true;
                        }
                        else {
                            if (((paramsRead[2] == false)
                                        && ((base.Reader.LocalName == id5_currentEnaisQuestLevel)
                                        && (base.Reader.NamespaceURI == id2_Item)))) {
                                // ReadElementString consumes the whole element, including its end
                                // tag. Text that is not a valid unsigned 32-bit number, such as
                                // "-1", makes XmlConvert throw and ends the read.
                                o.currentEnaisQuestLevel = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if (((paramsRead[3] == false)
                                            && ((base.Reader.LocalName == id6_currentBythosQuestLevel)
                                            && (base.Reader.NamespaceURI == id2_Item)))) {
                                    o.currentBythosQuestLevel = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((paramsRead[4] == false)
                                                && ((base.Reader.LocalName == id7_noOfTurnsTilNextEnaisMission)
                                                && (base.Reader.NamespaceURI == id2_Item)))) {
                                        o.noOfTurnsTilNextEnaisMission = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if (((paramsRead[5] == false)
                                                    && ((base.Reader.LocalName == id8_noOfTurnsTilNextBythosMission)
                                                    && (base.Reader.NamespaceURI == id2_Item)))) {
                                            o.noOfTurnsTilNextBythosMission = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if (((paramsRead[6] == false)
                                                        && ((base.Reader.LocalName == id9_Item)
                                                        && (base.Reader.NamespaceURI == id2_Item)))) {
                                                // This field and the three after it are signed, so
                                                // negative values such as "-1" are accepted here,
                                                // unlike the unsigned fields above.
                                                o.turnUntilOtherImmortalGetsPissed = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                if (((paramsRead[7] == false)
                                                            && ((base.Reader.LocalName == id10_playerID)
                                                            && (base.Reader.NamespaceURI == id2_Item)))) {
                                                    o.playerID = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                    paramsRead[7] = true;
                                                }
                                                else {
                                                    if (((paramsRead[8] == false)
                                                                && ((base.Reader.LocalName == id11_currentMissionID)
                                                                && (base.Reader.NamespaceURI == id2_Item)))) {
                                                        o.currentMissionID = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                        paramsRead[8] = true;
                                                    }
                                                    else {
                                                        if (((paramsRead[9] == false)
                                                                    && ((base.Reader.LocalName == id12_presentedMissionID)
                                                                    && (base.Reader.NamespaceURI == id2_Item)))) {
                                                            o.presentedMissionID = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                            paramsRead[9] = true;
                                                        }
                                                        else {
                                                            if (((paramsRead[10] == false)
                                                                        && ((base.Reader.LocalName == id13_proposalActive)
                                                                        && (base.Reader.NamespaceURI == id2_Item)))) {
                                                                // XmlConvert.ToBoolean accepts "true", "false", "1"
                                                                // and "0", with surrounding whitespace; any other
                                                                // text throws.
                                                                o.proposalActive = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                                paramsRead[10] = true;
                                                            }
                                                            else {
                                                                // Reached for an element with an unexpected name or
                                                                // namespace, or for a repeat of a field already
                                                                // read; the base class reports it and skips the
                                                                // element. The string lists the expected names for
                                                                // that report.
                                                                base.UnknownNode(o, ":allEnaisMission, :allBythosMission, :currentEnaisQuestLevel, :currentBythosQuestLevel, :noOfTurnsTilNextEnaisMission, :noOfTurnsTilNextBythosMission, :turnUntilOtherImmortalGetsPissed, :playerID, :currentMissionID, :presentedMissionID, :proposalActive");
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
                    // Text, CDATA and other non-element content directly inside the element is
                    // reported and skipped in the same way.
                    base.UnknownNode(o, ":allEnaisMission, :allBythosMission, :currentEnaisQuestLevel, :currentBythosQuestLevel, :noOfTurnsTilNextEnaisMission, :noOfTurnsTilNextBythosMission, :turnUntilOtherImmortalGetsPissed, :playerID, :currentMissionID, :presentedMissionID, :proposalActive");
                }
                // Each branch leaves the reader just past what it consumed; this moves it to the
                // next significant node before the loop test.
                base.Reader.MoveToContent();
                // Throws if an iteration consumed nothing, so malformed input cannot spin this
                // loop forever.
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the parent's end tag, so the caller's reader sits on the node after this
            // element.
            base.ReadEndElement();
            return o;
        }

        /// <summary>
        /// This reader needs no callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds each expected name to the reader's name table. The reader's own atomized names then
        /// compare equal to these fields quickly in the == tests above. The order of these calls
        /// does not matter.
        /// </summary>
        protected override void InitIDs() {
            this.id13_proposalActive = base.Reader.NameTable.Add("proposalActive");
            this.id6_currentBythosQuestLevel = base.Reader.NameTable.Add("currentBythosQuestLevel");
            this.id10_playerID = base.Reader.NameTable.Add("playerID");
            this.id4_allBythosMission = base.Reader.NameTable.Add("allBythosMission");
            this.id9_Item = base.Reader.NameTable.Add("turnUntilOtherImmortalGetsPissed");
            this.id12_presentedMissionID = base.Reader.NameTable.Add("presentedMissionID");
            this.id7_noOfTurnsTilNextEnaisMission = base.Reader.NameTable.Add("noOfTurnsTilNextEnaisMission");
            // id2_Item is the namespace that every element and xsi:type name in this reader is
            // compared against.
            this.id2_Item = base.Reader.NameTable.Add("");
            this.id8_noOfTurnsTilNextBythosMission = base.Reader.NameTable.Add("noOfTurnsTilNextBythosMission");
            this.id5_currentEnaisQuestLevel = base.Reader.NameTable.Add("currentEnaisQuestLevel");
            this.id11_currentMissionID = base.Reader.NameTable.Add("currentMissionID");
            this.id1_MissionManagerData = base.Reader.NameTable.Add("MissionManagerData");
            this.id3_allEnaisMission = base.Reader.NameTable.Add("allEnaisMission");
        }
    }

    /// <summary>
    /// Ties the MissionManagerData reader and writer to XmlSerializer. The base class asks for a
    /// new reader or writer on each call, so no parsing state is carried between calls.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {

        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMissionManagerData();
        }

        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMissionManagerData();
        }
    }

    /// <summary>
    /// XmlSerializer for MissionManagerData that sends serialize and deserialize calls to the
    /// classes in this namespace.
    /// </summary>
    public sealed class MissionManagerDataSerializer : XmlSerializer1 {

        /// <summary>
        /// Uses the same root element name and namespace test as Read3_MissionManagerData, so a
        /// true result means reading will get past the root check.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("MissionManagerData", "");
        }

        /// <summary>
        /// The writer always comes from CreateWriter in XmlSerializer1, so the cast cannot fail
        /// when called through the base class.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMissionManagerData)(writer)).Write3_MissionManagerData(objectToSerialize);
        }

        /// <summary>
        /// Returns null as an object when the root is nil, not a MissionManagerData, so callers
        /// must check before casting.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMissionManagerData)(reader)).Read3_MissionManagerData();
        }
    }

    /// <summary>
    /// Lookup tables that let XmlSerializer find the serializer and the read and write method names
    /// for MissionManagerData. Only that one type is covered.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {

        /// <summary>
        /// The three tables below start null and are each built the first time their property is
        /// read, then kept for the life of the contract.
        /// </summary>
        private System.Collections.Hashtable readMethods;

        private System.Collections.Hashtable writeMethods;

        private System.Collections.Hashtable typedSerializers;

        /// <summary>
        /// Each access returns a new reader, so one instance is never shared between two reads.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMissionManagerData();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMissionManagerData();
            }
        }

        /// <summary>
        /// Maps the type key, the type's full name followed by "::", to the name of the entry
        /// method that reads it.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MissionManagerData::"] = "Read3_MissionManagerData";
                    // The second null test keeps the first table stored, so the property returns
                    // the same table from then on.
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
                    _tmp["LostEmpire.LoadSave.DataElements.MissionManagerData::"] = "Write3_MissionManagerData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }

        /// <summary>
        /// Uses the same key as ReadMethods and WriteMethods; the three tables must keep that key
        /// in step.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add is used here rather than the indexer, but the table is new at this
                    // point, so the key cannot already be present.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.MissionManagerData::", new MissionManagerDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        /// <summary>
        /// Exact type match only; a subclass of MissionManagerData is reported as not serializable.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MissionManagerData))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new serializer on each call, and null for any type CanSerialize rejects.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MissionManagerData))) {
                return new MissionManagerDataSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.MissionManagerInfo {
    using System.Xml.Serialization;

    /// <summary>
    /// Writes a MissionManagerInfo as a root element holding one data child, which in turn holds
    /// the MissionManagerData fields.
    /// </summary>
    public class XmlSerializationWriterMissionManagerInfo : System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// Entry point for writing. A null object still produces a document: a MissionManagerInfo
        /// element marked as nil.
        /// </summary>
        public void Write4_MissionManagerInfo(object o) {
            // Begins the document before the null check, so both the nil and the normal paths
            // write into a started document.
            base.WriteStartDocument();
            if ((o == null)) {
                base.WriteNullTagLiteral("MissionManagerInfo", "");
                return;
            }
            // Marks the next element as the top level, so the base class can put namespace
            // declarations on it.
            base.TopLevelElement();
            // isNullable is true and needType is false, so the object must be exactly a
            // MissionManagerInfo and no xsi:type attribute is written.
            this.Write3_MissionManagerInfo("MissionManagerInfo", "", ((LostEmpire.LoadSave.DataElements.MissionManagerInfo)(o)), true, false);
        }

        /// <summary>
        /// n and ns give the element name and namespace. needType false demands the exact runtime
        /// type, and needType true adds an xsi:type attribute.
        /// </summary>
        private void Write3_MissionManagerInfo(string n, string ns, LostEmpire.LoadSave.DataElements.MissionManagerInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    base.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, a subclass instance is refused with an exception rather than
            // written as its base type.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MissionManagerInfo))) {
                    throw base.CreateUnknownTypeException(o);
                }
            }
            base.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                base.WriteXsiType("MissionManagerInfo", "");
            }
            // isNullable is false, so a null data field writes no data element at all. Reading
            // such output back leaves data at its constructor value.
            this.Write2_MissionManagerData("data", "", ((LostEmpire.LoadSave.DataElements.MissionManagerData)(o.@data)), false, false);
            base.WriteEndElement(o);
        }

        /// <summary>
        /// Writes the fields in a fixed order, though the readers in this file accept the child
        /// elements in any order.
        /// </summary>
        private void Write2_MissionManagerData(string n, string ns, LostEmpire.LoadSave.DataElements.MissionManagerData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    base.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MissionManagerData))) {
                    throw base.CreateUnknownTypeException(o);
                }
            }
            base.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                base.WriteXsiType("MissionManagerData", "");
            }
            // The lists write their own content through IXmlSerializable; with isNullable false, a
            // null list writes no element.
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.@allEnaisMission)), "allEnaisMission", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.@allBythosMission)), "allBythosMission", "", false, true);
            // XmlConvert formats with invariant culture, so the text always matches what
            // XmlConvert.ToUInt32 parses on reading.
            base.WriteElementStringRaw("currentEnaisQuestLevel", "", System.Xml.XmlConvert.ToString(((System.UInt32)(o.@currentEnaisQuestLevel))));
            base.WriteElementStringRaw("currentBythosQuestLevel", "", System.Xml.XmlConvert.ToString(((System.UInt32)(o.@currentBythosQuestLevel))));
            base.WriteElementStringRaw("noOfTurnsTilNextEnaisMission", "", System.Xml.XmlConvert.ToString(((System.UInt32)(o.@noOfTurnsTilNextEnaisMission))));
            base.WriteElementStringRaw("noOfTurnsTilNextBythosMission", "", System.Xml.XmlConvert.ToString(((System.UInt32)(o.@noOfTurnsTilNextBythosMission))));
            base.WriteElementStringRaw("turnUntilOtherImmortalGetsPissed", "", System.Xml.XmlConvert.ToString(((System.Int32)(o.@turnUntilOtherImmortalGetsPissed))));
            base.WriteElementStringRaw("playerID", "", System.Xml.XmlConvert.ToString(((System.Int32)(o.@playerID))));
            base.WriteElementStringRaw("currentMissionID", "", System.Xml.XmlConvert.ToString(((System.Int32)(o.@currentMissionID))));
            base.WriteElementStringRaw("presentedMissionID", "", System.Xml.XmlConvert.ToString(((System.Int32)(o.@presentedMissionID))));
            // Booleans are written as "true" or "false", both accepted by XmlConvert.ToBoolean in
            // the readers.
            base.WriteElementStringRaw("proposalActive", "", System.Xml.XmlConvert.ToString(((System.Boolean)(o.@proposalActive))));
            base.WriteEndElement(o);
        }

        protected override void InitCallbacks() {
        }
    }

    /// <summary>
    /// Reads one MissionManagerInfo element, whose single data child is read by its own copy of the
    /// MissionManagerData logic.
    /// </summary>
    public class XmlSerializationReaderMissionManagerInfo : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Holds the same kind of cached names as the first reader, with two extra entries for
        /// MissionManagerInfo and data, so the numbering differs.
        /// </summary>
        private string id15_proposalActive;
        private string id1_MissionManagerInfo;
        private string id8_currentBythosQuestLevel;
        private string id12_playerID;
        private string id6_allBythosMission;
        private string id3_data;
        private string id11_Item;
        private string id9_noOfTurnsTilNextEnaisMission;
        private string id2_Item;
        private string id10_noOfTurnsTilNextBythosMission;
        private string id7_currentEnaisQuestLevel;
        private string id13_currentMissionID;
        private string id4_MissionManagerData;
        private string id14_presentedMissionID;
        private string id5_allEnaisMission;

        /// <summary>
        /// Same root handling as Read3_MissionManagerData, applied to a MissionManagerInfo root
        /// element.
        /// </summary>
        public object Read4_MissionManagerInfo() {
            object o = null;
            base.Reader.MoveToContent();
            if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((base.Reader.LocalName == id1_MissionManagerInfo)
                            && (base.Reader.NamespaceURI == id2_Item))) {
                    o = this.Read3_MissionManagerInfo(true, true);
                }
                else {
                    throw base.CreateUnknownNodeException();
                }
            }
            else {
                base.UnknownNode(null, ":MissionManagerInfo");
            }
            return o;
        }

        /// <summary>
        /// Follows the same structure as the MissionManagerData read method, with one field and so
        /// one flag.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MissionManagerInfo Read3_MissionManagerInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = base.ReadNull();
            }
            if ((checkType && (!((xsiType == null)
                            || ((xsiType.Name == id1_MissionManagerInfo)
                                && (xsiType.Namespace == id2_Item)))))) {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MissionManagerInfo o;
            o = new LostEmpire.LoadSave.DataElements.MissionManagerInfo();
            // One flag for data, so a second data element is reported as unknown and the first one
            // read is kept.
            bool[] paramsRead = new bool[1];
            while (base.Reader.MoveToNextAttribute()) {
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        && (base.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false)
                                && ((base.Reader.LocalName == id3_data)
                                && (base.Reader.NamespaceURI == id2_Item)))) {
                        // isNullable is false here, so ReadNull is never called and an xsi:nil
                        // data element is read as an ordinary element. checkType is true, so an
                        // xsi:type on it must name MissionManagerData.
                        o.@data = this.Read2_MissionManagerData(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // Any element other than the first data child is reported and skipped.
                        base.UnknownNode(o, ":data");
                    }
                }
                else {
                    base.UnknownNode(o, ":data");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            base.ReadEndElement();
            return o;
        }

        /// <summary>
        /// Same field mapping as the read method in the MissionManagerData namespace. A field added
        /// to or renamed in MissionManagerData has to be matched in both readers and in the writer.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MissionManagerData Read2_MissionManagerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? base.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = base.ReadNull();
            }
            if ((checkType && (!((xsiType == null)
                            || ((xsiType.Name == id4_MissionManagerData)
                                && (xsiType.Namespace == id2_Item)))))) {
                throw base.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MissionManagerData o;
            o = new LostEmpire.LoadSave.DataElements.MissionManagerData();
            // Same first-occurrence-wins rule for repeated field elements as in the other reader.
            bool[] paramsRead = new bool[11];
            while (base.Reader.MoveToNextAttribute()) {
                if (!base.IsXmlnsAttribute(base.Reader.Name)) {
                    base.UnknownNode(o);
                }
            }
            base.Reader.MoveToElement();
            if (base.Reader.IsEmptyElement) {
                base.Reader.Skip();
                return o;
            }
            base.Reader.ReadStartElement();
            base.Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = base.ReaderCount;
            while (((base.Reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        && (base.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((base.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false)
                                && ((base.Reader.LocalName == id5_allEnaisMission)
                                && (base.Reader.NamespaceURI == id2_Item)))) {
                        o.@allEnaisMission = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>)(base.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>())))));
                        paramsRead[0] = true;
                    }
                    else {
                        if (((paramsRead[1] == false)
                                    && ((base.Reader.LocalName == id6_allBythosMission)
                                    && (base.Reader.NamespaceURI == id2_Item)))) {
                            o.@allBythosMission = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>)(base.ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.LoadSave.DataElements.MissionData>())))));
                            paramsRead[1] = true;
                        }
                        else {
                            if (((paramsRead[2] == false)
                                        && ((base.Reader.LocalName == id7_currentEnaisQuestLevel)
                                        && (base.Reader.NamespaceURI == id2_Item)))) {
                                o.@currentEnaisQuestLevel = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if (((paramsRead[3] == false)
                                            && ((base.Reader.LocalName == id8_currentBythosQuestLevel)
                                            && (base.Reader.NamespaceURI == id2_Item)))) {
                                    o.@currentBythosQuestLevel = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if (((paramsRead[4] == false)
                                                && ((base.Reader.LocalName == id9_noOfTurnsTilNextEnaisMission)
                                                && (base.Reader.NamespaceURI == id2_Item)))) {
                                        o.@noOfTurnsTilNextEnaisMission = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if (((paramsRead[5] == false)
                                                    && ((base.Reader.LocalName == id10_noOfTurnsTilNextBythosMission)
                                                    && (base.Reader.NamespaceURI == id2_Item)))) {
                                            o.@noOfTurnsTilNextBythosMission = System.Xml.XmlConvert.ToUInt32(base.Reader.ReadElementString());
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            if (((paramsRead[6] == false)
                                                        && ((base.Reader.LocalName == id11_Item)
                                                        && (base.Reader.NamespaceURI == id2_Item)))) {
                                                o.@turnUntilOtherImmortalGetsPissed = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                paramsRead[6] = true;
                                            }
                                            else {
                                                if (((paramsRead[7] == false)
                                                            && ((base.Reader.LocalName == id12_playerID)
                                                            && (base.Reader.NamespaceURI == id2_Item)))) {
                                                    o.@playerID = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                    paramsRead[7] = true;
                                                }
                                                else {
                                                    if (((paramsRead[8] == false)
                                                                && ((base.Reader.LocalName == id13_currentMissionID)
                                                                && (base.Reader.NamespaceURI == id2_Item)))) {
                                                        o.@currentMissionID = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                        paramsRead[8] = true;
                                                    }
                                                    else {
                                                        if (((paramsRead[9] == false)
                                                                    && ((base.Reader.LocalName == id14_presentedMissionID)
                                                                    && (base.Reader.NamespaceURI == id2_Item)))) {
                                                            o.@presentedMissionID = System.Xml.XmlConvert.ToInt32(base.Reader.ReadElementString());
                                                            paramsRead[9] = true;
                                                        }
                                                        else {
                                                            if (((paramsRead[10] == false)
                                                                        && ((base.Reader.LocalName == id15_proposalActive)
                                                                        && (base.Reader.NamespaceURI == id2_Item)))) {
                                                                o.@proposalActive = System.Xml.XmlConvert.ToBoolean(base.Reader.ReadElementString());
                                                                paramsRead[10] = true;
                                                            }
                                                            else {
                                                                // The string names the expected child elements for
                                                                // the unknown-node report; it is the same list as in
                                                                // the other reader.
                                                                base.UnknownNode(o, ":allEnaisMission, :allBythosMission, :currentEnaisQuestLevel, :currentBythosQuestLevel, :noOfTurnsTilNextEnaisMission, :noOfTurnsTilNextBythosMission, :turnUntilOtherImmortalGetsPissed, :playerID, :currentMissionID, :presentedMissionID, :proposalActive");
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
                    // Non-element content inside the data element is reported and skipped.
                    base.UnknownNode(o, ":allEnaisMission, :allBythosMission, :currentEnaisQuestLevel, :currentBythosQuestLevel, :noOfTurnsTilNextEnaisMission, :noOfTurnsTilNextBythosMission, :turnUntilOtherImmortalGetsPissed, :playerID, :currentMissionID, :presentedMissionID, :proposalActive");
                }
                base.Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the data end tag, leaving the outer loop in Read3_MissionManagerInfo on the
            // next sibling or on the MissionManagerInfo end tag.
            base.ReadEndElement();
            return o;
        }

        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds every name either read method compares against, including those of the nested
        /// MissionManagerData fields.
        /// </summary>
        protected override void InitIDs() {
            this.id15_proposalActive = base.Reader.NameTable.Add("proposalActive");
            this.id1_MissionManagerInfo = base.Reader.NameTable.Add("MissionManagerInfo");
            this.id8_currentBythosQuestLevel = base.Reader.NameTable.Add("currentBythosQuestLevel");
            this.id12_playerID = base.Reader.NameTable.Add("playerID");
            this.id6_allBythosMission = base.Reader.NameTable.Add("allBythosMission");
            this.id3_data = base.Reader.NameTable.Add("data");
            this.id11_Item = base.Reader.NameTable.Add("turnUntilOtherImmortalGetsPissed");
            this.id9_noOfTurnsTilNextEnaisMission = base.Reader.NameTable.Add("noOfTurnsTilNextEnaisMission");
            this.id2_Item = base.Reader.NameTable.Add("");
            this.id10_noOfTurnsTilNextBythosMission = base.Reader.NameTable.Add("noOfTurnsTilNextBythosMission");
            this.id7_currentEnaisQuestLevel = base.Reader.NameTable.Add("currentEnaisQuestLevel");
            this.id13_currentMissionID = base.Reader.NameTable.Add("currentMissionID");
            this.id4_MissionManagerData = base.Reader.NameTable.Add("MissionManagerData");
            this.id14_presentedMissionID = base.Reader.NameTable.Add("presentedMissionID");
            this.id5_allEnaisMission = base.Reader.NameTable.Add("allEnaisMission");
        }
    }
}
