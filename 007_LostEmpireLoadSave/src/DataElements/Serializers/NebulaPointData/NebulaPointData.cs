/*
 * Converts NebulaPointData objects to and from XML: a NebulaPointData element in the empty
 * namespace with X, Y, Color and Radius children. For writing, NebulaPointDataSerializer.Serialize
 * passes the object to Write3_NebulaPointData, which writes the document start and delegates the
 * element to Write2_NebulaPointData. For reading, Deserialize calls Read3_NebulaPointData, which
 * checks the root and delegates to Read2_NebulaPointData. The writer emits the four children in
 * one fixed order, while the reader accepts them in any order and leaves any missing ones at their
 * defaults. XmlSerializerContract and XmlSerializer1 tie the reader, writer and serializer to this
 * one type.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.NebulaPointData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterNebulaPointData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Top-level write. A null object becomes a NebulaPointData element marked xsi:nil;
        /// otherwise the element is written with isNullable true and needType false.
        /// </summary>
        public void Write3_NebulaPointData(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("NebulaPointData", "");
                return;
            }
            TopLevelElement();
            Write2_NebulaPointData("NebulaPointData", "", ((LostEmpire.LoadSave.DataElements.NebulaPointData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes element n in namespace ns for o. With needType false, o must be exactly
        /// NebulaPointData: a derived type throws rather than being written without an xsi:type.
        /// </summary>
        private void Write2_NebulaPointData(string n, string ns, LostEmpire.LoadSave.DataElements.NebulaPointData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.NebulaPointData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, ((object)(o)), false, null);
            // With needType true this adds an xsi:type attribute naming NebulaPointData; the
            // top-level call passes false, so that path never writes it.
            if (needType) {
                WriteXsiType("NebulaPointData", "");
            }
            // The Raw form writes the text unescaped, which works here because XmlConvert number
            // strings contain no markup characters. For example, X = 1.5f is written as
            // <X>1.5</X>.
            WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((float)(o.X))));
            WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            // Color goes out as a plain decimal integer, matching the ToInt32 parse in the reader.
            WriteElementStringRaw("Color", "", System.Xml.XmlConvert.ToString(((int)(o.Color))));
            WriteElementStringRaw("Radius", "", System.Xml.XmlConvert.ToString(((float)(o.Radius))));
            // Closes the element opened above. All four children are always written, even when
            // their values are zero.
            WriteEndElement(((object)(o)));
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Reads a NebulaPointData tree; each id field holds a name-table atom, so element checks are
    /// reference comparisons.
    /// </summary>
    public class XmlSerializationReaderNebulaPointData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id3_X;
        
        private string id4_Y;
        
        private string id6_Radius;
        
        private string id2_Item;
        
        private string id5_Color;
        
        private string id1_NebulaPointData;
        
        /// <summary>
        /// Moves to the first content node. A root element with another name or namespace throws,
        /// while a non-element node goes to UnknownNode and null is returned.
        /// </summary>
        public object Read3_NebulaPointData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_NebulaPointData) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = this.Read2_NebulaPointData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":NebulaPointData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one NebulaPointData. A mismatched xsi:type throws even on a nil element, xsi:nil
        /// returns null, and an empty element returns an object with constructor defaults.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.NebulaPointData Read2_NebulaPointData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id1_NebulaPointData) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.NebulaPointData o = new LostEmpire.LoadSave.DataElements.NebulaPointData();
            // One flag per child. Once X, Y, Color or Radius has been read, a repeat of the same
            // name goes to UnknownNode instead of overwriting the value.
            bool[] paramsRead = new bool[4];
            // All attributes must be unknown.
            while (Reader.MoveToNextAttribute()) {
                // Namespace declarations are ignored; any other attribute is reported to
                // UnknownNode and not stored.
                if (!IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These counters let CheckReaderCount detect an iteration that leaves the reader where
            // it was.
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_X) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Float text is parsed in the invariant XML form, and bad text throws
                        // FormatException.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_Y) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id5_Color) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // Integer parse: text such as "1.5", or a value beyond the Int32 range,
                        // throws rather than being truncated.
                        o.Color = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id6_Radius) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.Radius = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":X, :Y, :Color, :Radius");
                    }
                }
                else {
                    // Text, comments and other non-element nodes between children are passed to
                    // UnknownNode.
                    UnknownNode(((object)(o)), ":X, :Y, :Color, :Radius");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Fills the atoms that the Read methods compare against; id2_Item is the empty namespace.
        /// </summary>
        protected override void InitIDs() {
            id3_X = Reader.NameTable.Add("X");
            id4_Y = Reader.NameTable.Add("Y");
            id6_Radius = Reader.NameTable.Add("Radius");
            id2_Item = Reader.NameTable.Add("");
            id5_Color = Reader.NameTable.Add("Color");
            id1_NebulaPointData = Reader.NameTable.Add("NebulaPointData");
        }
    }
    
    /// <summary>
    /// Gives access to the NebulaPointData reader, writer and serializer; CanSerialize and
    /// GetSerializer accept only NebulaPointData.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderNebulaPointData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterNebulaPointData();
            }
        }
        
        /// <summary>
        /// Filled on first access, mapping the type key to the top-level read method name. The
        /// inner null check keeps a table that another caller stored meanwhile.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NebulaPointData::"] = "Read3_NebulaPointData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Same pattern, here naming Write3_NebulaPointData.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NebulaPointData::"] = "Write3_NebulaPointData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Same pattern; the single serializer instance is kept and returned on later reads.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.NebulaPointData::", new NebulaPointDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NebulaPointData))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NebulaPointData))) {
                return new NebulaPointDataSerializer();
            }
            return null;
        }
    }
    
    /// <summary>
    /// Binds this file's reader and writer to the serializer below, which makes its casts valid.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderNebulaPointData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterNebulaPointData();
        }
    }
    
    public sealed class NebulaPointDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Checks for a NebulaPointData start tag in the empty namespace, moving past whitespace
        /// first.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("NebulaPointData", "");
        }
        
        /// <summary>
        /// Delegates to the top-level writer, so a null object produces a nil element rather than
        /// no output.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterNebulaPointData)(writer)).Write3_NebulaPointData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns the object read, or null for a nil root.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderNebulaPointData)(reader)).Read3_NebulaPointData();
        }
    }
}
