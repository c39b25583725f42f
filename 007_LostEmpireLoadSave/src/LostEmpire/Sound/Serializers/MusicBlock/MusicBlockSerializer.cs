/*
 * Writes and reads a MusicBlock as XML: an Attributes element wrapping the MusicBlockAttributes
 * list, two float timings and a cue name. Writing starts at Write4_MusicBlock, which calls
 * Write3_MusicBlock and, for the nested set, Write2_MusicBlockAttributeSet. Reading mirrors this
 * through Read4_MusicBlock, Read3_MusicBlock and Read2_MusicBlockAttributeSet. In both directions
 * the list itself is handled by SerializableList's own IXmlSerializable code. Element names are
 * matched by reference against atoms from InitIDs, and XmlSerializer1, MusicBlockSerializer and
 * XmlSerializerContract tie the reader and writer to the key "LostEmpire.Sound.MusicBlock::".
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
namespace LostEmpire.Sound.Serializers.MusicBlock
{
    public class XmlSerializationWriterMusicBlock : XmlSerializationWriter {
        /// <summary>
        /// Writes the root element. A null block still produces a MusicBlock element marked
        /// xsi:nil="true", and Read3_MusicBlock turns that back into null because it is called with
        /// isNullable set.
        /// </summary>
        public void Write4_MusicBlock(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"MusicBlock", @"");
                return;
            }
            TopLevelElement();
            Write3_MusicBlock(@"MusicBlock", @"", ((LostEmpire.Sound.MusicBlock)o), true, false);
        }
        
        /// <summary>
        /// With needType false the object must be exactly a MusicBlock; a subclass throws rather
        /// than being written with an xsi:type. Members go out in a fixed order: Attributes,
        /// LengthBeforeReplace, QuarantineTime, then CueName.
        /// </summary>
        private void Write3_MusicBlock(string n, string ns, LostEmpire.Sound.MusicBlock o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (!(t == typeof(LostEmpire.Sound.MusicBlock))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"MusicBlock", @"");
            // isNullable is false here, so a null Attributes writes no element at all, and on
            // reading that member keeps its constructor value.
            Write2_MusicBlockAttributeSet(@"Attributes", @"", ((LostEmpire.Sound.MusicBlockAttributeSet)o.Attributes), false, false);
            // XmlConvert.ToString ignores the current culture, so a LengthBeforeReplace of 12.5 is
            // written as 12.5 on any machine, and XmlConvert.ToSingle in Read3_MusicBlock parses
            // it back.
            WriteElementStringRaw(@"LengthBeforeReplace", @"", System.Xml.XmlConvert.ToString((float)((float)o.LengthBeforeReplace)));
            WriteElementStringRaw(@"QuarantineTime", @"", System.Xml.XmlConvert.ToString((float)((float)o.QuarantineTime)));
            // WriteElementString escapes characters such as < and & in the cue name; the Raw calls
            // above skip escaping because numeric text needs none.
            WriteElementString(@"CueName", @"", ((string)o.CueName));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the Attributes wrapper element, whose only child is the list element.
        /// </summary>
        private void Write2_MusicBlockAttributeSet(string n, string ns, LostEmpire.Sound.MusicBlockAttributeSet o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (!(t == typeof(LostEmpire.Sound.MusicBlockAttributeSet))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"MusicBlockAttributeSet", @"");
            // WriteSerializable lets the list write its own content. The last argument (wrapped,
            // true) asks for an enclosing MusicBlockAttributes element, and the one before it
            // (isNullable, false) means a null list writes nothing.
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.MusicBlockAttributes)), @"MusicBlockAttributes", @"", false, true);
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderMusicBlock : XmlSerializationReader {
        private string id4_LengthBeforeReplace;
        private string id1_MusicBlock;
        private string id2_Item;
        private string id6_CueName;
        private string id5_QuarantineTime;
        private string id3_Attributes;
        private string id7_MusicBlockAttributeSet;
        private string id8_MusicBlockAttributes;
            /// <summary>
            /// The root element must be MusicBlock: an element with another name throws, and a
            /// non-element position goes to UnknownNode and yields null.
            /// </summary>
            public object Read4_MusicBlock() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_MusicBlock) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read3_MusicBlock(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":MusicBlock");
            }
            return (object)o;
        }
        /// <summary>
        /// Children are accepted in any order and in any subset, although the writer always emits
        /// them in one order. paramsRead lets each child be taken at most once, and a repeat goes
        /// to UnknownNode. xsi:nil yields null, and an xsi:type other than MusicBlock throws.
        /// </summary>
        private LostEmpire.Sound.MusicBlock Read3_MusicBlock(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (!((object)xsiType == null)) {
                if (((object) xsiType.Name != (object)id1_MusicBlock) || ((object) xsiType.Namespace != (object)id2_Item)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            }
            if (isNull) return null;
            LostEmpire.Sound.MusicBlock o = new LostEmpire.Sound.MusicBlock();
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty <MusicBlock/> yields a block that holds only constructor values, including
            // whatever Attributes the constructor sets.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            // Snapshot for CheckReaderCount, which fails instead of looping forever when an
            // iteration leaves the reader where it was.
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Attributes) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // With isNullable false, xsi:nil is not checked on this element; with
                        // checkType true, any xsi:type other than MusicBlockAttributeSet is still
                        // rejected.
                        o.Attributes = Read2_MusicBlockAttributeSet(false, true);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_LengthBeforeReplace) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // Parsing ignores the current culture; text such as "abc" throws
                        // FormatException and aborts the whole read.
                        o.LengthBeforeReplace = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_QuarantineTime) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.QuarantineTime = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id6_CueName) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // ReadElementString returns the element's text, so <CueName/> gives an
                        // empty string rather than null, and an element that contains child
                        // elements throws.
                        o.CueName = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else {
                        UnknownNode((object)o, @":Attributes, :LengthBeforeReplace, :QuarantineTime, :CueName");
                    }
                }
                else {
                    UnknownNode((object)o, @":Attributes, :LengthBeforeReplace, :QuarantineTime, :CueName");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the Attributes wrapper. Its only recognised child is MusicBlockAttributes; every
        /// other node goes to UnknownNode.
        /// </summary>
        private LostEmpire.Sound.MusicBlockAttributeSet Read2_MusicBlockAttributeSet(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (!((object)xsiType == null)) {
                if (((object) xsiType.Name != (object)id7_MusicBlockAttributeSet) || ((object) xsiType.Namespace != (object)id2_Item)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            }
            if (isNull) return null;
            LostEmpire.Sound.MusicBlockAttributeSet o = new LostEmpire.Sound.MusicBlockAttributeSet();
            bool[] paramsRead = new bool[1];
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
            int whileIterations1 = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id8_MusicBlockAttributes) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // A new, empty SerializableList is passed to ReadSerializable, which lets
                        // that list parse the MusicBlockAttributes element through its own ReadXml
                        // and then returns the same instance. This list replaces whatever the
                        // constructor had stored in MusicBlockAttributes.
                        o.MusicBlockAttributes = ((LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.Sound.MusicBlockAttribute>)(LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.Sound.MusicBlockAttribute>)ReadSerializable(((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableList<LostEmpire.Sound.MusicBlockAttribute>()))));
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode((object)o, @":MusicBlockAttributes");
                    }
                }
                else {
                    UnknownNode((object)o, @":MusicBlockAttributes");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount);
            }
            // Consumes </Attributes>, so the loop in Read3_MusicBlock resumes at the next sibling.
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Each name must be atomized here before any read, because the read methods compare by
        /// reference; a name not added here never matches, and its element is skipped as unknown.
        /// </summary>
        protected override void InitIDs() {
            id4_LengthBeforeReplace = Reader.NameTable.Add(@"LengthBeforeReplace");
            id1_MusicBlock = Reader.NameTable.Add(@"MusicBlock");
            id2_Item = Reader.NameTable.Add(@"");
            id6_CueName = Reader.NameTable.Add(@"CueName");
            id5_QuarantineTime = Reader.NameTable.Add(@"QuarantineTime");
            id3_Attributes = Reader.NameTable.Add(@"Attributes");
            id7_MusicBlockAttributeSet = Reader.NameTable.Add(@"MusicBlockAttributeSet");
            id8_MusicBlockAttributes = Reader.NameTable.Add(@"MusicBlockAttributes");
        }
    }
    
    /// <summary>
    /// Supplies the fresh MusicBlock reader and writer instances that XmlSerializer uses for each
    /// deserialize or serialize call.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMusicBlock();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMusicBlock();
        }
    }
    
    public sealed class MusicBlockSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Checks only the root name, after skipping whitespace and comments; the content is not
        /// validated until Deserialize runs.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"MusicBlock", @"");
        }
        
        /// <summary>
        /// The cast assumes that the writer came from CreateWriter; the reader cast in Deserialize
        /// assumes the same of CreateReader.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMusicBlock)writer).Write4_MusicBlock(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMusicBlock)reader).Read4_MusicBlock();
        }
    }
    
    /// <summary>
    /// Registry keyed by "LostEmpire.Sound.MusicBlock::" that XmlSerializer can query for
    /// entry-point names and a ready serializer.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMusicBlock();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMusicBlock();
            }
        }
        
        /// <summary>
        /// Built lazily. The second null check keeps a table that another thread has already
        /// stored, so the field only ever holds a filled table.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.Sound.MusicBlock::"] = @"Read4_MusicBlock";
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
                    _tmp[@"LostEmpire.Sound.MusicBlock::"] = @"Write4_MusicBlock";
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
                    _tmp.Add(@"LostEmpire.Sound.MusicBlock::", new MusicBlockSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only an exact type match returns true, which agrees with the writer's own exact-type
        /// check; subclasses of MusicBlock give false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.Sound.MusicBlock))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call, and null for every other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.Sound.MusicBlock))) {
                return new MusicBlockSerializer();
            }
            return null;
        }
    }
}
