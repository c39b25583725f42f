/*
 * Converts NebulaPropertyData objects to and from XML: a NebulaPropertyData element in the empty
 * namespace with Type, Multiplier, IsPositive and ID children.
 * NebulaPropertyDataSerializer.Serialize calls Write3_NebulaPropertyData, which writes the
 * document start and delegates the element to Write2_NebulaPropertyData. Deserialize calls
 * Read3_NebulaPropertyData, which checks the root and delegates to Read2_NebulaPropertyData. The
 * writer emits the children in a fixed order, while the reader takes them in any order, each at
 * most once, and leaves absent ones at their defaults. XmlSerializerContract and XmlSerializer1
 * bind the reader, writer and serializer to this single type.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.NebulaPropertyData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterNebulaPropertyData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Top-level write. Null becomes a NebulaPropertyData element marked xsi:nil; any other
        /// object is written with needType false, so it must be exactly NebulaPropertyData.
        /// </summary>
        public void Write3_NebulaPropertyData(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("NebulaPropertyData", "");
                return;
            }
            TopLevelElement();
            Write2_NebulaPropertyData("NebulaPropertyData", "", ((LostEmpire.LoadSave.DataElements.NebulaPropertyData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes element n for o. A null o writes a nil tag only when isNullable is true, and a
        /// subclass of NebulaPropertyData throws when needType is false.
        /// </summary>
        private void Write2_NebulaPropertyData(string n, string ns, LostEmpire.LoadSave.DataElements.NebulaPropertyData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.NebulaPropertyData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                WriteXsiType("NebulaPropertyData", "");
            }
            // Type is written as a plain integer and read back with ToInt32.
            WriteElementStringRaw("Type", "", System.Xml.XmlConvert.ToString(((int)(o.Type))));
            WriteElementStringRaw("Multiplier", "", System.Xml.XmlConvert.ToString(((float)(o.Multiplier))));
            // XmlConvert writes booleans as "true" or "false"; the reader's ToBoolean also accepts
            // "1" and "0".
            WriteElementStringRaw("IsPositive", "", System.Xml.XmlConvert.ToString(((bool)(o.IsPositive))));
            // ID is free text, so it goes through WriteElementString, which escapes text, instead
            // of the raw form used for the numbers and boolean above.
            WriteElementString("ID", "", ((string)(o.ID)));
            WriteEndElement(((object)(o)));
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Reads a NebulaPropertyData tree, matching element names by reference against the atoms held
    /// in its id fields.
    /// </summary>
    public class XmlSerializationReaderNebulaPropertyData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id6_ID;
        
        private string id5_IsPositive;
        
        private string id4_Multiplier;
        
        private string id3_Type;
        
        private string id2_Item;
        
        private string id1_NebulaPropertyData;
        
        /// <summary>
        /// A root element with another name or namespace throws; a non-element node goes to
        /// UnknownNode and null is returned.
        /// </summary>
        public object Read3_NebulaPropertyData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_NebulaPropertyData) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = this.Read2_NebulaPropertyData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":NebulaPropertyData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one NebulaPropertyData. A mismatched xsi:type throws even on a nil element,
        /// xsi:nil returns null, and a self-closing element returns constructor defaults.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.NebulaPropertyData Read2_NebulaPropertyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id1_NebulaPropertyData) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.NebulaPropertyData o = new LostEmpire.LoadSave.DataElements.NebulaPropertyData();
            // Flags for Type, Multiplier, IsPositive and ID, in that order. A repeated child fails
            // its flag and is reported to UnknownNode, so the first value wins.
            bool[] paramsRead = new bool[4];
            // All attributes must be unknown.
            while (Reader.MoveToNextAttribute()) {
                // Only namespace declarations are allowed as attributes; any others go to
                // UnknownNode.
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
            // Counters for CheckReaderCount, which stops a loop that no longer advances the
            // reader.
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_Type) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_Multiplier) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Invariant float parse, for example "0.75"; malformed text throws
                        // FormatException.
                        o.Multiplier = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id5_IsPositive) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Accepts true, false, 1 or 0, with surrounding whitespace allowed; any
                        // other text throws.
                        o.IsPositive = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id6_ID) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // ID is taken as text without conversion; an empty <ID/> gives an empty
                        // string, not null.
                        o.ID = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":Type, :Multiplier, :IsPositive, :ID");
                    }
                }
                else {
                    // Non-element nodes between children, such as text, go to UnknownNode.
                    UnknownNode(((object)(o)), ":Type, :Multiplier, :IsPositive, :ID");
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
        /// Adds the names compared in the Read methods to the name table; a name left out here
        /// would never match by reference.
        /// </summary>
        protected override void InitIDs() {
            id6_ID = Reader.NameTable.Add("ID");
            id5_IsPositive = Reader.NameTable.Add("IsPositive");
            id4_Multiplier = Reader.NameTable.Add("Multiplier");
            id3_Type = Reader.NameTable.Add("Type");
            id2_Item = Reader.NameTable.Add("");
            id1_NebulaPropertyData = Reader.NameTable.Add("NebulaPropertyData");
        }
    }
    
    /// <summary>
    /// Exposes the reader, writer and serializer for NebulaPropertyData only; for any other type
    /// CanSerialize is false and GetSerializer returns null.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderNebulaPropertyData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterNebulaPropertyData();
            }
        }
        
        /// <summary>
        /// Created on first access, mapping the type key (full name plus "::") to the top-level
        /// read method. The inner check keeps a table that another caller stored in between.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NebulaPropertyData::"] = "Read3_NebulaPropertyData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Same pattern, here for the write method name.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NebulaPropertyData::"] = "Write3_NebulaPropertyData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Same pattern; one serializer instance is cached and returned afterwards.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.NebulaPropertyData::", new NebulaPropertyDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NebulaPropertyData))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NebulaPropertyData))) {
                return new NebulaPropertyDataSerializer();
            }
            return null;
        }
    }
    
    /// <summary>
    /// Supplies this file's reader and writer, which the casts in the serializer below depend on.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderNebulaPropertyData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterNebulaPropertyData();
        }
    }
    
    public sealed class NebulaPropertyDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only at a NebulaPropertyData start tag in the empty namespace; whitespace before it
        /// is skipped.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("NebulaPropertyData", "");
        }
        
        /// <summary>
        /// Hands the object to the top-level writer, so null yields a nil element.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterNebulaPropertyData)(writer)).Write3_NebulaPropertyData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns the object read, or null for a nil root.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderNebulaPropertyData)(reader)).Read3_NebulaPropertyData();
        }
    }
}
