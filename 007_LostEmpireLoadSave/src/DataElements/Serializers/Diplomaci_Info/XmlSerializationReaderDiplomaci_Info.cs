/*
 * Reads a Diplomaci_Info tree from XML and exposes that reader, together with the
 * XmlSerializationWriterDiplomaci_Info writer, to XmlSerializer. Read5_Diplomaci_Info checks the
 * root element and passes control to Read4_Diplomaci_Info. Read4 collects each
 * DiplomacticRelation_Data under Relations through Read3, and Read3 collects each Pact_Data under
 * Pacts through Read2. Every Read method works in the same order: xsi:type check, xsi:nil check, a
 * walk over the attributes, then a child loop that stops at the parent's end tag. Names are
 * matched by reference against strings that InitIDs stores, so those fields must be filled before
 * any Read method runs.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Info {
    using System.Xml.Serialization;
#pragma warning disable 1591

    /// <summary>
    /// The id fields stay null until InitIDs runs. Every name test below compares references, so a
    /// string with equal text that did not come from the reader's name table would never match.
    /// </summary>
    public class XmlSerializationReaderDiplomaci_Info : System.Xml.Serialization.XmlSerializationReader {
        private string id12_TurnsLeft;
        private string id4_DiplomacticRelation_Data;
        private string id7_Pacts;
        private string id5_AtWar;
        private string id10_OwnerID2;
        private string id2_Item;
        private string id1_Diplomaci_Info;
        private string id8_Pact_Data;
        private string id11_Active;
        private string id9_OwnerID1;
        private string id6_CurrentlyNegotiating;
        private string id3_Relations;

        /// <summary>
        /// This is the entry point for a whole document. MoveToContent skips the declaration,
        /// whitespace and comments, so the first real node is the one tested. A root element with
        /// another name or namespace throws. A non-element node, such as None when the input is
        /// exhausted, goes to UnknownNode instead, and the method returns null.
        /// </summary>
        public object Read5_Diplomaci_Info() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object)Reader.LocalName == (object)id1_Diplomaci_Info) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                    // Both flags are true, so an xsi:nil root gives null and an xsi:type other
                    // than Diplomaci_Info is rejected.
                    o = Read4_Diplomaci_Info(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":Diplomaci_Info");
            }
            return (object)o;
        }

        /// <summary>
        /// Builds one Diplomaci_Info from the current element and leaves the reader just past its
        /// end tag, which the caller's loop depends on. isNullable lets xsi:nil produce null, and
        /// checkType turns on the xsi:type test.
        /// </summary>
        LostEmpire.LoadSave.DataElements.Diplomaci_Info Read4_Diplomaci_Info(bool isNullable, bool checkType) {
            // xsi:type is read before ReadNull because ReadNull consumes a nil element. As a
            // result, a nil element carrying a foreign xsi:type still throws instead of returning
            // null.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            if (!(xsiType == null)) {
                if (((object)xsiType.Name != (object)id1_Diplomaci_Info) || ((object)xsiType.Namespace != (object)id2_Item))
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Diplomaci_Info o;
            o = new LostEmpire.LoadSave.DataElements.Diplomaci_Info();
            // Each attribute other than a namespace declaration goes to UnknownNode along with o,
            // so an unknown-node handler can see the partly built object; no attribute sets a
            // field.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            // Moves back from the attributes to the element node, because IsEmptyElement and
            // ReadStartElement below need the reader on the element itself.
            Reader.MoveToElement();
            // A self-closing Diplomaci_Info has no end tag to read, so Skip moves past it and o is
            // returned with Relations as the constructor left it.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // CheckReaderCount at the bottom of the loop compares ReaderCount across iterations
            // through these two counters, so a loop that stops consuming input can be detected.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Relations is the only child this type recognizes. Any other element, and any text
            // node, goes to UnknownNode, which also moves the reader past it.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // No read flag guards Relations, so if the element repeats, each one is read
                    // and the last array assigned to o.Relations is the one kept.
                    if (((object)Reader.LocalName == (object)id3_Relations) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // An xsi:nil Relations is consumed by ReadNull, and o.Relations keeps its
                        // constructor value.
                        if (!ReadNull()) {
                            // a_3 is a growable buffer and ca_3 counts the items stored in it.
                            // EnsureArrayIndex hands back a larger copy whenever ca_3 reaches the
                            // buffer's length.
                            LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data[] a_3 = null;
                            int ca_3 = 0;
                            // An empty Relations element has no children and no end tag, so it is
                            // skipped, leaving a_3 null and ca_3 at 0.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object)Reader.LocalName == (object)id4_DiplomacticRelation_Data) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            // Each child is read with nullable and type checks on,
                                            // so an xsi:nil DiplomacticRelation_Data becomes a
                                            // null entry that still counts toward ca_3.
                                            a_3 = (LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data[])EnsureArrayIndex(a_3, ca_3, typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)); a_3[ca_3++] = Read3_DiplomacticRelation_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":DiplomacticRelation_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":DiplomacticRelation_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to ca_3 items; for example, three
                            // children give a three-element array. Because isNullable is false, an
                            // empty Relations gives a zero-length array rather than null.
                            o.Relations = (LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data[])ShrinkArray(a_3, ca_3, typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, @":Relations");
                    }
                }
                else {
                    UnknownNode((object)o, @":Relations");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds one DiplomacticRelation_Data whose five children may arrive in any order; the xsi
        /// and attribute handling matches Read4.
        /// </summary>
        LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data Read3_DiplomacticRelation_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            if (!(xsiType == null)) {
                if (((object)xsiType.Name != (object)id4_DiplomacticRelation_Data) || ((object)xsiType.Namespace != (object)id2_Item))
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data o;
            o = new LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data();
            // paramsRead slots are 0 for AtWar, 1 for CurrentlyNegotiating, 3 for OwnerID1 and 4
            // for OwnerID2. Slot 2 is never set or tested. A second AtWar fails its flag test and
            // falls to UnknownNode, so the first value is kept.
            bool[] paramsRead = new bool[5];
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
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id5_AtWar) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        // ReadElementString returns the element's text and moves past the element.
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0 and throws
                        // FormatException for text such as yes.
                        o.AtWar = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id6_CurrentlyNegotiating) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.CurrentlyNegotiating = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((object)Reader.LocalName == (object)id7_Pacts) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.Pact_Data[] a_1 = null;
                            int ca_1 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object)Reader.LocalName == (object)id8_Pact_Data) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                                            a_1 = (LostEmpire.LoadSave.DataElements.Pact_Data[])EnsureArrayIndex(a_1, ca_1, typeof(LostEmpire.LoadSave.DataElements.Pact_Data)); a_1[ca_1++] = Read2_Pact_Data(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":Pact_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":Pact_Data");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                            // o.Pacts is assigned only when Pacts is present and not nil. If the
                            // element is absent, o.Pacts keeps whatever the constructor set.
                            o.Pacts = (LostEmpire.LoadSave.DataElements.Pact_Data[])ShrinkArray(a_1, ca_1, typeof(LostEmpire.LoadSave.DataElements.Pact_Data), false);
                        }
                    }
                    else if (!paramsRead[3] && ((object)Reader.LocalName == (object)id9_OwnerID1) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.OwnerID1 = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)Reader.LocalName == (object)id10_OwnerID2) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.OwnerID2 = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else {
                        UnknownNode((object)o, @":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                    }
                }
                else {
                    UnknownNode((object)o, @":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }

        LostEmpire.LoadSave.DataElements.Pact_Data Read2_Pact_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            if (!(xsiType == null)) {
                if (((object)xsiType.Name != (object)id8_Pact_Data) || ((object)xsiType.Namespace != (object)id2_Item))
                    throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Pact_Data o;
            o = new LostEmpire.LoadSave.DataElements.Pact_Data();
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
            int whileIterations4 = 0;
            int readerCount4 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object)Reader.LocalName == (object)id11_Active) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
                        o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)Reader.LocalName == (object)id12_TurnsLeft) && ((object)Reader.NamespaceURI == (object)id2_Item)) {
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
                CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// No read callbacks are registered; every type is handled by the Read methods in this
        /// class.
        /// </summary>
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Adds each name to the reader's name table and keeps the instance it returns. LocalName
        /// and NamespaceURI come from that same table, which is why the Read methods can compare
        /// references instead of text.
        /// </summary>
        protected override void InitIDs() {
            id12_TurnsLeft = Reader.NameTable.Add(@"TurnsLeft");
            id4_DiplomacticRelation_Data = Reader.NameTable.Add(@"DiplomacticRelation_Data");
            id7_Pacts = Reader.NameTable.Add(@"Pacts");
            id5_AtWar = Reader.NameTable.Add(@"AtWar");
            id10_OwnerID2 = Reader.NameTable.Add(@"OwnerID2");
            id2_Item = Reader.NameTable.Add(@"");
            id1_Diplomaci_Info = Reader.NameTable.Add(@"Diplomaci_Info");
            id8_Pact_Data = Reader.NameTable.Add(@"Pact_Data");
            id11_Active = Reader.NameTable.Add(@"Active");
            id9_OwnerID1 = Reader.NameTable.Add(@"OwnerID1");
            id6_CurrentlyNegotiating = Reader.NameTable.Add(@"CurrentlyNegotiating");
            id3_Relations = Reader.NameTable.Add(@"Relations");
        }
    }

    /// <summary>
    /// For each deserialize or serialize call, CreateReader and CreateWriter supply a fresh reader
    /// or writer for the Diplomaci_Info data set.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected XmlSerializer1() {
        }

        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDiplomaci_Info();
        }

        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDiplomaci_Info();
        }
    }

    public sealed class Diplomaci_InfoSerializer : XmlSerializer1 {

        /// <summary>
        /// IsStartElement moves to content before testing the name and namespace, so leading
        /// whitespace or an XML declaration does not make this return false.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"Diplomaci_Info", @"");
        }

        /// <summary>
        /// The writer is cast to XmlSerializationWriterDiplomaci_Info, the type CreateWriter
        /// returns; a writer of another type throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDiplomaci_Info)writer).Write5_Diplomaci_Info(objectToSerialize);
        }

        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDiplomaci_Info)reader).Read5_Diplomaci_Info();
        }
    }

    /// <summary>
    /// Lets XmlSerializer find this reader, writer and serializer by type. The three tables are
    /// built on first use and then cached, while Reader and Writer return a new instance on every
    /// get.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        private global::System.Collections.Hashtable readMethods = null;

        private global::System.Collections.Hashtable writeMethods = null;

        private global::System.Collections.Hashtable typedSerializers = null;

        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get { return new XmlSerializationReaderDiplomaci_Info(); }
        }

        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get { return new XmlSerializationWriterDiplomaci_Info(); }
        }

        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (this.readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The key is the full type name followed by two colons, and the value is the
                    // name of the reader method to call.
                    _tmp["LostEmpire.LoadSave.DataElements.Diplomaci_Info::"] = @"Read5_Diplomaci_Info";
                    // The table is built in a local and the field is checked again before storing,
                    // so a table already stored by another caller is kept. No lock is taken, so
                    // two callers may each build one.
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
                    _tmp["LostEmpire.LoadSave.DataElements.Diplomaci_Info::"] = @"Write5_Diplomaci_Info";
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
                    // Unlike the other two tables, this one holds a serializer instance, which is
                    // created once and then reused for every lookup through the table.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.Diplomaci_Info::", new LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Info.Diplomaci_InfoSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override System.Boolean CanSerialize(System.Type type) {
            // Only the exact type matches, so a subclass of Diplomaci_Info gets false.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Info))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new Diplomaci_InfoSerializer on each call, and null for any type that
        /// CanSerialize rejects.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Info))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Info.Diplomaci_InfoSerializer();
            }
            return null;
        }
    }
#pragma warning restore 1591
}
