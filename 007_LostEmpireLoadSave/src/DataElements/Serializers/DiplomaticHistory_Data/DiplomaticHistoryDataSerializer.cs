/*
 * Converts DiplomaticHistory_Data objects to and from XML. The root is a DiplomaticHistory_Data
 * element in the empty namespace, and the Modifiers float array is written as a Modifiers element
 * with one float child per entry. The writer class produces this shape and the reader class parses
 * it back. In each, a public entry point handles the document root and then hands over to a
 * per-object method. XmlSerializer1 pairs the reader with the writer,
 * DiplomaticHistory_DataSerializer sends Serialize and Deserialize to the two entry points, and
 * XmlSerializerContract exposes the same pair with lookup tables so XmlSerializer can find them by
 * type.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.DiplomaticHistory_Data {

    #pragma warning disable 1591

    public class XmlSerializationWriterDiplomaticHistory_Data : System.Xml.Serialization.XmlSerializationWriter {
        /// <summary>
        /// Root entry point. A null object produces a DiplomaticHistory_Data element marked
        /// xsi:nil. Any other object is cast to DiplomaticHistory_Data, so an object of an
        /// unrelated type fails at the cast, before any element is written.
        /// </summary>
        public void Write3_DiplomaticHistory_Data(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"DiplomaticHistory_Data", @"");
                return;
            }
            TopLevelElement();
            Write2_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)o), true, false);
        }
        
        /// <summary>
        /// Writes one object as element n in namespace ns. isNullable decides whether null leaves
        /// an xsi:nil element or nothing at all. With needType false, the runtime type must be
        /// exactly DiplomaticHistory_Data, so an instance of a subclass throws instead of being
        /// written without its extra data.
        /// </summary>
        void Write2_DiplomaticHistory_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if (!needType) {
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"DiplomaticHistory_Data", @"");
            // A null Modifiers array writes no element, while an empty array writes an empty
            // Modifiers element. On reading, the missing element leaves the field as the
            // constructor set it, and the empty element gives a zero-length array.
            float[] a6 = ((float[])o.@Modifiers);
            if (a6 != null) {
                WriteStartElement(@"Modifiers", @"", null, false);
                for (int ai6 = 0; ai6 < ((float[])a6).Length; ai6++) {
                    // XmlConvert produces culture-independent text, so 1.5f is written as 1.5 on
                    // any locale, and infinities and NaN use the XML Schema forms INF, -INF and
                    // NaN.
                    WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString((System.Single)((float)a6[ai6])));
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderDiplomaticHistory_Data : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Skips to the first content node and accepts only an element named DiplomaticHistory_Data
        /// in the empty namespace. An element with another name throws, while a non-element node
        /// such as the end of an empty document goes to UnknownNode and the method returns null.
        /// </summary>
        public object Read3_DiplomaticHistory_Data() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // Names are compared by reference. InitIDs put each expected name into the
                // reader's name table, which returns the same string instance for equal names, so
                // this is an identity check rather than a character-by-character comparison.
                if (((object) Reader.LocalName == (object)id1_DiplomaticHistory_Data) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read2_DiplomaticHistory_Data(true, true);
                }
                else
                    throw CreateUnknownNodeException();
            }
            else
                UnknownNode(null, @":DiplomaticHistory_Data");
            
            return (object)o;
        }
        
        /// <summary>
        /// Reads one DiplomaticHistory_Data from the current element. With isNullable, an element
        /// marked xsi:nil="true" yields null. With checkType, any xsi:type other than
        /// DiplomaticHistory_Data in the empty namespace throws. The type check runs before the
        /// null return, so a nil element carrying a wrong type still fails.
        /// </summary>
        global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read2_DiplomaticHistory_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == id1_DiplomaticHistory_Data && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == id2_Item)) {
            }
            else
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o = new global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
            // Every attribute that is not a namespace declaration goes to UnknownNode instead of
            // being read into the object.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // A self-closing DiplomaticHistory_Data element has no children, so the reader skips
            // past it and the new object keeps its constructor defaults.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = ReaderCount;
            // Walks the child nodes until the closing tag; the None test stops the loop if the
            // stream ends first. Only Modifiers is recognised and everything else goes to
            // UnknownNode. A second Modifiers element replaces the array read from the first.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) Reader.LocalName == (object)id3_Modifiers) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // A Modifiers element marked xsi:nil leaves the field as the constructor
                        // set it.
                        if (!ReadNull()) {
                            float[] a7 = null;
                            int ca7 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations8 = 0;
                                int readerCount8 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) Reader.LocalName == (object)id4_float) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                                            // EnsureArrayIndex enlarges a7 whenever ca7 reaches
                                            // its length, so the buffer can be longer than the
                                            // number of entries read. ShrinkArray below cuts it to
                                            // exactly ca7 entries. Because isNullable is false, it
                                            // also turns the null buffer left by an empty
                                            // Modifiers element into a zero-length array.
                                            a7 = (float[])EnsureArrayIndex(a7, ca7, typeof(float)); a7[ca7++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":float");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":float");
                                    }
                                    Reader.MoveToContent();
                                    // CheckReaderCount watches whether the reader has moved
                                    // forward between passes and stops a loop that keeps landing
                                    // on the same node.
                                    CheckReaderCount(ref whileIterations8, ref readerCount8);
                                }
                                ReadEndElement();
                            }
                            o.@Modifiers = ((float[])ShrinkArray(a7, ca7, typeof(float), false));
                        }
                    }
                    else {
                        UnknownNode((object)o, @":Modifiers");
                    }
                }
                else {
                    UnknownNode((object)o, @":Modifiers");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each expected name to the reader's name table so the reads above can compare by
        /// reference. id2_Item is the empty namespace shared by every element here.
        /// </summary>
        protected override void InitIDs() {
            id1_DiplomaticHistory_Data = Reader.NameTable.Add(@"DiplomaticHistory_Data");
            id2_Item = Reader.NameTable.Add(@"");
            id3_Modifiers = Reader.NameTable.Add(@"Modifiers");
            id4_float = Reader.NameTable.Add(@"float");
        }
        string id1_DiplomaticHistory_Data;
        string id2_Item;
        string id3_Modifiers;
        string id4_float;
    }
    
    /// <summary>
    /// Abstract base that pairs this file's reader and writer, so any serializer built on it reads
    /// and writes through them.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDiplomaticHistory_Data();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDiplomaticHistory_Data();
        }
    }
    
    public sealed class DiplomaticHistory_DataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true only when the reader is on, or can move to, a DiplomaticHistory_Data start
        /// element in the empty namespace. IsStartElement may advance the reader past whitespace
        /// and comments to get there.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"DiplomaticHistory_Data", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDiplomaticHistory_Data)writer).Write3_DiplomaticHistory_Data(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDiplomaticHistory_Data)reader).Read3_DiplomaticHistory_Data();
        }
    }
    
    /// <summary>
    /// Supplies these classes to XmlSerializer as a prebuilt implementation. Reader and Writer
    /// return a fresh instance on every access. The tables below key on the type's full name
    /// followed by "::" and its empty namespace, and map it to the entry-method names and to a
    /// serializer.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderDiplomaticHistory_Data(); } }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterDiplomaticHistory_Data(); } }
        
        System.Collections.Hashtable readMethods = null;
        
        public override global::System.Collections.Hashtable ReadMethods { get {
            // The table is built on first access and then kept. The second null check keeps a
            // table that another caller already stored instead of overwriting it.
            if (readMethods == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp[@"LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data::"] = @"Read3_DiplomaticHistory_Data";
                if (readMethods == null) readMethods = _tmp;
            }
            return readMethods;
        } }
        
        System.Collections.Hashtable writeMethods = null;
        
        public override global::System.Collections.Hashtable WriteMethods { get {
            if (writeMethods == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp[@"LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data::"] = @"Write3_DiplomaticHistory_Data";
                if (writeMethods == null) writeMethods = _tmp;
            }
            return writeMethods;
        } }
        
        System.Collections.Hashtable typedSerializers = null;
        
        public override global::System.Collections.Hashtable TypedSerializers { get {
            if (typedSerializers == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp.Add(@"LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data::", new DiplomaticHistory_DataSerializer());
                if (typedSerializers == null) typedSerializers = _tmp;
            }
            return typedSerializers;
        } }
        
        /// <summary>
        /// Matches the exact type only, so a subclass of DiplomaticHistory_Data is not claimed.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) return true;
            return false;
        }
        
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Creates a new serializer on each call; any other type gets null.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) return new DiplomaticHistory_DataSerializer();
            return null;
        }
    }
    #pragma warning restore 1591
}
