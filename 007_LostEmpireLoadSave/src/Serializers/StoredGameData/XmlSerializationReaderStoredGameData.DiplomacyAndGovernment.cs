/*
 * Rebuilds diplomacy, government and build-queue data objects from XML by walking the forward-only
 * XmlReader held by the XmlSerializationReader base class. Each Read method expects the reader on
 * its element's start tag. It can check xsi:type and xsi:nil, creates the object, then loops over
 * child elements, matching their names by reference against the class's id fields and passing
 * anything else to UnknownNode. Nested data is read by calls downward: Diplomaci_Data pulls in
 * DiplomaticHistory_Data and ArrayHolder lists, GovernmentData pulls in GovernmentStatData, and
 * BuildQueueItemData pulls in a Vector3. Every method leaves the reader past its own element, so
 * the caller's loop continues with the next sibling.
 */
using System;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader {
    
        /// <summary>
        /// Builds a Diplomaci_Data from the current element. isNullable lets xsi:nil="true" produce
        /// null, and checkType rejects an xsi:type naming any other type. The five list children
        /// may come in any order. No branch records which lists were already read, so a repeated
        /// child is read again and its array replaces the earlier one.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Diplomaci_Data Read37_Diplomaci_Data(bool isNullable, bool checkType) {
            // The xsi:type lookup happens while the reader is still on the start tag, before the
            // attribute loop moves the cursor. With checkType false it is skipped and xsiType
            // stays null.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // When xsi:nil is true, ReadNull consumes the whole element, which is why the null
            // return below needs no further reader calls.
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
                // A missing xsi:type passes. A present one passes only when its name and namespace
                // are the same string instances as id169_Diplomaci_Data and id2_Item, because the
                // casts to object make == compare references, not text.
                if (((object) xsiType == null) || ((object) xsiType.Name == id169_Diplomaci_Data) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            // The type check runs before this return, so a nil element carrying a foreign xsi:type
            // still throws instead of yielding null.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Diplomaci_Data o = new LostEmpire.LoadSave.DataElements.Diplomaci_Data();
            // Attributes carry no data for this type. Each one that is not an xmlns declaration is
            // handed to UnknownNode together with the object being built.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object) o);
                }
            }
            // Returns the cursor from the last attribute to the element node, so that
            // IsEmptyElement and ReadStartElement look at the element itself.
            this.Reader.MoveToElement();
            // A self-closing element has no end tag for ReadEndElement to consume, so Skip moves
            // past it and the object returns with every array at its default.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // These two counters are passed to CheckReaderCount at the end of each pass, which
            // lets the base class detect a loop body that stopped advancing the reader.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // The loop stops at the parent's end tag, or at NodeType None when the input runs out.
            // Text and other non-element content reaching this point goes to UnknownNode in the
            // outer else.
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) this.Reader.LocalName == id170_History) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // A nil History element is consumed by ReadNull and leaves o.History
                        // untouched, instead of setting it to null or to an empty array.
                        if (!ReadNull()) {
                            // a_0 is a growable buffer and count_a_0 the number of slots filled.
                            // They are kept apart because the buffer is normally longer than the
                            // data it holds.
                            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a_0 = null;
                            int count_a_0 = 0;
                            // An empty History element skips the inner loop with a_0 still null,
                            // so the ShrinkArray call below stores an empty array rather than
                            // null.
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id171_DiplomaticHistory_Data) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // EnsureArrayIndex returns a_0 when slot count_a_0
                                            // already exists and otherwise a larger array, so its
                                            // result must be assigned back before indexing. Each
                                            // item is read with nil and type checks on, so an item
                                            // marked xsi:nil becomes a null entry.
                                            a_0 = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[]) EnsureArrayIndex(a_0, count_a_0, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)); a_0[count_a_0++] = Read35_DiplomaticHistory_Data(true, true);
                                        }
                                        else {
                                            // A child with another name is reported and skipped
                                            // without ending the list, so DiplomaticHistory_Data
                                            // items after it are still collected.
                                            UnknownNode(null, @":DiplomaticHistory_Data");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":DiplomaticHistory_Data");
                                    }
                                    // MoveToContent skips whitespace and comments between items,
                                    // so the while condition sees either the next element or the
                                    // list's end tag.
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                            
                                // Consumes the History end tag, so the outer loop resumes at the
                                // next child of Diplomaci_Data.
                                ReadEndElement();
                            }
                        
                            // ShrinkArray trims the buffer to the filled count. For example, three
                            // history items leave count_a_0 at 3 and yield a three-element array.
                            // With isNullable false, zero items yield an empty array.
                            o.History = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[]) ShrinkArray(a_0, count_a_0, typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data), false);
                        }
                    
                    }
                    else if (((object) this.Reader.LocalName == id172_DeptToPlayers) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // As with History, a nil DeptToPlayers leaves the field as the constructor
                        // set it.
                        if (!ReadNull()) {
                            int[] a_1 = null;
                            int count_a_1 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id164_int) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // XmlConvert.ToInt32 parses the element text in the
                                            // XML Schema int form. Text that is not an integer, or
                                            // lies outside the Int32 range, throws and aborts the
                                            // whole read.
                                            a_1 = (int[]) EnsureArrayIndex(a_1, count_a_1, typeof(int)); a_1[count_a_1++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // A DeptToPlayers element with no int children, or an empty one,
                            // becomes a zero-length int array.
                            o.DeptToPlayers = (int[]) ShrinkArray(a_1, count_a_1, typeof(int), false);
                        }
                    
                    }
                    else if (((object) this.Reader.LocalName == id173_HasEmassy) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // A nil HasEmassy leaves the field unchanged, the same as the other lists.
                        if (!ReadNull()) {
                            bool[] a_2 = null;
                            int count_a_2 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id116_boolean) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // XmlConvert.ToBoolean accepts the schema forms true,
                                            // false, 1 and 0, with surrounding whitespace trimmed.
                                            // Any other text throws.
                                            a_2 = (bool[]) EnsureArrayIndex(a_2, count_a_2, typeof(bool)); a_2[count_a_2++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // The trimmed bool array has one entry per boolean child read, in
                            // document order.
                            o.HasEmassy = (bool[]) ShrinkArray(a_2, count_a_2, typeof(bool), false);
                        }
                    
                    }
                    else if (((object) this.Reader.LocalName == id174_Influence) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        if (!ReadNull()) {
                            int[] a_3 = null;
                            int count_a_3 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id164_int) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // Influence is parsed exactly like DeptToPlayers,
                                            // including the int item name, so the two lists differ
                                            // only in their wrapper element.
                                            a_3 = (int[]) EnsureArrayIndex(a_3, count_a_3, typeof(int)); a_3[count_a_3++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // Three int children, for example, give an Influence array of length 3
                            // in document order.
                            o.Influence = (int[]) ShrinkArray(a_3, count_a_3, typeof(int), false);
                        }
                    
                    }
                    else if (((object) this.Reader.LocalName == id175_scienceInformation) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ArrayHolder[] a_4 = null;
                            int count_a_4 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id176_ArrayHolder) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // Read36_ArrayHolder has no isNullable parameter and
                                            // always returns an object or throws, so unlike the
                                            // history items no entry here is null. Its xsi:type is
                                            // still checked.
                                            a_4 = (LostEmpire.LoadSave.DataElements.ArrayHolder[]) EnsureArrayIndex(a_4, count_a_4, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder)); a_4[count_a_4++] = Read36_ArrayHolder(true);
                                        }
                                        else {
                                            UnknownNode(null, @":ArrayHolder");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":ArrayHolder");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // An empty scienceInformation element stores a zero-length ArrayHolder
                            // array.
                            o.scienceInformation = (LostEmpire.LoadSave.DataElements.ArrayHolder[]) ShrinkArray(a_4, count_a_4, typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), false);
                        }
                    
                    }
                    else {
                        // The second argument lists the names this element expects, for the
                        // unknown-node report. The unexpected child is then consumed, and the loop
                        // goes on.
                        UnknownNode((object) o, @":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                    }
                }
                else {
                    UnknownNode((object) o, @":History, :DeptToPlayers, :HasEmassy, :Influence, :scienceInformation");
                }
                // MoveToContent positions the reader on the next child or on the closing tag.
                // CheckReaderCount then checks that this pass actually advanced the reader.
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
        
            // Consumes the Diplomaci_Data end tag, so the caller sees whatever follows it.
            ReadEndElement();
            return o;
        }
        
    
        /// <summary>
        /// Builds an ArrayHolder, whose only recognised child is the boolean list data. It differs
        /// from the other readers in two ways: it has no xsi:nil handling, and it creates the
        /// object through Activator.CreateInstance, so a constructor that is not public can still
        /// be used.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ArrayHolder Read36_ArrayHolder(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if (checkType) {
                if (((object) xsiType == null) || ((object) xsiType.Name == id176_ArrayHolder) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            LostEmpire.LoadSave.DataElements.ArrayHolder o;
            try {
                // The NonPublic flag allows a private or internal constructor, and the empty
                // argument array selects the parameterless one.
                o = (LostEmpire.LoadSave.DataElements.ArrayHolder) System.Activator.CreateInstance(typeof(LostEmpire.LoadSave.DataElements.ArrayHolder), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
            }
            catch (System.MissingMethodException) {
                throw this.CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            catch (System.Security.SecurityException) {
                throw this.CreateCtorHasSecurityException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object) o);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing ArrayHolder returns with data left as the constructor assigned it.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) this.Reader.LocalName == id50_data) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // A nil data element is consumed and leaves o.data as the constructor left
                        // it.
                        if (!ReadNull()) {
                            bool[] a_5 = null;
                            int count_a_5 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id116_boolean) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // Booleans parse as in HasEmassy: for example, a
                                            // boolean child containing 1 stores true.
                                            a_5 = (bool[]) EnsureArrayIndex(a_5, count_a_5, typeof(bool)); a_5[count_a_5++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":boolean");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // Any number of boolean children is accepted. The array length equals
                            // the count read, so two children give a two-element array.
                            o.data = (bool[]) ShrinkArray(a_5, count_a_5, typeof(bool), false);
                        }
                    
                    }
                    else {
                        // Only data is recognised inside ArrayHolder. Every other child element is
                        // reported and skipped.
                        UnknownNode((object) o, @":data");
                    }
                }
                else {
                    UnknownNode((object) o, @":data");
                }
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
        
            ReadEndElement();
            return o;
        }
        
    
        /// <summary>
        /// Builds a DiplomaticHistory_Data, whose only recognised child is the float list
        /// Modifiers. It supports xsi:nil and xsi:type checks like the Diplomaci_Data reader.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data Read35_DiplomaticHistory_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
                if (((object) xsiType == null) || ((object) xsiType.Name == id171_DiplomaticHistory_Data) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o = new LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data();
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object) o);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (((object) this.Reader.LocalName == id177_Modifiers) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // A nil Modifiers element leaves the field at its constructor value.
                        if (!ReadNull()) {
                            float[] a_6 = null;
                            int count_a_6 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id178_float) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // XmlConvert.ToSingle parses with the invariant
                                            // culture and accepts INF, -INF and NaN. Text such as
                                            // 1.5 reads as 1.5, while 1,5 throws.
                                            a_6 = (float[]) EnsureArrayIndex(a_6, count_a_6, typeof(float)); a_6[count_a_6++] = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":float");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":float");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // Modifiers holds exactly the floats read, in document order. No float
                            // children yields an empty array.
                            o.Modifiers = (float[]) ShrinkArray(a_6, count_a_6, typeof(float), false);
                        }
                    
                    }
                    else {
                        // Any child other than Modifiers is reported with that expected name and
                        // skipped.
                        UnknownNode((object) o, @":Modifiers");
                    }
                }
                else {
                    UnknownNode((object) o, @":Modifiers");
                }
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
        
            ReadEndElement();
            return o;
        }
        
    
        /// <summary>
        /// Builds a GovernmentData from two int children and the stats list. The paramsRead flags
        /// make only the first currentGovernment and wantedGovernment count. stats has no flag, so
        /// a second stats element replaces the first array.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GovernmentData Read34_GovernmentData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
                if (((object) xsiType == null) || ((object) xsiType.Name == id179_GovernmentData) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.GovernmentData o;
            o = new LostEmpire.LoadSave.DataElements.GovernmentData();
            // paramsRead records which single-value children have already been read. A set flag
            // makes the name test fail, so a repeat falls through to UnknownNode.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object) o);
                }
            }
            this.Reader.MoveToElement();
            // An empty GovernmentData element keeps the constructor defaults for both ints and for
            // stats.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations10 = 0;
            int readerCount10 = ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) this.Reader.LocalName == id180_currentGovernment) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // ReadElementString returns the element's text and moves past its end tag,
                        // so this branch needs no ReadEndElement. A non-integer value throws.
                        o.currentGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) this.Reader.LocalName == id181_wantedGovernment) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // For example, wantedGovernment containing 3 stores 3, and a later
                        // wantedGovernment element is reported and skipped.
                        o.wantedGovernment = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((object) this.Reader.LocalName == id182_stats) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // A nil stats element leaves o.stats unchanged.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.GovernmentStatData[] a_7 = null;
                            int count_a_7 = 0;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations11 = 0;
                                int readerCount11 = ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if (((object) this.Reader.LocalName == id183_GovernmentStatData) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                                            // Each stat is read with nil and type checks, so a nil
                                            // GovernmentStatData becomes a null entry in the
                                            // array.
                                            a_7 = (LostEmpire.LoadSave.DataElements.GovernmentStatData[]) EnsureArrayIndex(a_7, count_a_7, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData)); a_7[count_a_7++] = Read33_GovernmentStatData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, @":GovernmentStatData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":GovernmentStatData");
                                    }
                                    this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations11, ref readerCount11);
                                }
                            
                                ReadEndElement();
                            }
                        
                            // stats receives the trimmed array. An empty stats element gives a
                            // zero-length array.
                            o.stats = (LostEmpire.LoadSave.DataElements.GovernmentStatData[]) ShrinkArray(a_7, count_a_7, typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData), false);
                        }
                    
                    }
                    else {
                        // The report lists all three expected names, though a repeated scalar is
                        // also routed here once its flag is set.
                        UnknownNode((object) o, @":currentGovernment, :wantedGovernment, :stats");
                    }
                }
                else {
                    UnknownNode((object) o, @":currentGovernment, :wantedGovernment, :stats");
                }
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations10, ref readerCount10);
            }
        
            ReadEndElement();
            return o;
        }
        
    
        /// <summary>
        /// Builds a GovernmentStatData from an int statType and a float currentValue. Each is
        /// accepted once, in either order.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.GovernmentStatData Read33_GovernmentStatData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
                if (((object) xsiType == null) || ((object) xsiType.Name == id183_GovernmentStatData) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.GovernmentStatData o;
            o = new LostEmpire.LoadSave.DataElements.GovernmentStatData();
            // Two flags, one per scalar child, in the order the branches test them.
            bool[] paramsRead = new bool[2];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object) o);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations12 = 0;
            int readerCount12 = ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) this.Reader.LocalName == id184_statType) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // For example, statType containing 2 stores 2. A second statType is
                        // reported as unknown and skipped because paramsRead[0] is already true.
                        o.statType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) this.Reader.LocalName == id185_currentValue) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // currentValue is parsed as a float with the invariant culture, so 0.75
                        // reads as 0.75.
                        o.currentValue = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Unrecognised children, and repeats of either scalar, are reported here
                        // and skipped.
                        UnknownNode((object) o, @":statType, :currentValue");
                    }
                }
                else {
                    UnknownNode((object) o, @":statType, :currentValue");
                }
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations12, ref readerCount12);
            }
        
            ReadEndElement();
            return o;
        }
        
    
        /// <summary>
        /// Builds a BuildQueueItemData from five int children and a position. The six paramsRead
        /// slots follow the order of the branches below, so each child is taken once in any order.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueItemData Read12_BuildQueueItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
                if (((object) xsiType == null) || ((object) xsiType.Name == id112_BuildQueueItemData) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.BuildQueueItemData o;
            o = new LostEmpire.LoadSave.DataElements.BuildQueueItemData();
            // Slot i is set after the i-th branch reads its child: 0 HullDesignIndex, 1 HullClass,
            // 2 OwnerID, 3 DestinationFleet, 4 ConstructionDone, 5 position.
            bool[] paramsRead = new bool[6];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    UnknownNode((object) o);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations13 = 0;
            int readerCount13 = ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) this.Reader.LocalName == id186_HullDesignIndex) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // Each int child is parsed with XmlConvert.ToInt32. Malformed or
                        // out-of-range text throws and ends the read.
                        o.HullDesignIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) this.Reader.LocalName == id187_HullClass) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) this.Reader.LocalName == id42_OwnerID) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // OwnerID is matched with id42_OwnerID, a name field shared with other
                        // types this class reads.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object) this.Reader.LocalName == id188_DestinationFleet) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        o.DestinationFleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object) this.Reader.LocalName == id189_ConstructionDone) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        o.ConstructionDone = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object) this.Reader.LocalName == id190_position) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // Read11_Vector3 has no nil handling and always returns a value or throws,
                        // so position is assigned whenever its element appears.
                        o.position = Read11_Vector3(true);
                        paramsRead[5] = true;
                    }
                    else {
                        // Unknown children, and second copies of any of the six, are reported and
                        // skipped.
                        UnknownNode((object) o, @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                    }
                }
                else {
                    UnknownNode((object) o, @":HullDesignIndex, :HullClass, :OwnerID, :DestinationFleet, :ConstructionDone, :position");
                }
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations13, ref readerCount13);
            }
        
            ReadEndElement();
            return o;
        }
        
    
        /// <summary>
        /// Reads a Microsoft.DirectX.Vector3 from float children named X, Y and Z. Because the
        /// result is a struct, it is returned by value. There is no nullable parameter, since a
        /// struct cannot be null.
        /// </summary>
        private Microsoft.DirectX.Vector3 Read11_Vector3(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if (checkType) {
                if (((object) xsiType == null) || ((object) xsiType.Name == id191_Vector3) && ((object) xsiType.Namespace == id2_Item)) {}
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            Microsoft.DirectX.Vector3 o;
            // new on a struct zero-fills it, so an empty Vector3 element returns (0, 0, 0), and
            // any child that never appears leaves its field at 0.
            o = new Microsoft.DirectX.Vector3();
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    // o is boxed for UnknownNode. The box is a copy, so nothing done to it affects
                    // the struct that is returned.
                    UnknownNode((object) o);
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations14 = 0;
            int readerCount14 = ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && ((object) this.Reader.LocalName == id192_X) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        // Example: children X of 1.5 and Z of -2 yield X 1.5, Y 0, Z -2, because Y
                        // is never read.
                        o.X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object) this.Reader.LocalName == id193_Y) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        o.Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object) this.Reader.LocalName == id194_Z) && ((object) this.Reader.NamespaceURI == id2_Item)) {
                        o.Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        // A repeated X, Y or Z fails its flag test and is reported and skipped, so
                        // the first value of each is kept.
                        UnknownNode((object) o, @":X, :Y, :Z");
                    }
                }
                else {
                    UnknownNode((object) o, @":X, :Y, :Z");
                }
                this.Reader.MoveToContent(); CheckReaderCount(ref whileIterations14, ref readerCount14);
            }
        
            // Consumes the Vector3 end tag, so the BuildQueueItemData loop continues at the next
            // sibling.
            ReadEndElement();
            return o;
        }
    }
}
