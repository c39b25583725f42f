/*
 * Turns an XML document whose root is BattlePositionElement into a BattlePositionElement object,
 * taking its X, Y and ID integers from attributes rather than child elements.
 * Read3_BattlePositionElement checks the root and calls Read2_BattlePositionElement. That method
 * reads the attributes, then consumes any child content and reports it as unknown. Name checks
 * compare references to strings that InitIDs put in the reader's name table, so InitIDs must have
 * run on the same reader first. BattlePositionElementSerializer and XmlSerializerContract expose
 * the reader to XmlSerializer.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.BattlePositionElement {
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System;
    
    
    public class XmlSerializationReaderBattlePositionElement : System.Xml.Serialization.XmlSerializationReader {
        
        private System.String id2_Item;
        
        private System.String id4_Y;
        
        private System.String id1_BattlePositionElement;
        
        private System.String id3_X;
        
        private System.String id5_ID;
        
        /// <summary>
        /// Returns null when the reader is not on an element, while a root with another name or
        /// with a namespace throws.
        /// </summary>
        public object Read3_BattlePositionElement() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(id1_BattlePositionElement) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read2_BattlePositionElement(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":BattlePositionElement");
            }
            return (object)o;
        }
        
        /// <summary>
        /// The type check accepts only BattlePositionElement or a missing xsi:type, and there is no
        /// subtype dispatch. With isNullable true, an element marked xsi:nil returns null.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.BattlePositionElement Read2_BattlePositionElement(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((object)(xsiType) == (object)(null)))) {
                if (((object)(xsiType.Name) != (object)(id1_BattlePositionElement) || (object)(xsiType.Namespace) != (object)(id2_Item))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.BattlePositionElement o;
            o = new global::LostEmpire.LoadSave.DataElements.BattlePositionElement();
            bool[] paramsRead = new bool[3];
            // Attributes are read in any order. For X="4" Y="-2" ID="9" the object ends with X 4,
            // Y -2 and ID 9. A missing attribute leaves its field at the constructor value, and a
            // non-integer value throws from XmlConvert.ToInt32.
            while (Reader.MoveToNextAttribute()) {
                if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_X) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.X = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[0] = true;
                }
                else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_Y) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.Y = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[1] = true;
                }
                else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id5_ID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                    o.ID = System.Xml.XmlConvert.ToInt32(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, @":X, :Y, :ID");
                }
            }
            Reader.MoveToElement();
            // The usual form, <BattlePositionElement X="4" Y="-2" ID="9" />, is an empty element
            // and returns here right after the attributes are read.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = ReaderCount;
            // The type has no element members, so every child node, whether an element or not,
            // goes to UnknownNode with an empty list of expected names. CheckReaderCount stops the
            // loop if a pass does not advance the reader.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    UnknownNode((object)o, @"");
                }
                else {
                    UnknownNode((object)o, @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Atomizes the names used by the reference comparisons. id2_Item is the empty namespace,
        /// so the root element and its attributes must be unqualified.
        /// </summary>
        protected override void InitIDs() {
            id2_Item = Reader.NameTable.Add(@"");
            id4_Y = Reader.NameTable.Add(@"Y");
            id1_BattlePositionElement = Reader.NameTable.Add(@"BattlePositionElement");
            id3_X = Reader.NameTable.Add(@"X");
            id5_ID = Reader.NameTable.Add(@"ID");
        }
    }
    
    /// <summary>
    /// Couples this reader with XmlSerializationWriterBattlePositionElement, which writes the same
    /// three attributes that this reader expects.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderBattlePositionElement();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterBattlePositionElement();
        }
    }
    
    public sealed class BattlePositionElementSerializer : XmlSerializer1 {
        
        /// <summary>
        /// True only when the reader is at a start element named BattlePositionElement with no
        /// namespace.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"BattlePositionElement", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterBattlePositionElement)(writer)).Write3_BattlePositionElement(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderBattlePositionElement)(reader)).Read3_BattlePositionElement();
        }
    }
    
    /// <summary>
    /// Registers BattlePositionElement alone with XmlSerializer. Each Reader or Writer access
    /// returns a new instance. The tables, built once on first access, map
    /// "LostEmpire.LoadSave.DataElements.BattlePositionElement::" to the method names and to a
    /// typed serializer.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderBattlePositionElement();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterBattlePositionElement();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The inner null check keeps a table already stored rather than replacing it with
                // the new one.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.BattlePositionElement::"] = @"Read3_BattlePositionElement";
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
                    _tmp[@"LostEmpire.LoadSave.DataElements.BattlePositionElement::"] = @"Write3_BattlePositionElement";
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
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.BattlePositionElement::", new BattlePositionElementSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Matches the exact type only: a subclass returns false here, and GetSerializer returns
        /// null for it.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.BattlePositionElement))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.BattlePositionElement))) {
                return new BattlePositionElementSerializer();
            }
            return null;
        }
    }
}
