/*
 * Turns XML for a FleetAttackTargetData element, with raceType, playerToAttackIndex and fleetIndex
 * children, back into a FleetAttackTargetData object, and wires this reader and a matching writer
 * class into the XmlSerializer machinery. FleetAttackTargetDataSerializer.Deserialize calls
 * Read6_FleetAttackTargetData. That method checks the root element and hands off to
 * Read5_FleetAttackTargetData, which fills the object field by field and uses
 * Read1_AttackRaceTypes for the enum text. The name strings used in every comparison come from
 * InitIDs, which must have run before any read; until then the fields are null and no name
 * matches. XmlSerializerContract offers the same reader, writer and serializer through lookup
 * tables keyed by the type name, for FleetAttackTargetData and no other type.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.FleetAttackTargetData {
    
    
    public class XmlSerializationReaderFleetAttackTargetData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Set by InitIDs through the reader's NameTable, so these are the same string instances
        /// the reader hands back for matching names.
        /// </summary>
        private string id5_fleetIndex;
        
        /// <summary>
        /// The namespace that the root, every child element and any xsi:type must carry, compared
        /// alongside each local name.
        /// </summary>
        private string id2_Item;
        
        private string id3_raceType;
        
        private string id4_playerToAttackIndex;
        
        private string id1_FleetAttackTargetData;
        
        /// <summary>
        /// MoveToContent skips leading whitespace, comments and the declaration. The root must then
        /// be a FleetAttackTargetData element in the expected namespace: an element with another
        /// name throws, while a non-element node, such as the end of input, goes to UnknownNode and
        /// null is returned.
        /// </summary>
        public object Read6_FleetAttackTargetData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((Reader.LocalName == id1_FleetAttackTargetData) 
                            && (Reader.NamespaceURI == id2_Item))) {
                    // Both flags are true here, so an xsi:nil root yields null and a conflicting
                    // xsi:type throws.
                    o = this.Read5_FleetAttackTargetData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":FleetAttackTargetData");
            }
            return o;
        }
        
        /// <summary>
        /// Builds one object from the current element. Attributes other than xmlns declarations go
        /// to UnknownNode instead of failing. Children may come in any order, and a field whose
        /// element is missing keeps the value set by the FleetAttackTargetData constructor.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.FleetAttackTargetData Read5_FleetAttackTargetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // An xsi:type that names any other type is rejected; an element with no xsi:type is
            // accepted.
            if (((checkType 
                        && (xsiType != null)) 
                        && ((xsiType.Name != id1_FleetAttackTargetData) 
                        || (xsiType.Namespace != id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.FleetAttackTargetData o = new LostEmpire.LoadSave.DataElements.FleetAttackTargetData();
            // One flag per field (0 raceType, 1 playerToAttackIndex, 2 fleetIndex). A repeated
            // child, such as a second fleetIndex, falls through to UnknownNode instead of
            // overwriting the first value.
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Returns from the attributes to the element itself, so that the empty check and
            // ReadStartElement act on the element.
            Reader.MoveToElement();
            // An element like <FleetAttackTargetData/> has no children and no end tag, so it is
            // skipped and the object is returned with its default values.
            if ((Reader.IsEmptyElement == true)) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            // CheckReaderCount uses these counters on each pass to guard against a loop that never
            // moves the reader forward.
            int readerCount1 = base.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((Reader.LocalName == id3_raceType) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.raceType = this.Read1_AttackRaceTypes(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((Reader.LocalName == id4_playerToAttackIndex) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        // XmlConvert.ToInt32 parses culture-invariant integer text, so "12" gives
                        // 12; non-numeric text throws.
                        o.playerToAttackIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((Reader.LocalName == id5_fleetIndex) 
                                && (Reader.NamespaceURI == id2_Item)))) {
                        o.fleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":raceType, :playerToAttackIndex, :fleetIndex");
                    }
                }
                else {
                    // Text or other non-element content between the fields is passed to
                    // UnknownNode as well.
                    this.UnknownNode(((object)(o)), ":raceType, :playerToAttackIndex, :fleetIndex");
                }
                Reader.MoveToContent();
                base.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the closing tag, which leaves the caller's reader just after this element.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps the exact, case-sensitive element text to the enum: "Major" gives
        /// AttackRaceTypes.Major, while "major" or any other text throws through
        /// CreateUnknownConstantException.
        /// </summary>
        private LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes Read1_AttackRaceTypes(string s) {
            switch (s) {
                case "Minor":
                    return LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Minor;
                case "Major":
                    return LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Major;
                case "Immortal":
                    return LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Immortal;
            }
            throw base.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes));
        }
        
        /// <summary>
        /// There are no callbacks to register; the override exists because the base class declares
        /// the method abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's NameTable once per reader. Reader.LocalName returns these
        /// same instances, so the equality checks in the read methods compare matching strings.
        /// </summary>
        protected override void InitIDs() {
            this.id5_fleetIndex = Reader.NameTable.Add("fleetIndex");
            this.id2_Item = Reader.NameTable.Add("");
            this.id3_raceType = Reader.NameTable.Add("raceType");
            this.id4_playerToAttackIndex = Reader.NameTable.Add("playerToAttackIndex");
            this.id1_FleetAttackTargetData = Reader.NameTable.Add("FleetAttackTargetData");
        }
    }
    
    /// <summary>
    /// Pairs the reader with XmlSerializationWriterFleetAttackTargetData, and each call to these
    /// factories returns a new instance.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderFleetAttackTargetData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterFleetAttackTargetData();
        }
    }
    
    public sealed class FleetAttackTargetDataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // True only when the reader is at a start element named FleetAttackTargetData in the
            // namespace passed here.
            return xmlReader.IsStartElement("FleetAttackTargetData", "");
        }
        
        /// <summary>
        /// Casts the writer, so a writer of any type other than
        /// XmlSerializationWriterFleetAttackTargetData throws InvalidCastException.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterFleetAttackTargetData)(writer)).Write6_FleetAttackTargetData(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderFleetAttackTargetData)(reader)).Read6_FleetAttackTargetData();
        }
    }
    
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each access returns a new reader, so callers do not share reader state.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderFleetAttackTargetData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterFleetAttackTargetData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is built on first access and cached, and it is stored only if the
                // field is still null after it has been built.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key is the full type name followed by "::", and the value names the
                    // method that reads that type.
                    _tmp["LostEmpire.LoadSave.DataElements.FleetAttackTargetData::"] = "Read6_FleetAttackTargetData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.FleetAttackTargetData::"] = "Write6_FleetAttackTargetData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add is used instead of the indexer, so a duplicate key would throw; this
                    // table holds a single key.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.FleetAttackTargetData::", new FleetAttackTargetDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            // Only an exact match counts, so a subclass of FleetAttackTargetData gives false.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.FleetAttackTargetData))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.FleetAttackTargetData))) {
                return new FleetAttackTargetDataSerializer();
            }
            // Any type other than FleetAttackTargetData gets null rather than a serializer.
            return null;
        }
    }
}
