/*
 * Reads a single DiplomacticRelation_Data, with its Pact_Data list, from XML, and registers the
 * reader and writer for that type with XmlSerializer. Read4_DiplomacticRelation_Data checks the
 * root and calls Read3, which fills the relation's scalar fields and builds the Pacts array by
 * calling Read2 once for each Pact_Data child. Each Read method leaves the reader just past the
 * element it consumed, and the loop that called it relies on that position. InitIDs must fill the
 * name fields before any Read call, because every name test compares references.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.DiplomacticRelation_Data {
    using System.Xml.Serialization;
#pragma warning disable 1591

    /// <summary>
    /// Each field holds the name-table instance of one recognized element name. Two of the names
    /// are the same as in the Diplomaci_Info reader, but the instances belong to this reader's own
    /// table.
    /// </summary>
    public class XmlSerializationReaderDiplomacticRelation_Data : System.Xml.Serialization.XmlSerializationReader {
        private string id10_TurnsLeft;
        private string id1_DiplomacticRelation_Data;
        private string id5_Pacts;
        private string id3_AtWar;
        private string id8_OwnerID2;
        private string id2_Item;
        private string id6_Pact_Data;
        private string id9_Active;
        private string id7_OwnerID1;
        private string id4_CurrentlyNegotiating;

        /// <summary>
        /// A root element with the wrong name or namespace throws; when the first content is not an
        /// element, the node is reported to UnknownNode and null is returned.
        /// </summary>
        public object Read4_DiplomacticRelation_Data() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object)Reader.LocalName == (object)id1_DiplomacticRelation_Data) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read3_DiplomacticRelation_Data(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":DiplomacticRelation_Data");
            }
            return (object)o;
        }

        LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data Read3_DiplomacticRelation_Data(bool isNullable, bool checkType) {
            // GetXsiType runs before ReadNull because a nil element is consumed by ReadNull, after
            // which its attributes could no longer be read.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            if (!(xsiType == null)) {
                // The check applies only when an xsi:type is present; an element without one is
                // taken as DiplomacticRelation_Data.
                if (((object)xsiType.Name != (object)id1_DiplomacticRelation_Data) || ((object)xsiType.Namespace != (object)id2_Item))
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data o;
            o = new LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data();
            // Flags guard AtWar at 0, CurrentlyNegotiating at 1, OwnerID1 at 3 and OwnerID2 at 4;
            // slot 2 stays false throughout. For example, <AtWar>true</AtWar><AtWar>false</AtWar>
            // sets AtWar to true and reports the second element as unknown.
            bool[] paramsRead = new bool[5];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // A self-closing element gives an object with every field at its constructor value,
            // because there are no children and no end tag to read.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // ReaderCount is recorded here and compared by CheckReaderCount after each pass, so a
            // pass that consumes nothing can be detected.
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_AtWar) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToBoolean accepts true, false, 1 or 0; any other text throws
                        // FormatException and ends the whole read.
                        o.AtWar = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_CurrentlyNegotiating) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.CurrentlyNegotiating = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((object)Reader.LocalName == (object)id5_Pacts) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // When Pacts carries xsi:nil, ReadNull consumes it and o.Pacts is left as
                        // the constructor set it.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.Pact_Data[] a_2 = null;
                            int ca_2 = 0;
                            // An empty Pacts element leaves a_2 null and ca_2 at 0; ShrinkArray
                            // later turns that into a zero-length array.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object)Reader.LocalName == (object)id6_Pact_Data) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            // EnsureArrayIndex returns a larger copy when ca_2 has
                                            // reached the buffer's length, so the reassignment to
                                            // a_2 is needed before indexing. A nil Pact_Data child
                                            // stores a null entry.
                                            a_2 = (LostEmpire.LoadSave.DataElements.Pact_Data[])EnsureArrayIndex(a_2, ca_2, typeof(LostEmpire.LoadSave.DataElements.Pact_Data)); a_2[ca_2++] = Read2_Pact_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":Pact_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":Pact_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                ReadEndElement();
                            }
                            // Trims the buffer to exactly ca_2 entries; for example, two Pact_Data
                            // children give a two-element array even if the buffer grew larger.
                            o.Pacts = (LostEmpire.LoadSave.DataElements.Pact_Data[])ShrinkArray(a_2, ca_2, typeof(LostEmpire.LoadSave.DataElements.Pact_Data), false);
                        }
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id7_OwnerID1) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToInt32 throws FormatException for non-numeric text and
                        // OverflowException for a value outside Int32, such as 3000000000.
                        o.OwnerID1 = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id8_OwnerID2) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.OwnerID2 = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else {
                        // The name list is used only for reporting; the unexpected element is
                        // skipped and the loop goes on to the next sibling.
                        UnknownNode((object)o, @":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                    }
                }
                else {
                    UnknownNode((object)o, @":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds one Pact_Data from Active and TurnsLeft children, which may appear in either
        /// order.
        /// </summary>
        LostEmpire.LoadSave.DataElements.Pact_Data Read2_Pact_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            if (!(xsiType == null)) {
                if (((object)xsiType.Name != (object)id6_Pact_Data) || ((object)xsiType.Namespace != (object)id2_Item))
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Pact_Data o;
            o = new LostEmpire.LoadSave.DataElements.Pact_Data();
            // Slot 0 guards Active and slot 1 guards TurnsLeft, so a duplicate of either is
            // reported and the first value kept. A missing child leaves its field at the
            // constructor value; for example, a Pact_Data with only <Active>true</Active> sets
            // Active and leaves TurnsLeft untouched.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations7 = 0;
            int readerCount7 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id9_Active) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id10_TurnsLeft) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.TurnsLeft = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode((object)o, @":Active, :TurnsLeft");
                    }
                }
                else {
                    UnknownNode((object)o, @":Active, :TurnsLeft");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations7, ref readerCount7);
            }
            ReadEndElement();
            return o;
        }

        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Each Add returns the table's shared instance for that text, and this is what makes the
        /// reference comparisons in the Read methods valid.
        /// </summary>
        protected override void InitIDs() {
            id10_TurnsLeft = Reader.NameTable.Add(@"TurnsLeft");
            id1_DiplomacticRelation_Data = Reader.NameTable.Add(@"DiplomacticRelation_Data");
            id5_Pacts = Reader.NameTable.Add(@"Pacts");
            id3_AtWar = Reader.NameTable.Add(@"AtWar");
            id8_OwnerID2 = Reader.NameTable.Add(@"OwnerID2");
            id2_Item = Reader.NameTable.Add(@"");
            id6_Pact_Data = Reader.NameTable.Add(@"Pact_Data");
            id9_Active = Reader.NameTable.Add(@"Active");
            id7_OwnerID1 = Reader.NameTable.Add(@"OwnerID1");
            id4_CurrentlyNegotiating = Reader.NameTable.Add(@"CurrentlyNegotiating");
        }
    }

    /// <summary>
    /// Gives every serialize or deserialize call a new reader or writer, so no reading state is
    /// shared between calls.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected XmlSerializer1() {
        }

        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDiplomacticRelation_Data();
        }

        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDiplomacticRelation_Data();
        }
    }

    public sealed class DiplomacticRelation_DataSerializer : XmlSerializer1 {

        /// <summary>
        /// Tests only the element name and namespace at the current content node; the children are
        /// not examined.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"DiplomacticRelation_Data", @"");
        }

        /// <summary>
        /// The writer is cast to XmlSerializationWriterDiplomacticRelation_Data, the type returned
        /// by CreateWriter.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDiplomacticRelation_Data)writer).Write4_DiplomacticRelation_Data(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDiplomacticRelation_Data)reader).Read4_DiplomacticRelation_Data();
        }
    }

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        private global::System.Collections.Hashtable readMethods = null;

        private global::System.Collections.Hashtable writeMethods = null;

        private global::System.Collections.Hashtable typedSerializers = null;

        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get { return new XmlSerializationReaderDiplomacticRelation_Data(); }
        }

        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get { return new XmlSerializationWriterDiplomacticRelation_Data(); }
        }

        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (this.readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data::"] = @"Read4_DiplomacticRelation_Data";
                    // Re-checking the field after building keeps any table already stored by
                    // another caller, but no lock is taken.
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }

        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (this.writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data::"] = @"Write4_DiplomacticRelation_Data";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }

        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (this.typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data::", new LostEmpire.LoadSave.DataElements.Serializers.DiplomacticRelation_Data.DiplomacticRelation_DataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        /// <summary>
        /// Exact type comparison, so derived types are refused here and GetSerializer returns null
        /// for them.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data))) {
                return true;
            }
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.DiplomacticRelation_Data.DiplomacticRelation_DataSerializer();
            }
            return null;
        }
    }
#pragma warning restore 1591
}
