/*
 * Converts DipmlomaticMessageData objects to and from XML rooted at a DipmlomaticMessageData
 * element in the empty namespace. A message holds a nested ParentMessage of the same type, a
 * ContactData element with three integer fields, a Type element and a ResponsesSpecific list. Type
 * and each list entry go through one MessageTypeData routine that carries Type and Pact integers.
 * The writer methods walk this tree in a fixed order. The reader methods mirror them but accept
 * children in any order, taking each single-valued field at most once. XmlSerializer1,
 * DipmlomaticMessageDataSerializer and XmlSerializerContract connect the root read and write
 * methods to XmlSerializer.
 */
using System;
using System.Xml;
using System.Collections;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.DipmlomaticMessageData {

    #pragma warning disable 1591

    public class XmlSerializationWriterDipmlomaticMessageData : System.Xml.Serialization.XmlSerializationWriter {
        /// <summary>
        /// Root entry point. A null object produces an xsi:nil DipmlomaticMessageData element. Any
        /// other object is cast and written with isNullable true, and an object of an unrelated
        /// type fails at the cast.
        /// </summary>
        public void Write5_DipmlomaticMessageData(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"DipmlomaticMessageData", @"");
                return;
            }
            TopLevelElement();
            Write4_DipmlomaticMessageData(@"DipmlomaticMessageData", @"", ((global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)o), true, false);
        }
        
        /// <summary>
        /// Writes ParentMessage, ContactData, Type and ResponsesSpecific in that order.
        /// ParentMessage is written by this same method, so a chain of parents becomes nested
        /// elements, one level per parent, ending where a ParentMessage is null. With needType
        /// false, a subclass instance throws.
        /// </summary>
        void Write4_DipmlomaticMessageData(string n, string ns, global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if (!needType) {
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"DipmlomaticMessageData", @"");
            {
                // ParentMessage and ContactData are written with isNullable false, so a null value
                // is left out entirely rather than written as xsi:nil. On reading, the absent
                // element leaves the field as the constructor set it.
                Write4_DipmlomaticMessageData(@"ParentMessage", @"", ((global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)((global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)o).@ParentMessage), false, false);
                Write2_ContactMessageData(@"ContactData", @"", ((global::LostEmpire.LoadSave.DataElements.ContactMessageData)((global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)o).@ContactData), false, false);
                // Unlike the two fields above, Type and every ResponsesSpecific entry go through
                // Write3_MessageTypeData, which takes no isNullable flag and has no null branch.
                Write3_MessageTypeData(@"Type", @"", ((global::LostEmpire.LoadSave.DataElements.MessageTypeData)((global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)o).@Type), false);
                global::LostEmpire.LoadSave.DataElements.MessageTypeData[] a11 = ((global::LostEmpire.LoadSave.DataElements.MessageTypeData[])((global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)o).@ResponsesSpecific);
                // A null ResponsesSpecific writes no element. An empty array writes an empty
                // ResponsesSpecific element. Each entry becomes a MessageTypeData child, in array
                // order.
                if (a11 != null) {
                    WriteStartElement(@"ResponsesSpecific", @"", null, false);
                    for (int ia11 = 0; ia11 < ((global::LostEmpire.LoadSave.DataElements.MessageTypeData[])a11).Length; ia11++) {
                        Write3_MessageTypeData(@"MessageTypeData", @"", ((global::LostEmpire.LoadSave.DataElements.MessageTypeData)((global::LostEmpire.LoadSave.DataElements.MessageTypeData[])a11)[ia11]), false);
                    }
                    WriteEndElement();
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one MessageTypeData as element n with Type and Pact children. With needType
        /// false, an instance whose runtime type is not exactly MessageTypeData throws.
        /// </summary>
        void Write3_MessageTypeData(string n, string ns, global::LostEmpire.LoadSave.DataElements.MessageTypeData o, bool needType) {
            System.Type t = o.GetType();
            if (!needType) {
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.MessageTypeData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"MessageTypeData", @"");
            {
                // Both fields are cast to Int32 and written with XmlConvert, so a value of 3
                // becomes the text 3 on any locale.
                WriteElementStringRaw(@"Type", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::LostEmpire.LoadSave.DataElements.MessageTypeData)o).@Type));
                WriteElementStringRaw(@"Pact", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::LostEmpire.LoadSave.DataElements.MessageTypeData)o).@Pact));
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a ContactMessageData as SenderID, RecieverID and ResourcesInvolved integer
        /// children, in that order. The only call here passes isNullable false, so a null
        /// ContactData produces no element.
        /// </summary>
        void Write2_ContactMessageData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ContactMessageData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if (!needType) {
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ContactMessageData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ContactMessageData", @"");
            {
                WriteElementStringRaw(@"SenderID", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::LostEmpire.LoadSave.DataElements.ContactMessageData)o).@SenderID));
                WriteElementStringRaw(@"RecieverID", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::LostEmpire.LoadSave.DataElements.ContactMessageData)o).@RecieverID));
                WriteElementStringRaw(@"ResourcesInvolved", @"", System.Xml.XmlConvert.ToString((System.Int32)((global::LostEmpire.LoadSave.DataElements.ContactMessageData)o).@ResourcesInvolved));
            }
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    public class XmlSerializationReaderDipmlomaticMessageData : System.Xml.Serialization.XmlSerializationReader {
        /// <summary>
        /// Root entry point for reading. It accepts only a DipmlomaticMessageData element in the
        /// empty namespace and throws on any other element name. A non-element node goes to
        /// UnknownNode and the method returns null.
        /// </summary>
        public object Read5_DipmlomaticMessageData() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if (((object) Reader.LocalName == (object)id1_DipmlomaticMessageData) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                    o = Read4_DipmlomaticMessageData(true, true);
                }
                else
                    throw CreateUnknownNodeException();
            }
            else
                UnknownNode(null, @":DipmlomaticMessageData");
            
            return (object)o;
        }
        
        /// <summary>
        /// Reads one message from the current element. With isNullable, an element marked xsi:nil
        /// gives null. With checkType, a foreign xsi:type throws, and this check runs before the
        /// null return.
        /// </summary>
        global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData Read4_DipmlomaticMessageData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == id1_DipmlomaticMessageData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == id2_Item)) {
            }
            else
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData o = new global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData();
            // paramsRead[0] to paramsRead[2] mark ParentMessage, ContactData and Type as read.
            // Once a flag is set, a repeat of that element no longer matches its branch and falls
            // through to UnknownNode, so the first occurrence wins. ResponsesSpecific has no flag,
            // so a later one replaces the array from an earlier one.
            bool[] paramsRead = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // A self-closing message element has no children, so the new object keeps its
            // constructor defaults.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            // Each pass tests every known name, so children may appear in any order. The loop ends
            // at the closing tag, or when the stream runs out.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_ParentMessage) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // Recurses with isNullable false, so xsi:nil on ParentMessage is not
                        // turned into null here. This matches the writer, which never emits nil
                        // for this field.
                        o.@ParentMessage = Read4_DipmlomaticMessageData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_ContactData) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@ContactData = Read2_ContactMessageData(false, true);
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_Type) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // Read3_MessageTypeData has no null path, so when a Type element is
                        // present the field always receives an object built from it.
                        o.@Type = Read3_MessageTypeData(true);
                        paramsRead[2] = true;
                    }
                    else if (((object) Reader.LocalName == (object)id6_ResponsesSpecific) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // An xsi:nil ResponsesSpecific leaves the field untouched. Otherwise the
                        // entries are gathered into a12 and trimmed below, and an empty element
                        // gives a zero-length array because ShrinkArray is called with isNullable
                        // false.
                        if (!ReadNull()) {
                            global::LostEmpire.LoadSave.DataElements.MessageTypeData[] a12 = null;
                            int ca12 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations13 = 0;
                                int readerCount13 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) Reader.LocalName == (object)id7_MessageTypeData) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                                            // EnsureArrayIndex enlarges a12 whenever ca12 reaches
                                            // its length. The buffer can therefore be longer than
                                            // the entry count until ShrinkArray cuts it to exactly
                                            // ca12 items, so three MessageTypeData children give a
                                            // three-element array.
                                            a12 = (global::LostEmpire.LoadSave.DataElements.MessageTypeData[])EnsureArrayIndex(a12, ca12, typeof(global::LostEmpire.LoadSave.DataElements.MessageTypeData)); a12[ca12++] = Read3_MessageTypeData(true);
                                        }
                                        else {
                                            // A child of ResponsesSpecific other than
                                            // MessageTypeData goes to UnknownNode and is not added
                                            // to the list.
                                            UnknownNode(null, @":MessageTypeData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":MessageTypeData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations13, ref readerCount13);
                                }
                                ReadEndElement();
                            }
                            o.@ResponsesSpecific = ((global::LostEmpire.LoadSave.DataElements.MessageTypeData[])ShrinkArray(a12, ca12, typeof(global::LostEmpire.LoadSave.DataElements.MessageTypeData), false));
                        }
                    }
                    else {
                        UnknownNode((object)o, @":ParentMessage, :ContactData, :Type, :ResponsesSpecific");
                    }
                }
                else {
                    UnknownNode((object)o, @":ParentMessage, :ContactData, :Type, :ResponsesSpecific");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one MessageTypeData. The instance is created with Activator.CreateInstance using
        /// both public and non-public binding flags, so a parameterless constructor of any
        /// accessibility will do. A missing constructor, or one blocked by a security check, is
        /// rethrown as the serializer's own exception naming the type.
        /// </summary>
        global::LostEmpire.LoadSave.DataElements.MessageTypeData Read3_MessageTypeData(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == id7_MessageTypeData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == id2_Item)) {
            }
            else
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            global::LostEmpire.LoadSave.DataElements.MessageTypeData o;
            try {
                o = (global::LostEmpire.LoadSave.DataElements.MessageTypeData)System.Activator.CreateInstance(typeof(global::LostEmpire.LoadSave.DataElements.MessageTypeData), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[] {}, null);
            }
            catch (System.MissingMethodException) {
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.MessageTypeData");
            }
            catch (System.Security.SecurityException) {
                throw CreateCtorHasSecurityException(@"global::LostEmpire.LoadSave.DataElements.MessageTypeData");
            }
            // paramsRead[0] marks Type and paramsRead[1] marks Pact, so a repeat of either goes to
            // UnknownNode and the first value is kept.
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty MessageTypeData element returns the fresh instance with Type and Pact as
            // its constructor left them.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations14 = 0;
            int readerCount14 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id5_Type) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        // XmlConvert.ToInt32 throws on text that is not a valid Int32, such as an
                        // empty element or a number beyond the Int32 range. That exception
                        // propagates out of the whole read instead of skipping the field.
                        o.@Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id8_Pact) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@Pact = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode((object)o, @":Type, :Pact");
                    }
                }
                else {
                    UnknownNode((object)o, @":Type, :Pact");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations14, ref readerCount14);
            }
            
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads a ContactMessageData. An xsi:nil element would give null only when isNullable is
        /// true. The one call here passes false, so a present ContactData element always yields a
        /// new object.
        /// </summary>
        global::LostEmpire.LoadSave.DataElements.ContactMessageData Read2_ContactMessageData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == id9_ContactMessageData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == id2_Item)) {
            }
            else
                throw CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            global::LostEmpire.LoadSave.DataElements.ContactMessageData o = new global::LostEmpire.LoadSave.DataElements.ContactMessageData();
            // Three flags cover SenderID, RecieverID and ResourcesInvolved. A child that is absent
            // keeps the constructor's value, so a ContactData holding only SenderID 4 sets
            // SenderID to 4 and changes nothing else.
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
            int whileIterations15 = 0;
            int readerCount15 = ReaderCount;
            // Children may appear in any order, as in the message loop. An unknown child or a
            // repeat of a field goes to UnknownNode.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) Reader.LocalName == (object)id10_SenderID) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@SenderID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id11_RecieverID) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@RecieverID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id12_ResourcesInvolved) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
                        o.@ResourcesInvolved = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode((object)o, @":SenderID, :RecieverID, :ResourcesInvolved");
                    }
                }
                else {
                    UnknownNode((object)o, @":SenderID, :RecieverID, :ResourcesInvolved");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations15, ref readerCount15);
            }
            
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Puts the eleven names, used as element or xsi:type names, and the empty namespace into
        /// the reader's name table. This is what lets every name check above compare by reference.
        /// The order of the adds has no effect.
        /// </summary>
        protected override void InitIDs() {
            id8_Pact = Reader.NameTable.Add(@"Pact");
            id6_ResponsesSpecific = Reader.NameTable.Add(@"ResponsesSpecific");
            id3_ParentMessage = Reader.NameTable.Add(@"ParentMessage");
            id1_DipmlomaticMessageData = Reader.NameTable.Add(@"DipmlomaticMessageData");
            id11_RecieverID = Reader.NameTable.Add(@"RecieverID");
            id12_ResourcesInvolved = Reader.NameTable.Add(@"ResourcesInvolved");
            id7_MessageTypeData = Reader.NameTable.Add(@"MessageTypeData");
            id2_Item = Reader.NameTable.Add(@"");
            id4_ContactData = Reader.NameTable.Add(@"ContactData");
            id9_ContactMessageData = Reader.NameTable.Add(@"ContactMessageData");
            id5_Type = Reader.NameTable.Add(@"Type");
            id10_SenderID = Reader.NameTable.Add(@"SenderID");
        }
        string id8_Pact;
        string id6_ResponsesSpecific;
        string id3_ParentMessage;
        string id1_DipmlomaticMessageData;
        string id11_RecieverID;
        string id12_ResourcesInvolved;
        string id7_MessageTypeData;
        string id2_Item;
        string id4_ContactData;
        string id9_ContactMessageData;
        string id5_Type;
        string id10_SenderID;
    }
    
    /// <summary>
    /// Abstract base that pairs this file's reader and writer for the concrete serializer below.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderDipmlomaticMessageData();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterDipmlomaticMessageData();
        }
    }
    
    public sealed class DipmlomaticMessageDataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Returns true only for a DipmlomaticMessageData start element in the empty namespace.
            // IsStartElement may move the reader past whitespace and comments to find it.
            return xmlReader.IsStartElement(@"DipmlomaticMessageData", @"");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterDipmlomaticMessageData)writer).Write5_DipmlomaticMessageData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderDipmlomaticMessageData)reader).Read5_DipmlomaticMessageData();
        }
    }
    
    /// <summary>
    /// Supplies these classes to XmlSerializer as a prebuilt implementation. Reader and Writer give
    /// a new instance on every access. The tables key on the type's full name followed by "::" and
    /// map it to the entry-method names and to a serializer.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderDipmlomaticMessageData(); } }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterDipmlomaticMessageData(); } }
        
        System.Collections.Hashtable readMethods = null;
        
        public override global::System.Collections.Hashtable ReadMethods { get {
            // Built on first access and kept afterwards. The inner null check keeps a table that
            // was already stored instead of replacing it.
            if (readMethods == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp[@"LostEmpire.LoadSave.DataElements.DipmlomaticMessageData::"] = @"Read5_DipmlomaticMessageData";
                if (readMethods == null) readMethods = _tmp;
            }
            return readMethods;
        } }
        
        System.Collections.Hashtable writeMethods = null;
        
        public override global::System.Collections.Hashtable WriteMethods { get {
            if (writeMethods == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp[@"LostEmpire.LoadSave.DataElements.DipmlomaticMessageData::"] = @"Write5_DipmlomaticMessageData";
                if (writeMethods == null) writeMethods = _tmp;
            }
            return writeMethods;
        } }
        
        System.Collections.Hashtable typedSerializers = null;
        
        public override global::System.Collections.Hashtable TypedSerializers { get {
            if (typedSerializers == null) {
                global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                _tmp.Add(@"LostEmpire.LoadSave.DataElements.DipmlomaticMessageData::", new DipmlomaticMessageDataSerializer());
                if (typedSerializers == null) typedSerializers = _tmp;
            }
            return typedSerializers;
        } }
        
        /// <summary>
        /// Matches the exact type only, so a subclass of DipmlomaticMessageData is not claimed.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)) return true;
            return false;
        }
        
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Creates a new serializer on each call; any other type gets null.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.DipmlomaticMessageData)) return new DipmlomaticMessageDataSerializer();
            return null;
        }
    }
    #pragma warning restore 1591
}
