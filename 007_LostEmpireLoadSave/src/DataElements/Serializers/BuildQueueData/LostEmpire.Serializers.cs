/*
 * Converts build queues and single build queue items between XML and the BuildQueueData and
 * BuildQueueItemData objects. Each namespace pairs reader or writer classes with an abstract
 * XmlSerializer1 that creates them, and a sealed typed serializer that sends Serialize and
 * Deserialize to the top-level Write or Read method. An XmlSerializerContract advertises those
 * same pieces, keyed by the data type's name. Reading descends from the public entry method into
 * the object reader, then the item reader, then the Vector3 reader. Each nested reader consumes
 * exactly its own element, so the caller's loop resumes on the next sibling. The name fields
 * compared in every Read method are filled by InitIDs, which the XmlSerializationReader base runs
 * when it is initialised with an XmlReader.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData {
    
    
    /// <summary>
    /// Turns a BuildQueueData element tree into a BuildQueueData object. The idN fields hold
    /// element names interned in the reader's name table, and every name test compares the reader's
    /// LocalName and NamespaceURI against them. id2_Item is the namespace every element is checked
    /// against.
    /// </summary>
    public class XmlSerializationReaderBuildQueueData : System.Xml.Serialization.XmlSerializationReader {
        private string id9_HullClass;
        private string id6_OwnerID;
        private string id8_HullDesignIndex;
        private string id10_DestinationFleet;
        private string id1_BuildQueueData;
        private string id11_ConstructionDone;
        private string id12_position;
        private string id3_QueuedItems;
        private string id13_Vector3;
        private string id2_Item;
        private string id16_Z;
        private string id7_SystemIndex;
        private string id4_BuildQueueItemData;
        private string id5_CurrentlyBuilding;
        private string id15_Y;
        private string id14_X;
        
        /// <summary>
        /// Entry point reached through BuildQueueDataSerializer.Deserialize. MoveToContent skips
        /// the XML declaration, comments and whitespace, so the test lands on the first element. A
        /// root element with any other name throws. Input with no element at all is passed to
        /// UnknownNode and the method returns null instead of throwing.
        /// </summary>
        public object Read5_BuildQueueData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((this.Reader.LocalName == this.id1_BuildQueueData) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o = this.Read4_BuildQueueData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":BuildQueueData");
            }
            return o;
        }
        
        /// <summary>
        /// Builds one BuildQueueData from the element the reader is on. isNullable lets xsi:nil
        /// produce null, and checkType rejects an xsi:type naming anything other than
        /// BuildQueueData in id2_Item. Child elements may come in any order, because each loop pass
        /// tests the current name against every known field.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueData Read4_BuildQueueData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id1_BuildQueueData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            // A nil element has already been consumed by ReadNull, so returning here leaves the
            // reader after it.
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.BuildQueueData o = new LostEmpire.LoadSave.DataElements.BuildQueueData();
            // Keeps any list the constructor created; otherwise supplies one, so callers see an
            // empty list rather than null when the element is empty or has no QueuedItems child.
            if ((o.QueuedItems == null)) {
                o.QueuedItems = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_3_0 = o.QueuedItems;
            // One flag per field slot. Slots 1 to 3 guard CurrentlyBuilding, OwnerID and
            // SystemIndex, so a repeated element is not assigned again and falls through to
            // UnknownNode instead. Slot 0 is never set, so QueuedItems has no such guard.
            bool[] paramsRead = new bool[4];
            // Each attribute other than a namespace declaration goes to UnknownNode. UnknownNode
            // reports it to any unknown-attribute handler on the serializer and otherwise lets
            // reading continue.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Returns the reader from its last attribute to the element itself, which the
            // IsEmptyElement test and ReadStartElement both need.
            this.Reader.MoveToElement();
            // A self-closing BuildQueueData has no end tag to consume. Skip steps past it, and the
            // object comes back with default field values and an empty QueuedItems list.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            // ReaderCount and the iteration counter are handed to CheckReaderCount at the bottom
            // of every pass. This lets the base class detect a pass that did not move the reader
            // forward.
            int readerCount0 = ReaderCount;
            // Stops at the matching end tag. Also stops at None, so input that ends early leaves
            // the loop instead of repeating.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // QueuedItems is tested first and without a paramsRead flag, so every
                    // QueuedItems element that appears is processed.
                    if (((this.Reader.LocalName == this.id3_QueuedItems) 
                                && (this.Reader.NamespaceURI == this.id2_Item))) {
                        // An xsi:nil QueuedItems element is consumed by ReadNull and leaves the
                        // existing list untouched.
                        if (!this.ReadNull()) {
                            if ((o.QueuedItems == null)) {
                                o.QueuedItems = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            // Items are appended to the list already on the object. Two
                            // QueuedItems elements therefore yield one list holding the items of
                            // both, in document order.
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_3_0_0 = o.QueuedItems;
                            // An empty QueuedItems element adds nothing; Skip moves past it.
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only BuildQueueItemData children become items. Each is
                                        // read with isNullable true, so an item marked xsi:nil
                                        // adds a null entry to the list. Any other child is handed
                                        // to UnknownNode, which consumes it.
                                        if (((this.Reader.LocalName == this.id4_BuildQueueItemData) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item))) {
                                            if ((a_3_0_0 == null)) {
                                                this.Reader.Skip();
                                            }
                                            else {
                                                a_3_0_0.Add(this.Read3_BuildQueueItemData(true, true));
                                            }
                                        }
                                        else {
                                            this.UnknownNode(null, ":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        this.UnknownNode(null, ":BuildQueueItemData");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes the QueuedItems end tag so the outer loop resumes on
                                // the next sibling of QueuedItems.
                                this.ReadEndElement();
                            }
                        }
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((this.Reader.LocalName == this.id5_CurrentlyBuilding) 
                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                            // ReadElementString returns the element's text and moves past its end
                            // tag. XmlConvert.ToBoolean accepts true, false, 1 or 0 with
                            // surrounding whitespace. Other text, such as yes, throws
                            // FormatException and ends the whole read.
                            o.CurrentlyBuilding = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((this.Reader.LocalName == this.id6_OwnerID) 
                                        && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                // XmlConvert.ToInt32 parses culture-invariant integer text. For
                                // example, 42 gives 42, while 4.2 throws FormatException and
                                // 2147483648 throws OverflowException.
                                o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((this.Reader.LocalName == this.id7_SystemIndex) 
                                            && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                    o.SystemIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    // A second CurrentlyBuilding, OwnerID or SystemIndex lands
                                    // here, as does any unrecognised element. UnknownNode consumes
                                    // it and passes the list of expected names to any
                                    // unknown-element handler, so for repeats the first value is
                                    // kept.
                                    this.UnknownNode(((object)(o)), ":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                                }
                            }
                        }
                    }
                }
                else {
                    // Text, CDATA and other non-element content between fields is consumed here in
                    // the same way.
                    this.UnknownNode(((object)(o)), ":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the BuildQueueData end tag so the reader rests just after the whole
            // element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one queue item using the same steps as Read4_BuildQueueData. Its six paramsRead
        /// slots guard HullDesignIndex, HullClass, OwnerID, DestinationFleet, ConstructionDone and
        /// position against repeats. Fields absent from the XML keep whatever the
        /// BuildQueueItemData constructor gives them.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueItemData Read3_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id4_BuildQueueItemData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            // The object is created before the attributes are scanned so that UnknownNode can
            // report each stray attribute against it.
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((this.Reader.LocalName == this.id8_HullDesignIndex) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))) {
                        // For example, a HullDesignIndex element holding 3 sets the index to 3. A
                        // second HullDesignIndex after it finds paramsRead[0] already true and
                        // goes to UnknownNode, so the first value wins.
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((this.Reader.LocalName == this.id9_HullClass) 
                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                            o.HullClass = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((this.Reader.LocalName == this.id6_OwnerID) 
                                        && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((this.Reader.LocalName == this.id10_DestinationFleet) 
                                            && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                    o.DestinationFleet = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if ((!paramsRead[4] 
                                                && ((this.Reader.LocalName == this.id11_ConstructionDone) 
                                                && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if ((!paramsRead[5] 
                                                    && ((this.Reader.LocalName == this.id12_position) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                            // position is handed to Read2_Vector3 with type
                                            // checking on. Vector3 is a value type, so there is no
                                            // nil path for it.
                                            o.position = this.Read2_Vector3(true);
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            // The expected-name list passed here matches the six
                                            // fields above, for use by unknown-element handlers.
                                            this.UnknownNode(((object)(o)), ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads an X, Y, Z triple into a Microsoft.DirectX.Vector3. Coordinates missing from the
        /// XML stay zero. For example, a position holding only X 1.5 and Z -2 comes back as (1.5,
        /// 0, -2), and an empty position element returns (0, 0, 0).
        /// </summary>
        private Microsoft.DirectX.Vector3 Read2_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id13_Vector3) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // With no arguments, Activator.CreateInstance yields a default Vector3 whose
                // components start at zero. NonPublic in the flags also allows a non-public
                // parameterless constructor.
                o = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException ) {
                throw this.CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException ) {
                throw this.CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            // Three slots for X, Y and Z; each coordinate is taken from its first matching element
            // only.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((this.Reader.LocalName == this.id14_X) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))) {
                        // o is a local struct, so this assignment changes the copy that is
                        // returned. XmlConvert.ToSingle takes invariant text such as 1.5, -2E3,
                        // INF or NaN. A comma decimal such as 1,5 throws FormatException.
                        o.X = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((this.Reader.LocalName == this.id15_Y) 
                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                            o.Y = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((this.Reader.LocalName == this.id16_Z) 
                                        && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                o.Z = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                this.UnknownNode(((object)(o)), ":X, :Y, :Z");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":X, :Y, :Z");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Consumes the position end tag so the item reader's loop continues with the next
            // field.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Left empty: this reader registers no type callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns each element name once in the reader's name table, so the reader hands back the
        /// same string instances the Read methods compare against. These fields must be set before
        /// any Read method runs.
        /// </summary>
        protected override void InitIDs() {
            this.id9_HullClass = this.Reader.NameTable.Add("HullClass");
            this.id6_OwnerID = this.Reader.NameTable.Add("OwnerID");
            this.id8_HullDesignIndex = this.Reader.NameTable.Add("HullDesignIndex");
            this.id10_DestinationFleet = this.Reader.NameTable.Add("DestinationFleet");
            this.id1_BuildQueueData = this.Reader.NameTable.Add("BuildQueueData");
            this.id11_ConstructionDone = this.Reader.NameTable.Add("ConstructionDone");
            this.id12_position = this.Reader.NameTable.Add("position");
            this.id3_QueuedItems = this.Reader.NameTable.Add("QueuedItems");
            this.id13_Vector3 = this.Reader.NameTable.Add("Vector3");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id16_Z = this.Reader.NameTable.Add("Z");
            this.id7_SystemIndex = this.Reader.NameTable.Add("SystemIndex");
            this.id4_BuildQueueItemData = this.Reader.NameTable.Add("BuildQueueItemData");
            this.id5_CurrentlyBuilding = this.Reader.NameTable.Add("CurrentlyBuilding");
            this.id15_Y = this.Reader.NameTable.Add("Y");
            this.id14_X = this.Reader.NameTable.Add("X");
        }
    }
    
    /// <summary>
    /// Base for the BuildQueueData typed serializer. The XmlSerializer base obtains its reader and
    /// writer from these two factory methods, and each returns a new instance.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.XmlSerializationReaderBuildQueueData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.XmlSerializationWriterBuildQueueData();
        }
    }
    
    /// <summary>
    /// Typed serializer for BuildQueueData. It only routes Serialize and Deserialize to the writer
    /// and reader methods and adds no state of its own.
    /// </summary>
    public sealed class BuildQueueDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement first skips whitespace, comments and processing instructions. It then
        /// reports whether the next element is BuildQueueData in the namespace the reader expects.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("BuildQueueData", "");
        }
        
        /// <summary>
        /// The cast relies on the writer having come from XmlSerializer1.CreateWriter.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterBuildQueueData)(writer)).Write5_BuildQueueData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns null when the input holds no element at all, as Read5_BuildQueueData does.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderBuildQueueData)(reader)).Read5_BuildQueueData();
        }
    }
    
    /// <summary>
    /// Describes this namespace's serializers to the XmlSerializer infrastructure. Reader, Writer,
    /// the three lookup tables, CanSerialize and GetSerializer all point at the same reader class,
    /// writer class and BuildQueueDataSerializer.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each access builds a new reader; none is cached on the contract.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.XmlSerializationReaderBuildQueueData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.XmlSerializationWriterBuildQueueData();
            }
        }
        
        /// <summary>
        /// Maps the type key, which is the full type name followed by two colons, to the name of
        /// the top-level read method. The table is built on first access and cached. The second
        /// null check keeps a table stored between the first check and the assignment.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.BuildQueueData::"] = "Read5_BuildQueueData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Same lazy, cached pattern as ReadMethods, naming the top-level write method under the
        /// same key.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.BuildQueueData::"] = "Write5_BuildQueueData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Holds one BuildQueueDataSerializer under the same key used by ReadMethods and
        /// WriteMethods. Add would throw on a duplicate key, but the table is new and holds a
        /// single entry.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.BuildQueueData::", new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.BuildQueueDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Matches the exact type only, so a class derived from BuildQueueData returns false.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.BuildQueueData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Hands out a new serializer on every call. Any type other than exactly BuildQueueData
        /// gets null, matching CanSerialize.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.BuildQueueData))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData.BuildQueueDataSerializer();
            }
            return null;
        }
    }
}
namespace LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData {
    
    
    /// <summary>
    /// Writes a BuildQueueItemData as an element whose child names match what both item readers
    /// parse back.
    /// </summary>
    public class XmlSerializationWriterBuildQueueItemData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Top-level write. It starts the document, then writes either a nil BuildQueueItemData
        /// element for a null argument or the full item. The cast throws if the argument is some
        /// other type.
        /// </summary>
        public void Write4_BuildQueueItemData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("BuildQueueItemData", "");
                return;
            }
            this.TopLevelElement();
            this.Write3_BuildQueueItemData("BuildQueueItemData", "", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)(o)), true, false);
        }
        
        /// <summary>
        /// A null item with isNullable true becomes an element marked xsi:nil; with isNullable
        /// false nothing is written. needType false demands the exact runtime type, so a subclass
        /// throws rather than losing its extra data. needType true writes an xsi:type attribute
        /// instead.
        /// </summary>
        private void Write3_BuildQueueItemData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                    throw this.CreateUnknownTypeException(((object)(o)));
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                this.WriteXsiType("BuildQueueItemData", "");
            }
            // Fields are written in a fixed order, though the readers accept any order.
            // XmlConvert.ToString produces culture-invariant text, so 1234 is written as 1234 with
            // no group separator and XmlConvert.ToInt32 reads it back unchanged.
            this.WriteElementStringRaw("HullDesignIndex", "", System.Xml.XmlConvert.ToString(((int)(o.HullDesignIndex))));
            this.WriteElementStringRaw("HullClass", "", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            this.WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw("DestinationFleet", "", System.Xml.XmlConvert.ToString(((int)(o.DestinationFleet))));
            this.WriteElementStringRaw("ConstructionDone", "", System.Xml.XmlConvert.ToString(((int)(o.ConstructionDone))));
            // position is written without xsi:type. Read2_Vector3 accepts that, because its type
            // check only applies when an xsi:type is present.
            this.Write2_Vector3("position", "", o.position, false);
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Vector3 is a value type, so unlike the item writer there is no null branch.
        /// </summary>
        private void Write2_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw this.CreateUnknownTypeException(((object)(o)));
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                this.WriteXsiType("Vector3", "");
            }
            // XmlConvert.ToString writes floats in invariant round-trip form, so
            // XmlConvert.ToSingle restores the same value. For example, 0.1f reads back as 0.1f,
            // and positive infinity is written as INF.
            this.WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((float)(((float)(o.X))))));
            this.WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((float)(((float)(o.Y))))));
            this.WriteElementStringRaw("Z", "", System.Xml.XmlConvert.ToString(((float)(((float)(o.Z))))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Left empty: this writer registers no callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Reader for a document whose root is a single BuildQueueItemData. Its item and Vector3
    /// reading matches the BuildQueueData reader step for step, using its own set of interned name
    /// fields.
    /// </summary>
    public class XmlSerializationReaderBuildQueueItemData : System.Xml.Serialization.XmlSerializationReader {
        private string id4_HullClass;
        private string id5_OwnerID;
        private string id3_HullDesignIndex;
        private string id6_DestinationFleet;
        private string id8_position;
        private string id9_Vector3;
        private string id2_Item;
        private string id7_ConstructionDone;
        private string id1_BuildQueueItemData;
        private string id10_X;
        private string id11_Y;
        private string id12_Z;
        
        /// <summary>
        /// Entry point reached through BuildQueueItemDataSerializer.Deserialize. It applies the
        /// same root checks as Read5_BuildQueueData to a BuildQueueItemData root: a wrong element
        /// name throws, and input with no element returns null.
        /// </summary>
        public object Read4_BuildQueueItemData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((this.Reader.LocalName == this.id1_BuildQueueItemData) 
                            && (this.Reader.NamespaceURI == this.id2_Item))) {
                    o = this.Read3_BuildQueueItemData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":BuildQueueItemData");
            }
            return o;
        }
        
        /// <summary>
        /// Fills one item from the current element. xsi:nil gives null, a wrong xsi:type throws,
        /// and any repeat of a field element goes to UnknownNode, so the first value is kept.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueItemData Read3_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id1_BuildQueueItemData) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            // Slots 0 to 5 follow the order HullDesignIndex, HullClass, OwnerID, DestinationFleet,
            // ConstructionDone, position.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing item returns with constructor defaults for every field.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations4 = 0;
            // Feeds CheckReaderCount so the base class can detect a pass that does not advance the
            // reader.
            int readerCount4 = ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((this.Reader.LocalName == this.id3_HullDesignIndex) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))) {
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((this.Reader.LocalName == this.id4_HullClass) 
                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                            o.HullClass = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((this.Reader.LocalName == this.id5_OwnerID) 
                                        && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                if ((!paramsRead[3] 
                                            && ((this.Reader.LocalName == this.id6_DestinationFleet) 
                                            && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                    o.DestinationFleet = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                    paramsRead[3] = true;
                                }
                                else {
                                    if ((!paramsRead[4] 
                                                && ((this.Reader.LocalName == this.id7_ConstructionDone) 
                                                && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                        // Same integer parsing as the other fields: non-integer
                                        // text throws FormatException and out-of-range text throws
                                        // OverflowException, ending the read.
                                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                                        paramsRead[4] = true;
                                    }
                                    else {
                                        if ((!paramsRead[5] 
                                                    && ((this.Reader.LocalName == this.id8_position) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                            // Nested position is read as a Vector3; any coordinate
                                            // left out of the XML stays zero.
                                            o.position = this.Read2_Vector3(true);
                                            paramsRead[5] = true;
                                        }
                                        else {
                                            this.UnknownNode(((object)(o)), ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Same Vector3 reading as in the BuildQueueData reader, checking xsi:type against
        /// id9_Vector3.
        /// </summary>
        private Microsoft.DirectX.Vector3 Read2_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if ((checkType 
                        && (xsiType != null))) {
                if (((xsiType.Name != this.id9_Vector3) 
                            || (xsiType.Namespace != this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            Microsoft.DirectX.Vector3 o;
            try {
                // Starts from a default Vector3 whose components start at zero; construction
                // failures are rethrown as the serializer's own exceptions.
                o = ((Microsoft.DirectX.Vector3)(System.Activator.CreateInstance(typeof(Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException ) {
                throw this.CreateInaccessibleConstructorException("global::Microsoft.DirectX.Vector3");
            }
            catch (System.Security.SecurityException ) {
                throw this.CreateCtorHasSecurityException("global::Microsoft.DirectX.Vector3");
            }
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] 
                                && ((this.Reader.LocalName == this.id10_X) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))) {
                        // Assigns into the local struct that is returned. XmlConvert.ToSingle
                        // accepts invariant text including INF and NaN.
                        o.X = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else {
                        if ((!paramsRead[1] 
                                    && ((this.Reader.LocalName == this.id11_Y) 
                                    && (this.Reader.NamespaceURI == this.id2_Item)))) {
                            o.Y = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                            paramsRead[1] = true;
                        }
                        else {
                            if ((!paramsRead[2] 
                                        && ((this.Reader.LocalName == this.id12_Z) 
                                        && (this.Reader.NamespaceURI == this.id2_Item)))) {
                                o.Z = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                                paramsRead[2] = true;
                            }
                            else {
                                this.UnknownNode(((object)(o)), ":X, :Y, :Z");
                            }
                        }
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":X, :Y, :Z");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            // Consumes the position end tag so the item loop resumes on the following field.
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns each name in the reader's name table before any Read method compares names.
        /// </summary>
        protected override void InitIDs() {
            this.id4_HullClass = this.Reader.NameTable.Add("HullClass");
            this.id5_OwnerID = this.Reader.NameTable.Add("OwnerID");
            this.id3_HullDesignIndex = this.Reader.NameTable.Add("HullDesignIndex");
            this.id6_DestinationFleet = this.Reader.NameTable.Add("DestinationFleet");
            this.id8_position = this.Reader.NameTable.Add("position");
            this.id9_Vector3 = this.Reader.NameTable.Add("Vector3");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id7_ConstructionDone = this.Reader.NameTable.Add("ConstructionDone");
            this.id1_BuildQueueItemData = this.Reader.NameTable.Add("BuildQueueItemData");
            this.id10_X = this.Reader.NameTable.Add("X");
            this.id11_Y = this.Reader.NameTable.Add("Y");
            this.id12_Z = this.Reader.NameTable.Add("Z");
        }
    }
    
    /// <summary>
    /// Base for the BuildQueueItemData typed serializer; a new reader or writer is made by each
    /// factory call.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.XmlSerializationReaderBuildQueueItemData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.XmlSerializationWriterBuildQueueItemData();
        }
    }
    
    /// <summary>
    /// Typed serializer for a standalone BuildQueueItemData; it only routes to the reader and
    /// writer above.
    /// </summary>
    public sealed class BuildQueueItemDataSerializer : XmlSerializer1 {
        
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Skips non-content nodes, then tests whether the next element is BuildQueueItemData.
            return xmlReader.IsStartElement("BuildQueueItemData", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterBuildQueueItemData)(writer)).Write4_BuildQueueItemData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // Returns null when the input holds no element.
            return ((XmlSerializationReaderBuildQueueItemData)(reader)).Read4_BuildQueueItemData();
        }
    }
    
    /// <summary>
    /// Describes the BuildQueueItemData serializers to the XmlSerializer infrastructure, keyed by
    /// the type name followed by two colons.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// A new reader on every access.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.XmlSerializationReaderBuildQueueItemData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.XmlSerializationWriterBuildQueueItemData();
            }
        }
        
        /// <summary>
        /// Lazily built and cached map from the type key to the top-level read method's name.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.BuildQueueItemData::"] = "Read4_BuildQueueItemData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Lazily built and cached map from the type key to the top-level write method's name.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.BuildQueueItemData::"] = "Write4_BuildQueueItemData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// One BuildQueueItemDataSerializer under the same key as the method tables.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add("LostEmpire.LoadSave.DataElements.BuildQueueItemData::", new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.BuildQueueItemDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Exact type match only; derived types are refused.
        /// </summary>
        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer for BuildQueueItemData and null for every other type, matching
        /// CanSerialize.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.BuildQueueItemData.BuildQueueItemDataSerializer();
            }
            return null;
        }
    }
}
