/*
 * Converts Pact_Data objects, which carry an Active flag and a TurnsLeft count, to and from XML
 * and registers that pair with the XmlSerializer framework. Write3_Pact_Data starts the document
 * and passes the object to Write2_Pact_Data, which writes Active and then TurnsLeft.
 * Read3_Pact_Data checks the root element, and Read2_Pact_Data rebuilds the object, accepting the
 * two children in either order. Pact_DataSerializer routes Serialize and Deserialize to these
 * entry points, and XmlSerializerContract supplies the serializer, reader, writer and method-name
 * tables for the Pact_Data type only. The reader's id fields are set in InitIDs and must be filled
 * before a read.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Pact_Data {
    public class XmlSerializationWriterPact_Data : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public write entry point; it takes object so that the framework can call it through the
        /// WriteMethods table.
        /// </summary>
        public void Write3_Pact_Data(object o) {
            this.WriteStartDocument();
            // A null object is written as a Pact_Data element marked xsi:nil, and nothing else
            // follows it.
            if ((o == null)) {
                this.WriteNullTagLiteral("Pact_Data", "");
                return;
            }
            this.TopLevelElement();
            // isNullable is true and needType is false, so the exact-type check below runs and no
            // xsi:type is written.
            this.Write2_Pact_Data("Pact_Data", "", ((LostEmpire.LoadSave.DataElements.Pact_Data)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one Pact_Data element named n in namespace ns, with its fields as child elements.
        /// </summary>
        private void Write2_Pact_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Pact_Data o, bool isNullable, bool needType) {
            // A null object becomes a nil element only when isNullable is set; otherwise nothing
            // at all is written.
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // When no xsi:type is written, the object must be exactly Pact_Data; an instance of a
            // derived type throws here.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Pact_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Pact_Data", "");
            }
            // Fields are written in a fixed order. For example, Active true and TurnsLeft 3 give
            // <Pact_Data><Active>true</Active><TurnsLeft>3</TurnsLeft></Pact_Data>.
            this.WriteElementStringRaw("Active", "", System.Xml.XmlConvert.ToString(((bool)(o.Active))));
            this.WriteElementStringRaw("TurnsLeft", "", System.Xml.XmlConvert.ToString(((int)(o.TurnsLeft))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderPact_Data : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Name strings filled in InitIDs; id2_Item is the namespace that each matched element must
        /// carry.
        /// </summary>
        private string id4_TurnsLeft;
        
        private string id3_Active;
        
        private string id1_Pact_Data;
        
        private string id2_Item;
        
        /// <summary>
        /// Returns the Pact_Data read from the root element, or null when the root is nil or the
        /// reader is not on an element.
        /// </summary>
        public object Read3_Pact_Data() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((this.Reader.LocalName == this.id1_Pact_Data) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o = this.Read2_Pact_Data(true, true);
                }
                else {
                    // A root element with any other name or namespace throws.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":Pact_Data");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.Pact_Data Read2_Pact_Data(bool isNullable, bool checkType) {
            // The xsi:type is checked only when checkType is true; a type naming anything but
            // Pact_Data throws below.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // An element marked xsi:nil makes the method return null.
                isNull = this.ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != this.id1_Pact_Data) 
                        || (xsiType.Namespace != this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if ((isNull == true)) {
                return null;
            }
            // Fields whose elements are missing keep the values the parameterless constructor
            // gives them.
            LostEmpire.LoadSave.DataElements.Pact_Data o = new LostEmpire.LoadSave.DataElements.Pact_Data();
            // Flag 0 is Active and flag 1 is TurnsLeft. A repeated element of either name goes to
            // UnknownNode, so its first value is kept.
            bool[] paramsRead = new bool[2];
            // Attributes other than namespace declarations are reported to UnknownNode; neither
            // field is read from an attribute.
            while (this.Reader.MoveToNextAttribute()) {
                if ((!this.IsXmlnsAttribute(this.Reader.Name))) {
                    this.UnknownNode(o);
                }
            }
            this.Reader.MoveToElement();
            // For <Pact_Data/> the element is skipped and the object is returned with constructor
            // values only.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = this.ReaderCount;
            // Reads children in any order until the closing tag or the end of input.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (this.Reader.LocalName == this.id3_Active)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 or 0 and throws on other
                        // text.
                        o.Active = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (this.Reader.LocalName == this.id4_TurnsLeft)) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        // Throws on text that is not an integer or does not fit in Int32; for
                        // example <TurnsLeft>5</TurnsLeft> sets TurnsLeft to 5.
                        o.TurnsLeft = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Elements with an unknown name, and repeats of a field already read, go
                        // to UnknownNode with the list of expected names.
                        this.UnknownNode(o, ":Active, :TurnsLeft");
                    }
                }
                else {
                    this.UnknownNode(o, ":Active, :TurnsLeft");
                }
                this.Reader.MoveToContent();
                // Checks that this pass moved the reader forward, which keeps the loop from
                // spinning on a node it cannot consume.
                this.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing Pact_Data tag.
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and keeps the returned string for the
        /// comparisons above.
        /// </summary>
        protected override void InitIDs() {
            this.id4_TurnsLeft = this.Reader.NameTable.Add("TurnsLeft");
            this.id3_Active = this.Reader.NameTable.Add("Active");
            this.id1_Pact_Data = this.Reader.NameTable.Add("Pact_Data");
            this.id2_Item = this.Reader.NameTable.Add("");
        }
    }
    
    /// <summary>
    /// Base class that pairs the Pact_Data reader with the Pact_Data writer for the serializer
    /// below.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPact_Data();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPact_Data();
        }
    }
    
    public sealed class Pact_DataSerializer : XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // True only when the current start element matches the name and namespace that
            // Read3_Pact_Data accepts.
            return xmlReader.IsStartElement("Pact_Data", "");
        }
        
        /// <summary>
        /// The writer must be the one created by CreateWriter; the cast throws InvalidCastException
        /// for any other.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPact_Data)(writer)).Write3_Pact_Data(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPact_Data)(reader)).Read3_Pact_Data();
        }
    }
    
    /// <summary>
    /// Connects the Pact_Data type to its reader, writer and serializer; every lookup answers for
    /// that one type only.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPact_Data();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPact_Data();
            }
        }
        
        /// <summary>
        /// Lazily builds a table that maps the key "LostEmpire.LoadSave.DataElements.Pact_Data::"
        /// to the read method's name. It is filled in a local before being stored, so the field is
        /// never seen partly filled.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.Pact_Data::"] = "Read3_Pact_Data";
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
                    _tmp["LostEmpire.LoadSave.DataElements.Pact_Data::"] = "Write3_Pact_Data";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Caches one Pact_DataSerializer under the same key used by the method tables.
        /// </summary>
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.Pact_Data::", new Pact_DataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Matches the exact type only; a type derived from Pact_Data is not accepted.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.Pact_Data))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Gives a new serializer on each call, and null for every other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.Pact_Data))) {
                return new Pact_DataSerializer();
            }
            return null;
        }
    }
}
