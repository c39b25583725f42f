/*
 * Turns XML into a HullDesignData object, working as the reading side of the
 * HullDesignDataSerializer that this file defines. Read5_HullDesignData checks the root element
 * and hands off to Read4_HullDesignData. That method fills the scalar members itself, passes the
 * nine equipment-area elements to Read3_EquipAreaData and passes the designer element to
 * Read2_HullDesignerData. Every method matches element names by reference against strings that
 * InitIDs puts into the reader's name table, so InitIDs must run before any Read method. The
 * serializer classes at the end tie this reader to a writer class and expose the public entry
 * points.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;

namespace LostEmpire.LoadSave.DataElements.Serializers.HullDesignData {
    /// <summary>
    /// Reads one HullDesignData document from the base class's Reader. The id fields form the state
    /// shared by all its methods; InitIDs fills them, and each Read method uses them to recognise
    /// element names.
    /// </summary>
    public class XmlSerializationReaderHullDesignData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each id field holds the name-table copy of one element or type name. Names that the
        /// reader reports come from the same table, so an equal name is the identical string
        /// object, and a cheap reference comparison can stand in for string comparison. A field
        /// left null by skipping InitIDs matches nothing, so every element would then be treated as
        /// unknown.
        /// </summary>
        private string id11_HasUpkeep;
        
        private string id3_hullDesignerData;
        
        /// <summary>
        /// Namespace string that every element in this file must carry. It comes from the same name
        /// table as the local names, so namespace checks are also reference comparisons.
        /// </summary>
        private string id2_Item;
        
        private string id13_HullEquipment;
        
        private string id21_PlanetaryWeapons;
        
        private string id26_hullEquipmentIDs;
        
        private string id31_largeWeaponsIDs;
        
        private string id19_AntimatterWeapons;
        
        private string id1_HullDesignData;
        
        private string id34_smallWeaponsIDs;
        
        private string id28_electronicsIDs;
        
        private string id32_mediumWeaponsIDs;
        
        private string id5_ownerID;
        
        private string id18_PlasmaWeapons;
        
        private string id23_EquipCount;
        
        private string id7_Name;
        
        private string id15_Electronics;
        
        private string id16_Shields;
        
        private string id20_MissileWeapons;
        
        private string id6_index;
        
        /// <summary>
        /// Name of each item element inside an integer list or array; Read3 and all nine list
        /// branches of Read2 accept only children with this name.
        /// </summary>
        private string id24_int;
        
        private string id8_buildCost;
        
        private string id10_HullClass;
        
        private string id14_Engines;
        
        private string id9_engineType;
        
        private string id22_EquipAreaData;
        
        private string id4_Touched;
        
        private string id12_RenderOption;
        
        private string id30_hullSizeIDs;
        
        private string id33_pointWeaponsIDs;
        
        private string id27_engineIDs;
        
        private string id29_hullArmorIDs;
        
        private string id17_EnergyWeapons;
        
        private string id25_HullDesignerData;
        
        /// <summary>
        /// Entry point for a whole document. MoveToContent skips a leading declaration, whitespace
        /// and comments so the root can be checked. A root element with any other name or namespace
        /// throws, while a non-element node is passed to UnknownNode and the method returns null.
        /// </summary>
        public object Read5_HullDesignData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The casts to object force reference equality, which only works because both
                // sides come from the reader's name table; comparing strings built elsewhere here
                // would fail even when their text is equal.
                if (((object)(Reader.LocalName) == (object)(id1_HullDesignData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read4_HullDesignData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Reached when the reader does not stand on an element, for example at end of
                // input; o stays null and the caller gets null, not an exception.
                UnknownNode(null, @":HullDesignData");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Builds one HullDesignData from the current element. With isNullable true, an
        /// xsi:nil="true" root yields null. With checkType true, an xsi:type naming anything other
        /// than HullDesignData in the expected namespace throws. Child elements may come in any
        /// order, and members with no element keep whatever the constructor gave them.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.HullDesignData Read4_HullDesignData(bool isNullable, bool checkType) {
            // GetXsiType reads the xsi:type attribute if one is present; when checkType is false
            // no type check is made at all.
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if ((((object)(xsiType.Name) != (object)(id1_HullDesignData)) 
                            || ((object)(xsiType.Namespace) != (object)(id2_Item)))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            // The type check runs before the nil test, so a nil element that also carries a wrong
            // xsi:type still throws and does not return null.
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.HullDesignData o = new global::LostEmpire.LoadSave.DataElements.HullDesignData();
            // One flag per member, in the order the branches below test them (0 for
            // hullDesignerData through 18 for PlanetaryWeapons). A flag is set after its first
            // element is read, so a repeated element fails its branch, falls through to
            // UnknownNode and is skipped; the first value wins.
            bool[] paramsRead = new bool[19];
            // The element carries no attributes that map to members, so each attribute other than
            // a namespace declaration is reported through UnknownNode and ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            // MoveToElement returns the reader from the last attribute to the element itself,
            // which IsEmptyElement and ReadStartElement below both need.
            Reader.MoveToElement();
            // A self-closing element such as <HullDesignData/> has no end tag for ReadEndElement
            // to consume, so it is skipped, and the object comes back with only constructor
            // defaults.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // The iteration counter and ReaderCount snapshot feed CheckReaderCount at the end of
            // each pass; it guards against a pass that fails to move the reader, which would
            // otherwise loop forever on the same node.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // The loop ends at this element's end tag, or at end of input (NodeType None) when the
            // document is cut short; in the latter case ReadEndElement afterwards is what fails.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The designer element is read with isNullable false, so an xsi:nil marker on
                    // it is not honoured; its contents are parsed as normal and assigned.
                    if (((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_hullDesignerData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@hullDesignerData = Read2_HullDesignerData(false, true);
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_Touched) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0 with surrounding
                        // whitespace; any other text such as "yes" throws a FormatException and
                        // aborts the whole load.
                        o.@Touched = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id5_ownerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        // ToInt32 throws on text that is not an integer and on values out of
                        // range, for example "2147483648", which is one more than int.MaxValue,
                        // throws an OverflowException. index, buildCost, engineType, HullClass and
                        // RenderOption below are parsed the same way.
                        o.@ownerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id6_index) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id7_Name) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        // ReadElementString takes the text content and moves past the end tag; an
                        // empty <Name/> gives an empty string, and a Name element that has child
                        // elements throws.
                        o.@Name = Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id8_buildCost) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@buildCost = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] && ((object)(Reader.LocalName) == (object)(id9_engineType) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@engineType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((!paramsRead[7] && ((object)(Reader.LocalName) == (object)(id10_HullClass) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@HullClass = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((!paramsRead[8] && ((object)(Reader.LocalName) == (object)(id11_HasUpkeep) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@HasUpkeep = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((!paramsRead[9] && ((object)(Reader.LocalName) == (object)(id12_RenderOption) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@RenderOption = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((!paramsRead[10] && ((object)(Reader.LocalName) == (object)(id13_HullEquipment) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        // All nine equipment areas share Read3_EquipAreaData, which only
                        // recognises the element content and not which area it belongs to. Each
                        // call builds a fresh object, and isNullable false means a nil marker is
                        // not checked.
                        o.@HullEquipment = Read3_EquipAreaData(false, true);
                        paramsRead[10] = true;
                    }
                    else if (((!paramsRead[11] && ((object)(Reader.LocalName) == (object)(id14_Engines) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@Engines = Read3_EquipAreaData(false, true);
                        paramsRead[11] = true;
                    }
                    else if (((!paramsRead[12] && ((object)(Reader.LocalName) == (object)(id15_Electronics) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@Electronics = Read3_EquipAreaData(false, true);
                        paramsRead[12] = true;
                    }
                    else if (((!paramsRead[13] && ((object)(Reader.LocalName) == (object)(id16_Shields) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@Shields = Read3_EquipAreaData(false, true);
                        paramsRead[13] = true;
                    }
                    else if (((!paramsRead[14] && ((object)(Reader.LocalName) == (object)(id17_EnergyWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@EnergyWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[14] = true;
                    }
                    else if (((!paramsRead[15] && ((object)(Reader.LocalName) == (object)(id18_PlasmaWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@PlasmaWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[15] = true;
                    }
                    else if (((!paramsRead[16] && ((object)(Reader.LocalName) == (object)(id19_AntimatterWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@AntimatterWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[16] = true;
                    }
                    else if (((!paramsRead[17] && ((object)(Reader.LocalName) == (object)(id20_MissileWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@MissileWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[17] = true;
                    }
                    else if (((!paramsRead[18] && ((object)(Reader.LocalName) == (object)(id21_PlanetaryWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item))))) {
                        o.@PlanetaryWeapons = Read3_EquipAreaData(false, true);
                        paramsRead[18] = true;
                    }
                    else {
                        // Unrecognised names, wrong namespaces and repeats of an already-read
                        // member all end here. UnknownNode reports the node to any unknown-element
                        // handlers on the serializer and skips it, so extra content does not stop
                        // the load; the list gives the names that were expected.
                        UnknownNode(((object)(o)), @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                    }
                }
                else {
                    // Non-element content such as stray text between members is also reported and
                    // skipped rather than failing the read.
                    UnknownNode(((object)(o)), @":hullDesignerData, :Touched, :ownerID, :index, :Name, :buildCost, :engineType, :HullClass, :HasUpkeep, :RenderOption, :HullEquipment, :Engines, :Electronics, :Shields, :EnergyWeapons, :PlasmaWeapons, :AntimatterWeapons, :MissileWeapons, :PlanetaryWeapons");
                }
                // Skips whitespace, comments and processing instructions so the loop test sees the
                // next element or the end tag.
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the end tag that closes HullDesignData, leaving the reader on whatever
            // follows the root.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one equipment area, whose only member is the integer array EquipCount. The nil and
        /// xsi:type handling follow the same rules as Read4; only the type name it checks differs.
        /// An empty area element returns an object whose EquipCount is left at its constructor
        /// value.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.EquipAreaData Read3_EquipAreaData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if ((((object)(xsiType.Name) != (object)(id22_EquipAreaData)) 
                            || ((object)(xsiType.Namespace) != (object)(id2_Item)))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            // No read-once flags are kept here, so each EquipCount element found is read in full
            // and replaces the array from any earlier one; the last occurrence wins.
            global::LostEmpire.LoadSave.DataElements.EquipAreaData o = new global::LostEmpire.LoadSave.DataElements.EquipAreaData();
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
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
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Children of EquipCount are collected into a growing buffer a_0, with ca_0
                    // counting how many slots are filled.
                    if ((((object)(Reader.LocalName) == (object)(id23_EquipCount) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ReadNull consumes an xsi:nil="true" element and returns true, in which
                        // case EquipCount is not assigned and keeps its previous value.
                        if (!ReadNull()) {
                            int[] a_0 = null;
                            int ca_0 = 0;
                            // A self-closing <EquipCount/> skips the loop; a_0 stays null and ca_0
                            // stays 0, so the shrink below still assigns an array.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            // EnsureArrayIndex creates the buffer on first use and
                                            // grows it when ca_0 reaches its length, so the write
                                            // that follows always has a slot.
                                            a_0 = ((int[])(EnsureArrayIndex(a_0, ca_0, typeof(int))));
                                            a_0[ca_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            // A child with any other name than int is reported and
                                            // skipped, so it adds no slot to the array.
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to the ca_0 items actually read. For
                            // example, three int children leave ca_0 at 3 and give an array of
                            // length 3. With no items and the last argument false, the result is a
                            // zero-length array and not null.
                            o.@EquipCount = ((int[])(ShrinkArray(a_0, ca_0, typeof(int), false)));
                        }
                    }
                    else {
                        // Any child of the area other than EquipCount is reported and skipped.
                        UnknownNode(((object)(o)), @":EquipCount");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":EquipCount");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads the designer element, whose nine members are integer lists. Unlike the array in
        /// Read3, each list is appended to, not replaced: repeated elements for the same list add
        /// up, and values are added after any entries the constructor already put in the list.
        /// </summary>
        private global::LostEmpire.LoadSave.DataElements.HullDesignerData Read2_HullDesignerData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = ((checkType ? GetXsiType() : null));
            bool isNull = false;
            if (isNullable) {
                isNull = ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if ((((object)(xsiType.Name) != (object)(id25_HullDesignerData)) 
                            || ((object)(xsiType.Namespace) != (object)(id2_Item)))) {
                    throw CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.HullDesignerData o = new global::LostEmpire.LoadSave.DataElements.HullDesignerData();
            // Each list is created up front if the constructor left it null. Every list member is
            // therefore non-null once this method returns, even when the element is empty or its
            // list elements are missing or nil.
            if ((o.@hullEquipmentIDs == null)) {
                o.@hullEquipmentIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_0_0 = o.@hullEquipmentIDs;
            if ((o.@engineIDs == null)) {
                o.@engineIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_1_0 = o.@engineIDs;
            if ((o.@electronicsIDs == null)) {
                o.@electronicsIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_2_0 = o.@electronicsIDs;
            if ((o.@hullArmorIDs == null)) {
                o.@hullArmorIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_3_0 = o.@hullArmorIDs;
            if ((o.@hullSizeIDs == null)) {
                o.@hullSizeIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_4_0 = o.@hullSizeIDs;
            if ((o.@largeWeaponsIDs == null)) {
                o.@largeWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_5_0 = o.@largeWeaponsIDs;
            if ((o.@mediumWeaponsIDs == null)) {
                o.@mediumWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_6_0 = o.@mediumWeaponsIDs;
            if ((o.@pointWeaponsIDs == null)) {
                o.@pointWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_7_0 = o.@pointWeaponsIDs;
            if ((o.@smallWeaponsIDs == null)) {
                o.@smallWeaponsIDs = new System.Collections.Generic.List<int>();
            }
            global::System.Collections.Generic.List<int> a_8_0 = o.@smallWeaponsIDs;
            // Attributes on the designer element are reported and ignored, just as they are in the
            // other Read methods.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // An empty designer element returns at this point, with all nine lists present but
            // holding only what the constructor put there.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // The branch for each list element checks the name only; with no read-once
                    // flag, a second hullEquipmentIDs element is read as well and its items are
                    // appended to the same list.
                    if ((((object)(Reader.LocalName) == (object)(id26_hullEquipmentIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // A nil list element is consumed by ReadNull and leaves the existing list
                        // untouched instead of clearing it.
                        if (!ReadNull()) {
                            // The lists were already made non-null above, so this test only guards
                            // against the list being set to null between that step and this point.
                            if ((o.@hullEquipmentIDs == null)) {
                                o.@hullEquipmentIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_0 = o.@hullEquipmentIDs;
                            // A self-closing list element such as <hullEquipmentIDs/> contributes
                            // no items and keeps the list as it is.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                // Each int child is parsed with ToInt32 and added in
                                                // document order, so list positions follow the order
                                                // of the child elements; bad or out-of-range text
                                                // throws and stops the load.
                                                a_0.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            // A non-int child element, or stray text, inside a
                                            // list is reported and skipped without adding an
                                            // entry.
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id27_engineIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@engineIDs == null)) {
                                o.@engineIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_1 = o.@engineIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations5 = 0;
                                int readerCount5 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_1.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations5, ref readerCount5);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id28_electronicsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@electronicsIDs == null)) {
                                o.@electronicsIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_2 = o.@electronicsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations6 = 0;
                                int readerCount6 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_2.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6, ref readerCount6);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id29_hullArmorIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@hullArmorIDs == null)) {
                                o.@hullArmorIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_3 = o.@hullArmorIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_3.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id30_hullSizeIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@hullSizeIDs == null)) {
                                o.@hullSizeIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_4 = o.@hullSizeIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations8 = 0;
                                int readerCount8 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_4.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8, ref readerCount8);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id31_largeWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@largeWeaponsIDs == null)) {
                                o.@largeWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_5 = o.@largeWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations9 = 0;
                                int readerCount9 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_5.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9, ref readerCount9);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id32_mediumWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@mediumWeaponsIDs == null)) {
                                o.@mediumWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_6 = o.@mediumWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations10 = 0;
                                int readerCount10 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_6.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations10, ref readerCount10);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id33_pointWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@pointWeaponsIDs == null)) {
                                o.@pointWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_7 = o.@pointWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations11 = 0;
                                int readerCount11 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_7.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations11, ref readerCount11);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((((object)(Reader.LocalName) == (object)(id34_smallWeaponsIDs) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        if (!ReadNull()) {
                            if ((o.@smallWeaponsIDs == null)) {
                                o.@smallWeaponsIDs = new System.Collections.Generic.List<int>();
                            }
                            global::System.Collections.Generic.List<int> a_8 = o.@smallWeaponsIDs;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations12 = 0;
                                int readerCount12 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(id24_int) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                                            {
                                                a_8.Add(System.Xml.XmlConvert.ToInt32(Reader.ReadElementString()));
                                            }
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations12, ref readerCount12);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Elements that match none of the nine list names, including ones in
                        // another namespace, are reported and skipped.
                        UnknownNode(((object)(o)), @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":hullEquipmentIDs, :engineIDs, :electronicsIDs, :hullArmorIDs, :hullSizeIDs, :largeWeaponsIDs, :mediumWeaponsIDs, :pointWeaponsIDs, :smallWeaponsIDs");
                }
                Reader.MoveToContent();
                // Shares the loop guard used in the other methods, with its own counter pair for
                // this loop.
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Consumes the designer element's end tag, so Read4 resumes at the next member of
            // HullDesignData.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// No callbacks are registered, because this reader has no typed handlers to install.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds every element and type name to the reader's name table and keeps the returned
        /// copies, which makes the reference comparisons in the Read methods valid. It must run on
        /// the reader whose Reader property the Read methods then use; the base reader's setup
        /// calls it before deserialization.
        /// </summary>
        protected override void InitIDs() {
            id11_HasUpkeep = Reader.NameTable.Add(@"HasUpkeep");
            id3_hullDesignerData = Reader.NameTable.Add(@"hullDesignerData");
            // The namespace string stored here is the one that every NamespaceURI check in this
            // file compares against.
            id2_Item = Reader.NameTable.Add(@"");
            id13_HullEquipment = Reader.NameTable.Add(@"HullEquipment");
            id21_PlanetaryWeapons = Reader.NameTable.Add(@"PlanetaryWeapons");
            id26_hullEquipmentIDs = Reader.NameTable.Add(@"hullEquipmentIDs");
            id31_largeWeaponsIDs = Reader.NameTable.Add(@"largeWeaponsIDs");
            id19_AntimatterWeapons = Reader.NameTable.Add(@"AntimatterWeapons");
            id1_HullDesignData = Reader.NameTable.Add(@"HullDesignData");
            id34_smallWeaponsIDs = Reader.NameTable.Add(@"smallWeaponsIDs");
            id28_electronicsIDs = Reader.NameTable.Add(@"electronicsIDs");
            id32_mediumWeaponsIDs = Reader.NameTable.Add(@"mediumWeaponsIDs");
            id5_ownerID = Reader.NameTable.Add(@"ownerID");
            id18_PlasmaWeapons = Reader.NameTable.Add(@"PlasmaWeapons");
            id23_EquipCount = Reader.NameTable.Add(@"EquipCount");
            id7_Name = Reader.NameTable.Add(@"Name");
            id15_Electronics = Reader.NameTable.Add(@"Electronics");
            id16_Shields = Reader.NameTable.Add(@"Shields");
            id20_MissileWeapons = Reader.NameTable.Add(@"MissileWeapons");
            id6_index = Reader.NameTable.Add(@"index");
            id24_int = Reader.NameTable.Add(@"int");
            id8_buildCost = Reader.NameTable.Add(@"buildCost");
            id10_HullClass = Reader.NameTable.Add(@"HullClass");
            id14_Engines = Reader.NameTable.Add(@"Engines");
            id9_engineType = Reader.NameTable.Add(@"engineType");
            id22_EquipAreaData = Reader.NameTable.Add(@"EquipAreaData");
            id4_Touched = Reader.NameTable.Add(@"Touched");
            id12_RenderOption = Reader.NameTable.Add(@"RenderOption");
            id30_hullSizeIDs = Reader.NameTable.Add(@"hullSizeIDs");
            id33_pointWeaponsIDs = Reader.NameTable.Add(@"pointWeaponsIDs");
            id27_engineIDs = Reader.NameTable.Add(@"engineIDs");
            id29_hullArmorIDs = Reader.NameTable.Add(@"hullArmorIDs");
            id17_EnergyWeapons = Reader.NameTable.Add(@"EnergyWeapons");
            id25_HullDesignerData = Reader.NameTable.Add(@"HullDesignerData");
        }
    }
    
    /// <summary>
    /// Abstract base that pairs this file's reader with XmlSerializationWriterHullDesignData.
    /// XmlSerializer calls these factories, so a subclass gets a reader and writer of matching
    /// types without naming them itself.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderHullDesignData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterHullDesignData();
        }
    }
    
    /// <summary>
    /// Public serializer for HullDesignData built on XmlSerializer1. Its overrides cast the reader
    /// and writer they receive back to the concrete types the factories create, so it only works
    /// with the objects those factories return.
    /// </summary>
    public sealed class HullDesignDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Reports whether the reader stands on a HullDesignData start element in the same
        /// namespace the reader class expects; IsStartElement first moves past whitespace and
        /// comments to check.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"HullDesignData", @"");
        }
        
        /// <summary>
        /// Hands the object to the writer's Write5_HullDesignData; the cast throws if a writer of
        /// another type is passed in.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterHullDesignData)(writer)).Write5_HullDesignData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns the result of Read5_HullDesignData, which is null when the input holds no
        /// element at the root position.
        /// </summary>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderHullDesignData)(reader)).Read5_HullDesignData();
        }
    }
}
