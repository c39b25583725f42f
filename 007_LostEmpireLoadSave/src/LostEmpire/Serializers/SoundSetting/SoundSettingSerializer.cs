/*
 * Turns a SoundSetting XML element into a LostEmpire.SoundSetting object, and exposes that reader
 * and a matching writer through an XmlSerializer subclass and an XmlSerializerImplementation
 * contract. Reading starts at Read3_SoundSetting, which checks the root element and passes it to
 * Read2_SoundSetting. Read2_SoundSetting fills the four on/off flags and four volumes from child
 * elements. Every name comparison is by reference against strings that InitIDs places in the
 * reader's name table, so InitIDs must have run on the same reader before any read method. The
 * contract maps the key "LostEmpire.SoundSetting::" to the read and write entry points and to
 * SoundSettingSerializer.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Xml.Schema;
namespace LostEmpire.Serializers.SoundSetting
{
    /// <summary>
    /// Holds one name atom for each element or type name it recognises; id2_Item is the namespace
    /// atom that every matched element must also carry.
    /// </summary>
    public class XmlSerializationReaderSoundSetting : XmlSerializationReader {
        private string id1_SoundSetting;
        private string id5_BattleViewAmbientOn;
        private string id6_InterfaceOn;
        private string id4_BattleViewEffectsOn;
        private string id9_BattleViewAmbientVolume;
        private string id2_Item;
        private string id8_BattleViewEffectsVolume;
        private string id7_MusicVolume;
        private string id3_MusicOn;
        private string id10_InterfaceVolume;
        
        /// <summary>
        /// Reads a whole document. MoveToContent skips leading whitespace, comments and the XML
        /// declaration, and then the first element must be SoundSetting. An element with another
        /// name throws; a non-element position, such as end of input, goes to UnknownNode and null
        /// is returned.
        /// </summary>
        public object Read3_SoundSetting() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_SoundSetting) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read2_SoundSetting(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":SoundSetting");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Builds one SoundSetting from the current element. With isNullable set, an element with
        /// xsi:nil="true" yields null; with checkType set, an xsi:type naming anything other than
        /// SoundSetting throws before any object is created. Attributes other than xmlns
        /// declarations go to UnknownNode. An empty element such as &lt;SoundSetting/&gt; returns a
        /// new object whose members keep their constructor values.
        /// </summary>
        private LostEmpire.SoundSetting Read2_SoundSetting(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (!((object)xsiType == null)) {
                if (((object) xsiType.Name != (object)id1_SoundSetting) || ((object) xsiType.Namespace != (object)id2_Item)) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            }
            if (isNull) return null;
            LostEmpire.SoundSetting o = new LostEmpire.SoundSetting();
            // One flag per member, in the order of the branches below, so each child is accepted
            // at most once; a second <MusicOn> fails its branch test and falls through to
            // UnknownNode instead of overwriting the first value.
            bool[] paramsRead = new bool[8];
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
            // ReaderCount and the iteration counter let CheckReaderCount detect a pass through the
            // loop that did not move the reader forward, which would otherwise spin forever.
            int readerCount = ReaderCount;
            // Children may arrive in any order and in any subset; a member with no element keeps
            // its constructor value.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_MusicOn) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToBoolean accepts only true, false, 1 or 0 and throws
                        // FormatException on other text such as "yes", which aborts the whole
                        // read.
                        o.MusicOn = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_BattleViewEffectsOn) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.BattleViewEffectsOn = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_BattleViewAmbientOn) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.BattleViewAmbientOn = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id6_InterfaceOn) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.InterfaceOn = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id7_MusicVolume) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToSingle ignores the current culture, so
                        // <MusicVolume>0.75</MusicVolume> gives 0.75f even where the local decimal
                        // separator is a comma; text that is not a number throws.
                        o.MusicVolume = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object) Reader.LocalName == (object)id8_BattleViewEffectsVolume) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.BattleViewEffectsVolume = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && ((object) Reader.LocalName == (object)id9_BattleViewAmbientVolume) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.BattleViewAmbientVolume = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id10_InterfaceVolume) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.InterfaceVolume = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else {
                        // Elements that match no branch, including repeats, are reported with the
                        // list of expected names and then consumed so the loop can move on.
                        UnknownNode((object)o, @":MusicOn, :BattleViewEffectsOn, :BattleViewAmbientOn, :InterfaceOn, :MusicVolume, :BattleViewEffectsVolume, :BattleViewAmbientVolume, :InterfaceVolume");
                    }
                }
                else {
                    // Text or CDATA between the children lands here, because MoveToContent skips
                    // only whitespace, comments and processing instructions.
                    UnknownNode((object)o, @":MusicOn, :BattleViewEffectsOn, :BattleViewAmbientOn, :InterfaceOn, :MusicVolume, :BattleViewEffectsVolume, :BattleViewAmbientVolume, :InterfaceVolume");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount);
            }
            // Consumes the closing </SoundSetting>, so the caller's reader is left on the next
            // node.
            ReadEndElement();
            return o;
        }
        
        override protected void InitCallbacks() {
        }
        
        /// <summary>
        /// Adding a name to the reader's NameTable returns the single shared instance for that
        /// text, and this is what makes the reference comparisons in the read methods valid. A name
        /// that is not added here never matches, and its element is skipped as unknown.
        /// </summary>
        override protected void InitIDs() {
            id1_SoundSetting = Reader.NameTable.Add(@"SoundSetting");
            id5_BattleViewAmbientOn = Reader.NameTable.Add(@"BattleViewAmbientOn");
            id6_InterfaceOn = Reader.NameTable.Add(@"InterfaceOn");
            id4_BattleViewEffectsOn = Reader.NameTable.Add(@"BattleViewEffectsOn");
            id9_BattleViewAmbientVolume = Reader.NameTable.Add(@"BattleViewAmbientVolume");
            id2_Item = Reader.NameTable.Add(@"");
            id8_BattleViewEffectsVolume = Reader.NameTable.Add(@"BattleViewEffectsVolume");
            id7_MusicVolume = Reader.NameTable.Add(@"MusicVolume");
            id3_MusicOn = Reader.NameTable.Add(@"MusicOn");
            id10_InterfaceVolume = Reader.NameTable.Add(@"InterfaceVolume");
        }
    }
    
    /// <summary>
    /// Pairs the SoundSetting reader with its writer; XmlSerializer asks for a fresh instance of
    /// each when it deserializes or serializes.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderSoundSetting();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterSoundSetting();
        }
    }
    
    public sealed class SoundSettingSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement first moves past whitespace and comments, then checks only the root name
        /// and namespace; the content is not validated until Deserialize runs.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"SoundSetting", @"");
        }
        
        /// <summary>
        /// The cast assumes that the writer came from CreateWriter above; a writer of any other
        /// type throws InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterSoundSetting)writer).Write3_SoundSetting(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderSoundSetting)reader).Read3_SoundSetting();
        }
    }
    
    /// <summary>
    /// Lets XmlSerializer look up the entry-point names and a ready serializer for SoundSetting by
    /// the key "LostEmpire.SoundSetting::".
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Returns a new reader on every access, so no reader state carries over from one call to
        /// the next.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderSoundSetting();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterSoundSetting();
            }
        }
        
        /// <summary>
        /// The table is built on first access. The inner null check keeps a table that another
        /// thread has already stored, and a table is assigned only once it is filled, so the field
        /// never holds a partly built table.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.SoundSetting::"] = @"Read3_SoundSetting";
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
                    _tmp[@"LostEmpire.SoundSetting::"] = @"Write3_SoundSetting";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        /// <summary>
        /// Same lazy pattern; the single SoundSettingSerializer stored here is reused for every
        /// lookup through this contract instance.
        /// </summary>
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp.Add(@"LostEmpire.SoundSetting::", new SoundSettingSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// The type must match exactly, so a subclass of SoundSetting gives false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.SoundSetting))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call, and null for any other type, including
        /// subclasses.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.SoundSetting))) {
                return new SoundSettingSerializer();
            }
            return null;
        }
    }
}
