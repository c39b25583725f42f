/*
 * Converts three save-data types, Current_Info, DataLeader and DefendMissionData, to XML, each in
 * its own namespace, and reads the first two back. Each writer derives from XmlSerializationWriter
 * and emits one root element named after the type, with one child element per field in a fixed
 * order. Each reader derives from XmlSerializationReader and rebuilds a new object from that
 * element, accepting the children in any order. An abstract XmlSerializer1 base and a sealed
 * serializer pair each reader with its writer, and XmlSerializerContract exposes them to
 * XmlSerializer through lazily built lookup tables. Every element is written and matched with no
 * namespace, and warnings about missing documentation stay off until the closing restore.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.Current_Info {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterCurrent_Info : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point called by Current_InfoSerializer.Serialize. A null argument still produces a
        /// document: a single Current_Info element marked xsi:nil, which the reader below turns
        /// back into null instead of failing.
        /// </summary>
        public void Write3_Current_Info(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("Current_Info", "");
                return;
            }
            // Flags the next element as the document root before Write2_Current_Info opens it.
            this.TopLevelElement();
            // Passes isNullable true and needType false, so the root never carries an xsi:type and
            // only an object whose type is exactly Current_Info passes the type check.
            this.Write2_Current_Info("Current_Info", "", ((global::LostEmpire.LoadSave.DataElements.Current_Info)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one Current_Info under element name n in namespace ns. isNullable decides whether
        /// a null object leaves an xsi:nil element or nothing at all. needType chooses between an
        /// exact-type check and writing an xsi:type attribute.
        /// </summary>
        private void Write2_Current_Info(string n, string ns, global::LostEmpire.LoadSave.DataElements.Current_Info o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // When no xsi:type will be written, a subclass could not be told apart on reading. Any
            // object whose runtime type is not exactly Current_Info is therefore rejected with an
            // exception.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.Current_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("Current_Info", "");
            }
            // The children are written in a fixed order: Player, Fleet, Map_Selection_Type, Star.
            // XmlConvert produces culture-independent text, so -5 is written as -5 on any machine
            // locale, and the raw writer is enough because that text never needs escaping.
            this.WriteElementStringRaw("Player", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.Current_Info)(o)).Player));
            this.WriteElementStringRaw("Fleet", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.Current_Info)(o)).Fleet));
            this.WriteElementStringRaw("Map_Selection_Type", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.Current_Info)(o)).Map_Selection_Type));
            this.WriteElementStringRaw("Star", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.Current_Info)(o)).Star));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <remarks/>
    public class XmlSerializationReaderCurrent_Info : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Interned names set by InitIDs; id2_Item holds the namespace that every element in this
        /// reader is compared against.
        /// </summary>
        private string id5_Map_Selection_Type;
        
        private string id4_Fleet;
        
        private string id6_Star;
        
        private string id2_Item;
        
        private string id3_Player;
        
        private string id1_Current_Info;
        
        /// <summary>
        /// Entry point called by Current_InfoSerializer.Deserialize. MoveToContent skips the
        /// declaration, whitespace and comments so the test sees the root. A root with another name
        /// or a namespace throws. If no element is reached, the node goes to UnknownNode and null
        /// is returned.
        /// </summary>
        public object Read3_Current_Info() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_Current_Info) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = this.Read2_Current_Info(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":Current_Info");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads one Current_Info element at the reader's position. It returns null for
        /// xsi:nil="true". Otherwise it returns a new object whose integers come from the children
        /// that are present; any absent child leaves the value the constructor set.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.Current_Info Read2_Current_Info(bool isNullable, bool checkType) {
            // The xsi:type is read before ReadNull, because ReadNull moves past a nil element and
            // the attribute would then be gone.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // An explicit xsi:type is accepted only if it names Current_Info with no namespace.
            // xsi:type="Other" throws, even on a nil element.
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != id1_Current_Info) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.Current_Info o;
            o = new global::LostEmpire.LoadSave.DataElements.Current_Info();
            // Holds one flag per scalar field, in the order Player, Fleet, Map_Selection_Type,
            // Star. Once a field is read, its flag blocks a second element of the same name, which
            // then falls through to UnknownNode. For <Player>1</Player><Player>2</Player>, Player
            // ends as 1.
            bool[] paramsRead = new bool[4];
            // Attributes other than namespace declarations are not part of Current_Info, so they
            // are reported through UnknownNode. MoveToElement then returns the reader from the
            // attributes to the element, which the IsEmptyElement test and ReadStartElement need.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // <Current_Info/> has no content and no end tag. Skip consumes it, and the object
            // keeps its constructor values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // CheckReaderCount compares ReaderCount between passes and throws if the loop stops
            // moving the reader, so a node that is never consumed cannot spin the loop forever.
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            // Runs until the closing Current_Info tag (EndElement) or the end of input (None).
            // Each pass tests every field name, which is why the children may arrive in any order.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == id3_Player) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // ReadElementString consumes the whole child, including its end tag.
                        // XmlConvert.ToInt32 throws on text such as "abc" or on a value outside
                        // the Int32 range, and that exception aborts the whole read.
                        o.Player = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((Reader.LocalName == id4_Fleet) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.Fleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((Reader.LocalName == id5_Map_Selection_Type) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.Map_Selection_Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((Reader.LocalName == id6_Star) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.Star = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        // Unmatched or repeated elements go to UnknownNode together with the list
                        // of expected names. UnknownNode reports the node and moves past it, so
                        // the loop keeps advancing.
                        this.UnknownNode(((object)(o)), ":Player, :Fleet, :Map_Selection_Type, :Star");
                    }
                }
                else {
                    // Non-element content, such as text between the children, is reported and
                    // passed over the same way.
                    this.UnknownNode(((object)(o)), ":Player, :Fleet, :Map_Selection_Type, :Star");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing Current_Info tag, so the reader sits just after the element
            // when the object is returned.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Runs while the reader is set up, before Read3_Current_Info. Adding the names to
        /// Reader.NameTable yields the same atomized string instances that the reader returns in
        /// LocalName and NamespaceURI.
        /// </summary>
        protected override void InitIDs() {
            id5_Map_Selection_Type = Reader.NameTable.Add("Map_Selection_Type");
            id4_Fleet = Reader.NameTable.Add("Fleet");
            id6_Star = Reader.NameTable.Add("Star");
            id2_Item = Reader.NameTable.Add("");
            id3_Player = Reader.NameTable.Add("Player");
            id1_Current_Info = Reader.NameTable.Add("Current_Info");
        }
    }
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderCurrent_Info();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterCurrent_Info();
        }
    }
    
    /// <remarks/>
    public sealed class Current_InfoSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement first moves past whitespace and comments, then tests for a Current_Info
        /// start tag with no namespace. Any other root element gives false.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("Current_Info", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterCurrent_Info)(writer)).Write3_Current_Info(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderCurrent_Info)(reader)).Read3_Current_Info();
        }
    }
    
    /// <remarks/>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Cached tables, each left null until its property is first read.
        /// </summary>
        private global::System.Collections.Hashtable readMethods;
        
        private global::System.Collections.Hashtable writeMethods;
        
        private global::System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each access returns a new reader, so callers never share one reader's position or state.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderCurrent_Info();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterCurrent_Info();
            }
        }
        
        /// <summary>
        /// Built on first access and reused afterwards. The entry is added to a local table first,
        /// and the field is only assigned while still null, so the field only ever refers to a
        /// table that already holds its entry.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The value is the name of the entry method, Read3_Current_Info, given as a
                    // string.
                    _tmp["LostEmpire.LoadSave.DataElements.Current_Info::"] = "Read3_Current_Info";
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
                    _tmp["LostEmpire.LoadSave.DataElements.Current_Info::"] = "Write3_Current_Info";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Unlike GetSerializer, this table keeps a single Current_InfoSerializer that
                    // is returned for every lookup of the key.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.Current_Info::", new Current_InfoSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Uses an exact type comparison, so a subclass of Current_Info gets false, in line with
        /// the writer's rejection of subclasses.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.Current_Info))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call, and null for any type other than Current_Info.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.Current_Info))) {
                return new Current_InfoSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.DataLeader {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterDataLeader : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Follows the same entry pattern as Write3_Current_Info: null becomes a nil DataLeader
        /// element, and anything else goes to Write2_DataLeader without an xsi:type.
        /// </summary>
        public void Write3_DataLeader(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("DataLeader", "");
                return;
            }
            this.TopLevelElement();
            this.Write2_DataLeader("DataLeader", "", ((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)), true, false);
        }
        
        /// <summary>
        /// The children are written in the order ID, Name, Owner, Age, Position, targetID, stats,
        /// partialStats, affinities. A runtime type other than exactly DataLeader throws when
        /// needType is false.
        /// </summary>
        private void Write2_DataLeader(string n, string ns, global::LostEmpire.LoadSave.DataElements.DataLeader o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.DataLeader))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("DataLeader", "");
            }
            this.WriteElementStringRaw("ID", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).ID));
            // Name is written with WriteElementString, which escapes characters such as < and &.
            // The numbers go through the raw variant because XmlConvert output needs no escaping.
            // A null Name writes no element.
            this.WriteElementString("Name", "", ((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).Name);
            this.WriteElementStringRaw("Owner", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).Owner));
            this.WriteElementStringRaw("Age", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).Age));
            this.WriteElementStringRaw("Position", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).Position));
            this.WriteElementStringRaw("targetID", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).targetID));
            // A null array writes nothing, so on reading the field keeps its constructor value.
            // Each item becomes an <int> child inside a stats wrapper, so {3, 7} gives
            // <stats><int>3</int><int>7</int></stats>. An empty array gives an empty stats
            // element, which reads back as a zero-length array.
            int[] a = ((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).stats;
            if ((a != null)) {
                this.WriteStartElement("stats", "", null, false);
                for (int ia = 0; (ia < a.Length); ia = (ia + 1)) {
                    this.WriteElementStringRaw("int", "", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                }
                this.WriteEndElement();
            }
            // partialStats and affinities both use <float> item elements. XmlConvert writes each
            // float in invariant form, so 0.5 becomes 0.5 and never 0,5.
            float[] a0 = ((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).partialStats;
            if ((a0 != null)) {
                this.WriteStartElement("partialStats", "", null, false);
                for (int ia0 = 0; (ia0 < a0.Length); ia0 = (ia0 + 1)) {
                    this.WriteElementStringRaw("float", "", System.Xml.XmlConvert.ToString(((float)(a0[ia0]))));
                }
                this.WriteEndElement();
            }
            float[] a1 = ((global::LostEmpire.LoadSave.DataElements.DataLeader)(o)).affinities;
            if ((a1 != null)) {
                this.WriteStartElement("affinities", "", null, false);
                for (int ia = 0; (ia < a1.Length); ia = (ia + 1)) {
                    this.WriteElementStringRaw("float", "", System.Xml.XmlConvert.ToString(((float)(a1[ia]))));
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <remarks/>
    public class XmlSerializationReaderDataLeader : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Interned names set by InitIDs. id10_int and id12_float are the item names inside the
        /// arrays, and id2_Item is the namespace that every element is compared against.
        /// </summary>
        private string id6_Age;
        
        private string id13_affinities;
        
        private string id4_Name;
        
        private string id3_ID;
        
        private string id9_stats;
        
        private string id5_Owner;
        
        private string id2_Item;
        
        private string id10_int;
        
        private string id7_Position;
        
        private string id11_partialStats;
        
        private string id12_float;
        
        private string id1_DataLeader;
        
        private string id8_targetID;
        
        /// <summary>
        /// Entry point called by DataLeaderSerializer.Deserialize. It throws on a root other than a
        /// DataLeader with no namespace, and returns null when no element is found.
        /// </summary>
        public object Read3_DataLeader() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_DataLeader) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = this.Read2_DataLeader(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":DataLeader");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Applies the same nil, xsi:type, attribute and empty-element handling as
        /// Read2_Current_Info, then loops over the children.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.DataLeader Read2_DataLeader(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != id1_DataLeader) 
                            || (xsiType.Namespace != id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.DataLeader o;
            o = new global::LostEmpire.LoadSave.DataElements.DataLeader();
            // Flags guard the six scalar fields against repeats. The array branches below test no
            // flag.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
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
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == id3_ID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((Reader.LocalName == id4_Name) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Name keeps the element text unchanged. An empty <Name/> gives an empty
                        // string, not null.
                        o.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((Reader.LocalName == id5_Owner) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.Owner = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((Reader.LocalName == id6_Age) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.Age = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((Reader.LocalName == id7_Position) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.Position = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((Reader.LocalName == id8_targetID) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.targetID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((Reader.LocalName == id9_stats) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // With xsi:nil="true" on stats, ReadNull skips the element and the field
                        // is left untouched.
                        if ((!this.ReadNull())) {
                            // a starts null and grows through EnsureArrayIndex, while ca counts
                            // the items actually read.
                            int[] a = null;
                            int ca = 0;
                            // <stats/> goes straight to ShrinkArray with a null buffer and a count
                            // of 0, which yields a zero-length array rather than null.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id10_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // EnsureArrayIndex returns a buffer with room at index
                                            // ca, allocating or enlarging it as needed, so the
                                            // buffer can be longer than the item count.
                                            a = ((int[])(this.EnsureArrayIndex(a, ca, typeof(int))));
                                            a[ca++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            // Children other than <int> are reported and skipped,
                                            // so <stats><int>1</int><x/><int>2</int></stats> still
                                            // gives {1, 2}.
                                            this.UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to exactly ca items, so three <int>
                            // children give a three-element array.
                            o.stats = ((int[])(this.ShrinkArray(a, ca, typeof(int), false)));
                        }
                    }
                    else if (((Reader.LocalName == id11_partialStats) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Follows the stats pattern with float items. XmlConvert.ToSingle accepts
                        // the INF, -INF and NaN spellings and throws on text such as "1,5".
                        if ((!this.ReadNull())) {
                            float[] a0 = null;
                            int ca0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id12_float) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a0 = ((float[])(this.EnsureArrayIndex(a0, ca0, typeof(float))));
                                            a0[ca0++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            this.UnknownNode(null, ":float");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, ":float");
                                    }
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            o.partialStats = ((float[])(this.ShrinkArray(a0, ca0, typeof(float), false)));
                        }
                    }
                    else if (((Reader.LocalName == id13_affinities) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Uses the same <float> item name as partialStats. The item loop only runs
                        // inside the affinities element, so the two arrays never mix.
                        if ((!this.ReadNull())) {
                            float[] a1 = null;
                            int ca = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id12_float) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            a1 = ((float[])(this.EnsureArrayIndex(a1, ca, typeof(float))));
                                            a1[ca++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            this.UnknownNode(null, ":float");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, ":float");
                                    }
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                            o.affinities = ((float[])(this.ShrinkArray(a1, ca, typeof(float), false)));
                        }
                    }
                    else {
                        // Unmatched or repeated scalar elements are reported with the full list of
                        // expected names and skipped.
                        this.UnknownNode(((object)(o)), ":ID, :Name, :Owner, :Age, :Position, :targetID, :stats, :partialStats, :affinities");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ID, :Name, :Owner, :Age, :Position, :targetID, :stats, :partialStats, :affinities");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing DataLeader tag before the object is returned.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns every name this reader compares, including the int and float item names used
        /// inside the arrays.
        /// </summary>
        protected override void InitIDs() {
            id6_Age = Reader.NameTable.Add("Age");
            id13_affinities = Reader.NameTable.Add("affinities");
            id4_Name = Reader.NameTable.Add("Name");
            id3_ID = Reader.NameTable.Add("ID");
            id9_stats = Reader.NameTable.Add("stats");
            id5_Owner = Reader.NameTable.Add("Owner");
            id2_Item = Reader.NameTable.Add("");
            id10_int = Reader.NameTable.Add("int");
            id7_Position = Reader.NameTable.Add("Position");
            id11_partialStats = Reader.NameTable.Add("partialStats");
            id12_float = Reader.NameTable.Add("float");
            id1_DataLeader = Reader.NameTable.Add("DataLeader");
            id8_targetID = Reader.NameTable.Add("targetID");
        }
    }
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDataLeader();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDataLeader();
        }
    }
    
    /// <remarks/>
    public sealed class DataLeaderSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true only when the next content is a DataLeader start tag with no namespace.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("DataLeader", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDataLeader)(writer)).Write3_DataLeader(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDataLeader)(reader)).Read3_DataLeader();
        }
    }
    
    /// <remarks/>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private global::System.Collections.Hashtable readMethods;
        
        private global::System.Collections.Hashtable writeMethods;
        
        private global::System.Collections.Hashtable typedSerializers;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderDataLeader();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterDataLeader();
            }
        }
        
        /// <summary>
        /// Filled once in a local table and stored only if the field is still null.
        /// </summary>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.DataLeader::"] = "Read3_DataLeader";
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
                    _tmp["LostEmpire.LoadSave.DataElements.DataLeader::"] = "Write3_DataLeader";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Keeps a single DataLeaderSerializer for the key, whereas GetSerializer
                    // creates a new one on each call.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.DataLeader::", new DataLeaderSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Exact type match: a subclass of DataLeader gets false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.DataLeader))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns null for any type other than DataLeader.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.DataLeader))) {
                return new DataLeaderSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.DefendMissionData {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationWriterDefendMissionData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point. A null object becomes a nil DefendMissionData element, and anything else is
        /// written without an xsi:type.
        /// </summary>
        public void Write13_DefendMissionData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("DefendMissionData", "");
                return;
            }
            this.TopLevelElement();
            this.Write12_DefendMissionData("DefendMissionData", "", ((global::LostEmpire.LoadSave.DataElements.DefendMissionData)(o)), true, false);
        }
        
        /// <summary>
        /// needType false rejects any object whose runtime type is not exactly DefendMissionData.
        /// </summary>
        private void Write12_DefendMissionData(string n, string ns, global::LostEmpire.LoadSave.DataElements.DefendMissionData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.DefendMissionData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("DefendMissionData", "");
            }
            // id, activationTurn, objectives, the two target-index fields and status are reached
            // through a MissionData cast. systemToDefendIndex is read from DefendMissionData
            // itself and written last.
            this.WriteElementStringRaw("id", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.MissionData)(o)).id));
            this.WriteElementStringRaw("activationTurn", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.MissionData)(o)).activationTurn));
            // Each of the three collections is written by its own IXmlSerializable.WriteXml inside
            // a wrapper element named after the field. Because isNullable is false, a null field
            // writes nothing.
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((global::LostEmpire.LoadSave.DataElements.MissionData)(o)).objectives)), "objectives", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((global::LostEmpire.LoadSave.DataElements.MissionData)(o)).fleetTargetsIndices)), "fleetTargetsIndices", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((global::LostEmpire.LoadSave.DataElements.MissionData)(o)).systemTargetsIndices)), "systemTargetsIndices", "", false, true);
            // status is written as the member name that Write1_QuestStatus returns, so Active
            // becomes <status>Active</status>.
            this.WriteElementString("status", "", this.Write1_QuestStatus(((global::LostEmpire.LoadSave.DataElements.MissionData)(o)).status));
            this.WriteElementStringRaw("systemToDefendIndex", "", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.DefendMissionData)(o)).systemToDefendIndex));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each listed QuestStatus member to its exact name. Any other value, such as a number
        /// cast to the enum, throws with that number in invariant-culture text and the enum's full
        /// name.
        /// </summary>
        private string Write1_QuestStatus(global::LostEmpire.GameLogic.Missions.QuestStatus v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented: s = "NeverPresented"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented: s = "BeingPresented"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Declined: s = "Declined"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Active: s = "Active"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Failed: s = "Failed"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Completed: s = "Completed"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven: s = "CompletedAndRewardsGiven"; break;
                default: throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LostEmpire.GameLogic.Missions.QuestStatus");
            }
            return s;
        }
        
        protected override void InitCallbacks() {
        }
    }
}

#pragma warning restore 1591
