/*
 * Converts three save-data object types to and from XML elements of the same names:
 * MRFleetManagementData, MRPatrolFleetBehaviorData and MRShipDesignContainerData, each in its own
 * namespace. In each namespace a reader class walks the element tree into a fresh object, and a
 * writer class, where one is shown here, emits child elements in a fixed order. An abstract
 * XmlSerializer1 pairs that reader and writer, and a sealed serializer routes the base
 * XmlSerializer's Serialize and Deserialize calls to the top-level Write and Read methods. The
 * first two namespaces also expose an XmlSerializerContract that maps the data type's key to those
 * method names and serializer instances. Readers accept child elements in any order, but a
 * repeated scalar element is not read again.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MRFleetManagementData {
    
    
    /// <summary>
    /// Turns an MRFleetManagementData element into an object by matching child element names
    /// against the strings atomized in InitIDs.
    /// </summary>
    public class XmlSerializationReaderMRFleetManagementData : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Name strings filled by InitIDs from the reader's NameTable; every comparison below uses
        /// them, so they must be set before any Read method runs.
        /// </summary>
        private string id1_MRFleetManagementData;
        private string id5_NextToBuildID;
        private string id4_FleetControllers;
        private string id2_Item;
        private string id3_OwnerID;
        private string id6_NextToGetShip;
        
        /// <summary>
        /// Entry point for deserialization: expects the current node to be an MRFleetManagementData
        /// element and returns the built object, or null when the content is not an element.
        /// </summary>
        public object Read3_MRFleetManagementData() {
            object o = null;
            // Skips whitespace, comments and processing instructions so the checks below see the
            // first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Both the local name and the namespace held in id2_Item must match; a root with
                // another name or namespace is rejected outright.
                if (((Reader.LocalName == id1_MRFleetManagementData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = Read2_MRFleetManagementData(true, true);
                }
                else {
                    // A wrong root element is fatal rather than skipped, so the caller gets an
                    // exception instead of a null result.
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content is passed to the unknown-node handling and o stays null,
                // which is what the method returns.
                UnknownNode(null, ":MRFleetManagementData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one MRFleetManagementData from the current element: honours xsi:nil and xsi:type,
        /// ignores stray attributes, then fills the four fields from child elements until the
        /// closing tag.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRFleetManagementData Read2_MRFleetManagementData(bool isNullable, bool checkType) {
            // The xsi:type attribute is read only when checkType is set; the top-level caller
            // passes true.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            // An xsi:type naming any other type or namespace throws, so a derived-type marker is
            // never silently accepted as this type.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id1_MRFleetManagementData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            // With xsi:nil="true" the element stands for a null object and no child content is
            // read.
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRFleetManagementData o;
            o = new LostEmpire.LoadSave.DataElements.MRFleetManagementData();
            // One flag per field (OwnerID, FleetControllers, NextToBuildID, NextToGetShip) so each
            // is assigned at most once; a repeated element falls through to UnknownNode.
            bool[] paramsRead = new bool[4];
            // Every attribute except namespace declarations is unexpected here and is reported
            // through UnknownNode instead of stopping the read.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // Returns the reader from the attributes to the element node so IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing element yields an object with only its constructor defaults; Skip
            // moves past it so the caller continues at the next sibling.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag; the loop then sees child nodes until the matching end tag or
            // the end of input.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // The iteration counter and reader count feed CheckReaderCount, which detects a loop
            // that has stopped moving the reader forward.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Children can arrive in any order because every iteration tests all four
                    // names; for example NextToGetShip before OwnerID still sets both.
                    if (((!paramsRead[0] && (Reader.LocalName == id3_OwnerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The element text is parsed as a 32-bit integer, so text such as "abc" or
                        // "2147483648" makes XmlConvert throw and ends the whole read.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id4_FleetControllers)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // The dictionary reads its own content through its IXmlSerializable
                        // implementation, starting from this FleetControllers element.
                        o.FleetControllers = ((LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MRFleetControllerData>)(ReadSerializable(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, LostEmpire.LoadSave.DataElements.MRFleetControllerData>())));
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id5_NextToBuildID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.NextToBuildID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id6_NextToGetShip)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.NextToGetShip = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        // Unmatched or repeated child elements go to the unknown-node handling,
                        // which lists the expected names, and reading continues with the next
                        // node.
                        UnknownNode(((object)(o)), ":OwnerID, :FleetControllers, :NextToBuildID, :NextToGetShip");
                    }
                }
                else {
                    // Text or other non-element content between fields is handled the same way as
                    // an unexpected element.
                    UnknownNode(((object)(o)), ":OwnerID, :FleetControllers, :NextToBuildID, :NextToGetShip");
                }
                Reader.MoveToContent();
                // Called once per pass so a node that neither branch consumes cannot spin the loop
                // forever.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing MRFleetManagementData tag so the reader sits after this object
            // when it returns.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered, so no type gets custom read handling beyond the methods in
        /// this class.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each expected name to the reader's NameTable, so later LocalName and NamespaceURI
        /// values can be checked against these shared string instances.
        /// </summary>
        protected override void InitIDs() {
            id1_MRFleetManagementData = Reader.NameTable.Add("MRFleetManagementData");
            id5_NextToBuildID = Reader.NameTable.Add("NextToBuildID");
            id4_FleetControllers = Reader.NameTable.Add("FleetControllers");
            id2_Item = Reader.NameTable.Add("");
            id3_OwnerID = Reader.NameTable.Add("OwnerID");
            id6_NextToGetShip = Reader.NameTable.Add("NextToGetShip");
        }
    }
    
    /// <summary>
    /// Connects the base XmlSerializer to this namespace's reader and writer; each CreateReader or
    /// CreateWriter call returns a new instance.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMRFleetManagementData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMRFleetManagementData();
        }
    }
    
    /// <summary>
    /// The XmlSerializer used for MRFleetManagementData; it only casts and forwards to the
    /// top-level read and write methods.
    /// </summary>
    public sealed class MRFleetManagementDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only when the reader is at an MRFleetManagementData start element in the same
        /// namespace that Read3_MRFleetManagementData demands.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("MRFleetManagementData", "");
        }
        
        /// <summary>
        /// The writer passed in comes from CreateWriter, so the cast holds when the base class
        /// drives the call.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMRFleetManagementData)(writer)).Write3_MRFleetManagementData(objectToSerialize);
        }
        
        /// <summary>
        /// Casts the reader produced by CreateReader and returns whatever
        /// Read3_MRFleetManagementData builds, which may be null.
        /// </summary>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMRFleetManagementData)(reader)).Read3_MRFleetManagementData();
        }
    }
    
    /// <summary>
    /// Lookup tables that let the serialization runtime find the reader, writer, method names and
    /// serializer for MRFleetManagementData.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Each table stays null until its property is first read; it is then built once and
        /// reused.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Returns a new reader on every access, so callers never share reader state.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMRFleetManagementData();
            }
        }
        
        /// <summary>
        /// Returns a new writer on every access, matching the Reader property.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMRFleetManagementData();
            }
        }
        
        /// <summary>
        /// Maps the type key, the full type name followed by "::", to the name of the top-level
        /// read method.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MRFleetManagementData::"] = "Read3_MRFleetManagementData";
                    // The table is built into a local first and assigned only if the field is
                    // still null, so an earlier stored table is kept.
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        /// <summary>
        /// Maps the same type key to the name of the top-level write method.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MRFleetManagementData::"] = "Write3_MRFleetManagementData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        /// <summary>
        /// Maps the type key to a single MRFleetManagementDataSerializer instance, created the
        /// first time the table is requested.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.MRFleetManagementData::", new MRFleetManagementDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact MRFleetManagementData type counts; a subclass returns false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRFleetManagementData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Gives a new serializer for the exact type and null for any other type, including
        /// subclasses.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRFleetManagementData))) {
                return new MRFleetManagementDataSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.MRPatrolFleetBehaviorData {
    
    
    /// <summary>
    /// Writes an MRPatrolFleetBehaviorData object as an element holding one CurrentState child.
    /// </summary>
    public class XmlSerializationWriterMRPatrolFleetBehaviorData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Top-level write: starts the document, writes a nil element for null input, or otherwise
        /// writes the object as the root element.
        /// </summary>
        public void Write6_MRPatrolFleetBehaviorData(object o) {
            WriteStartDocument();
            // A null object still produces a root element, marked xsi:nil, so the reader returns
            // null for it.
            if ((o == null)) {
                WriteNullTagLiteral("MRPatrolFleetBehaviorData", "");
                return;
            }
            // Marks the next element as the document root before the object is written.
            TopLevelElement();
            Write5_MRPatrolFleetBehaviorData("MRPatrolFleetBehaviorData", "", ((LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one object under element name n in namespace ns; a null object gives a nil tag
        /// only when isNullable is set, otherwise nothing is written.
        /// </summary>
        private void Write5_MRPatrolFleetBehaviorData(string n, string ns, LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // When no xsi:type is written, the runtime type must be exactly
            // MRPatrolFleetBehaviorData; a subclass throws rather than losing its extra data.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData))) {
                    throw CreateUnknownTypeException(((object)(o)));
                }
            }
            // Opens the element; the object is handed on with it, and xmlns declarations are not
            // forced.
            WriteStartElement(n, ns, ((object)(o)), false, null);
            // The top-level caller passes false here, so no xsi:type attribute appears in that
            // output.
            if ((needType == true)) {
                WriteXsiType("MRPatrolFleetBehaviorData", "");
            }
            // CurrentState is written as its integer value, for example state 2 becomes
            // <CurrentState>2</CurrentState>, which the reader parses back with ToInt32.
            WriteElementStringRaw("CurrentState", "", System.Xml.XmlConvert.ToString(((int)(o.CurrentState))));
            WriteEndElement(((object)(o)));
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Rebuilds an MRPatrolFleetBehaviorData from its element, reading the one CurrentState child.
    /// </summary>
    public class XmlSerializationReaderMRPatrolFleetBehaviorData : System.Xml.Serialization.XmlSerializationReader {
        private string id3_CurrentState;
        private string id2_Item;
        private string id1_MRPatrolFleetBehaviorData;
        
        /// <summary>
        /// Entry point that accepts only an MRPatrolFleetBehaviorData root in the expected
        /// namespace; another element throws, non-element content returns null.
        /// </summary>
        public object Read6_MRPatrolFleetBehaviorData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_MRPatrolFleetBehaviorData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = Read5_MRPatrolFleetBehaviorData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, ":MRPatrolFleetBehaviorData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Same nil, xsi:type, attribute and empty-element handling as the fleet-management reader,
        /// then reads CurrentState until the end tag.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData Read5_MRPatrolFleetBehaviorData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id1_MRPatrolFleetBehaviorData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData o;
            o = new LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData();
            // A single flag because there is only one field; a second CurrentState element is
            // treated as unknown instead of overwriting the first.
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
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
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id3_CurrentState)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // Parses the text as an int, so a non-numeric or out-of-range value
                        // throws.
                        o.CurrentState = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        // Any other child, or a repeated CurrentState, is passed to the
                        // unknown-node handling and skipped.
                        UnknownNode(((object)(o)), ":CurrentState");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":CurrentState");
                }
                Reader.MoveToContent();
                // Detects a loop that stops advancing, as in the other readers.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Atomizes the three names compared in the read methods; without this the comparisons
        /// would see unset fields.
        /// </summary>
        protected override void InitIDs() {
            id3_CurrentState = Reader.NameTable.Add("CurrentState");
            id2_Item = Reader.NameTable.Add("");
            id1_MRPatrolFleetBehaviorData = Reader.NameTable.Add("MRPatrolFleetBehaviorData");
        }
    }
    
    /// <summary>
    /// Supplies the patrol-behaviour reader and writer to the base XmlSerializer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMRPatrolFleetBehaviorData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMRPatrolFleetBehaviorData();
        }
    }
    
    /// <summary>
    /// Serializer for MRPatrolFleetBehaviorData that forwards to Write6 and Read6.
    /// </summary>
    public sealed class MRPatrolFleetBehaviorDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Checks for the same root name and namespace that Read6_MRPatrolFleetBehaviorData
        /// requires.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("MRPatrolFleetBehaviorData", "");
        }
        
        /// <summary>
        /// The writer is assumed to come from CreateWriter, so the cast to the patrol writer type
        /// holds.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMRPatrolFleetBehaviorData)(writer)).Write6_MRPatrolFleetBehaviorData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns the object from Read6_MRPatrolFleetBehaviorData, which is null for a nil root or
        /// non-element content.
        /// </summary>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMRPatrolFleetBehaviorData)(reader)).Read6_MRPatrolFleetBehaviorData();
        }
    }
    
    /// <summary>
    /// Registers MRPatrolFleetBehaviorData with the runtime: method names, a typed serializer and
    /// exact-type checks.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// A fresh reader per access, so no state is carried between reads.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMRPatrolFleetBehaviorData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMRPatrolFleetBehaviorData();
            }
        }
        
        /// <summary>
        /// Key is the full type name plus "::"; the value names the top-level read method.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData::"] = "Read6_MRPatrolFleetBehaviorData";
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        /// <summary>
        /// Maps the same key to the name of the top-level write method.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData::"] = "Write6_MRPatrolFleetBehaviorData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        /// <summary>
        /// Built once on first access, holding one MRPatrolFleetBehaviorDataSerializer under the
        /// type key.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData::", new MRPatrolFleetBehaviorDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Exact type match only; derived types are reported as not serializable.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Null for any type other than MRPatrolFleetBehaviorData itself.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRPatrolFleetBehaviorData))) {
                return new MRPatrolFleetBehaviorDataSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignContainerData {
    
    
    /// <summary>
    /// Writes an MRShipDesignContainerData: the NextID value, then an AllDesigns wrapper with one
    /// element per design.
    /// </summary>
    public class XmlSerializationWriterMRShipDesignContainerData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Root write: a null container becomes a nil MRShipDesignContainerData element, otherwise
        /// the full object tree is written.
        /// </summary>
        public void Write4_MRShipDesignContainerData(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral("MRShipDesignContainerData", "");
                return;
            }
            TopLevelElement();
            Write3_MRShipDesignContainerData("MRShipDesignContainerData", "", ((LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes the container under element name n; null handling and the exact-type check follow
        /// the same rules as the other writers.
        /// </summary>
        private void Write3_MRShipDesignContainerData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignContainerData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t;
            // When no xsi:type is written, a subclass of the container throws, since its extra
            // members would be lost.
            if ((needType == false)) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignContainerData))) {
                    throw CreateUnknownTypeException(((object)(o)));
                }
            }
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType == true)) {
                WriteXsiType("MRShipDesignContainerData", "");
            }
            // NextID is written before AllDesigns, and the reader accepts either order.
            WriteElementStringRaw("NextID", "", System.Xml.XmlConvert.ToString(((int)(o.NextID))));
            // The array reference is read once into a local and reused for the null check and the
            // loop.
            LostEmpire.LoadSave.DataElements.MRShipDesignData[] a16 = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(o.AllDesigns));
            // A null array writes no AllDesigns element at all, so on reading the property keeps
            // whatever the constructor set.
            if ((a16 != null)) {
                WriteStartElement("AllDesigns", "", null, false);
                for (int i17 = 0; (i17 < a16.Length); i17++) {
                    // Each entry becomes an MRShipDesignData element; a null entry becomes a nil
                    // tag because isNullable is true, and reads back as null.
                    Write2_MRShipDesignData("MRShipDesignData", "", ((LostEmpire.LoadSave.DataElements.MRShipDesignData)(a16[i17])), true, false);
                }
                WriteEndElement();
            }
            WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Writes one design as seven child elements in a fixed order, after the null and
        /// exact-type checks.
        /// </summary>
        private void Write2_MRShipDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Only an exact MRShipDesignData may be written without xsi:type; anything derived
            // throws.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData))) {
                    throw CreateUnknownTypeException(((object)(o)));
                }
            }
            WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType == true)) {
                WriteXsiType("MRShipDesignData", "");
            }
            // The integer fields are written with invariant formatting, for example OwnerID 3
            // gives <OwnerID>3</OwnerID>.
            WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            WriteElementStringRaw("HullClass", "", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            WriteElementStringRaw("HullDesignID", "", System.Xml.XmlConvert.ToString(((int)(o.HullDesignID))));
            WriteElementStringRaw("PrefferedRole", "", System.Xml.XmlConvert.ToString(((int)(o.PrefferedRole))));
            WriteElementStringRaw("ShipRole", "", System.Xml.XmlConvert.ToString(((int)(o.ShipRole))));
            // RoleRating is a float formatted by XmlConvert, for example 0.75 gives "0.75" and
            // positive infinity gives "INF", both of which ToSingle reads back.
            WriteElementStringRaw("RoleRating", "", System.Xml.XmlConvert.ToString(((float)(o.RoleRating))));
            WriteElementStringRaw("ID", "", System.Xml.XmlConvert.ToString(((int)(o.ID))));
            // Closes the design element, so the next design or the AllDesigns end tag follows it.
            WriteEndElement(((object)(o)));
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Rebuilds an MRShipDesignContainerData, including its array of MRShipDesignData, from XML.
    /// </summary>
    public class XmlSerializationReaderMRShipDesignContainerData : System.Xml.Serialization.XmlSerializationReader {
        private string id7_HullClass;
        private string id6_OwnerID;
        private string id12_ID;
        private string id1_MRShipDesignContainerData;
        private string id4_AllDesigns;
        private string id10_ShipRole;
        private string id5_MRShipDesignData;
        private string id3_NextID;
        private string id2_Item;
        private string id8_HullDesignID;
        private string id11_RoleRating;
        private string id9_PrefferedRole;
        
        /// <summary>
        /// Root read: requires an MRShipDesignContainerData element in the expected namespace;
        /// another element throws, non-element content gives null.
        /// </summary>
        public object Read4_MRShipDesignContainerData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_MRShipDesignContainerData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    o = Read3_MRShipDesignContainerData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, ":MRShipDesignContainerData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads the container element: NextID at most once, and AllDesigns as a list of design
        /// elements collected into an array.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRShipDesignContainerData Read3_MRShipDesignContainerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id1_MRShipDesignContainerData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRShipDesignContainerData o;
            o = new LostEmpire.LoadSave.DataElements.MRShipDesignContainerData();
            // Only NextID is guarded by a flag; AllDesigns has none, so a second AllDesigns
            // element replaces the array built from the first.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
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
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // NextID is parsed as an int; bad or overflowing text throws.
                    if (((!paramsRead[0] && (Reader.LocalName == id3_NextID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.NextID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((Reader.LocalName == id4_AllDesigns) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // An AllDesigns element marked xsi:nil leaves the property untouched
                        // instead of setting an array.
                        if (!ReadNull()) {
                            // The array starts null and grows as elements are found; ca13 counts
                            // the entries actually stored.
                            LostEmpire.LoadSave.DataElements.MRShipDesignData[] a13 = null;
                            int ca13 = 0;
                            // An empty <AllDesigns/> reads no items, so a13 stays null and ca13
                            // stays 0 for the ShrinkArray call below.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                // Enters the wrapper; the inner loop reads design elements until
                                // the AllDesigns end tag.
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((Reader.LocalName == id5_MRShipDesignData) 
                                                    && (Reader.NamespaceURI == id2_Item))) {
                                            // Grows the buffer when ca13 reaches its length; the
                                            // buffer may end up larger than the number of entries.
                                            a13 = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(EnsureArrayIndex(a13, ca13, typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData))));
                                            // Reads one design and stores it at index ca13, then
                                            // advances the count; a nil design element stores
                                            // null.
                                            a13[ca13++] = Read2_MRShipDesignData(true, true);
                                        }
                                        else {
                                            // Child elements with any other name inside AllDesigns
                                            // are skipped through the unknown-node handling.
                                            UnknownNode(null, ":MRShipDesignData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":MRShipDesignData");
                                    }
                                    Reader.MoveToContent();
                                    // Guards the inner loop the same way the outer loop is
                                    // guarded.
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes the AllDesigns end tag so the outer loop resumes at the
                                // next container child.
                                ReadEndElement();
                            }
                            // Trims the buffer to exactly ca13 entries, for example three designs
                            // give a length-3 array; with nullable set to false, an empty wrapper
                            // gives a zero-length array rather than null.
                            o.AllDesigns = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(ShrinkArray(a13, ca13, typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData), false)));
                        }
                    }
                    else {
                        // Names other than NextID and AllDesigns, or a repeated NextID, are
                        // reported and skipped.
                        UnknownNode(((object)(o)), ":NextID, :AllDesigns");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":NextID, :AllDesigns");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one MRShipDesignData; called from the array loop with isNullable and checkType
        /// both true, so xsi:nil and xsi:type are honoured per design.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.MRShipDesignData Read2_MRShipDesignData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id5_MRShipDesignData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRShipDesignData o;
            o = new LostEmpire.LoadSave.DataElements.MRShipDesignData();
            // Seven flags, one per design field, so each field is taken from its first occurrence
            // only.
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Separate counters from the container loops, because this loop runs nested inside
            // both of them.
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] && (Reader.LocalName == id6_OwnerID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id7_HullClass)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id8_HullDesignID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.HullDesignID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id9_PrefferedRole)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.PrefferedRole = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id10_ShipRole)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ShipRole = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id11_RoleRating)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // RoleRating is the only float field; its text goes through ToSingle, so
                        // "INF" or "1.5" parse but "abc" throws.
                        o.RoleRating = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && (Reader.LocalName == id12_ID)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        // Unknown or duplicate design fields are skipped, and the other fields
                        // keep their constructor defaults if they never appear.
                        UnknownNode(((object)(o)), ":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                    }
                }
                else {
                    UnknownNode(((object)(o)), ":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // Consumes the design's end tag so the array loop continues with the next
            // MRShipDesignData.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Atomizes every element name the container and design readers compare against; all twelve
        /// fields must be set before reading.
        /// </summary>
        protected override void InitIDs() {
            id7_HullClass = Reader.NameTable.Add("HullClass");
            id6_OwnerID = Reader.NameTable.Add("OwnerID");
            id12_ID = Reader.NameTable.Add("ID");
            id1_MRShipDesignContainerData = Reader.NameTable.Add("MRShipDesignContainerData");
            id4_AllDesigns = Reader.NameTable.Add("AllDesigns");
            id10_ShipRole = Reader.NameTable.Add("ShipRole");
            id5_MRShipDesignData = Reader.NameTable.Add("MRShipDesignData");
            id3_NextID = Reader.NameTable.Add("NextID");
            id2_Item = Reader.NameTable.Add("");
            id8_HullDesignID = Reader.NameTable.Add("HullDesignID");
            id11_RoleRating = Reader.NameTable.Add("RoleRating");
            id9_PrefferedRole = Reader.NameTable.Add("PrefferedRole");
        }
    }
    
    /// <summary>
    /// Pairs the ship-design reader and writer for the base XmlSerializer, creating new instances
    /// on each call.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMRShipDesignContainerData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMRShipDesignContainerData();
        }
    }
    
    /// <summary>
    /// Serializer for MRShipDesignContainerData, routing to Write4 and Read4.
    /// </summary>
    public sealed class MRShipDesignContainerDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Accepts only an MRShipDesignContainerData start element in the namespace
        /// Read4_MRShipDesignContainerData expects.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("MRShipDesignContainerData", "");
        }
        
        /// <summary>
        /// The cast relies on the writer coming from CreateWriter above.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMRShipDesignContainerData)(writer)).Write4_MRShipDesignContainerData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns the container built by Read4_MRShipDesignContainerData, or null for a nil root.
        /// </summary>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMRShipDesignContainerData)(reader)).Read4_MRShipDesignContainerData();
        }
    }
}
