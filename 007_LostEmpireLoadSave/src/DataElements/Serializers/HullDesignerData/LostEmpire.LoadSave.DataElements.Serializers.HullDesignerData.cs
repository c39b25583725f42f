/*
 * Reads a HullDesignerData object from XML and connects that reader to the XmlSerializer
 * machinery. Read3_HullDesignerData checks the root element and hands it to
 * Read2_HullDesignerData. Read2_HullDesignerData builds the object and fills nine integer lists
 * from child elements, each of which holds int item elements. Every name test is a reference
 * comparison against strings that InitIDs stores from the reader's name table, so InitIDs must run
 * on the current reader before any read. HullDesignerDataSerializer and XmlSerializerContract
 * route Serialize and Deserialize to the writer and reader types, and map the HullDesignerData
 * type to its read and write method names and its serializer.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.HullDesignerData
{
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml.Schema;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using GalaxyGenerator;
    using LostEmpire.LoadSave.DataElements;


    
    /// <remarks/>
    public class XmlSerializationReaderHullDesignerData : System.Xml.Serialization.XmlSerializationReader
    {
        /// <summary>
        /// Each idN_ field holds a name as stored in the reader's name table by InitIDs. The read
        /// methods compare node names to these fields by reference, so the fields are valid only
        /// after InitIDs has run for the current reader.
        /// </summary>
        private string id8_hullSizeIDs;
        private string id11_pointWeaponsIDs;
        private string id5_engineIDs;
        /// <summary>
        /// Root element name, and also the only xsi:type name the root accepts.
        /// </summary>
        private string id1_HullDesignerData;
        private string id7_hullArmorIDs;
        private string id12_smallWeaponsIDs;
        /// <summary>
        /// Namespace value compared with the NamespaceURI of every element read, including the root
        /// and each int item.
        /// </summary>
        private string id2_Item;
        private string id10_mediumWeaponsIDs;
        /// <summary>
        /// Name of each item element inside a list element; the text of each such element becomes
        /// one list entry.
        /// </summary>
        private string id4_int;
        private string id6_electronicsIDs;
        private string id9_largeWeaponsIDs;
        private string id3_hullEquipmentIDs;
        
        /// <remarks/>
        public object Read3_HullDesignerData()
        {
            // Stays null when the reader is not on an element, so the caller gets null instead of
            // an exception in that case.
            object o = null;
            // Skips whitespace, comments and processing instructions, so the node-type check sees
            // the first content node.
            this.Reader.MoveToContent();
            if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                // The reference comparison works because both strings come from the same name
                // table. A root with the right local name in another namespace fails this test.
                if ((object)(this.Reader.LocalName) == (object)(this.id1_HullDesignerData) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                    // Passes true for both flags, so xsi:nil and xsi:type on the root are
                    // honoured.
                    o = this.Read2_HullDesignerData(true, true);
                }
                else {
                    // A different root element stops the read with an exception instead of being
                    // skipped.
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content at the top level goes through the unknown-node handling, and
                // o stays null.
                this.UnknownNode(null, ":HullDesignerData");
            }
            return ((object)(o));
        }
        
        /// <remarks/>
        private LostEmpire.LoadSave.DataElements.HullDesignerData Read2_HullDesignerData(bool isNullable, bool checkType)
        {
            // Reads the xsi:type attribute only when type checking is requested. A missing
            // attribute yields null, and the test below accepts null.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // When isNullable is set, an element marked xsi:nil="true" makes the method return
            // null after the type check.
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            // Accepts either no xsi:type or one that names exactly HullDesignerData in the
            // expected namespace. Any other type name throws, so derived type names cannot be read
            // here.
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)(this.id1_HullDesignerData) && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)(this.id2_Item))) {
            }
            else
                throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
            }
            // Null is returned only after the xsi:type check, so a nil element that also carries a
            // wrong type still throws.
            if ((isNull)) return null;
            LostEmpire.LoadSave.DataElements.HullDesignerData o;
            o = new LostEmpire.LoadSave.DataElements.HullDesignerData();
            // Each list is created up front if the constructor left it null. The returned object
            // therefore has no null list even when a list element is missing, empty or nil.
            // Example: <HullDesignerData/> returns an object with nine empty lists.
            if ((object)(o.hullEquipmentIDs) == null) o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.engineIDs) == null) o.engineIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.electronicsIDs) == null) o.electronicsIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.hullArmorIDs) == null) o.hullArmorIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.hullSizeIDs) == null) o.hullSizeIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.largeWeaponsIDs) == null) o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.mediumWeaponsIDs) == null) o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.pointWeaponsIDs) == null) o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
            if ((object)(o.smallWeaponsIDs) == null) o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
            // Every attribute other than a namespace declaration goes to UnknownNode. No attribute
            // maps to a member, so attributes never change the result.
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode((object)o);
                }
            }
            // Moves from the attribute list back to the element itself, so that IsEmptyElement and
            // ReadStartElement act on the element.
            this.Reader.MoveToElement();
            // A self-closing root has no children to read. Skip moves past it, and the object with
            // its pre-created empty lists is returned.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            // Consumes the start tag so the loop below begins on the first child.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // These counters are passed to CheckReaderCount at the end of each pass, which lets
            // the base reader check that the loop keeps moving through the input.
            int whileIterations0 = 0;
            int readerCount0 = this.ReaderCount;
            // Loops over the children until the closing tag. NodeType None stops the loop at the
            // end of the input. Children may appear in any order.
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Matches on both local name and namespace. Each of the nine branches below
                    // follows the same steps for its own list.
                    if ((object)(this.Reader.LocalName) == (object)(this.id3_hullEquipmentIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        // ReadNull consumes an xsi:nil child and leaves the list as it was created
                        // above, so a nil element and a missing element both give an empty list.
                        if (!ReadNull()) {
                            // Only takes effect if the list has become null since the checks
                            // above. It keeps the Add call below from failing.
                            if ((object)(o.hullEquipmentIDs) == null) o.hullEquipmentIDs = new System.Collections.Generic.List<int>();
                            // Items are appended to the existing list, so a second
                            // hullEquipmentIDs element adds to the values of the first instead of
                            // replacing them. Example:
                            // <hullEquipmentIDs><int>1</int></hullEquipmentIDs> followed by
                            // <hullEquipmentIDs><int>2</int></hullEquipmentIDs> gives [1, 2].
                            System.Collections.Generic.List<int> a_2 = (System.Collections.Generic.List<int>)o.hullEquipmentIDs;
                            // <hullEquipmentIDs/> adds no entries; Skip moves past it.
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = this.ReaderCount;
                                // Inner loop that reads the item elements of this list until the
                                // list's closing tag.
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            // ReadElementString returns the item's text and moves
                                            // past the item. XmlConvert.ToInt32 throws on text
                                            // that is not an integer or lies outside the Int32
                                            // range, which ends the whole read. Example:
                                            // <int>42</int> appends 42, while <int>x</int> throws.
                                            a_2.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            // Elements with another name or namespace go to
                                            // UnknownNode and add nothing to the list.
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        // Text and other non-element nodes between items are also
                                        // reported as unknown.
                                        UnknownNode(null, ":int");
                                    }
                                    // Moves to the next content node so the loop condition sees
                                    // either an element or the end tag.
                                    this.Reader.MoveToContent();
                                    // Lets the base reader check that the inner loop keeps moving
                                    // through the input.
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                // Consumes the list's closing tag, so the outer loop resumes on
                                // the next sibling.
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id5_engineIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        // Follows the same steps as the hullEquipmentIDs branch but appends to
                        // engineIDs. The branches that follow differ only in the element name and
                        // the target list.
                        if (!ReadNull()) {
                            if ((object)(o.engineIDs) == null) o.engineIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_4 = (System.Collections.Generic.List<int>)o.engineIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_4.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id6_electronicsIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        if (!ReadNull()) {
                            if ((object)(o.electronicsIDs) == null) o.electronicsIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_6 = (System.Collections.Generic.List<int>)o.electronicsIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_6.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id7_hullArmorIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        if (!ReadNull()) {
                            if ((object)(o.hullArmorIDs) == null) o.hullArmorIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_8 = (System.Collections.Generic.List<int>)o.hullArmorIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_8.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id8_hullSizeIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        if (!ReadNull()) {
                            if ((object)(o.hullSizeIDs) == null) o.hullSizeIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_10 = (System.Collections.Generic.List<int>)o.hullSizeIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_10.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id9_largeWeaponsIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        if (!ReadNull()) {
                            if ((object)(o.largeWeaponsIDs) == null) o.largeWeaponsIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_12 = (System.Collections.Generic.List<int>)o.largeWeaponsIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_12.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id10_mediumWeaponsIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        if (!ReadNull()) {
                            if ((object)(o.mediumWeaponsIDs) == null) o.mediumWeaponsIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_14 = (System.Collections.Generic.List<int>)o.mediumWeaponsIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_14.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id11_pointWeaponsIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        if (!ReadNull()) {
                            if ((object)(o.pointWeaponsIDs) == null) o.pointWeaponsIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_16 = (System.Collections.Generic.List<int>)o.pointWeaponsIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations8 = 0;
                                int readerCount8 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_16.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8, ref readerCount8);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((object)(this.Reader.LocalName) == (object)(this.id12_smallWeaponsIDs) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                        // Last named branch. A child that matches none of the nine names falls
                        // through to the else below.
                        if (!ReadNull()) {
                            if ((object)(o.smallWeaponsIDs) == null) o.smallWeaponsIDs = new System.Collections.Generic.List<int>();
                            System.Collections.Generic.List<int> a_18 = (System.Collections.Generic.List<int>)o.smallWeaponsIDs;
                            if (this.Reader.IsEmptyElement) {
                                this.Reader.Skip();
                            }
                            else {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = this.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(this.Reader.LocalName) == (object)(this.id4_int) && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item)) {
                                            a_18.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                        }
                                        else {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // An element child with an unexpected name goes to UnknownNode together
                        // with the list of expected names, and reading continues with the next
                        // child.
                        UnknownNode((object)o, ":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                    }
                }
                else {
                    // Text and other non-element children of the root are reported in the same
                    // way.
                    UnknownNode((object)o, ":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the root's closing tag. The object is returned only after the whole element
            // has been read.
            ReadEndElement();
            return o;
        }
        
        /// <remarks/>
        protected override void InitCallbacks()
        {
        }
        
        /// <remarks/>
        protected override void InitIDs()
        {
            // Adds each name to the reader's name table and keeps the instance that the table
            // returns. Adding a name that is already present returns the stored instance, and the
            // reference comparisons in the read methods match only these instances.
            id8_hullSizeIDs = Reader.NameTable.Add(@"hullSizeIDs");
            id11_pointWeaponsIDs = Reader.NameTable.Add(@"pointWeaponsIDs");
            id5_engineIDs = Reader.NameTable.Add(@"engineIDs");
            id1_HullDesignerData = Reader.NameTable.Add(@"HullDesignerData");
            id7_hullArmorIDs = Reader.NameTable.Add(@"hullArmorIDs");
            id12_smallWeaponsIDs = Reader.NameTable.Add(@"smallWeaponsIDs");
            // Namespace value used for the root and every child. CanDeserialize below tests the
            // root against the same literal.
            id2_Item = Reader.NameTable.Add(@"");
            id10_mediumWeaponsIDs = Reader.NameTable.Add(@"mediumWeaponsIDs");
            // Item element name shared by all nine lists.
            id4_int = Reader.NameTable.Add(@"int");
            id6_electronicsIDs = Reader.NameTable.Add(@"electronicsIDs");
            id9_largeWeaponsIDs = Reader.NameTable.Add(@"largeWeaponsIDs");
            id3_hullEquipmentIDs = Reader.NameTable.Add(@"hullEquipmentIDs");
        }
    }
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            // Creates a new reader on each call, so the stored names stay tied to a single input.
            return new XmlSerializationReaderHullDesignerData();
        }
        /// <remarks/>
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            // Creates the writer in the same way for Serialize.
            return new XmlSerializationWriterHullDesignerData();
        }
    }
    
    /// <remarks/>
    public sealed class HullDesignerDataSerializer : XmlSerializer1 {
        
        /// <remarks/>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Returns true only when the reader is at a HullDesignerData start element in the
            // namespace that Read3_HullDesignerData expects. IsStartElement first skips over
            // non-content nodes.
            return xmlReader.IsStartElement(@"HullDesignerData", @"");
        }
        
        /// <remarks/>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterHullDesignerData)(writer)).Write3_HullDesignerData(objectToSerialize);
        }
        
        /// <remarks/>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast holds because CreateReader above supplies this reader type.
            return ((XmlSerializationReaderHullDesignerData)(reader)).Read3_HullDesignerData();
        }
    }

    /// <remarks/>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <remarks/>
        private global::System.Collections.Hashtable readMethods = null;
        /// <remarks/>
        private global::System.Collections.Hashtable writeMethods = null;
        /// <remarks/>
        private global::System.Collections.Hashtable typedSerializers = null;
        
        /// <remarks/>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            // Returns a new reader on each access; nothing is cached.
            get {
                return new XmlSerializationReaderHullDesignerData();
            }
        }
        
        /// <remarks/>
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterHullDesignerData();
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                // Builds the table once and caches it. The second null check keeps a table that is
                // already stored from being replaced by a later build.
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the type key to the name of the public read entry point. The same key
                    // appears in WriteMethods and TypedSerializers.
                    _tmp[@"LostEmpire.LoadSave.DataElements.HullDesignerData::"] = @"Read3_HullDesignerData";
                    if ((readMethods == null)) readMethods = _tmp;
                }
                return this.readMethods;
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the same key to the name of the write entry point that Serialize calls.
                    _tmp[@"LostEmpire.LoadSave.DataElements.HullDesignerData::"] = @"Write3_HullDesignerData";
                    if ((writeMethods == null)) writeMethods = _tmp;
                }
                return this.writeMethods;
            }
        }
        
        /// <remarks/>
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Uses Add instead of the indexer, but the table is new, so the key cannot
                    // already be present.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.HullDesignerData::", new HullDesignerDataSerializer());
                    if ((typedSerializers == null)) typedSerializers = _tmp;
                }
                return this.typedSerializers;
            }
        }
        
        /// <remarks/>
        public override System.Boolean CanSerialize(System.Type type) {
            // Only an exact type match returns true; a subclass of HullDesignerData returns false.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.HullDesignerData))) {
                return true;
            }
            return false;
        }
        
        /// <remarks/>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            // Any other type, including a subclass, gets null instead of a serializer.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.HullDesignerData))) {
                return new HullDesignerDataSerializer();
            }
            return null;
        }
    }
}
