/*
 * Turns an ArrayHolder element back into an ArrayHolder object whose data field is a bool array,
 * and connects that reader and a matching writer class to the standard XmlSerializer machinery.
 * ArrayHolderSerializer checks the root element name and hands deserialization to
 * Read3_ArrayHolder. Read3_ArrayHolder validates the root and calls Read2_ArrayHolder, which
 * builds the object and collects every boolean child of data. All name tests compare string
 * references, so they rely on InitIDs having stored the reader's NameTable atoms in the id fields
 * before any Read method runs. XmlSerializerContract exposes the same reader, writer and
 * serializer through lookup tables keyed by the type name.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.ArrayHolder {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public class XmlSerializationReaderArrayHolder : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Atomized names filled by InitIDs. The reader's NameTable hands back the same string
        /// instances, so LocalName and NamespaceURI can be tested with a reference comparison
        /// instead of a character comparison.
        /// </summary>
        private string id2_Item;
        private string id1_ArrayHolder;
        private string id4_boolean;
        private string id3_data;
        
        /// <remarks/>
        public object Read3_ArrayHolder() {
            object o = null;
            // Skips whitespace, comments and processing instructions so the test below sees the
            // first real node.
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // Only an ArrayHolder root in the id2_Item namespace is accepted. Any other
                // element name throws rather than being skipped. A non-element node, such as the
                // end of input, goes to UnknownNode and the method returns null.
                if (((object)(Reader.LocalName) == (object)(this.id1_ArrayHolder))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_ArrayHolder(true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, @":ArrayHolder");
            }
            return ((object)(o));
        }
        
        private global::LostEmpire.LoadSave.DataElements.ArrayHolder Read2_ArrayHolder(bool checkType) {
            // With checkType true an xsi:type attribute is optional. When it is present, it must
            // name ArrayHolder in the same namespace, or the unknown-type exception is thrown.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if ((checkType && (xsiType != null)) 
                        && (((object)(xsiType.Name) != (object)(this.id1_ArrayHolder))
                        || ((object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            global::LostEmpire.LoadSave.DataElements.ArrayHolder o;
            try {
                // Reflection with NonPublic in the binding flags lets a parameterless constructor
                // work even when it is not public. A missing constructor surfaces as the
                // inaccessible-constructor exception, and a security refusal surfaces as its own
                // exception.
                o = ((global::LostEmpire.LoadSave.DataElements.ArrayHolder)(Activator.CreateInstance(typeof(global::LostEmpire.LoadSave.DataElements.ArrayHolder), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null)));
            }
            catch (System.MissingMethodException) {
                throw CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            catch (System.Security.SecurityException) {
                throw CreateCtorHasSecurityException(@"global::LostEmpire.LoadSave.DataElements.ArrayHolder");
            }
            // Every attribute except namespace declarations is passed to UnknownNode; no attribute
            // sets a field.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // For an empty ArrayHolder element, the object is returned with data left at whatever
            // the constructor gave it.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // The iteration and reader counters go to CheckReaderCount at the end of each pass.
            // This guards the loop against a reader that stops advancing.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Nothing marks data as already read. If several data elements appear, each one
                // replaces o.data and the last one wins.
                if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                            && ((object)(Reader.LocalName) == (object)(this.id3_data)))
                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    // A data element marked xsi:nil is consumed by ReadNull and leaves o.data
                    // unchanged.
                    if (!ReadNull()) {
                        // a_0 is a growing buffer and ca_0 is the count of booleans stored so far.
                        // The buffer can be longer than the count until ShrinkArray trims it.
                        bool[] a_0 = null;
                        int ca_0 = 0;
                        if (Reader.IsEmptyElement) {
                            Reader.Skip();
                        }
                        else {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations1 = 0;
                            int readerCount1 = ReaderCount;
                            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                if (((Reader.NodeType == System.Xml.XmlNodeType.Element) 
                                            && ((object)(Reader.LocalName) == (object)(this.id4_boolean)))
                                            && ((object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                    // EnsureArrayIndex makes the buffer large enough for index
                                    // ca_0, copying into a larger array when it is full. For 40
                                    // booleans the buffer grows from 32 to 64 slots, and
                                    // ShrinkArray later cuts it to 40.
                                    a_0 = ((bool[])(EnsureArrayIndex(a_0, ca_0, typeof(bool))));
                                    // XmlConvert.ToBoolean accepts true, false, 1 and 0; any other
                                    // text throws and aborts the whole read.
                                    a_0[ca_0++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                }
                                else {
                                    // Children of data with any other name go to UnknownNode and
                                    // are not added to the array.
                                    UnknownNode(null, @":boolean");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations1, ref readerCount1);
                            }
                            ReadEndElement();
                        }
                        // With isNullable false, an empty data element yields a zero-length array
                        // rather than null.
                        o.data = ((bool[])(ShrinkArray(a_0, ca_0, typeof(bool), false)));
                    }
                }
                else {
                    // Children of ArrayHolder other than data are reported to UnknownNode with
                    // data named as the expected element.
                    UnknownNode(((object)(o)), @":data");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        /// <remarks/>
        protected override void InitCallbacks() {
        }
        
        protected override void InitIDs() {
            // Must run before any Read method. Each Add returns the reader's own atom for the
            // name, and the reference comparisons above match against exactly that atom.
            this.id2_Item = Reader.NameTable.Add("");
            this.id1_ArrayHolder = Reader.NameTable.Add("ArrayHolder");
            this.id4_boolean = Reader.NameTable.Add("boolean");
            this.id3_data = Reader.NameTable.Add("data");
        }
    }

    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            // Each call returns a fresh reader. ArrayHolderSerializer.Deserialize casts to this
            // type and Serialize casts to XmlSerializationWriterArrayHolder, so these pairs must
            // stay in step.
            return new XmlSerializationReaderArrayHolder();
        }
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterArrayHolder();
        }
    }

    /// <remarks/>
    public sealed class ArrayHolderSerializer : XmlSerializer1 {
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Tests only the name and namespace of the current start element; the content is not
            // examined until Deserialize.
            return xmlReader.IsStartElement("ArrayHolder", "");
        }
        /// <remarks/>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterArrayHolder)(writer)).Write3_ArrayHolder(objectToSerialize);
        }
        /// <remarks/>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderArrayHolder)(reader)).Read3_ArrayHolder();
        }
    }
    /// <summary>
    /// Exposes the ArrayHolder reader, writer and serializer through the
    /// XmlSerializerImplementation lookup members. Reader and Writer return a new instance on every
    /// access.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderArrayHolder(); } }

        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterArrayHolder(); } }

        private global::System.Collections.Hashtable readMethods = null;
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    // The table is filled in a local and stored only when complete, so a caller
                    // never sees a half-built table. If two threads race, one of the two tables is
                    // simply discarded.
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The key is the full type name followed by two colons. The value must stay
                    // equal to the name of the public read method, Read3_ArrayHolder.
                    _tmp[@"LostEmpire.LoadSave.DataElements.ArrayHolder::"] = @"Read3_ArrayHolder";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        
        private global::System.Collections.Hashtable writeMethods = null;
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Same publish-when-complete pattern. The value must stay equal to the public
                    // write method name used by ArrayHolderSerializer.
                    _tmp[@"LostEmpire.LoadSave.DataElements.ArrayHolder::"] = @"Write3_ArrayHolder";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        
        private global::System.Collections.Hashtable typedSerializers = null;
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Holds a single shared ArrayHolderSerializer, whereas GetSerializer creates a
                    // new one on every call.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.ArrayHolder::", new global::LostEmpire.LoadSave.DataElements.Serializers.ArrayHolder.ArrayHolderSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }
        
        public override bool CanSerialize(global::System.Type type) {
            // Only the exact ArrayHolder type matches; a subclass returns false.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.ArrayHolder)) return true;
            return false;
        }

        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            // Returns null for any type that CanSerialize rejects.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.ArrayHolder)) return new global::LostEmpire.LoadSave.DataElements.Serializers.ArrayHolder.ArrayHolderSerializer();
            return null;
        }
    }
}

#pragma warning restore 1591
