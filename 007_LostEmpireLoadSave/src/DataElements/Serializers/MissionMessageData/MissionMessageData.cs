/*
 * Converts MissionMessageData objects, with their nested ContactMessageData and chain of
 * ParentMessage records, to and from XML. The writer walks an object depth first and emits scalar
 * fields as numeric text. It writes Rewards and ResponsesSpecific as wrapper elements with one
 * child per item, and skips null arrays and null nested objects. The reader mirrors that layout
 * but accepts child elements in any order, records which single-valued members it has already
 * filled, and rebuilds arrays from growable buffers. InitIDs atomizes the element names before
 * reading starts, and the serializer and contract classes wire both sides into XmlSerializer.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MissionMessageData
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    
    
    /// <remarks/>
    public class XmlSerializationWriterMissionMessageData : System.Xml.Serialization.XmlSerializationWriter
    {
        
        /// <summary>
        /// Public entry point: a null argument yields a single xsi:nil root element. Anything else
        /// is cast to MissionMessageData, so passing another type throws InvalidCastException.
        /// </summary>
        public void Write4_MissionMessageData(object o)
        {
            WriteStartDocument();
            if ((o == null))
            {
                WriteNullTagLiteral(@"MissionMessageData", @"");
                return;
            }
            TopLevelElement();
            // isNullable true is what allows a nil root here, and needType false means the
            // object's type must match exactly.
            Write3_MissionMessageData(@"MissionMessageData", @"", ((LostEmpire.LoadSave.DataElements.MissionMessageData)(o)), true, false);
        }
        
        private void Write3_MissionMessageData(string n, string ns, LostEmpire.LoadSave.DataElements.MissionMessageData o, bool isNullable, bool needType)
        {
            // Nested calls pass isNullable false, so a null ContactData or ParentMessage writes
            // nothing at all and simply has no element.
            if ((o == null))
            {
                if (isNullable)
                {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MissionMessageData)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                WriteXsiType(@"MissionMessageData", @"");
            }
            Write2_ContactMessageData(@"ContactData", @"", o.ContactData, false, false);
            // The parent is written by calling this same method, so a chain of three messages
            // nests three MissionMessageData levels, each parent inside its child's ParentMessage
            // element.
            Write3_MissionMessageData(@"ParentMessage", @"", o.ParentMessage, false, false);
            // Each int field is written as numeric text, e.g. Mission 12 becomes
            // <Mission>12</Mission>, and the reader parses it back with XmlConvert.ToInt32.
            WriteElementStringRaw(@"QuestGiver", @"", System.Xml.XmlConvert.ToString(((int)(o.QuestGiver))));
            WriteElementStringRaw(@"QuestReceiver", @"", System.Xml.XmlConvert.ToString(((int)(o.QuestReceiver))));
            WriteElementStringRaw(@"MessageType", @"", System.Xml.XmlConvert.ToString(((int)(o.MessageType))));
            WriteElementStringRaw(@"Mission", @"", System.Xml.XmlConvert.ToString(((int)(o.Mission))));
            // A null Rewards array writes no element, while an empty array writes an empty
            // <Rewards/>. The reader therefore sees an absent element in one case and an empty
            // wrapper in the other.
            string[] rewards = ((string[])(o.Rewards));
            if ((rewards != null))
            {
                WriteStartElement(@"Rewards", @"", null, false);
                for (int i = 0; (i < rewards.Length); i = (i + 1))
                {
                    // Null entries are kept as nil-marked <string> elements, so positions survive
                    // a round trip: {"a", null} reads back as two entries.
                    WriteNullableStringLiteral(@"string", @"", rewards[i]);
                }
                WriteEndElement();
            }
            int[] responses = ((int[])(o.ResponsesSpecific));
            if ((responses != null))
            {
                WriteStartElement(@"ResponsesSpecific", @"", null, false);
                for (int i = 0; (i < responses.Length); i = (i + 1))
                {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(responses[i]))));
                }
                WriteEndElement();
            }
            WriteElementString(@"Message", @"", o.Message);
            WriteEndElement(o);
        }
        
        private void Write2_ContactMessageData(string n, string ns, LostEmpire.LoadSave.DataElements.ContactMessageData o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable)
                {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ContactMessageData)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                WriteXsiType(@"ContactMessageData", @"");
            }
            // The three ids are plain ints with no nil form, so every written ContactMessageData
            // has all three children.
            WriteElementStringRaw(@"SenderID", @"", System.Xml.XmlConvert.ToString(((int)(o.SenderID))));
            WriteElementStringRaw(@"RecieverID", @"", System.Xml.XmlConvert.ToString(((int)(o.RecieverID))));
            WriteElementStringRaw(@"ResourcesInvolved", @"", System.Xml.XmlConvert.ToString(((int)(o.ResourcesInvolved))));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks()
        {
        }
    }
    
    /// <remarks/>
    public class XmlSerializationReaderMissionMessageData : System.Xml.Serialization.XmlSerializationReader
    {
        
        /// <summary>
        /// Atomized names used by the readers. Each field is null until InitIDs fills it from the
        /// reader's NameTable.
        /// </summary>
        private string id1_MissionMessageData;
        
        private string id8_Mission;
        
        private string id4_ParentMessage;
        
        private string id16_RecieverID;
        
        private string id9_Rewards;
        
        private string id14_ContactMessageData;
        
        private string id3_ContactData;
        
        /// <summary>
        /// Holds the namespace that every expected element is matched against, the same namespace
        /// the writer uses.
        /// </summary>
        private string id2_Item;
        
        private string id17_ResourcesInvolved;
        
        private string id15_SenderID;
        
        private string id12_int;
        
        private string id6_QuestReceiver;
        
        private string id11_ResponsesSpecific;
        
        private string id13_Message;
        
        private string id5_QuestGiver;
        
        private string id10_string;
        
        private string id7_MessageType;
        
        /// <summary>
        /// Root entry: positions the reader on the first content node. An element with the wrong
        /// name or namespace throws, while a non-element node such as end of input goes to
        /// UnknownNode and null is returned.
        /// </summary>
        public object Read4_MissionMessageData()
        {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                if (((Reader.LocalName == id1_MissionMessageData) 
                            && (Reader.NamespaceURI == id2_Item)))
                {
                    o = Read3_MissionMessageData(true, true);
                }
                else
                {
                    throw CreateUnknownNodeException();
                }
            }
            else
            {
                UnknownNode(null, @":MissionMessageData");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.MissionMessageData Read3_MissionMessageData(bool isNullable, bool checkType)
        {
            // xsi:type is read only when checkType is set, and a type name other than
            // MissionMessageData throws. The comparison is by reference, which works because the
            // id strings come from the same NameTable the reader atomizes names into.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // Only the root call passes isNullable true, so xsi:nil is honored only there; nested
            // ParentMessage elements are always read as objects.
            if (isNullable) isNull = ReadNull();
            if (((checkType && (xsiType != null)) 
                        && (((object)xsiType.Name != (object)id1_MissionMessageData) 
                        || ((object)xsiType.Namespace != (object)id2_Item))))
            {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.MissionMessageData o;
            o = new LostEmpire.LoadSave.DataElements.MissionMessageData();
            // Holds one flag per member in declaration order. Slots 6 and 7 (Rewards and
            // ResponsesSpecific) are never set, so only the other seven members are limited to one
            // read; a second Rewards element is read again and replaces the first array.
            bool[] paramsRead = new bool[9];
            while (Reader.MoveToNextAttribute())
            {
                // Namespace declarations are allowed; any other attribute goes to UnknownNode and
                // sets no field.
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            // An empty element such as <MissionMessageData/> is skipped past and yields an object
            // with constructor defaults.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            // Snapshot for CheckReaderCount, which makes the loop fail rather than spin when an
            // iteration does not advance the reader.
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None)))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    // Children may arrive in any order. A repeated single-valued child fails its
                    // paramsRead guard and falls through to UnknownNode, so with two <QuestGiver>
                    // elements the first value is kept.
                    if (((!paramsRead[0] && (Reader.LocalName == id3_ContactData)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        // checkType true lets an xsi:type on ContactData be validated, while
                        // isNullable false means xsi:nil there gets no special handling.
                        o.ContactData = Read2_ContactMessageData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id4_ParentMessage)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        // Recursive: each nested ParentMessage level adds one call frame,
                        // mirroring the writer's recursion.
                        o.ParentMessage = Read3_MissionMessageData(false, true);
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id5_QuestGiver)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        // XmlConvert.ToInt32 throws FormatException on non-numeric text and
                        // OverflowException past the Int32 range, e.g. 3000000000, and either
                        // exception aborts the whole read.
                        o.QuestGiver = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && (Reader.LocalName == id6_QuestReceiver)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        o.QuestReceiver = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && (Reader.LocalName == id7_MessageType)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        o.MessageType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && (Reader.LocalName == id8_Mission)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        o.Mission = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((Reader.LocalName == id9_Rewards) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        // A nil <Rewards> leaves the field untouched; otherwise a fresh array is
                        // assigned even when the element is empty.
                        if (!ReadNull())
                        {
                            string[] rewards = null;
                            int rewardCount = 0;
                            if (Reader.IsEmptyElement)
                            {
                                Reader.Skip();
                            }
                            else
                            {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None)))
                                {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                                    {
                                        if (((Reader.LocalName == id10_string) 
                                                    && (Reader.NamespaceURI == id2_Item)))
                                        {
                                            if (ReadNull())
                                            {
                                                // EnsureArrayIndex returns a buffer in which
                                                // rewardCount is a valid index. The variable is
                                                // reassigned because growing the buffer produces a
                                                // new array.
                                                rewards = ((string[])(EnsureArrayIndex(rewards, rewardCount, typeof(string))));
                                                rewards[rewardCount++] = null;
                                            }
                                            else
                                            {
                                                rewards = ((string[])(EnsureArrayIndex(rewards, rewardCount, typeof(string))));
                                                // ReadElementString consumes the whole <string>
                                                // element and leaves the reader after it, so no
                                                // separate skip is needed.
                                                rewards[rewardCount++] = Reader.ReadElementString();
                                            }
                                        }
                                        else
                                        {
                                            // A child other than <string> inside Rewards is
                                            // reported and skipped without adding an entry.
                                            UnknownNode(null, @":string");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, @":string");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to exactly rewardCount items, so a
                            // larger buffer holding 3 rewards becomes a length-3 array. With no
                            // items it gives an empty array because isNullable is false.
                            o.Rewards = ((string[])(ShrinkArray(rewards, rewardCount, typeof(string), false)));
                        }
                    }
                    else if (((Reader.LocalName == id11_ResponsesSpecific) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        if (!ReadNull())
                        {
                            int[] responses = null;
                            int responseCount = 0;
                            if (Reader.IsEmptyElement)
                            {
                                Reader.Skip();
                            }
                            else
                            {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None)))
                                {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                                    {
                                        if (((Reader.LocalName == id12_int) 
                                                    && (Reader.NamespaceURI == id2_Item)))
                                        {
                                            // Unlike Rewards, items here have no nil check, so an
                                            // <int> with empty content throws in ToInt32.
                                            responses = ((int[])(EnsureArrayIndex(responses, responseCount, typeof(int))));
                                            responses[responseCount++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            // The same trimming as for Rewards; parsed values keep their document
                            // order.
                            o.ResponsesSpecific = ((int[])(ShrinkArray(responses, responseCount, typeof(int), false)));
                        }
                    }
                    else if (((!paramsRead[8] && (Reader.LocalName == id13_Message)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        // Read as raw text, so an empty <Message/> gives an empty string.
                        o.Message = Reader.ReadElementString();
                        paramsRead[8] = true;
                    }
                    else
                    {
                        // The string lists the expected elements for UnknownNode's report. The
                        // unexpected element is consumed, so the loop moves on.
                        UnknownNode(o, @":ContactData, :ParentMessage, :QuestGiver, :QuestReceiver, :MessageType, :Mission, :Rewards, :ResponsesSpecific, :Message");
                    }
                }
                else
                {
                    // Text, comments and other non-element nodes between children are handled the
                    // same way.
                    UnknownNode(o, @":ContactData, :ParentMessage, :QuestGiver, :QuestReceiver, :MessageType, :Mission, :Rewards, :ResponsesSpecific, :Message");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag so that a caller's loop resumes at the next sibling.
            ReadEndElement();
            return ((LostEmpire.LoadSave.DataElements.MissionMessageData)(o));
        }
        
        /// <summary>
        /// Follows the same pattern for a ContactMessageData: an optional xsi:type check, other
        /// attributes reported, then SenderID, RecieverID and ResourcesInvolved in any order, each
        /// taken at most once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ContactMessageData Read2_ContactMessageData(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (((checkType && (xsiType != null)) 
                        && (((object)xsiType.Name != (object)id14_ContactMessageData) 
                        || ((object)xsiType.Namespace != (object)id2_Item))))
            {
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ContactMessageData o;
            o = new LostEmpire.LoadSave.DataElements.ContactMessageData();
            bool[] paramsRead = new bool[3];
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(o);
                }
            }
            Reader.MoveToElement();
            // An empty ContactData element gives an object with constructor defaults for all three
            // ids.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None)))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (((!paramsRead[0] && (Reader.LocalName == id15_SenderID)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        o.SenderID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && (Reader.LocalName == id16_RecieverID)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        o.RecieverID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && (Reader.LocalName == id17_ResourcesInvolved)) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        o.ResourcesInvolved = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else
                    {
                        UnknownNode(o, @":SenderID, :RecieverID, :ResourcesInvolved");
                    }
                }
                else
                {
                    UnknownNode(o, @":SenderID, :RecieverID, :ResourcesInvolved");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return ((LostEmpire.LoadSave.DataElements.ContactMessageData)(o));
        }
        
        protected override void InitCallbacks()
        {
        }
        
        /// <summary>
        /// Must run before any Read method, because every name comparison uses these fields. Adding
        /// the strings to the reader's NameTable makes LocalName return these same instances.
        /// </summary>
        protected override void InitIDs()
        {
            id1_MissionMessageData = Reader.NameTable.Add(@"MissionMessageData");
            id8_Mission = Reader.NameTable.Add(@"Mission");
            id4_ParentMessage = Reader.NameTable.Add(@"ParentMessage");
            id16_RecieverID = Reader.NameTable.Add(@"RecieverID");
            id9_Rewards = Reader.NameTable.Add(@"Rewards");
            id14_ContactMessageData = Reader.NameTable.Add(@"ContactMessageData");
            id3_ContactData = Reader.NameTable.Add(@"ContactData");
            id2_Item = Reader.NameTable.Add(@"");
            id17_ResourcesInvolved = Reader.NameTable.Add(@"ResourcesInvolved");
            id15_SenderID = Reader.NameTable.Add(@"SenderID");
            id12_int = Reader.NameTable.Add(@"int");
            id6_QuestReceiver = Reader.NameTable.Add(@"QuestReceiver");
            id11_ResponsesSpecific = Reader.NameTable.Add(@"ResponsesSpecific");
            id13_Message = Reader.NameTable.Add(@"Message");
            id5_QuestGiver = Reader.NameTable.Add(@"QuestGiver");
            id10_string = Reader.NameTable.Add(@"string");
            id7_MessageType = Reader.NameTable.Add(@"MessageType");
        }
    }
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
    {
        
        /// <summary>
        /// Each deserialize gets a new reader and each serialize a new writer, so the id fields are
        /// initialized for each use.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderMissionMessageData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterMissionMessageData();
        }
    }
    
    /// <remarks/>
    public sealed class MissionMessageDataSerializer : XmlSerializer1
    {
        
        /// <summary>
        /// Matches only the root element's name and namespace; its content is not checked.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement(@"MissionMessageData", @"");
        }
        
        /// <summary>
        /// Relies on CreateWriter above having supplied this writer type; any other writer type
        /// throws InvalidCastException.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterMissionMessageData)(writer)).Write4_MissionMessageData(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            return ((XmlSerializationReaderMissionMessageData)(reader)).Read4_MissionMessageData();
        }
    }
    
    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
    {
        
        /// <summary>
        /// Caches for the three tables, built on first access and kept for the lifetime of the
        /// contract.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                return new XmlSerializationReaderMissionMessageData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterMissionMessageData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                if ((readMethods == null))
                {
                    // Built in a local and assigned only if the field is still null, so a table
                    // already assigned is never replaced.
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key is the type's full name followed by ::, and the value names the
                    // entry method rather than holding a delegate.
                    _tmp[@"LostEmpire.LoadSave.DataElements.MissionMessageData::"] = @"Read4_MissionMessageData";
                    if ((readMethods == null))
                    {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if ((writeMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.MissionMessageData::"] = @"Write4_MissionMessageData";
                    if ((writeMethods == null))
                    {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if ((typedSerializers == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add would throw on a duplicate key, but the table is new and receives a
                    // single entry.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.MissionMessageData::", new MissionMessageDataSerializer());
                    if ((typedSerializers == null))
                    {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Exact type only, so subclasses of MissionMessageData are rejected.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type)
        {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MissionMessageData)))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call, and null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MissionMessageData)))
            {
                return new MissionMessageDataSerializer();
            }
            return null;
        }
    }
}
