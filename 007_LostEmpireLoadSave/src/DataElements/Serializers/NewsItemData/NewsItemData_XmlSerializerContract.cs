/*
 * Reads a NewsItemData object back from XML and connects that reader, and a matching writer class,
 * to the XmlSerializer framework. Read3_NewsItemData is the entry point: it checks the root
 * element, then hands off to Read2_NewsItemData, which builds the object and fills its fields from
 * child elements. NewsItemDataSerializer sends Serialize to the writer's Write3_NewsItemData and
 * Deserialize to Read3_NewsItemData. XmlSerializerContract exposes that serializer, fresh reader
 * and writer instances, and method-name tables keyed by the type name. Every name comparison uses
 * the id fields, which stay null until InitIDs fills them, so InitIDs has to run before any Read
 * method.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.NewsItemData {
    public class XmlSerializationReaderNewsItemData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN field holds a name string that InitIDs takes from the reader's name table, and
        /// the Read methods compare the current element's local name against it.
        /// </summary>
        private string id9_TurnNo;
        
        private string id1_NewsItemData;
        
        private string id7_NewsType;
        
        private string id8_Player;
        
        private string id12_HasLocation;
        
        private string id5_Body;
        
        /// <summary>
        /// Namespace that the root element, the xsi:type and every child element must carry to be
        /// matched.
        /// </summary>
        private string id2_Item;
        
        private string id11_Y;
        
        private string id6_ImageLocation;
        
        private string id4_CaptionVariable;
        
        private string id10_X;
        
        private string id3_Caption;
        
        /// <summary>
        /// Returns the deserialized object as object, or null when the reader is not on an element
        /// or the root carries xsi:nil.
        /// </summary>
        public object Read3_NewsItemData() {
            object o = null;
            // MoveToContent skips whitespace, comments, processing instructions and the XML
            // declaration, so the check below sees the first real node.
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((this.Reader.LocalName == this.id1_NewsItemData) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o = this.Read2_NewsItemData(true, true);
                }
                else {
                    // A root element with any other name or namespace throws instead of being
                    // skipped.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // When the current node is not an element, for example at end of input, the node
                // is reported to UnknownNode and o stays null.
                this.UnknownNode(null, ":NewsItemData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one NewsItemData from the element the reader is on and leaves the reader just
        /// past its closing tag.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.NewsItemData Read2_NewsItemData(bool isNullable, bool checkType) {
            // The xsi:type attribute is only looked up when checkType is true; Read3_NewsItemData
            // always passes true.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // ReadNull returns true when the element is marked xsi:nil, and in that case the
                // method returns null after the type check below.
                isNull = this.ReadNull();
            }
            // A missing xsi:type is accepted, but one naming any other type or namespace throws.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != this.id1_NewsItemData) 
                        || (xsiType.Namespace != this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            // The parameterless constructor runs first, so any field whose child element is absent
            // keeps the value that constructor gives it.
            LostEmpire.LoadSave.DataElements.NewsItemData o = new LostEmpire.LoadSave.DataElements.NewsItemData();
            // One flag per field, indexed in the order of the if chain below (0 Caption through 9
            // HasLocation). Once a flag is set, a repeated element of that name falls through to
            // UnknownNode, so the first occurrence wins.
            bool[] paramsRead = new bool[10];
            // Every attribute except namespace declarations is handed to UnknownNode, because no
            // field of NewsItemData is read from an attribute.
            while (this.Reader.MoveToNextAttribute()) {
                if ((!this.IsXmlnsAttribute(this.Reader.Name))) {
                    this.UnknownNode(o);
                }
            }
            // Returns from the last attribute to the element itself, so that IsEmptyElement and
            // ReadStartElement apply to NewsItemData.
            this.Reader.MoveToElement();
            // For <NewsItemData/> the reader skips the element and the freshly constructed object
            // is returned with no field set from XML.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = this.ReaderCount;
            // Loops until the closing NewsItemData tag or the end of input. Children may come in
            // any order, and each pass consumes exactly one node.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (this.Reader.LocalName == this.id3_Caption)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.Caption = this.Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (this.Reader.LocalName == this.id4_CaptionVariable)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.CaptionVariable = this.Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (this.Reader.LocalName == this.id5_Body)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.Body = this.Reader.ReadElementString();
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (this.Reader.LocalName == this.id6_ImageLocation)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.ImageLocation = this.Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (this.Reader.LocalName == this.id7_NewsType)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or does not fit
                        // in Int32; for example <NewsType>4</NewsType> sets NewsType to 4.
                        o.NewsType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (this.Reader.LocalName == this.id8_Player)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.Player = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && (this.Reader.LocalName == this.id9_TurnNo)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.TurnNo = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((!paramsRead[7] && (this.Reader.LocalName == this.id10_X)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.X = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((!paramsRead[8] && (this.Reader.LocalName == this.id11_Y)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        o.Y = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((!paramsRead[9] && (this.Reader.LocalName == this.id12_HasLocation)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 or 0, so
                        // <HasLocation>1</HasLocation> sets HasLocation to true; any other text
                        // throws.
                        o.HasLocation = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else {
                        // Elements with an unknown name, and repeats of a field already read, are
                        // passed to UnknownNode together with the list of names expected here.
                        this.UnknownNode(o, ":Caption, :CaptionVariable, :Body, :ImageLocation, :NewsType, :Player, :TurnNo, :X, :Y, :HasLocation");
                    }
                }
                else {
                    // Non-element nodes between the fields, such as stray text, are reported the
                    // same way.
                    this.UnknownNode(o, ":Caption, :CaptionVariable, :Body, :ImageLocation, :NewsType, :Player, :TurnNo, :X, :Y, :HasLocation");
                }
                // Skips any whitespace or comments after the node just handled, so the loop test
                // sees the next element or the closing tag.
                this.Reader.MoveToContent();
                // CheckReaderCount compares the reader's position with the previous pass, to catch
                // a pass that did not move the reader forward.
                this.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing NewsItemData tag, leaving the reader positioned after the whole
            // element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered; this type reads only NewsItemData and needs no others.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and keeps the returned string, which the Read
        /// methods compare against.
        /// </summary>
        protected override void InitIDs() {
            this.id9_TurnNo = this.Reader.NameTable.Add("TurnNo");
            this.id1_NewsItemData = this.Reader.NameTable.Add("NewsItemData");
            this.id7_NewsType = this.Reader.NameTable.Add("NewsType");
            this.id8_Player = this.Reader.NameTable.Add("Player");
            this.id12_HasLocation = this.Reader.NameTable.Add("HasLocation");
            this.id5_Body = this.Reader.NameTable.Add("Body");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id11_Y = this.Reader.NameTable.Add("Y");
            this.id6_ImageLocation = this.Reader.NameTable.Add("ImageLocation");
            this.id4_CaptionVariable = this.Reader.NameTable.Add("CaptionVariable");
            this.id10_X = this.Reader.NameTable.Add("X");
            this.id3_Caption = this.Reader.NameTable.Add("Caption");
        }
    }
    
    /// <summary>
    /// Base class that pairs the NewsItemData reader and writer, so every serializer derived from
    /// it creates a matching pair through CreateReader and CreateWriter.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderNewsItemData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterNewsItemData();
        }
    }
    
    public sealed class NewsItemDataSerializer : XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // True only when the reader's current start element has the same name and namespace
            // that Read3_NewsItemData accepts; IsStartElement can first move the reader past
            // whitespace.
            return xmlReader.IsStartElement("NewsItemData", "");
        }
        
        /// <summary>
        /// The cast assumes the writer came from CreateWriter; a writer of any other type throws
        /// InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterNewsItemData)(writer)).Write3_NewsItemData(objectToSerialize);
        }
        
        /// <summary>
        /// Likewise, the reader must be the XmlSerializationReaderNewsItemData made by
        /// CreateReader.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderNewsItemData)(reader)).Read3_NewsItemData();
        }
    }
    
    /// <summary>
    /// Maps the NewsItemData type to its reader, writer and serializer for the XmlSerializer
    /// framework. No other type is handled here.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each access returns a new reader. Readers hold per-document state, such as the id fields
        /// set by InitIDs.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderNewsItemData();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterNewsItemData();
            }
        }
        
        /// <summary>
        /// The table is built on first access and cached. Its key is the full type name followed by
        /// "::", and it maps to the name of the public read method.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    // The table is filled in a local and stored only afterwards, so the field
                    // never refers to a partly filled table.
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NewsItemData::"] = "Read3_NewsItemData";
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
                    _tmp["LostEmpire.LoadSave.DataElements.NewsItemData::"] = "Write3_NewsItemData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Caches one NewsItemDataSerializer under the same type key that ReadMethods and
        /// WriteMethods use.
        /// </summary>
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.NewsItemData::", new NewsItemDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact NewsItemData type matches; a type derived from it returns false.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NewsItemData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new NewsItemDataSerializer on each call, or null for any other type, including
        /// types derived from NewsItemData.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NewsItemData))) {
                return new NewsItemDataSerializer();
            }
            return null;
        }
    }
}
