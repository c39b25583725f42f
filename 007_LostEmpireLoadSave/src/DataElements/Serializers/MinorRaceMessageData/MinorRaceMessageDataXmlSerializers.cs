/*
 * Converts a MinorRaceMessageData object, its nested ContactMessageData and any chain of
 * ParentMessage objects to XML and back. The writer walks the object depth-first and emits one
 * child element per member in a fixed order. The reader accepts those children in any order and
 * builds a fresh object for each element it meets. All element names use the empty namespace, and
 * the reader matches them against strings that InitIDs stores from the reader's NameTable.
 * MinorRaceMessageDataSerializer routes calls to the top-level Write4 and Read4 methods, and
 * XmlSerializerContract exposes the same pairing through cached tables.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.MinorRaceMessageData {
    using System.Xml.Serialization;
    using System.Xml;
    
    
    public class XmlSerializationWriterMinorRaceMessageData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Starts the document, then writes either a nil MinorRaceMessageData element for a null
        /// object or the full element through Write3. Write3 is called with isNullable true and
        /// needType false, so a root element is always present.
        /// </summary>
        public void Write4_MinorRaceMessageData(System.Object o) {
            WriteStartDocument();
            // A null root still produces an element, marked with xsi:nil, so the reader can return
            // null instead of failing on a missing element.
            if ((o == null)) {
                WriteNullTagLiteral(@"MinorRaceMessageData", @"");
                return;
            }
            TopLevelElement();
            Write3_MinorRaceMessageData(@"MinorRaceMessageData", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceMessageData)(o)), true, false);
        }
        
        /// <summary>
        /// With isNullable false, a null object writes nothing, so a null ContactData or
        /// ParentMessage is simply absent from the output. With needType false, the runtime type
        /// must be exactly MinorRaceMessageData; a subclass instance throws instead of being
        /// written.
        /// </summary>
        private void Write3_MinorRaceMessageData(System.String n, System.String ns, LostEmpire.LoadSave.DataElements.MinorRaceMessageData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MinorRaceMessageData))) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"MinorRaceMessageData", @"");
            // Children are written in a fixed order: ContactData, ParentMessage, MessageType,
            // Responeses, ScienceToGive.
            Write2_ContactMessageData(@"ContactData", @"", ((LostEmpire.LoadSave.DataElements.ContactMessageData)o.@ContactData), false, false);
            // Recurses into this same method, so a chain of parents nests one element inside the
            // next. For example, a message whose parent is B writes B's children inside its own
            // ParentMessage element.
            Write3_MinorRaceMessageData(@"ParentMessage", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceMessageData)o.@ParentMessage), false, false);
            // The Int32 cast plus XmlConvert gives culture-invariant digits; for example, -5 is
            // written as "-5".
            WriteElementStringRaw(@"MessageType", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.@MessageType)));
            System.Int32[] a = ((System.Int32[])o.@Responeses);
            // A null array writes no Responeses element at all, while an empty array writes an
            // empty Responeses element. For example, {3, 7} becomes
            // <Responeses><int>3</int><int>7</int></Responeses>.
            if (a != null) {
                WriteStartElement(@"Responeses", @"", null, false);
                for (int ia = 0; ia < a.Length; ia++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((System.Int32)a[ia])));
                }
                WriteEndElement();
            }
            WriteElementStringRaw(@"ScienceToGive", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.@ScienceToGive)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Follows the same null and exact-type rules as Write3. It writes the three IDs as integer
        /// elements in the order SenderID, RecieverID, ResourcesInvolved.
        /// </summary>
        private void Write2_ContactMessageData(System.String n, System.String ns, LostEmpire.LoadSave.DataElements.ContactMessageData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ContactMessageData))) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ContactMessageData", @"");
            WriteElementStringRaw(@"SenderID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.@SenderID)));
            WriteElementStringRaw(@"RecieverID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.@RecieverID)));
            WriteElementStringRaw(@"ResourcesInvolved", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.@ResourcesInvolved)));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Each Read method consumes one element, including its end tag, and returns the populated
    /// object. Unexpected nodes are passed to UnknownNode rather than stopping the read.
    /// </summary>
    public class XmlSerializationReaderMinorRaceMessageData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These name strings are filled by InitIDs from the reader's NameTable. Every element and
        /// xsi:type check below compares Reader.LocalName and NamespaceURI against these fields.
        /// </summary>
        private System.String id10_SenderID;
        
        private System.String id4_ParentMessage;
        
        private System.String id5_MessageType;
        
        private System.String id12_ResourcesInvolved;
        
        /// <summary>
        /// Holds the empty string and serves as the namespace for every element name checked below.
        /// </summary>
        private System.String id2_Item;
        
        private System.String id6_Responeses;
        
        private System.String id7_int;
        
        private System.String id3_ContactData;
        
        private System.String id9_ContactMessageData;
        
        private System.String id8_ScienceToGive;
        
        private System.String id1_MinorRaceMessageData;
        
        private System.String id11_RecieverID;
        
        /// <summary>
        /// MoveToContent skips the prolog, whitespace and comments. A MinorRaceMessageData root is
        /// read with nil and xsi:type checks enabled, and any other element name throws. A
        /// non-element, such as the end of input, goes to UnknownNode and leaves the result null.
        /// </summary>
        public System.Object Read4_MinorRaceMessageData() {
            System.Object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_MinorRaceMessageData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = Read3_MinorRaceMessageData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":MinorRaceMessageData");
            }
            return (System.Object)o;
        }
        
        /// <summary>
        /// xsi:type and xsi:nil are read from the start tag first. A mismatched xsi:type throws
        /// even when the element is nil, and only after that check does a nil element return null.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MinorRaceMessageData Read3_MinorRaceMessageData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if ((checkType && (xsiType != null))) {
            if (((xsiType.Name != id1_MinorRaceMessageData) 
                        || (xsiType.Namespace != id2_Item))) {
                throw CreateUnknownTypeException(xsiType);
            }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.MinorRaceMessageData o;
            o = new LostEmpire.LoadSave.DataElements.MinorRaceMessageData();
            // Holds one once-only flag per member. Index 3, for Responeses, is never set, so every
            // Responeses element is read and a later one replaces the earlier array. A repeated
            // ContactData, ParentMessage, MessageType or ScienceToGive instead falls through to
            // UnknownNode.
            bool[] paramsRead = new bool[5];
            // Attributes other than xmlns declarations are handed to UnknownNode, because none of
            // them maps to a member.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((System.Object)(o)));
                }
            }
            // Moves back to the element after the attribute scan, so IsEmptyElement and
            // ReadStartElement see the start tag.
            Reader.MoveToElement();
            // An empty <MinorRaceMessageData/> yields an object with constructor defaults for
            // every member.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            // CheckReaderCount compares against this count on each pass, guarding against a loop
            // iteration that does not advance the reader.
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id3_ContactData)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // With checkType true, a child may carry its own xsi:type, which must name
                        // ContactMessageData. With nullable false, a nil ContactData is not turned
                        // into null.
                        o.@ContactData = Read2_ContactMessageData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] 
                                && (Reader.LocalName == id4_ParentMessage)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The recursion builds the parent chain to whatever depth the XML nests.
                        o.@ParentMessage = Read3_MinorRaceMessageData(false, true);
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] 
                                && (Reader.LocalName == id5_MessageType)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or is out of
                        // range, such as "7.5" or "2147483648".
                        o.@MessageType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((Reader.LocalName == id6_Responeses) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // A nil Responeses element leaves the property as the constructor set it.
                        if (!ReadNull()) {
                            System.Int32[] a_5 = null;
                            int ca_5 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id7_int) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // EnsureArrayIndex allocates the buffer on first use
                                            // and grows it when ca_5 reaches its length. As a
                                            // result, a_5 may be longer than the number of items
                                            // read.
                                            a_5 = ((System.Int32[])(EnsureArrayIndex(a_5, ca_5, typeof(System.Int32))));
                                            a_5[ca_5++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to ca_5 entries. Because isNullable is
                            // false, a null buffer from an empty Responeses element becomes a
                            // zero-length array. For example, children <int>3</int><int>7</int>
                            // give ca_5 = 2 and the array {3, 7}.
                            o.@Responeses = ((System.Int32[])(ShrinkArray(a_5, ca_5, typeof(System.Int32), false)));
                        }
                    }
                    else if ((!paramsRead[4] 
                                && ((Reader.LocalName == id8_ScienceToGive) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // Uses the same integer conversion as MessageType and throws on invalid
                        // text in the same way.
                        o.@ScienceToGive = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else {
                        // Unmatched child elements, including a second occurrence of a once-only
                        // member, go to UnknownNode together with the list of expected names.
                        UnknownNode(((System.Object)(o)), @":ContactData, :ParentMessage, :MessageType, :Responeses, :ScienceToGive");
                    }
                }
                else {
                    UnknownNode(((System.Object)(o)), @":ContactData, :ParentMessage, :MessageType, :Responeses, :ScienceToGive");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag, so the caller's loop resumes at the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Uses the same xsi:type, nil, attribute and empty-element handling as Read3. Missing
        /// children keep their constructor defaults, and each ID is accepted only once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ContactMessageData Read2_ContactMessageData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if ((checkType && (xsiType != null))) {
            if (((xsiType.Name != id9_ContactMessageData) 
                        || (xsiType.Namespace != id2_Item))) {
                throw CreateUnknownTypeException(xsiType);
            }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ContactMessageData o;
            o = new LostEmpire.LoadSave.DataElements.ContactMessageData();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((System.Object)(o)));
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
                    if (((!paramsRead[0] 
                                && (Reader.LocalName == id10_SenderID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.@SenderID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] 
                                && (Reader.LocalName == id11_RecieverID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.@RecieverID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] 
                                && (Reader.LocalName == id12_ResourcesInvolved)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.@ResourcesInvolved = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(((System.Object)(o)), @":SenderID, :RecieverID, :ResourcesInvolved");
                    }
                }
                else {
                    UnknownNode(((System.Object)(o)), @":SenderID, :RecieverID, :ResourcesInvolved");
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
        /// Adds each name to the reader's NameTable and keeps the returned strings. This must run
        /// before any Read method, since their name comparisons use these fields.
        /// </summary>
        protected override void InitIDs() {
            id10_SenderID = Reader.NameTable.Add(@"SenderID");
            id4_ParentMessage = Reader.NameTable.Add(@"ParentMessage");
            id5_MessageType = Reader.NameTable.Add(@"MessageType");
            id12_ResourcesInvolved = Reader.NameTable.Add(@"ResourcesInvolved");
            id2_Item = Reader.NameTable.Add(@"");
            id6_Responeses = Reader.NameTable.Add(@"Responeses");
            id7_int = Reader.NameTable.Add(@"int");
            id3_ContactData = Reader.NameTable.Add(@"ContactData");
            id9_ContactMessageData = Reader.NameTable.Add(@"ContactMessageData");
            id8_ScienceToGive = Reader.NameTable.Add(@"ScienceToGive");
            id1_MinorRaceMessageData = Reader.NameTable.Add(@"MinorRaceMessageData");
            id11_RecieverID = Reader.NameTable.Add(@"RecieverID");
        }
    }
    
    /// <summary>
    /// Subclasses get this namespace's MinorRaceMessageData reader and writer, matching the casts
    /// in MinorRaceMessageDataSerializer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMinorRaceMessageData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMinorRaceMessageData();
        }
    }
    
    /// <summary>
    /// Serializer implementation which allows XmlSerializer hosting in partial trust scenarios.
    /// </summary>
    public sealed class MinorRaceMessageDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true only for a MinorRaceMessageData start tag in the empty namespace, after
        /// skipping whitespace, comments and the prolog.
        /// </summary>
        public override System.Boolean CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"MinorRaceMessageData", @"");
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the writer is not the type CreateWriter makes.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMinorRaceMessageData)writer).Write4_MinorRaceMessageData(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast only succeeds for the reader type CreateReader makes.
            return ((XmlSerializationReaderMinorRaceMessageData)reader).Read4_MinorRaceMessageData();
        }
    }
    
    /// <summary>
    /// An optimized version of System.Xml.Serialization.XmlSerializerImplementation which
    /// allows XmlSerializer hosting in partial trust scenarios.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMinorRaceMessageData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMinorRaceMessageData();
            }
        }
        
        /// <summary>
        /// The table is built lazily without a lock. Concurrent first reads may build duplicate
        /// tables, but their contents are identical, so either one serves.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.MinorRaceMessageData::"] = @"Read4_MinorRaceMessageData";
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.MinorRaceMessageData::"] = @"Write4_MinorRaceMessageData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Stores one serializer instance that all table lookups share, whereas
                    // GetSerializer creates a new one on each call.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.MinorRaceMessageData::", new MinorRaceMessageDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Uses an exact type match, so subclasses are not accepted.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MinorRaceMessageData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns null for any type other than MinorRaceMessageData.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MinorRaceMessageData))) {
                return new MinorRaceMessageDataSerializer();
            }
            return null;
        }
    }
}
