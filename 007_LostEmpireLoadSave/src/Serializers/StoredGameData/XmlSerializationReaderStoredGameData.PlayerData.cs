/*
 * Builds one PlayerData object from the PlayerData element at the current position of an XML
 * stream. It is part of a reader class derived from XmlSerializationReader, whose other Read
 * methods handle the nested types. Read44_PlayerData first checks the optional xsi:type and
 * xsi:nil, then creates the object with its two lists ready. It then loops over child elements in
 * any order, matching each by reference against name fields. Each child goes to an XmlConvert
 * conversion, to another Read method such as Read39_ScienceData, or into an array that grows as
 * items arrive and is trimmed at the end. Scalar and single-object children are accepted once and
 * tracked in a flag array; list and array children are not tracked. Anything unexpected goes to
 * UnknownNode, and the method ends by consuming the closing tag, leaving the reader on what
 * follows.
 */
namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    using System.Xml.Serialization;
    
    
    public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// Reads the element the reader is on and returns the filled object. It returns null only
        /// when isNullable is true and the element carries xsi:nil. isNullable decides whether nil
        /// is honoured; checkType decides whether an xsi:type attribute is read and checked. On
        /// return the reader sits just past the PlayerData end tag, or past the empty element, so a
        /// caller can go on with the next sibling. Parse failures from XmlConvert and the exception
        /// from CreateUnknownTypeException are not caught here and reach the caller.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlayerData Read44_PlayerData(bool isNullable, bool checkType) {
            // GetXsiType is consulted only when checkType is true; otherwise xsiType stays null
            // and no type test takes place.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            // When isNullable is false, ReadNull is never called, so an xsi:nil on the element is
            // ignored and its children are read as usual.
            if (isNullable) {
                isNull = ReadNull();
            }
            // The type check runs before the nil return, so a nil element with a foreign xsi:type
            // still throws instead of yielding null.
            if (checkType) {
                // Names are compared as object references, not by string content, so a match
                // depends on the reader returning the very string instances held in
                // id73_PlayerData and id2_Item. A missing xsi:type passes. Any other name or
                // namespace is rejected, including one naming a type derived from PlayerData.
                if (((object) xsiType == null) || (((object)xsiType.Name == (object)id73_PlayerData) && ((object)xsiType.Namespace == (object)id2_Item)))
                 {
                }
                else
                    throw this.CreateUnknownTypeException(xsiType);
            }
            // Null comes back only when isNullable allowed ReadNull to run and it found nil; no
            // fields are read in that case.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlayerData o;
            // Each call builds a fresh object. Fields the XML does not mention keep whatever
            // values the PlayerData constructor gives them.
            o = new LostEmpire.LoadSave.DataElements.PlayerData();
            // Both list fields are created up front if the constructor left them null. The
            // returned object therefore has non-null hullDesigns and ItemsInTransit even when the
            // XML omits them, leaves them empty, or marks them nil.
            if ((o.hullDesigns == null)) {
                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
            }
            global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a_5 = ((global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)(o.hullDesigns));
            // ItemsInTransit gets the same guarantee. Items read later are appended to this list,
            // not to a new one.
            if ((o.ItemsInTransit == null)) {
                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            }
            global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_9 = ((global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(o.ItemsInTransit));
            // Holds one flag per expected child, 48 in all, in the order of the name list given to
            // UnknownNode at the end. Only scalar and single-object children set their flag: slots
            // 0 to 17, 20, 21, 23 to 25, 46 and 47. List and array children never check one, so
            // they may repeat. Once a flag is true, a second element of that name fails its branch
            // test, falls through to UnknownNode, and the first occurrence's value stays.
            bool[] paramsRead = new bool[48];
            // Attributes on PlayerData carry no data here. Every attribute except namespace
            // declarations is passed to UnknownNode together with the object.
            while (Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            // MoveToNextAttribute leaves the reader on an attribute. It must return to the element
            // before IsEmptyElement and ReadStartElement can give meaningful answers.
            Reader.MoveToElement();
            // A self-closing <PlayerData/> has no children and no end tag. Skip consumes it, and
            // the object goes back with constructor defaults and the two empty lists.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            // Consumes the start tag. MoveToContent then skips whitespace, comments and processing
            // instructions, so the loop begins on the first child element or on the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations3 and the readerCount7 snapshot go to CheckReaderCount at the bottom
            // of every pass. It compares them with the base class's read counter to detect a pass
            // that consumed nothing and would otherwise repeat forever.
            int whileIterations3 = 0;
            int readerCount7 = base.ReaderCount;
            // Runs until the PlayerData end tag or the end of input. Each pass handles exactly one
            // child node, by reading, skipping or reporting it. The branches are tried top to
            // bottom, so a child's position in the file does not matter, only its local name and
            // namespace.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                // Only elements carry data. Text or CDATA directly under PlayerData goes to the
                // outer else and is reported as unknown.
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    // Integer scalars follow one pattern. ReadElementString returns the element's
                    // text and moves past its end tag, then XmlConvert.ToInt32 parses it with
                    // invariant rules. Surrounding whitespace and a leading sign are accepted. A
                    // decimal point, a group separator or a value outside the Int32 range throws:
                    // "12" gives 12, while "12.0" or "3000000000" fails the whole load.
                    if (((paramsRead[0] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id95_FleetIdCounter)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // FleetIdCounter is stored as parsed, and this reader enforces no range on
                        // it, so zero or negative values pass through.
                        o.FleetIdCounter = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        // Setting the flag after the assignment means a parse exception leaves the
                        // flag false, though the exception ends the whole read anyway.
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id47_Name)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // Name is kept as raw text with no trimming. An empty <Name/> or
                        // <Name></Name> gives an empty string, not null.
                        o.Name = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id26_Active)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // Active is read as an integer, not a boolean, so the text "true" makes
                        // ToInt32 throw, while "1" gives 1.
                        o.Active = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id46_ID)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // ID is only parsed. This method sees one player at a time, so it cannot
                        // detect two players that share an ID.
                        o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((paramsRead[4] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id96_Difficulty)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // Difficulty accepts any Int32 the text holds; this reader applies no
                        // limits of its own.
                        o.Difficulty = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((paramsRead[5] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id48_Race)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // Race is a bare number here, stored without lookup or validation against
                        // any list of races.
                        o.Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((paramsRead[6] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id97_HomePlanet)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // HomePlanet is stored as a number only. Nothing here checks it against
                        // planets read elsewhere in the save.
                        o.HomePlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((paramsRead[7] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id98_PlayerColor)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // PlayerColor is parsed as decimal digits. A colour written in hex such as
                        // "FF00FF" fails, while "16711935" is accepted as is.
                        o.PlayerColor = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((paramsRead[8] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id99_weaponFocus)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // XML names are case-sensitive, so only an element spelled exactly as
                        // weaponFocus, lower-case first letter included, reaches this branch;
                        // <WeaponFocus> falls through to UnknownNode.
                        o.weaponFocus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((paramsRead[9] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id100_newFleetIndex)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // newFleetIndex is another plain Int32 with no range check. Like the
                        // others, a repeat of it ends in UnknownNode rather than overwriting.
                        o.newFleetIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((paramsRead[10] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id101_FoodStock)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // FoodStock, MineralStock and CreditsStock are whole numbers. A saved
                        // value such as "10.5" throws a FormatException rather than being rounded.
                        o.FoodStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (((paramsRead[11] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id102_MineralStock)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // MineralStock follows the same integer rules as FoodStock.
                        o.MineralStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (((paramsRead[12] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id103_CreditsStock)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // CreditsStock follows the same rules, so a value beyond Int32.MaxValue,
                        // 2147483647, throws an OverflowException instead of wrapping.
                        o.CreditsStock = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (((paramsRead[13] == false)
                                && ((object)((object)Reader.LocalName) == (object)((object)id104_ScienceTurnBonus)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // ScienceTurnBonus is the last integer scalar. The remaining scalars
                        // switch to floating point.
                        o.ScienceTurnBonus = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else if (((paramsRead[14] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id105_FoodDistribution)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // The three distribution fields and CombatMorale use XmlConvert.ToSingle,
                        // which is culture-invariant: "0.25" gives 0.25 on any machine locale,
                        // while "0,25" throws. The XML Schema forms "INF", "-INF" and "NaN" are
                        // accepted. Each distribution is stored on its own, with no relation to
                        // the other two enforced here.
                        o.FoodDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[14] = true;
                    }
                    else if (((paramsRead[15] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id106_MineralDistribution)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // MineralDistribution is parsed the same way; precision beyond float's
                        // roughly seven significant digits is rounded away.
                        o.MineralDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[15] = true;
                    }
                    else if (((paramsRead[16] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id107_CreditDistribution)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // CreditDistribution is accepted once, like the other scalars; a second
                        // element of the name ends in UnknownNode.
                        o.CreditDistribution = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[16] = true;
                    }
                    else if (((paramsRead[17] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id108_CombatMorale)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // CombatMorale is the last float. The hullDesigns branch that follows has
                        // no flag test.
                        o.CombatMorale = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[17] = true;
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id109_hullDesigns))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // hullDesigns has no flag, so every hullDesigns element is processed and
                        // its items are appended to the same list. Two wrappers holding 2 and 3
                        // items give 5 entries. An xsi:nil wrapper is consumed by ReadNull and
                        // leaves the list as it was.
                        if (!ReadNull()) {
                            // Normally the list created at the start is found here, so repeated
                            // wrappers keep adding to one list.
                            if ((o.hullDesigns == null)) {
                                o.hullDesigns = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>();
                            }
                            global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a_113 = 
                                ((global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)(o.hullDesigns));
                            // An empty <hullDesigns/> adds nothing; Skip consumes it without
                            // entering the item loop.
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                // Each nested loop has its own iteration counter and read-count
                                // snapshot, so CheckReaderCount tracks progress separately at this
                                // level.
                                int whileIterations8 = 0;
                                int readerCount12 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only HullDesignData children in the namespace held by
                                        // id2_Item become items. They are read by
                                        // Read32_HullDesignData with nil and type checks on, and
                                        // what it returns is appended in document order.
                                        if (((object)((object)Reader.LocalName) == (object)((object)id110_HullDesignData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)) )
                                        {
                                            if ((a_113 == null)) {
                                                Reader.Skip();
                                            }
                                            else 
                                                a_113.Add(Read32_HullDesignData(true, true));
                                        }
                                        else {
                                            // A wrongly named child inside hullDesigns is reported
                                            // with HullDesignData as the expected name and is not
                                            // added; the loop continues with the next child.
                                            UnknownNode(null, ":HullDesignData");
                                        }
                                    }
                                    else {
                                        // Text inside the wrapper is reported the same way rather
                                        // than treated as an item.
                                        UnknownNode(null, ":HullDesignData");
                                    }
                                    // Skipping whitespace after each item before the progress
                                    // check lets the loop test see either the next item or the
                                    // wrapper's end tag.
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8, ref readerCount12);
                                }
                                // Consumes </hullDesigns>, so the outer loop resumes on the next
                                // PlayerData child.
                                ReadEndElement();
                            }
                            else {
                                // Reached only for a self-closing wrapper. Skip consumes it, and
                                // the list keeps whatever it held before.
                                Reader.Skip();
                            }
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id111_ItemsInTransit))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // ItemsInTransit repeats the hullDesigns pattern. It has no flag, items
                        // are appended across repeated wrappers, and nil leaves the pre-created
                        // list untouched.
                        if (!ReadNull()) {
                            if ((o.ItemsInTransit == null)) {
                                o.ItemsInTransit = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            }
                            global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_133 = 
                                ((global::System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(o.ItemsInTransit));
                            // A self-closing <ItemsInTransit/> goes to the Skip below and adds no
                            // entries.
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations11 = 0;
                                int readerCount15 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Only BuildQueueItemData children are read, each through
                                        // Read12_BuildQueueItemData with nil and type checks on.
                                        // Their order in the file becomes their order in the list.
                                        if (((object)((object)Reader.LocalName) == (object)((object)id112_BuildQueueItemData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)) )
                                        {
                                            if ((a_133 == null)) {
                                                Reader.Skip();
                                            }
                                            else 
                                                a_133.Add(Read12_BuildQueueItemData(true, true));
                                        }
                                        else {
                                            // Any other child name inside ItemsInTransit is
                                            // reported with BuildQueueItemData as the expected
                                            // name and contributes nothing.
                                            UnknownNode(null, ":BuildQueueItemData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":BuildQueueItemData");
                                    }
                                    Reader.MoveToContent();
                                    // This progress check uses the counters set up for this loop,
                                    // independent of the outer loop's.
                                    CheckReaderCount(ref whileIterations11, ref readerCount15);
                                }
                                // Closes the ItemsInTransit wrapper before control returns to the
                                // PlayerData loop.
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                        }
                    }
                    else if (((paramsRead[20] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id113_Government)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // Government, Diplomacy and KnowledgeBase are single nested objects. Each
                        // is read with isNullable false, so the callee is not asked to honour
                        // xsi:nil, and with checkType true so it can check any xsi:type. Their
                        // flags keep only the first element of each name.
                        o.Government = Read34_GovernmentData(false, true);
                        paramsRead[20] = true;
                    }
                    else if (((paramsRead[21] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id114_Diplomacy)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // Diplomacy is filled by Read37_Diplomaci_Data. Flag slot 21 makes a
                        // second Diplomacy element fall through to UnknownNode.
                        o.Diplomacy = Read37_Diplomaci_Data(false, true);
                        paramsRead[21] = true;
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id115_Knows))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // Knows becomes a bool array whose length is not known in advance. a_153
                        // starts null and the count a_153_ at 0. EnsureArrayIndex supplies a
                        // larger array whenever the next index would not fit, and ShrinkArray
                        // trims the result to the count read. Three boolean children give a
                        // length-3 array. Each Knows element builds a fresh array, so a later one
                        // replaces an earlier one, while nil leaves o.Knows unchanged.
                        if (!ReadNull()) {
                            bool[] a_153 = null;
                            int a_153_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations14 = 0;
                                int readerCount18 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Each child must be named boolean. XmlConvert.ToBoolean
                                        // accepts "true", "false", "1" and "0" with surrounding
                                        // whitespace and throws on anything else, including
                                        // "True".
                                        if (((object)((object)Reader.LocalName) == (object)((object)id116_boolean)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)) )
                                        {
                                            // The array reference changes when the array grows, so
                                            // a_153 must be reassigned from the return value
                                            // before writing at index a_153_.
                                            a_153 = ((bool[])(EnsureArrayIndex(a_153, a_153_, typeof(bool))));
                                            // The post-increment writes at the current count and
                                            // then advances it, keeping a_153_ equal to the number
                                            // of values stored.
                                            a_153[a_153_++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                        }
                                        else {
                                            // A child with another name is reported and not
                                            // stored, so the count and the final length skip it.
                                            UnknownNode(null, ":boolean");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations14, ref readerCount18);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // Even for an empty <Knows/>, where nothing was read and the count is
                            // zero, o.Knows is still assigned from ShrinkArray rather than left as
                            // it was.
                            o.Knows = ((bool[])(ShrinkArray(a_153, a_153_, typeof(bool), false)));
                        }
                    }
                    else if (((paramsRead[23] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id117_WarState)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // WarState and StrategicState are stored as raw strings with no parsing or
                        // validation; the first occurrence of each wins.
                        o.WarState = Reader.ReadElementString();
                        paramsRead[23] = true;
                    }
                    else if (((paramsRead[24] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id118_StrategicState)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // StrategicState follows the same rule, and an empty element gives an
                        // empty string.
                        o.StrategicState = Reader.ReadElementString();
                        paramsRead[24] = true;
                    }
                    else if (((paramsRead[25] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id119_KnowledgeBase)))
                                 && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // KnowledgeBase comes from Read38_KnowledgeBaseData and is accepted once,
                        // like Government and Diplomacy.
                        o.KnowledgeBase = Read38_KnowledgeBaseData(false, true);
                        paramsRead[25] = true;
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id120_SciSystems))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // The twenty Sci arrays from SciSystems to SciPlanetaryTechs share one
                        // shape. Each has no flag and an optional xsi:nil that leaves the property
                        // unchanged. A loop reads each ScienceData child through
                        // Read39_ScienceData with nil and type checks on, and a final ShrinkArray
                        // assignment stores the result. A later element of the same name rebuilds
                        // the array and replaces it.
                        if (!ReadNull()) {
                            // a_161 starts null and a_161_ counts filled slots. EnsureArrayIndex
                            // returns a larger array, keeping the values already read, only when
                            // a_161_ has reached the current length.
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_161 = null;
                            int a_161_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations15 = 0;
                                int readerCount19 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        // Inside SciSystems only ScienceData children count. Other
                                        // names are reported through UnknownNode and leave the
                                        // count unchanged.
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)) )
                                        {
                                            a_161 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_161, a_161_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            // Read39_ScienceData is called with isNullable true,
                                            // so an item marked nil still takes a slot, holding
                                            // whatever that call returns.
                                            a_161[a_161_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations15, ref readerCount19);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // Worked example: four ScienceData children leave a_161_ at 4, and
                            // ShrinkArray returns a length-4 array that becomes SciSystems; any
                            // spare capacity from growth is dropped.
                            o.SciSystems = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_161, a_161_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id122_SciLeaders))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciLeaders repeats the SciSystems pattern with its own array a_167 and
                        // counter. The child name expected is still ScienceData, matched against
                        // id121_ScienceData.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_167 = null;
                            int a_167_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations16 = 0;
                                int readerCount20 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)) ) 
                                        {
                                            a_167 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_167, a_167_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_167[a_167_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations16, ref readerCount20);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // Only this assignment touches SciLeaders, so an xsi:nil wrapper,
                            // which skips this block, leaves the property at its previous value.
                            o.SciLeaders = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_167, a_167_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id123_SciPlanetaryDefense))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciPlanetaryDefense is read the same way into a_173. Elements of this
                        // name may appear more than once, and the last one decides the result.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_173 = null;
                            int a_173_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations17 = 0;
                                int readerCount21 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_173 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_173, a_173_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_173[a_173_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations17, ref readerCount21);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // An empty <SciPlanetaryDefense/> still reaches this assignment with a
                            // zero count, replacing any earlier value.
                            o.SciPlanetaryDefense = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_173, a_173_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id124_SciHullEquip))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciHullEquip uses a_179 and its own counter; apart from the element name
                        // and target property, this block matches SciSystems step for step.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_179 = null;
                            int a_179_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations18 = 0;
                                int readerCount22 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_179 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_179, a_179_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_179[a_179_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations18, ref readerCount22);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // Item order in SciHullEquip follows document order, since each read
                            // value is written at the next index.
                            o.SciHullEquip = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_179, a_179_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id125_SciHullTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciHullTechs fills a_185. Since no flag guards it, this branch matches
                        // every SciHullTechs element it meets.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_185 = null;
                            int a_185_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations19 = 0;
                                int readerCount23 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_185 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_185, a_185_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_185[a_185_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations19, ref readerCount23);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // With two SciHullTechs elements of 3 and 5 children, SciHullTechs
                            // ends with 5 items, because the second element's array replaces the
                            // first.
                            o.SciHullTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_185, a_185_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id126_SciEngines)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciEngines fills a_191; its loop stops at the SciEngines end tag or at
                        // the end of input.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_191 = null;
                            int a_191_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations20 = 0;
                                int readerCount24 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_191 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_191, a_191_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_191[a_191_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations20, ref readerCount24);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciEngines is assigned once per SciEngines element read, after its
                            // closing tag has been consumed.
                            o.SciEngines = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_191, a_191_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id127_SciEngineTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciEngineTechs collects ScienceData children into a_197 in the same way.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_197 = null;
                            int a_197_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations21 = 0;
                                int readerCount25 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_197 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_197, a_197_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_197[a_197_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations21, ref readerCount25);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // A malformed child would throw from Read39_ScienceData before this
                            // line, so SciEngineTechs is never left partly filled by this block.
                            o.SciEngineTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_197, a_197_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id128_SciElectronics)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciElectronics collects into a_203. Non-element nodes inside the wrapper
                        // are reported as unknown, just like wrong element names.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_203 = null;
                            int a_203_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations22 = 0;
                                int readerCount26 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_203 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_203, a_203_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_203[a_203_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations22, ref readerCount26);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // The count a_203_ decides the length of SciElectronics regardless of
                            // how far EnsureArrayIndex grew the working array.
                            o.SciElectronics = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_203, a_203_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id129_SciShields)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciShields collects into a_209 with its own loop counters, so a stalled
                        // inner loop is caught at this level.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_209 = null;
                            int a_209_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations23 = 0;
                                int readerCount27 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_209 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_209, a_209_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_209[a_209_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations23, ref readerCount27);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciShields is replaced, not merged, when the element repeats.
                            o.SciShields = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_209, a_209_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id130_SciShieldTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciShieldTechs collects into a_215 following the SciSystems pattern.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_215 = null;
                            int a_215_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations24 = 0;
                                int readerCount28 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_215 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_215, a_215_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_215[a_215_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations24, ref readerCount28);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // A zero count here still assigns SciShieldTechs, as with every Sci
                            // array.
                            o.SciShieldTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_215, a_215_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id131_SciEnergyWeapons)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciEnergyWeapons collects into a_221; any child named other than
                        // ScienceData, even in the expected namespace, is reported and dropped.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_221 = null;
                            int a_221_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations25 = 0;
                                int readerCount29 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_221 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_221, a_221_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_221[a_221_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations25, ref readerCount29);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciEnergyWeapons receives the trimmed array once the wrapper's end
                            // tag has been read.
                            o.SciEnergyWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_221, a_221_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id132_SciEngergyTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciEngergyTechs, spelled as shown, must appear with exactly that
                        // spelling in the XML to reach this branch; it collects into a_227.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_227 = null;
                            int a_227_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations26 = 0;
                                int readerCount30 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_227 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_227, a_227_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_227[a_227_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations26, ref readerCount30);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // The property name matches the element name's spelling,
                            // SciEngergyTechs.
                            o.SciEngergyTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_227, a_227_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id133_SciPlasmaWeapons)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciPlasmaWeapons collects into a_233 following the SciSystems pattern.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_233 = null;
                            int a_233_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations27 = 0;
                                int readerCount31 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_233 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_233, a_233_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_233[a_233_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations27, ref readerCount31);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // As elsewhere, an xsi:nil SciPlasmaWeapons never reaches this
                            // assignment.
                            o.SciPlasmaWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_233, a_233_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id134_SciPlasmaTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciPlasmaTechs collects into a_239; an empty wrapper goes to Skip and
                        // yields a zero-length result.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_239 = null;
                            int a_239_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations28 = 0;
                                int readerCount32 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_239 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_239, a_239_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_239[a_239_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations28, ref readerCount32);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciPlasmaTechs takes the array built from this element alone;
                            // nothing from an earlier element of the same name survives.
                            o.SciPlasmaTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_239, a_239_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id135_SciAntimatterWeapons)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciAntimatterWeapons collects into a_245 following the SciSystems
                        // pattern.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_245 = null;
                            int a_245_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations29 = 0;
                                int readerCount33 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_245 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_245, a_245_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_245[a_245_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations29, ref readerCount33);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // Because growth and trimming go through the base class helpers, the
                            // length of SciAntimatterWeapons equals the number of ScienceData
                            // children read.
                            o.SciAntimatterWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_245, a_245_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id136_SciAntimatterTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciAntimatterTechs collects into a_251 with its own counters.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_251 = null;
                            int a_251_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations30 = 0;
                                int readerCount34 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_251 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_251, a_251_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_251[a_251_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations30, ref readerCount34);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciAntimatterTechs is assigned after the inner ReadEndElement, so
                            // the outer loop next sees the following PlayerData child.
                            o.SciAntimatterTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_251, a_251_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id137_SciMissileWeapons)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciMissileWeapons collects into a_257 following the SciSystems pattern.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_257 = null;
                            int a_257_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations31 = 0;
                                int readerCount35 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_257 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_257, a_257_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_257[a_257_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations31, ref readerCount35);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciMissileWeapons keeps only the items from its last occurrence in
                            // the file.
                            o.SciMissileWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_257, a_257_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id138_SciMissileTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciMissileTechs collects into a_263; its items are read with
                        // Read39_ScienceData, like every Sci array.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_263 = null;
                            int a_263_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations32 = 0;
                                int readerCount36 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_263 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_263, a_263_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_263[a_263_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations32, ref readerCount36);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciMissileTechs is set here and nowhere else in this method.
                            o.SciMissileTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_263, a_263_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id139_SciPlanetaryWeapons)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciPlanetaryWeapons collects into a_269 following the SciSystems
                        // pattern.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_269 = null;
                            int a_269_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations33 = 0;
                                int readerCount37 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_269 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_269, a_269_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_269[a_269_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations33, ref readerCount37);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // SciPlanetaryWeapons takes the trimmed array; a nil wrapper leaves it
                            // untouched.
                            o.SciPlanetaryWeapons = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_269, a_269_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((object)((object)Reader.LocalName) == (object)((object)id140_SciPlanetaryTechs)) 
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // SciPlanetaryTechs is the last Sci array and collects into a_275 the same
                        // way.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.ScienceData[] a_275 = null;
                            int a_275_ = 0;
                            if ((Reader.IsEmptyElement == false)) {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations34 = 0;
                                int readerCount38 = base.ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)((object)Reader.LocalName) == (object)((object)id121_ScienceData)) 
                                                    && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                                        {
                                            a_275 = ((LostEmpire.LoadSave.DataElements.ScienceData[])(EnsureArrayIndex(a_275, a_275_, typeof(LostEmpire.LoadSave.DataElements.ScienceData))));
                                            a_275[a_275_++] = Read39_ScienceData(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":ScienceData");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":ScienceData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations34, ref readerCount38);
                                }
                                ReadEndElement();
                            }
                            else {
                                Reader.Skip();
                            }
                            // After this assignment, SciPlanetaryTechs holds exactly the
                            // ScienceData items of the last SciPlanetaryTechs element read.
                            o.SciPlanetaryTechs = ((LostEmpire.LoadSave.DataElements.ScienceData[])(ShrinkArray(a_275, a_275_, typeof(LostEmpire.LoadSave.DataElements.ScienceData), false)));
                        }
                    }
                    else if (((paramsRead[46] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id141_playerStoriesContainer)))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item))) 
                    {
                        // playerStoriesContainer and ContactMessages are single nested objects.
                        // Each is accepted once, through flags 46 and 47, and read with isNullable
                        // false and checkType true.
                        o.playerStoriesContainer = Read42_PlayerStoriesContainer(false, true);
                        paramsRead[46] = true;
                    }
                    else if (((paramsRead[47] == false) 
                                && ((object)((object)Reader.LocalName) == (object)((object)id142_ContactMessages)))
                                && ((object)((object)Reader.NamespaceURI) == (object)((object)id2_Item)))
                    {
                        // Read43_ContactMessageConatiner fills ContactMessages. A second
                        // ContactMessages element fails the flag test and reaches UnknownNode.
                        o.ContactMessages = Read43_ContactMessageConatiner(false, true);
                        paramsRead[47] = true;
                    }
                    else {
                        // Reached by any unrecognised child element and by a repeat of a scalar or
                        // single object already read. The object and the full list of expected
                        // names go to UnknownNode, which reports through the base class and
                        // consumes the node, so the loop still advances.
                        UnknownNode((object)o, ":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                    }
                }
                else {
                    // Non-element nodes at this level, such as stray text, get the same report
                    // with the same expected names.
                    UnknownNode((object)o, ":FleetIdCounter, :Name, :Active, :ID, :Difficulty, :Race, :HomePlanet, :PlayerColor, :weaponFocus, :newFleetIndex, :FoodStock, :MineralStock, :CreditsStock, :ScienceTurnBonus, :FoodDistribution, :MineralDistribution, :CreditDistribution, :CombatMorale, :hullDesigns, :ItemsInTransit, :Government, :Diplomacy, :Knows, :WarState, :StrategicState, :KnowledgeBase, :SciSystems, :SciLeaders, :SciPlanetaryDefense, :SciHullEquip, :SciHullTechs, :SciEngines, :SciEngineTechs, :SciElectronics, :SciShields, :SciShieldTechs, :SciEnergyWeapons, :SciEngergyTechs, :SciPlasmaWeapons, :SciPlasmaTechs, :SciAntimatterWeapons, :SciAntimatterTechs, :SciMissileWeapons, :SciMissileTechs, :SciPlanetaryWeapons, :SciPlanetaryTechs, :playerStoriesContainer, :ContactMessages");
                }
                // Skips whitespace after the child just handled, so the loop test sees the next
                // element or the PlayerData end tag.
                Reader.MoveToContent();
                // If a pass left the base read counter unchanged, CheckReaderCount treats the loop
                // as stalled. Every branch above moves the reader, so normal input keeps it
                // satisfied.
                CheckReaderCount(ref whileIterations3, ref readerCount7);
            }
            // Consumes the PlayerData closing tag through the base class helper, leaving the
            // reader on whatever follows for the caller.
            ReadEndElement();
            // The same object comes back whether some, all or none of the children were present.
            // Absent scalars keep constructor values, and the two lists are always non-null.
            return o;
        }
    }
}
