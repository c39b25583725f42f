/*
 * Reads and writes `PlanetData` objects as XML through the `XmlSerializer` plumbing, by
 * hand-written element matching rather than reflection. `XmlSerializationReaderPlanetData` turns a
 * `PlanetData` element with `Type` and `Size` children into an object. `XmlSerializer1` and
 * `PlanetDataSerializer` pair that reader with `XmlSerializationWriterPlanetData`, which the base
 * `XmlSerializer` then drives. `XmlSerializerContract` lists these pieces under the type key
 * `LostEmpire.LoadSave.DataElements.PlanetData::`. Its lookups only recognise `PlanetData` itself.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Xml;
using LostEmpire.LoadSave.DataElements.Serializers.PlanetData;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetData {
    /// <summary>
    /// Matches element names against the `id*` strings, so `InitIDs` must have run on the current
    /// reader before any `Read*` method is called.
    /// </summary>
    public class XmlSerializationReaderPlanetData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// These four name strings are null until `InitIDs` fills them from the reader's name
        /// table.
        /// </summary>
        System.String id4_Size;
        
        System.String id3_Type;
        
        System.String id2_Item;
        
        System.String id1_PlanetData;
        
        /// <summary>
        /// Entry point used by `PlanetDataSerializer.Deserialize`. It returns the parsed object, or
        /// null when the first content node is not an element.
        /// </summary>
        public object Read3_PlanetData() {
            object o = null;
            // Skips leading whitespace, comments and the XML declaration so the node type test
            // sees the root.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The root must match both the local name and the namespace. An element with
                // another name throws instead of being skipped.
                if (((Reader.LocalName == id1_PlanetData) && (Reader.NamespaceURI == id2_Item))) {
                    o = Read2_PlanetData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // A non-element root goes to `UnknownNode`, and `o` stays null.
                UnknownNode(null, @":PlanetData");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Builds one `PlanetData` from the current element. It reads attributes first, then child
        /// elements until the matching end tag.
        /// </summary>
        LostEmpire.LoadSave.DataElements.PlanetData Read2_PlanetData(bool isNullable, bool checkType) {
            // An `xsi:type` is only honoured when it names this same type. Derived types are not
            // supported on read.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                // `ReadNull` detects `xsi:nil="true"`. A nil element still passes the type check
                // before null is returned.
                isNull = ReadNull();
            }
            if (checkType) {
                if (((object)(xsiType) != null)) {
                    if (((xsiType.Name != id1_PlanetData) || (xsiType.Namespace != id2_Item))) {
                        throw CreateUnknownTypeException(xsiType);
                    }
                }
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetData o;
            o = new LostEmpire.LoadSave.DataElements.PlanetData();
            // Index 0 marks `Type` as read and index 1 marks `Size`. A second `Type` or `Size`
            // element goes to `UnknownNode` and does not overwrite the first value.
            bool[] paramsRead = new bool[2];
            // Any attribute other than a namespace declaration is reported as unknown. Attributes
            // never set fields.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // Returns from the attributes to the element so `IsEmptyElement` and
            // `ReadStartElement` act on it.
            Reader.MoveToElement();
            // `<PlanetData/>` yields an object whose `Type` and `Size` keep whatever the
            // `PlanetData` constructor gave them.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            // Together with `whileIterations0`, this lets `CheckReaderCount` detect a loop in
            // which the reader stops advancing.
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Children are accepted in either order. Missing ones leave the constructor's
                    // values in place.
                    if (((!paramsRead[0] && (Reader.LocalName == id3_Type)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        // `XmlConvert.ToInt32` throws on text that is not an integer or is outside
                        // the `Int32` range, for example `"2147483648"`.
                        o.Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id4_Size)) 
                                && (Reader.NamespaceURI == id2_Item))) {
                        o.Size = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Elements other than `Type` and `Size`, and non-element nodes such as
                        // text, go to `UnknownNode` for the base class to handle.
                        UnknownNode(((object)(o)), @":Type, :Size");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":Type, :Size");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing `</PlanetData>` so the caller's reader sits after this element.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and keeps the returned instance. These are the
        /// strings that `Read2_PlanetData` compares names against.
        /// </summary>
        protected override void InitIDs() {
            id4_Size = Reader.NameTable.Add(@"Size");
            id3_Type = Reader.NameTable.Add(@"Type");
            id2_Item = Reader.NameTable.Add(@"");
            id1_PlanetData = Reader.NameTable.Add(@"PlanetData");
        }
    }
    
    /// <summary>
    /// Supplies the base `XmlSerializer` with fresh `PlanetData` reader and writer objects. The
    /// base class then passes them to `Serialize` and `Deserialize`.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPlanetData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPlanetData();
        }
    }
    
    /// <summary>
    ///Serializer Class declaration
    ///</summary>  
    public sealed class PlanetDataSerializer : XmlSerializer1 {
        /// <summary>
        /// Checks for a `PlanetData` start element in the same name and namespace that
        /// `Read3_PlanetData` requires.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("PlanetData", "");
        }

        /// <summary>
        /// Serialize function
        ///</summary>  
        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterPlanetData)(writer)).Write3_PlanetData(objectToSerialize);
        }
        /// <summary>
        /// DeSerialize function
        ///</summary>  
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast holds because `CreateReader` in `XmlSerializer1` always supplies this
            // reader type.
            return ((XmlSerializationReaderPlanetData)(reader)).Read3_PlanetData();
        }
    }
    /// <summary>
    /// Registry that the serialization framework can query for the `PlanetData` type. Each table
    /// has a single entry keyed by the same type string.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Each get returns a new reader, so callers do not share reader state.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPlanetData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPlanetData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // Builds the table lazily. The second null check keeps the first table assigned if
                // another thread finished in between, and the later copy is dropped.
                if ((readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlanetData::"] = @"Read3_PlanetData";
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
                    // The method name here matches `Write3_PlanetData` on
                    // `XmlSerializationWriterPlanetData`.
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlanetData::"] = @"Write3_PlanetData";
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
                    // `Add` is safe to use because `_tmp` is always a new, empty table.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.PlanetData::", new PlanetDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact type matches. Subclasses of `PlanetData` return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PlanetData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new `PlanetDataSerializer` per call, or null for any other type.
        /// </summary>
        public override XmlSerializer GetSerializer(Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PlanetData))) {
                return new PlanetDataSerializer();
            }
            return null;
        }
    }
}
