/*
 * Turns an XML document whose root is AttackTargetData into an AttackTargetData object, or into a
 * SystemAttackTargetData or FleetAttackTargetData when an xsi:type attribute names one of them.
 * Read6_AttackTargetData checks the root element and hands it to Read5_AttackTargetData. That
 * method either dispatches on xsi:type or reads raceType and playerToAttackIndex itself, and the
 * two subtype readers repeat its loop with one extra index element each. Every name check compares
 * references against strings that InitIDs stores in the reader's name table, so InitIDs must have
 * run on the same reader first. AttackTargetDataSerializer and XmlSerializerContract expose this
 * reader through the standard XmlSerializer plumbing.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.AttackTargetData {
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System;
    
    
    public class XmlSerializationReaderAttackTargetData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These fields hold name-table atoms for element and type names. Each is filled by InitIDs
        /// and compared by reference, never by string content.
        /// </summary>
        private System.String id4_FleetAttackTargetData;
        
        private System.String id7_fleetIndex;
        
        private System.String id8_SystemIndex;
        
        private System.String id5_raceType;
        
        /// <summary>
        /// Holds the empty namespace, so every match below requires the element or xsi type to be
        /// unqualified.
        /// </summary>
        private System.String id2_Item;
        
        private System.String id3_SystemAttackTargetData;
        
        private System.String id1_AttackTargetData;
        
        private System.String id6_playerToAttackIndex;
        
        /// <summary>
        /// Entry point for the document root. It returns null without throwing when the reader is
        /// not on an element, while an element with another name or with a namespace throws.
        /// </summary>
        public object Read6_AttackTargetData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The casts to object force reference comparison. This is sound only because
                // LocalName and NamespaceURI come back atomized from the same name table that
                // InitIDs filled.
                if (((object)(Reader.LocalName) == (object)(id1_AttackTargetData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read5_AttackTargetData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":AttackTargetData");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Reads one AttackTargetData element. With checkType true it first looks at xsi:type: a
        /// missing type or AttackTargetData reads the base fields here, and SystemAttackTargetData
        /// or FleetAttackTargetData go to their own readers. Those readers get checkType false so
        /// they do not test the type again, and any other type throws. With isNullable true, an
        /// element marked xsi:nil returns null.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.AttackTargetData Read5_AttackTargetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((object)(xsiType) == (object)(null)))) {
                if (((object)(xsiType.Name) != (object)(id1_AttackTargetData) || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    if (((object)(xsiType.Name) == (object)(id3_SystemAttackTargetData) && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                        return Read4_SystemAttackTargetData(isNullable, false);
                    }
                    if (((object)(xsiType.Name) == (object)(id4_FleetAttackTargetData) && (object)(xsiType.Namespace) == (object)(id2_Item))) {
                        return Read3_FleetAttackTargetData(isNullable, false);
                    }
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // The nil check comes after the type check, so a nil element carrying an unknown
            // xsi:type still throws rather than returning null.
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.AttackTargetData o;
            o = new global::LostEmpire.LoadSave.DataElements.AttackTargetData();
            bool[] paramsRead = new bool[2];
            // The base type has no attribute members, so every attribute other than a namespace
            // declaration is passed to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty element such as <AttackTargetData /> yields an object whose fields keep
            // their constructor values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations1 and readerCount1 let CheckReaderCount detect a pass that did not
            // move the reader, which would otherwise loop without end on malformed input.
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Children may come in any order. The paramsRead flag means only the first
                    // raceType is taken, and a second raceType element falls through to
                    // UnknownNode.
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id5_raceType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.raceType = Read1_AttackRaceTypes(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id6_playerToAttackIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // XmlConvert.ToInt32 parses with culture-independent rules, so "12" gives
                        // 12, while "1.5", "abc" or a value outside the Int32 range throws.
                        o.playerToAttackIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Unknown elements and non-element content such as stray text are handed
                        // to UnknownNode together with the expected names, and the loop then
                        // continues.
                        UnknownNode((object)o, @":raceType, :playerToAttackIndex");
                    }
                }
                else {
                    UnknownNode((object)o, @":raceType, :playerToAttackIndex");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Maps element text to the enum by exact, case-sensitive match. "Major" gives
        /// AttackRaceTypes.Major, while "major" or " Major" throws from
        /// CreateUnknownConstantException.
        /// </summary>
        private global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes Read1_AttackRaceTypes(string s) {
            switch (s) {
                case @"Minor": return global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Minor;
                case @"Major": return global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Major;
                case @"Immortal": return global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Immortal;
                default: throw CreateUnknownConstantException(s, typeof(global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes));
            }
        }
        
        /// <summary>
        /// Reads a FleetAttackTargetData element with the same steps as Read5_AttackTargetData,
        /// plus a third flag for fleetIndex. Its type check accepts only FleetAttackTargetData, so
        /// there is no further dispatch. When Read5_AttackTargetData calls it, checkType is false
        /// and the check is skipped.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData Read3_FleetAttackTargetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((object)(xsiType) == (object)(null)))) {
                if (((object)(xsiType.Name) != (object)(id4_FleetAttackTargetData) || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData o;
            o = new global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id5_raceType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        @o.raceType = Read1_AttackRaceTypes(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id6_playerToAttackIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        @o.playerToAttackIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id7_fleetIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.fleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode((object)o, @":raceType, :playerToAttackIndex, :fleetIndex");
                    }
                }
                else {
                    UnknownNode((object)o, @":raceType, :playerToAttackIndex, :fleetIndex");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Works like the fleet reader, but the third field is SystemIndex, matched with a capital
        /// S. An element named systemIndex is therefore reported as unknown, and SystemIndex keeps
        /// its constructor value.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData Read4_SystemAttackTargetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((object)(xsiType) == (object)(null)))) {
                if (((object)(xsiType.Name) != (object)(id3_SystemAttackTargetData) || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData o;
            o = new global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id5_raceType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        @o.raceType = Read1_AttackRaceTypes(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id6_playerToAttackIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        @o.playerToAttackIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id8_SystemIndex) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.SystemIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode((object)o, @":raceType, :playerToAttackIndex, :SystemIndex");
                    }
                }
                else {
                    UnknownNode((object)o, @":raceType, :playerToAttackIndex, :SystemIndex");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and keeps the returned instances. The
        /// reference comparisons above rely on these being the very strings the reader returns for
        /// matching names, so the order of the adds does not matter.
        /// </summary>
        protected override void InitIDs() {
            id4_FleetAttackTargetData = Reader.NameTable.Add(@"FleetAttackTargetData");
            id7_fleetIndex = Reader.NameTable.Add(@"fleetIndex");
            id8_SystemIndex = Reader.NameTable.Add(@"SystemIndex");
            id5_raceType = Reader.NameTable.Add(@"raceType");
            id2_Item = Reader.NameTable.Add(@"");
            id3_SystemAttackTargetData = Reader.NameTable.Add(@"SystemAttackTargetData");
            id1_AttackTargetData = Reader.NameTable.Add(@"AttackTargetData");
            id6_playerToAttackIndex = Reader.NameTable.Add(@"playerToAttackIndex");
        }
    }
    
    /// <summary>
    /// Pairs this reader with the matching writer, so the XmlSerializer base creates both whenever
    /// a serializer derived from this class runs.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderAttackTargetData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterAttackTargetData();
        }
    }
    
    public sealed class AttackTargetDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only when the reader is at, or can move to, a start element named AttackTargetData
        /// with no namespace. A root named SystemAttackTargetData is not accepted.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"AttackTargetData", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterAttackTargetData)(writer)).Write6_AttackTargetData(objectToSerialize);
        }
        
        /// <summary>
        /// The reader passed in comes from CreateReader, so the cast holds for this serializer.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderAttackTargetData)(reader)).Read6_AttackTargetData();
        }
    }
    
    /// <summary>
    /// Registers the single type AttackTargetData with XmlSerializer. Each Reader or Writer access
    /// returns a new instance, and the lookup tables map the key
    /// "LostEmpire.LoadSave.DataElements.AttackTargetData::" to the read and write method names and
    /// to a typed serializer.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderAttackTargetData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterAttackTargetData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is built on first access and then cached. The inner null check keeps a
                // table that was already stored instead of replacing it.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.AttackTargetData::"] = @"Read6_AttackTargetData";
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.AttackTargetData::"] = @"Write6_AttackTargetData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add would throw on a duplicate key, unlike the indexer used in the other two
                    // tables, but this fresh table receives only one key.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.AttackTargetData::", new AttackTargetDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Matches the exact type only. SystemAttackTargetData or FleetAttackTargetData passed here
        /// return false, even though the reader can produce them from xsi:type.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.AttackTargetData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a fresh serializer on each call, and null for any other type, including the two
        /// subtypes.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.AttackTargetData))) {
                return new AttackTargetDataSerializer();
            }
            return null;
        }
    }
}
