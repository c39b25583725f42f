/*
 * Reads and writes PlayerInfoData as an element of the same name with ID, Name and Race children,
 * for example <PlayerInfoData><ID>3</ID><Name>X</Name><Race>1</Race></PlayerInfoData>. On output,
 * Write3 starts the document and hands the object to Write2, which always emits the three children
 * in that fixed order. On input, Read3 checks the root name and calls Read2, which accepts the
 * children in any order. PlayerInfoDataSerializer and XmlSerializerContract plug this reader and
 * writer into XmlSerializer. InitIDs has to run before reading, because every name test compares
 * atomized strings by reference.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerInfoData {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using LostEmpire.LoadSave.SerializationHelpers;

    public class XmlSerializationWriterPlayerInfoData : System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// A null object becomes a PlayerInfoData element marked xsi:nil. Any other object goes to
        /// Write2 with isNullable true and needType false.
        /// </summary>
        public void Write3_PlayerInfoData(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"PlayerInfoData", @"");
                return;
            }
            TopLevelElement();
            Write2_PlayerInfoData(@"PlayerInfoData", @"", ((global::LostEmpire.LoadSave.DataElements.PlayerInfoData)o), true, false);
        }

        /// <summary>
        /// Writes one element named n in namespace ns. With needType false the runtime type must be
        /// exactly PlayerInfoData, so a derived object throws instead of being written in the wrong
        /// shape. With needType true an xsi:type attribute is added.
        /// </summary>
        private void Write2_PlayerInfoData(string n, string ns, global::LostEmpire.LoadSave.DataElements.PlayerInfoData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = ((object)o).GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.PlayerInfoData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlayerInfoData", @"");
            // XmlConvert is culture-invariant, so an ID of 1234 is written as 1234 with no group
            // separator on any locale. WriteElementStringRaw skips escaping, which digits never
            // need.
            WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.PlayerInfoData)o).@ID));
            // WriteElementString escapes the Name text. A null Name writes no element, so on
            // reading Name is left as the new object had it.
            WriteElementString(@"Name", @"", ((global::LostEmpire.LoadSave.DataElements.PlayerInfoData)o).@Name);
            WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.PlayerInfoData)o).@Race));
            WriteEndElement(o);
        }

        protected override void InitCallbacks() {
        }
    }

    public class XmlSerializationReaderPlayerInfoData : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Moves to the first content node, then requires PlayerInfoData in the empty namespace. An
        /// element with another name throws. A non-element node, such as end of input, goes to
        /// UnknownNode and the method returns null.
        /// </summary>
        public object Read3_PlayerInfoData() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // Comparing by reference works only because LocalName and the id fields both come
                // from the reader's NameTable, which keeps one instance per distinct string.
                if (((object) Reader.LocalName == (object)id1_PlayerInfoData && (object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read2_PlayerInfoData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":PlayerInfoData");
            }
            return (object)o;
        }

        /// <summary>
        /// Builds a PlayerInfoData from the current element. If isNullable is set, an xsi:nil
        /// element yields null. If checkType is set, an xsi:type other than PlayerInfoData throws,
        /// while a missing xsi:type is accepted.
        /// </summary>
        global::LostEmpire.LoadSave.DataElements.PlayerInfoData Read2_PlayerInfoData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)id1_PlayerInfoData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)id2_Item))
                { }
                else
                    throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            global::LostEmpire.LoadSave.DataElements.PlayerInfoData o = new global::LostEmpire.LoadSave.DataElements.PlayerInfoData();
            // One flag for each child (ID, Name, Race), so each is taken at most once. A repeat,
            // such as a second <ID>, falls through to UnknownNode and the first value is kept.
            bool[] paramsRead = new bool[3];
            // Attributes other than xmlns declarations are reported through UnknownNode and
            // otherwise ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty element such as <PlayerInfoData/> yields an object with no field set from
            // XML. Skip is used because there is no end tag to read.
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Children are matched by name in any order. The loop ends at the parent's end tag or
            // at the end of input.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_ID && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or lies outside
                        // Int32, for example 2147483648.
                        o.@ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_Name && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_Race && (object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        // Unrecognised child elements, and non-element content such as text, go to
                        // UnknownNode, which reads past them.
                        UnknownNode((object)o, @":ID, :Name, :Race");
                    }
                }
                else {
                    UnknownNode((object)o, @":ID, :Name, :Race");
                }
                Reader.MoveToContent();
                // Stops an endless loop if an iteration fails to move the reader forward.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag, leaving the caller's reader just after this element.
            ReadEndElement();
            return o;
        }

        protected override void InitCallbacks() {
        }
        string id4_Name;
        string id3_ID;
        string id1_PlayerInfoData;
        string id5_Race;
        string id2_Item;

        /// <summary>
        /// Atomizes every name this reader compares against. The empty string stands for the empty
        /// namespace URI.
        /// </summary>
        protected override void InitIDs() {
            id4_Name = Reader.NameTable.Add(@"Name");
            id3_ID = Reader.NameTable.Add(@"ID");
            id1_PlayerInfoData = Reader.NameTable.Add(@"PlayerInfoData");
            id5_Race = Reader.NameTable.Add(@"Race");
            id2_Item = Reader.NameTable.Add(@"");
        }
    }

    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() { return new XmlSerializationReaderPlayerInfoData(); }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() { return new XmlSerializationWriterPlayerInfoData(); }
    }

    public sealed class PlayerInfoDataSerializer : XmlSerializer1 {

        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"PlayerInfoData", @"");
        }

        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPlayerInfoData)writer).Write3_PlayerInfoData(objectToSerialize);
        }

        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPlayerInfoData)reader).Read3_PlayerInfoData();
        }
    }

    /// <summary>
    /// Gives XmlSerializer the method names and a typed serializer for PlayerInfoData, keyed by the
    /// type's full name followed by "::"; each table is built on first access.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        private System.Collections.Hashtable readMethods = null;
        public override System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderPlayerInfoData(); } }
        public override System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterPlayerInfoData(); } }
        public override System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlayerInfoData::"] = @"Read3_PlayerInfoData";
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
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlayerInfoData::"] = @"Write3_PlayerInfoData";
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
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.PlayerInfoData::", new PlayerInfoDataSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Returns true for exactly PlayerInfoData and for no other type.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.PlayerInfoData)) return true;
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.PlayerInfoData)) return new PlayerInfoDataSerializer();
            return null;
        }
    }
}
