/*
 * Reads a Trade_Info element, whose tradeRoutes child holds a list of Trade_Data entries, into a
 * Trade_Info object. Trade_InfoSerializer.Deserialize calls Read4 to check the root. Read4 calls
 * Read3 to build the object and walk tradeRoutes, and Read3 calls Read2 for each Trade_Data entry.
 * Every name test compares references against the strings that InitIDs stores from the current
 * reader's name table, so InitIDs must have run first. The abstract XmlSerializer1 supplies this
 * reader and the Trade_Info writer to the XmlSerializer base.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Trade_Info {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.Collections.Generic;
    
    
    /// <remarks/>
    public class XmlSerializationReaderTrade_Info : System.Xml.Serialization.XmlSerializationReader {
        
        /// <remarks/>
        public object Read4_Trade_Info() {
            object o = null;
            // Skips non-content nodes before the root check.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_Trade_Info) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read3_Trade_Info(true, true);
                }
                else {
                    // A root with another name or namespace throws.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // If no element is present, the node is reported and null is returned.
                this.UnknownNode(null, @":Trade_Info");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds a Trade_Info from the current element; isNullable lets an xsi:nil root give null,
        /// and checkType makes a foreign xsi:type throw, with the type check done first.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Trade_Info Read3_Trade_Info(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (((checkType) 
                        && (!((xsiType == null)) 
                        && ((!((object)(xsiType.Name) == (object)(this.id1_Trade_Info))) 
                        || (!((object)(xsiType.Namespace) == (object)(this.id2_Item))))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Trade_Info o;
            o = new LostEmpire.LoadSave.DataElements.Trade_Info();
            // The list is created before any content is read, so even <Trade_Info/> or a document
            // without tradeRoutes yields an empty list rather than null; a list the constructor
            // already set is kept.
            if ((o.tradeRoutes == null)) {
                o.tradeRoutes = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>();
            }
            // Non-xmlns attributes are reported as unknown and ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // Loop counters for CheckReaderCount, which stops a pass that does not move the reader
            // from repeating forever.
            int whileIterations4 = 0;
            int readerCount4 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // There is no read-once flag here, so each tradeRoutes element adds to the
                    // same list; two of them with 2 and 3 entries give 5 entries.
                    if (((object)(Reader.LocalName) == (object)(this.id3_tradeRoutes) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // A tradeRoutes element marked xsi:nil is skipped, and the existing list
                        // is left as it was.
                        if (!ReadNull()) {
                            if ((o.tradeRoutes == null)) {
                                o.tradeRoutes = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>();
                            }
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data> a_0_0 = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>)(o.tradeRoutes));
                            // An element written as <tradeRoutes/> adds nothing.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = this.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only Trade_Data children become entries; each is read
                                        // with nil allowed, so a nil Trade_Data adds a null item
                                        // to the list.
                                        if (((object)(Reader.LocalName) == (object)(this.id4_Trade_Data) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            if (a_0_0 == null) {
                                                Reader.Skip();
                                            }
                                            else a_0_0.Add(this.Read2_Trade_Data(true, true));
                                        }
                                        else {
                                            // Any other child of tradeRoutes is skipped and
                                            // reported, and the entries already read keep their
                                            // order.
                                            this.UnknownNode(null, @":Trade_Data");
                                        }
                                    }
                                    else {
                                        // Text or other non-element nodes inside the list are
                                        // reported the same way.
                                        this.UnknownNode(null, @":Trade_Data");
                                    }
                                    Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                // Closes tradeRoutes before the outer loop looks at the next
                                // sibling.
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Children of Trade_Info other than tradeRoutes are skipped and reported.
                        this.UnknownNode(((object)(o)), @":tradeRoutes");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":tradeRoutes");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            // Consumes the closing Trade_Info tag.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one list entry; both ids are optional and may come in either order, and a repeated
        /// id element does not overwrite the first value.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Trade_Data Read2_Trade_Data(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (((checkType) 
                        && (!((xsiType == null)) 
                        && ((!((object)(xsiType.Name) == (object)(this.id4_Trade_Data))) 
                        || (!((object)(xsiType.Namespace) == (object)(this.id2_Item))))))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Trade_Data o;
            o = new LostEmpire.LoadSave.DataElements.Trade_Data();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = this.ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id5_ConnectedSystemID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        // XmlConvert.ToInt32 throws on text such as "x1" or on a value beyond
                        // Int32, which aborts the whole Trade_Info read.
                        o.ConnectedSystemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id6_TradeHubID) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item)))) {
                        o.TradeHubID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), @":ConnectedSystemID, :TradeHubID");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), @":ConnectedSystemID, :TradeHubID");
                }
                Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Stores the name-table instances that the reference comparisons need; id2_Item is the
        /// empty namespace that every element here uses.
        /// </summary>
        protected override void InitIDs() {
            this.id5_ConnectedSystemID = Reader.NameTable.Add(@"ConnectedSystemID");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id3_tradeRoutes = Reader.NameTable.Add(@"tradeRoutes");
            this.id1_Trade_Info = Reader.NameTable.Add(@"Trade_Info");
            this.id6_TradeHubID = Reader.NameTable.Add(@"TradeHubID");
            this.id4_Trade_Data = Reader.NameTable.Add(@"Trade_Data");
        }

        private string id5_ConnectedSystemID;
        
        private string id2_Item;
        
        private string id3_tradeRoutes;
        
        private string id1_Trade_Info;
        
        private string id6_TradeHubID;

        private string id4_Trade_Data;
    }

    /// <summary>
    /// Hands the XmlSerializer base a new Trade_Info reader or writer on request.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderTrade_Info();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterTrade_Info();
        }
    }

    /// <remarks/>
    public sealed class Trade_InfoSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // True only for a Trade_Info start tag in the empty namespace.
            return xmlReader.IsStartElement(@"Trade_Info", @"");
        }
        
        /// <summary>
        /// Relies on the writer being the Trade_Info writer from CreateWriter; any other writer
        /// type fails the cast.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterTrade_Info)(writer)).Write4_Trade_Info(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderTrade_Info)(reader)).Read4_Trade_Info();
        }
    }
}
