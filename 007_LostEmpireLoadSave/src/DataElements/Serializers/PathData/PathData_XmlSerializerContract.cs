/*
 * Converts PathData objects, whose only saved field is the integer target, to and from XML and
 * registers that pair with the XmlSerializer framework. Write3_PathData starts the document and
 * uses Write2_PathData to write the element, while Read3_PathData checks the root and
 * Read2_PathData fills target from its child element. PathDataSerializer routes Serialize and
 * Deserialize to those two entry points, and XmlSerializerContract returns that serializer, the
 * reader, the writer and the method-name tables, for PathData alone. The reader's name fields are
 * filled in InitIDs, so InitIDs must run before any read.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.PathData {
    public class XmlSerializationWriterPathData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point named in the WriteMethods table; it writes the document start before the
        /// element.
        /// </summary>
        public void Write3_PathData(object o) {
            this.WriteStartDocument();
            // A null object produces a single PathData element marked xsi:nil.
            if ((o == null)) {
                this.WriteNullTagLiteral("PathData", "");
                return;
            }
            this.TopLevelElement();
            this.Write2_PathData("PathData", "", ((LostEmpire.LoadSave.DataElements.PathData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one PathData element named n in namespace ns; the caller decides whether null
        /// gives a nil element or nothing.
        /// </summary>
        private void Write2_PathData(string n, string ns, LostEmpire.LoadSave.DataElements.PathData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Without an xsi:type, only an exact PathData instance is accepted; a derived type
            // throws.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PathData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PathData", "");
            }
            // For example, target 7 gives <PathData><target>7</target></PathData>. The element
            // name is lowercase, and the reader matches it case-sensitively.
            this.WriteElementStringRaw("target", "", System.Xml.XmlConvert.ToString(((int)(o.target))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderPathData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Name strings from the reader's name table, filled by InitIDs; id2_Item is the namespace
        /// that every matched element must have.
        /// </summary>
        private string id1_PathData;
        
        private string id3_target;
        
        private string id2_Item;
        
        /// <summary>
        /// Returns the PathData read from the root element, or null when the root is nil or the
        /// current node is not an element.
        /// </summary>
        public object Read3_PathData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((this.Reader.LocalName == this.id1_PathData) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o = this.Read2_PathData(true, true);
                }
                else {
                    // An element with another name or namespace at the root throws.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // A non-element node is reported to UnknownNode and null is returned.
                this.UnknownNode(null, ":PathData");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.PathData Read2_PathData(bool isNullable, bool checkType) {
            // The xsi:type is read only when checkType is true, and one that names any other type
            // throws below.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // An element marked xsi:nil makes the method return null.
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != this.id1_PathData) 
                        || (xsiType.Namespace != this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            // If the target element is absent, target keeps whatever value the parameterless
            // constructor gives it.
            LostEmpire.LoadSave.DataElements.PathData o = new LostEmpire.LoadSave.DataElements.PathData();
            // A single flag for target; a second target element goes to UnknownNode, so the first
            // value is kept.
            bool[] paramsRead = new bool[1];
            // Attributes other than namespace declarations are reported to UnknownNode.
            while (this.Reader.MoveToNextAttribute()) {
                if ((!this.IsXmlnsAttribute(this.Reader.Name))) {
                    this.UnknownNode(o);
                }
            }
            this.Reader.MoveToElement();
            // <PathData/> is skipped and the freshly constructed object is returned.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = this.ReaderCount;
            // Loops over the children until the closing tag or the end of input.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (this.Reader.LocalName == this.id3_target)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        // Throws when the text is not an integer or does not fit in Int32.
                        o.target = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        // Any other element, including one named Target with a capital T, is
                        // passed to UnknownNode.
                        this.UnknownNode(o, ":target");
                    }
                }
                else {
                    this.UnknownNode(o, ":target");
                }
                this.Reader.MoveToContent();
                // Checks that each pass moved the reader, so the loop cannot repeat on the same
                // node.
                this.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing PathData tag.
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Stores the name-table string for each name compared during reading.
        /// </summary>
        protected override void InitIDs() {
            this.id1_PathData = this.Reader.NameTable.Add("PathData");
            this.id3_target = this.Reader.NameTable.Add("target");
            this.id2_Item = this.Reader.NameTable.Add("");
        }
    }
    
    /// <summary>
    /// Base class that pairs the PathData reader with the PathData writer for PathDataSerializer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPathData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPathData();
        }
    }
    
    public sealed class PathDataSerializer : XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // True only when the current start element matches the name and namespace that
            // Read3_PathData accepts.
            return xmlReader.IsStartElement("PathData", "");
        }
        
        /// <summary>
        /// The cast throws InvalidCastException unless the writer came from CreateWriter.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPathData)(writer)).Write3_PathData(objectToSerialize);
        }
        
        /// <summary>
        /// The reader must be the XmlSerializationReaderPathData created by CreateReader.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPathData)(reader)).Read3_PathData();
        }
    }
    
    /// <summary>
    /// Describes the reader, writer and serializer for PathData to the XmlSerializer framework.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPathData();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPathData();
            }
        }
        
        /// <summary>
        /// Built on first access under the key "LostEmpire.LoadSave.DataElements.PathData::". The
        /// table is filled in a local first, so a reader of the field never sees it partly filled.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.PathData::"] = "Read3_PathData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.PathData::"] = "Write3_PathData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Caches one PathDataSerializer under the same type key.
        /// </summary>
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.PathData::", new PathDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// True only for PathData itself, not for a derived type.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PathData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// A new PathDataSerializer on each call; null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PathData))) {
                return new PathDataSerializer();
            }
            return null;
        }
    }
}
