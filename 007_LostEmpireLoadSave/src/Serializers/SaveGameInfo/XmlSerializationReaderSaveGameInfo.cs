/*
 * Reads a SaveGameInfo XML document back into an object, and pairs that reader with the matching
 * writer for XmlSerializer. InitIDs adds each element name to the reader's name table, so the read
 * methods can match nodes by reference instead of comparing text. Read3_SaveGameInfo checks the
 * root element and hands off to Read2_SaveGameInfo, which fills the object from the child
 * elements. SaveGameInfoSerializer casts the reader or writer it is given and calls these entry
 * points. XmlSerializerContract offers the same pairing looked up by type or by method name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;

namespace LostEmpire.LoadSave.Serializers.SaveGameInfo {
    using LostEmpire.LoadSave;
    
    
    /// <summary>
    /// Each id field holds a name-table copy of an element name or namespace, and each is null
    /// until InitIDs runs.
    /// </summary>
    public class XmlSerializationReaderSaveGameInfo : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// The namespace string that the root and every child element are matched against.
        /// </summary>
        private string id2_Item;
        
        private string id7_Date;
        
        private string id5_Race;
        
        private string id6_GalaxyType;
        
        private string id4_Year;
        
        private string id1_SaveGameInfo;
        
        private string id3_PlayerName;
        
        /// <summary>
        /// Entry point that returns the SaveGameInfo read from the root element. It returns null
        /// when the root is an xsi:nil element or when the current node is not an element.
        /// </summary>
        public object Read3_SaveGameInfo() {
            object o = null;
            // Skips the XML declaration, whitespace and comments, so the check below sees the
            // first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference equality works only because both strings come from the same NameTable,
                // so a name not added in InitIDs would never match here.
                if (((object)(Reader.LocalName) == (object)(this.id1_SaveGameInfo)) 
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_SaveGameInfo(true, true);
                }
                else {
                    // Any other root element name is a hard error rather than being skipped.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // A non-element node is reported through UnknownNode, and o stays null.
                this.UnknownNode(null, @":SaveGameInfo");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one SaveGameInfo from the current element. isNullable lets xsi:nil yield null,
        /// and checkType rejects an xsi:type other than SaveGameInfo.
        /// </summary>
        private LostEmpire.LoadSave.SaveGameInfo Read2_SaveGameInfo(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if (checkType) {
                // A missing xsi:type passes, but an explicit one must name SaveGameInfo in the
                // expected namespace.
                if (((object)(xsiType) == (object)(null)) 
                            || (((object)(xsiType.Name) == (object)(this.id1_SaveGameInfo)) 
                            && ((object)(xsiType.Namespace) == (object)(this.id2_Item)))) {
                }
                else {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            LostEmpire.LoadSave.SaveGameInfo o = new LostEmpire.LoadSave.SaveGameInfo();
            // One flag per child element, in the order PlayerName, Year, Race, GalaxyType, Date,
            // so each child is taken at most once. For example, a second PlayerName falls through
            // to UnknownNode instead of overwriting the first.
            bool[] paramsRead = new bool[5];
            // Attributes carry no data for this type, so any attribute that is not a namespace
            // declaration is reported as unknown.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Moves back from the attribute list to the element, so IsEmptyElement and
            // ReadStartElement act on the element itself.
            Reader.MoveToElement();
            // A self-closing element yields an object whose properties keep their constructor
            // defaults.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These two counters let CheckReaderCount detect a pass that did not advance the
            // reader and stop the loop instead of spinning.
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            // Children may come in any order, and the loop ends at the parent's end tag, or at
            // None if the input runs out.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && (((object)(Reader.LocalName) == (object)(this.id3_PlayerName)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.PlayerName = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && (((object)(Reader.LocalName) == (object)(this.id4_Year)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Year = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && (((object)(Reader.LocalName) == (object)(this.id5_Race)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.Race = Reader.ReadElementString();
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && (((object)(Reader.LocalName) == (object)(this.id6_GalaxyType)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        o.GalaxyType = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && (((object)(Reader.LocalName) == (object)(this.id7_Date)) 
                                && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))))) {
                        // Date is the only field that is not a string, and ToDateTime parses the
                        // text the writer produced with FromDateTime.
                        o.Date = ToDateTime(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else {
                        // Unrecognised or repeated child elements are reported and skipped, and
                        // the string lists the names that were expected.
                        this.UnknownNode(((object)(o)), @":PlayerName, :Year, :Race, :GalaxyType, :Date");
                    }
                }
                else {
                    // Text or other non-element content between children is handled the same way.
                    this.UnknownNode(((object)(o)), @":PlayerName, :Year, :Race, :GalaxyType, :Date");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag, leaving the caller's reader positioned after this element.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// The base reader calls this before reading starts; without it every id field stays null
        /// and no name could match.
        /// </summary>
        protected override void InitIDs() {
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id7_Date = Reader.NameTable.Add(@"Date");
            this.id5_Race = Reader.NameTable.Add(@"Race");
            this.id6_GalaxyType = Reader.NameTable.Add(@"GalaxyType");
            this.id4_Year = Reader.NameTable.Add(@"Year");
            this.id1_SaveGameInfo = Reader.NameTable.Add(@"SaveGameInfo");
            this.id3_PlayerName = Reader.NameTable.Add(@"PlayerName");
        }
    }
    
    /// <summary>
    /// Supplies the base XmlSerializer with this document's reader and writer classes.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderSaveGameInfo();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterSaveGameInfo();
        }
    }
    
    public sealed class SaveGameInfoSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true only when the reader is at a SaveGameInfo start tag. IsStartElement first
        /// moves past leading whitespace and comments.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"SaveGameInfo", @"");
        }
        
        /// <summary>
        /// The cast relies on the writer having come from CreateWriter in XmlSerializer1, and any
        /// other writer type throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterSaveGameInfo)(writer)).Write3_SaveGameInfo(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderSaveGameInfo)(reader)).Read3_SaveGameInfo();
        }
    }
    
    /// <summary>
    /// Lets XmlSerializer look up these classes by type. The key string stands for SaveGameInfo,
    /// and the values name the read and write entry points or give a ready serializer.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private Hashtable readMethods = null;
        
        private Hashtable writeMethods = null;
        
        private Hashtable typedSerializers = null;
        
        /// <summary>
        /// Each get returns a new reader, so nothing is shared between calls.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderSaveGameInfo();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterSaveGameInfo();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and stored in the field only afterwards, and only
                // if no other call stored one first, so later gets reuse the stored table.
                if ((this.readMethods == null)) {
                    Hashtable _tmp = new Hashtable();
                    _tmp[@"LostEmpire.LoadSave.SaveGameInfo::"] = @"Read3_SaveGameInfo";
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
                    Hashtable _tmp = new Hashtable();
                    _tmp[@"LostEmpire.LoadSave.SaveGameInfo::"] = @"Write3_SaveGameInfo";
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
                    Hashtable _tmp = new Hashtable();
                    _tmp.Add(@"LostEmpire.LoadSave.SaveGameInfo::", new SaveGameInfoSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only an exact type match counts, so a class derived from SaveGameInfo is reported as not
        /// serializable.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.SaveGameInfo))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.SaveGameInfo))) {
                return new SaveGameInfoSerializer();
            }
            // Returning null, not throwing, signals an unsupported type.
            return null;
        }
    }
}
