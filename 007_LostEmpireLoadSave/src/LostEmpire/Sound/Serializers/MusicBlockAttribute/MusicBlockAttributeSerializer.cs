/*
 * Converts one MusicBlockAttribute enum value to and from the text of a MusicBlockAttribute
 * element, using the member name as the text; for example, HordeSpecific becomes
 * <MusicBlockAttribute>HordeSpecific</MusicBlockAttribute>. The writer's
 * Write2_MusicBlockAttribute gets that text from Write1_MusicBlockAttribute. The reader's
 * Read2_MusicBlockAttribute reads the element's text, and Read1_MusicBlockAttribute maps it back.
 * Both maps cover the same eleven names, so any value the writer accepts can be read back.
 * XmlSerializer1, MusicBlockAttributeSerializer and XmlSerializerContract expose the pair under
 * the key "LostEmpire.Sound.MusicBlockAttribute::".
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
using System.Globalization;
namespace LostEmpire.Sound.Serializers.MusicBlockAttribute
{
    public class XmlSerializationWriterMusicBlockAttribute : XmlSerializationWriter {
        /// <summary>
        /// A null argument writes an empty MusicBlockAttribute element rather than an xsi:nil
        /// element; any other argument is unboxed as the enum and written as its name.
        /// </summary>
        public void Write2_MusicBlockAttribute(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteEmptyTag(@"MusicBlockAttribute", @"");
                return;
            }
            WriteElementString(@"MusicBlockAttribute", @"", Write1_MusicBlockAttribute(((LostEmpire.Sound.MusicBlockAttribute)o)));
        }
        
        /// <summary>
        /// Maps each of the eleven named values to its own name. A value that matches no named
        /// member, such as one cast from an integer that no member uses, throws, and the exception
        /// shows that number formatted with the invariant culture.
        /// </summary>
        private string Write1_MusicBlockAttribute(LostEmpire.Sound.MusicBlockAttribute v) {
            string s = null;
            switch (v) {
                case LostEmpire.Sound.MusicBlockAttribute.Bass: s = @"Bass"; break;
                case LostEmpire.Sound.MusicBlockAttribute.LowerMidtone: s = @"LowerMidtone"; break;
                case LostEmpire.Sound.MusicBlockAttribute.UpperMidtone: s = @"UpperMidtone"; break;
                case LostEmpire.Sound.MusicBlockAttribute.Treble: s = @"Treble"; break;
                case LostEmpire.Sound.MusicBlockAttribute.Rhythm: s = @"Rhythm"; break;
                case LostEmpire.Sound.MusicBlockAttribute.AlkithSpecific: s = @"AlkithSpecific"; break;
                case LostEmpire.Sound.MusicBlockAttribute.CrystalSpiritSpecific: s = @"CrystalSpiritSpecific"; break;
                case LostEmpire.Sound.MusicBlockAttribute.HordeSpecific: s = @"HordeSpecific"; break;
                case LostEmpire.Sound.MusicBlockAttribute.HumanSpecific: s = @"HumanSpecific"; break;
                case LostEmpire.Sound.MusicBlockAttribute.MegalanianSpecific: s = @"MegalanianSpecific"; break;
                case LostEmpire.Sound.MusicBlockAttribute.TritonSpecific: s = @"TritonSpecific"; break;
            default:
                throw CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.Sound.MusicBlockAttribute");
            }
            return s;
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderMusicBlockAttribute : XmlSerializationReader {
        private string id1_MusicBlockAttribute;
        private string id2_Item;
            /// <summary>
            /// Reads the root element's text as an enum value and returns it boxed. A root with
            /// another name throws, and a non-element position goes to UnknownNode and yields null.
            /// </summary>
            public object Read2_MusicBlockAttribute() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_MusicBlockAttribute) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    // ReadElementString returns the whole text content, so whitespace around the
                    // name stays in the string and then fails the exact match in
                    // Read1_MusicBlockAttribute.
                    o = Read1_MusicBlockAttribute(Reader.ReadElementString());
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":MusicBlockAttribute");
            }
            return (object)o;
        }
        /// <summary>
        /// The match is exact and case-sensitive: "Treble" maps to Treble, while "treble" throws
        /// through CreateUnknownConstantException, which names the enum type.
        /// </summary>
        private LostEmpire.Sound.MusicBlockAttribute Read1_MusicBlockAttribute(string s) {
            switch (s) {
                case @"Bass": return LostEmpire.Sound.MusicBlockAttribute.Bass;
                case @"LowerMidtone": return LostEmpire.Sound.MusicBlockAttribute.LowerMidtone;
                case @"UpperMidtone": return LostEmpire.Sound.MusicBlockAttribute.UpperMidtone;
                case @"Treble": return LostEmpire.Sound.MusicBlockAttribute.Treble;
                case @"Rhythm": return LostEmpire.Sound.MusicBlockAttribute.Rhythm;
                case @"AlkithSpecific": return LostEmpire.Sound.MusicBlockAttribute.AlkithSpecific;
                case @"CrystalSpiritSpecific": return LostEmpire.Sound.MusicBlockAttribute.CrystalSpiritSpecific;
                case @"HordeSpecific": return LostEmpire.Sound.MusicBlockAttribute.HordeSpecific;
                case @"HumanSpecific": return LostEmpire.Sound.MusicBlockAttribute.HumanSpecific;
                case @"MegalanianSpecific": return LostEmpire.Sound.MusicBlockAttribute.MegalanianSpecific;
                case @"TritonSpecific": return LostEmpire.Sound.MusicBlockAttribute.TritonSpecific;
            default:
                throw CreateUnknownConstantException(((string)(s)), typeof(LostEmpire.Sound.MusicBlockAttribute));
            }
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Both atoms must be added before reading, because Read2_MusicBlockAttribute compares the
        /// element name and namespace by reference.
        /// </summary>
        protected override void InitIDs() {
            id1_MusicBlockAttribute = Reader.NameTable.Add(@"MusicBlockAttribute");
            id2_Item = Reader.NameTable.Add(@"");
        }
    }
    
    /// <summary>
    /// Supplies a fresh enum reader and writer for each XmlSerializer operation.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMusicBlockAttribute();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMusicBlockAttribute();
        }
    }
    
    public sealed class MusicBlockAttributeSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Checks only the root name; the text is validated later, when Deserialize reaches
        /// Read1_MusicBlockAttribute.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"MusicBlockAttribute", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMusicBlockAttribute)writer).Write2_MusicBlockAttribute(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMusicBlockAttribute)reader).Read2_MusicBlockAttribute();
        }
    }
    
    /// <summary>
    /// Registry for the enum's key. The lazily built tables below use the same double null check
    /// and store a table only once it is filled.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMusicBlockAttribute();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMusicBlockAttribute();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.Sound.MusicBlockAttribute::"] = @"Read2_MusicBlockAttribute";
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
                    _tmp[@"LostEmpire.Sound.MusicBlockAttribute::"] = @"Write2_MusicBlockAttribute";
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
                    _tmp.Add(@"LostEmpire.Sound.MusicBlockAttribute::", new MusicBlockAttributeSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the enum type itself matches, so its underlying integer type gives false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.Sound.MusicBlockAttribute))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns null for any type other than the enum.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.Sound.MusicBlockAttribute))) {
                return new MusicBlockAttributeSerializer();
            }
            return null;
        }
    }
}
