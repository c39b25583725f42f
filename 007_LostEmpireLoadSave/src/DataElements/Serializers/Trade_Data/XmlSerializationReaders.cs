/*
 * Reads a Trade_Data element, which holds the two integer ids ConnectedSystemID and TradeHubID,
 * back into a Trade_Data object, and registers that reader and the Trade_Data writer with the
 * XmlSerializer machinery. Trade_DataSerializer.Deserialize calls Read3 to validate the root and
 * Read2 to fill the fields. InitIDs must first have stored the names from the active reader's name
 * table, because every name test is a reference comparison. XmlSerializerContract answers lookups
 * for the one supported type with the serializer, the read and write method names, and fresh
 * reader and writer instances.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Trade_Data {
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System;
    
    
    /// <remarks/>
    public class XmlSerializationReaderTrade_Data : System.Xml.Serialization.XmlSerializationReader {
        
        /// <remarks/>
        public object Read3_Trade_Data() {
            object o = null;
            // Moves past leading whitespace, comments or the declaration to the first content
            // node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_Trade_Data) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_Trade_Data(true, true);
                }
                else {
                    // A root element other than Trade_Data in the empty namespace is rejected
                    // outright.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // When no element is present, the node is reported and the method returns null.
                this.UnknownNode(null, @":Trade_Data");
            }
            return ((object)(o));
        }

        /// <summary>
        /// With isNullable true, an xsi:nil element yields null; with checkType true, an xsi:type
        /// naming anything but Trade_Data in the empty namespace throws, and that check happens
        /// before nil is honoured.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Trade_Data Read2_Trade_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (((checkType) 
                        && (!((xsiType == null)) 
                        && ((!((object)(xsiType.Name) == (object)(this.id1_Trade_Data))) 
                        || (!((object)(xsiType.Namespace) == (object)(this.id2_Item))))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Trade_Data o;
            o = new LostEmpire.LoadSave.DataElements.Trade_Data();
            // Index 0 marks ConnectedSystemID as read and index 1 marks TradeHubID; a second copy
            // of either element is handled as unknown and does not overwrite the first value.
            bool[] paramsRead = new bool[2];
            // Non-xmlns attributes are reported as unknown, and none of them sets a field.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An element written as <Trade_Data/> returns an object with both ids at their
            // constructor values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Guards the loop against a pass that leaves the reader where it was.
            int whileIterations3 = 0;
            int readerCount3 = this.ReaderCount;
            // Either child order works:
            // <TradeHubID>7</TradeHubID><ConnectedSystemID>3</ConnectedSystemID> sets TradeHubID
            // to 7 and ConnectedSystemID to 3.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_ConnectedSystemID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // Non-integer or out-of-range text makes XmlConvert.ToInt32 throw, which
                        // ends the read.
                        o.ConnectedSystemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id4_TradeHubID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.TradeHubID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        // Other elements are skipped and reported rather than failing the read.
                        this.UnknownNode(((object)(o)), @":ConnectedSystemID, :TradeHubID");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":ConnectedSystemID, :TradeHubID");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Reads past the closing Trade_Data tag.
            ReadEndElement();
            return o;
        }

        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Stores atomized copies of the names so the reference comparisons above match what this
        /// reader returns; id2_Item holds the empty namespace.
        /// </summary>
        protected override void InitIDs() {
            this.id3_ConnectedSystemID = Reader.NameTable.Add(@"ConnectedSystemID");
            this.id1_Trade_Data = Reader.NameTable.Add(@"Trade_Data");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id4_TradeHubID = Reader.NameTable.Add(@"TradeHubID");
        }

        private string id3_ConnectedSystemID;
        
        private string id1_Trade_Data;
        
        private string id2_Item;

        private string id4_TradeHubID;
    }

    /// <summary>
    /// Gives the XmlSerializer base the Trade_Data reader and writer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderTrade_Data();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterTrade_Data();
        }
    }

    /// <remarks/>
    public sealed class Trade_DataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // True only when the next content node is a Trade_Data start tag in the empty
            // namespace.
            return xmlReader.IsStartElement(@"Trade_Data", @"");
        }
        
        /// <summary>
        /// Casts the base writer to the Trade_Data writer that CreateWriter returns and writes the
        /// object as the root.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterTrade_Data)(writer)).Write3_Trade_Data(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderTrade_Data)(reader)).Read3_Trade_Data();
        }
    }

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private global::System.Collections.Hashtable readMethods;
        
        private global::System.Collections.Hashtable writeMethods;
        
        private global::System.Collections.Hashtable typedSerializers;
        
        /// <remarks/>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderTrade_Data();
            }
        }
        
        /// <remarks/>
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterTrade_Data();
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the key, which is the full type name plus "::", to the name of the
                    // public read method; the table is built once and then cached.
                    _tmp[@"LostEmpire.LoadSave.DataElements.Trade_Data::"] = @"Read3_Trade_Data";
                    if ((readMethods == null)) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.Trade_Data::"] = @"Write3_Trade_Data";
                    if ((writeMethods == null)) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The cached table holds one serializer instance, which every caller of this
                    // property shares.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.Trade_Data::", new LostEmpire.LoadSave.DataElements.Serializers.Trade_Data.Trade_DataSerializer());
                    if ((typedSerializers == null)) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }
        
        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type) {
            // Matches the exact type only, so derived types are refused.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.Trade_Data))) {
                return true;
            }
            return false;
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Returns a new serializer on each call, or null for any other type.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.Trade_Data))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.Trade_Data.Trade_DataSerializer();
            }
            return null;
        }
    }
}
