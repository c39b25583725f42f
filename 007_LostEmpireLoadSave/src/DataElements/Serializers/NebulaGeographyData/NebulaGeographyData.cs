/*
 * Turns XML into NebulaGeographyData objects. The XML is a root element with X and Y numbers and a
 * Points list of NebulaPointData children, all in the empty namespace.
 * NebulaGeographyDataSerializer is the entry point: its Deserialize casts the reader it is given
 * to the type that XmlSerializer1.CreateReader produces, then calls Read4_NebulaGeographyData.
 * That method checks the root name and hands off to Read3_NebulaGeographyData, which calls
 * Read2_NebulaPointData once per list item. Element names are matched by reference against strings
 * that InitIDs adds to the reader's name table, so that table must be filled before any Read
 * method runs.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.NebulaGeographyData {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Reads one NebulaGeographyData tree. Each id field holds a name-table atom, so name checks
    /// are reference comparisons rather than character-by-character string comparisons.
    /// </summary>
    public class XmlSerializationReaderNebulaGeographyData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id7_Color;
        
        private string id5_Points;
        
        /// <summary>
        /// Atom for the empty string, used as the namespace that every element here must have.
        /// </summary>
        private string id2_Item;
        
        private string id4_Y;
        
        private string id8_Radius;
        
        private string id6_NebulaPointData;
        
        private string id3_X;
        
        private string id1_NebulaGeographyData;
        
        /// <summary>
        /// Moves past whitespace and declarations to the first content node. A root element with
        /// any other name or namespace throws. A non-element node, such as the end of input, is
        /// passed to UnknownNode and null is returned.
        /// </summary>
        public object Read4_NebulaGeographyData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_NebulaGeographyData) 
                            && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = this.Read3_NebulaGeographyData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":NebulaGeographyData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one NebulaGeographyData from the current element. With checkType, an xsi:type
        /// other than NebulaGeographyData in the empty namespace throws; with isNullable, xsi:nil
        /// makes it return null. Children may come in any order, but X and Y are each taken once: a
        /// second X fails its paramsRead check and goes to UnknownNode instead of overwriting the
        /// first.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.NebulaGeographyData Read3_NebulaGeographyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id1_NebulaGeographyData) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // The type check runs before this nil return, so a nil element with a wrong xsi:type
            // still throws.
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.NebulaGeographyData o = new LostEmpire.LoadSave.DataElements.NebulaGeographyData();
            bool[] paramsRead = new bool[3];
            // All attributes must be unknown.
            while (Reader.MoveToNextAttribute()) {
                // Namespace declarations are skipped; any other attribute is reported to
                // UnknownNode and not stored.
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Returns from the last attribute to the element itself, so IsEmptyElement and
            // ReadStartElement see the element.
            Reader.MoveToElement();
            // A self-closing element yields an object with constructor defaults for X, Y and
            // Points.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // CheckReaderCount uses these two counters to detect an iteration that did not advance
            // the reader, which would otherwise loop forever.
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_X) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // XmlConvert parses the invariant XML form, so text such as "1.5" or "INF"
                        // is accepted and malformed text throws FormatException.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_Y) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(id5_Points) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // An xsi:nil Points leaves o.Points at whatever the constructor set.
                        if (!ReadNull()) {
                            // a_2 is a growable buffer and ca_2 counts its filled slots.
                            // EnsureArrayIndex enlarges the buffer when ca_2 reaches its length,
                            // so the buffer can be longer than the item count.
                            LostEmpire.LoadSave.DataElements.NebulaPointData[] a_2 = null;
                            int ca_2 = 0;
                            // An empty <Points/> leaves the buffer null and the count zero, and
                            // goes straight on to ShrinkArray.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id6_NebulaPointData) 
                                                    && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            a_2 = ((LostEmpire.LoadSave.DataElements.NebulaPointData[])(EnsureArrayIndex(a_2, ca_2, typeof(LostEmpire.LoadSave.DataElements.NebulaPointData))));
                                            // Each item is read as nullable, so an xsi:nil item
                                            // stores a null entry in the list.
                                            a_2[ca_2++] = this.Read2_NebulaPointData(true, true);
                                        }
                                        else {
                                            // Children with other names, and text or other
                                            // non-element nodes, are passed to UnknownNode and do
                                            // not end the loop.
                                            this.UnknownNode(null, ":NebulaPointData");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, ":NebulaPointData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to ca_2 entries. For example, three
                            // NebulaPointData children give ca_2 = 3 and a three-element Points
                            // array.
                            o.Points = ((LostEmpire.LoadSave.DataElements.NebulaPointData[])(ShrinkArray(a_2, ca_2, typeof(LostEmpire.LoadSave.DataElements.NebulaPointData), false)));
                        }
                    }
                    else {
                        UnknownNode(((object)(o)), ":X, :Y, :Points");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":X, :Y, :Points");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the closing tag of the NebulaGeographyData element.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Builds one NebulaPointData with the same rules as the geography reader. An xsi:type must
        /// name NebulaPointData, xsi:nil returns null, and X, Y, Color and Radius may come in any
        /// order but each is taken only once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.NebulaPointData Read2_NebulaPointData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && (xsiType != null))) {
                if (((object)(xsiType.Name) != (object)(id6_NebulaPointData) 
                            || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.NebulaPointData o = new LostEmpire.LoadSave.DataElements.NebulaPointData();
            bool[] paramsRead = new bool[4];
            // All attributes must be unknown.
            while (Reader.MoveToNextAttribute()) {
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
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_X) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_Y) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id7_Color) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        // Color is parsed as a 32-bit integer, so a fractional or out-of-range
                        // value throws instead of being rounded.
                        o.Color = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id8_Radius) 
                                && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                        o.Radius = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), ":X, :Y, :Color, :Radius");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":X, :Y, :Color, :Radius");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered for these types.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each element name and the empty namespace to the reader's name table. The Read
        /// methods compare by reference against these atoms, so a name not added here would never
        /// match.
        /// </summary>
        protected override void InitIDs() {
            id7_Color = Reader.NameTable.Add("Color");
            id5_Points = Reader.NameTable.Add("Points");
            id2_Item = Reader.NameTable.Add("");
            id4_Y = Reader.NameTable.Add("Y");
            id8_Radius = Reader.NameTable.Add("Radius");
            id6_NebulaPointData = Reader.NameTable.Add("NebulaPointData");
            id3_X = Reader.NameTable.Add("X");
            id1_NebulaGeographyData = Reader.NameTable.Add("NebulaGeographyData");
        }
    }
    
    /// <summary>
    /// Lets callers get the reader, the writer and a NebulaGeographyDataSerializer for
    /// NebulaGeographyData; every other type is refused.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderNebulaGeographyData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterNebulaGeographyData();
            }
        }
        
        /// <summary>
        /// Built on first access. The table maps the key (the full type name followed by "::") to
        /// the name of the top-level read method. The second null check keeps a table that another
        /// caller stored in between.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NebulaGeographyData::"] = "Read4_NebulaGeographyData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as ReadMethods, here naming the top-level write method.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.NebulaGeographyData::"] = "Write4_NebulaGeographyData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Same lazy pattern, mapping the key to a serializer instance that is kept and returned on
        /// later reads of the property.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.NebulaGeographyData::", new NebulaGeographyDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NebulaGeographyData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call for NebulaGeographyData and null for any other
        /// type, matching CanSerialize.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.NebulaGeographyData))) {
                return new NebulaGeographyDataSerializer();
            }
            return null;
        }
    }
    
    /// <summary>
    /// Binds the reader and writer types used by the serializer below, which is what makes its
    /// casts in Serialize and Deserialize hold.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderNebulaGeographyData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterNebulaGeographyData();
        }
    }
    
    public sealed class NebulaGeographyDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only when the reader is at, or moves past whitespace to, a NebulaGeographyData
        /// start tag in the empty namespace.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("NebulaGeographyData", "");
        }
        
        /// <summary>
        /// Passes the object to the writer's top-level write method; the cast relies on
        /// CreateWriter above.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterNebulaGeographyData)(writer)).Write4_NebulaGeographyData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns the object from Read4_NebulaGeographyData, which is null for a nil root.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderNebulaGeographyData)(reader)).Read4_NebulaGeographyData();
        }
    }
}
