/*
 * Reads saved star-system data from XML into LostEmpire.LoadSave.DataElements objects, one method
 * per element type. Each method builds its object from the reader's current element and returns
 * with the reader past that element's end tag. Read18_Star_Info gathers PlanetarySystemData
 * entries into the AllStars list. Read17_PlanetarySystemData fills a system's scalar members and
 * arrays and descends into Read14_PlanetData, Read16_PlanetaryDefenseData and
 * Read13_BuildQueueData, which call the Read15, Read12 and Read11 readers of the same class. Every
 * method checks xsi:type (and xsi:nil when isNullable is set), passes non-namespace attributes to
 * UnknownNode, then loops over child elements matched by reference against the class's atomized id
 * name fields.
 */
namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    using System.Xml.Serialization;

    public partial class XmlSerializationReaderStoredGameData : XmlSerializationReader {
        /// <summary>
        /// Reads one Star_Info element. isNullable lets an xsi:nil element come back as null, and
        /// checkType turns on the xsi:type check. The AllStars list is set up before any content is
        /// read, so a present but empty element still yields an object with an empty list.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Star_Info Read18_Star_Info(bool isNullable, bool checkType) {
            // The xsi:type attribute is read first, while the reader still sits on the start tag,
            // because ReadNull below may consume the whole element when xsi:nil is true.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            // The empty statement after the condition is the accept branch. A missing xsi:type, or
            // exactly Star_Info in the expected namespace, passes. Any other type name throws from
            // CreateUnknownTypeException, because no other type is tested for.
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id297_Star_Info && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item));
            else
                throw this.CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            // The type check runs before this test, so a nil element carrying a wrong xsi:type
            // still throws instead of returning null.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.Star_Info o = new LostEmpire.LoadSave.DataElements.Star_Info();
            // The list is created only when the constructor left AllStars null, so a list the
            // constructor already filled is kept and appended to.
            if ((object)(o.@AllStars) == null) o.@AllStars = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData>();
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData> a_98_0 = o.@AllStars;
            // Every attribute except namespace declarations is reported to UnknownNode with the
            // object as context. Star_Info therefore keeps no data in attributes.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)o);
                }
            }
            // The attribute walk leaves the reader on the last attribute, so it must return to the
            // element before IsEmptyElement and ReadStartElement are used.
            Reader.MoveToElement();
            // A self-closing Star_Info is consumed whole and returned at once. ReadStartElement
            // would otherwise step into content that does not exist and expect an end tag.
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations15 = 0;
            int readerCount15 = ReaderCount;
            // Children are read until the parent's end tag. NodeType None means the input ran out,
            // which also stops the loop and leaves ReadEndElement below to report the truncated
            // document.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // AllStars has no seen-flag, so several AllStars wrappers are all read and
                    // their entries appended to the same list. For example, wrappers holding 3 and
                    // 2 systems give a list of 5 in document order.
                    if ((object)Reader.LocalName == (object)this.id298_AllStars && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // An xsi:nil wrapper is consumed by ReadNull and leaves the existing list
                        // unchanged.
                        if (!ReadNull()) {
                            if ((object)(o.@AllStars) == null) o.@AllStars = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData>();
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData> a_98_0_0 = o.@AllStars;
                            // An empty AllStars wrapper adds nothing and is skipped in one step.
                            if (Reader.IsEmptyElement) { Reader.Skip(); }
                            else  {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations16 = 0;
                            int readerCount16 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)this.id299_PlanetarySystemData && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                                        // Each entry is read with both nil and type checks on, so
                                        // an item marked xsi:nil is added to the list as a null
                                        // entry rather than dropped.
                                        if (a_98_0_0 == null) Reader.Skip();
                                        else a_98_0_0.Add(Read17_PlanetarySystemData(true, true));
                                    }
                                    else {
                                        // A child with any other name inside the wrapper is
                                        // reported to UnknownNode with no object context and the
                                        // expected name, and is consumed so the loop moves on.
                                        UnknownNode(null, ":PlanetarySystemData");
                                    }
                                }
                                else {
                                    // Text left after MoveToContent has skipped whitespace,
                                    // comments and processing instructions lands here and is
                                    // treated like an unknown element.
                                    UnknownNode(null, ":PlanetarySystemData");
                                }
                                Reader.MoveToContent();
                                // CheckReaderCount compares the reader's progress count with the
                                // snapshot taken before the loop. This guards against a pass that
                                // consumes nothing and would otherwise spin forever.
                                CheckReaderCount(ref whileIterations16, ref readerCount16);
                            }
                            // Consumes the AllStars wrapper's end tag, so the outer loop resumes
                            // at the next sibling.
                            ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Any child of Star_Info other than AllStars is reported with the object
                        // as context.
                        UnknownNode((object)o, ":AllStars");
                    }
                }
                else {
                    UnknownNode((object)o, ":AllStars");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations15, ref readerCount15);
            }
            // Consumes the Star_Info end tag, leaving the reader on whatever follows for the
            // caller.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlanetarySystemData element made of 33 single-valued members and four arrays.
        /// Each pass tests every name, so children may appear in any order, and a missing child
        /// leaves its member at the constructor value.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetarySystemData Read17_PlanetarySystemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id299_PlanetarySystemData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item));
            else
                throw this.CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetarySystemData o = new LostEmpire.LoadSave.DataElements.PlanetarySystemData();
            // One flag per member slot, in the order of the expected-names list below. A set flag
            // sends a second occurrence of the same scalar element to UnknownNode, so the first
            // value wins. Slots 22, 26, 27 and 32 belong to the array members and are never set.
            System.Boolean[] a_0 = new System.Boolean[37];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty PlanetarySystemData element returns the object exactly as the constructor
            // left it, with no array members assigned.
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations17 = 0;
            int readerCount17 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // XmlConvert.ToInt32 accepts only the XML Schema int form. Text such as "3.0",
                    // an empty element, or a number beyond Int32 throws instead of being rounded,
                    // defaulted or clamped.
                    if (!a_0[0] && (object)Reader.LocalName == (object)this.id257_Index && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Index = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[0] = true;
                    }
                    else if (!a_0[1] && (object)Reader.LocalName == (object)this.id47_Name && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // ReadElementString returns the element's text, so an empty Name element
                        // gives an empty string, not null.
                        o.@Name = Reader.ReadElementString();
                        a_0[1] = true;
                    }
                    else if (!a_0[2] && (object)Reader.LocalName == (object)this.id300_IsColonized && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" after trimming
                        // whitespace. Other spellings such as "True" throw.
                        o.@IsColonized = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        a_0[2] = true;
                    }
                    else if (!a_0[3] && (object)Reader.LocalName == (object)this.id246_Owner && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Owner = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[3] = true;
                    }
                    else if (!a_0[4] && (object)Reader.LocalName == (object)this.id301_Special && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Special = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[4] = true;
                    }
                    else if (!a_0[5] && (object)Reader.LocalName == (object)this.id302_SpecialDestination && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@SpecialDestination = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[5] = true;
                    }
                    else if (!a_0[6] && (object)Reader.LocalName == (object)this.id303_SunType && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@SunType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[6] = true;
                    }
                    else if (!a_0[7] && (object)Reader.LocalName == (object)this.id304_MainPlanet && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@MainPlanet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[7] = true;
                    }
                    else if (!a_0[8] && (object)Reader.LocalName == (object)this.id305_Brightness && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Brightness = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[8] = true;
                    }
                    else if (!a_0[9] && (object)Reader.LocalName == (object)this.id306_AverageTemperature && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // AverageTemperature is a float. XmlConvert.ToSingle reads
                        // invariant-culture text such as "-12.5" whatever the machine's locale,
                        // and also the schema tokens INF, -INF and NaN.
                        o.@AverageTemperature = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        a_0[9] = true;
                    }
                    else if (!a_0[10] && (object)Reader.LocalName == (object)this.id307_Terraforming && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // Terraforming takes the same boolean forms as IsColonized.
                        o.@Terraforming = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        a_0[10] = true;
                    }
                    else if (!a_0[11] && (object)Reader.LocalName == (object)this.id308_Agriculture_Areas && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Agriculture_Areas = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[11] = true;
                    }
                    else if (!a_0[12] && (object)Reader.LocalName == (object)this.id309_Mineral_Density && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Mineral_Density = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[12] = true;
                    }
                    else if (!a_0[13] && (object)Reader.LocalName == (object)this.id310_ConstructionMaterials && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@ConstructionMaterials = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[13] = true;
                    }
                    else if (!a_0[14] && (object)Reader.LocalName == (object)this.id311_TradeGoods && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@TradeGoods = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[14] = true;
                    }
                    else if (!a_0[15] && (object)Reader.LocalName == (object)this.id312_AreasForBioShperes && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@AreasForBioShperes = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[15] = true;
                    }
                    else if (!a_0[16] && (object)Reader.LocalName == (object)this.id313_Inhabitants && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Inhabitants = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[16] = true;
                    }
                    else if (!a_0[17] && (object)Reader.LocalName == (object)this.id314_Farms && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Farms = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[17] = true;
                    }
                    else if (!a_0[18] && (object)Reader.LocalName == (object)this.id315_Mines && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Mines = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[18] = true;
                    }
                    else if (!a_0[19] && (object)Reader.LocalName == (object)this.id316_SpaceYards && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@SpaceYards = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[19] = true;
                    }
                    else if (!a_0[20] && (object)Reader.LocalName == (object)this.id317_TradePorts && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@TradePorts = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[20] = true;
                    }
                    else if (!a_0[21] && (object)Reader.LocalName == (object)this.id318_Biospheres && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Biospheres = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[21] = true;
                    }
                    else if ((object)Reader.LocalName == (object)this.id319_ExtraMineralsForImprovements && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // For an xsi:nil element the property keeps its current value rather than
                        // becoming null or empty.
                        if (!ReadNull()) {
                            // a_22_0 is a growable buffer and a_22_0_k counts the items stored in
                            // it. The buffer starts null and is only allocated once a first int
                            // child arrives.
                            System.Int32[] a_22_0 = null;
                            int a_22_0_k = 0;
                            if (Reader.IsEmptyElement) { Reader.Skip(); }
                            else  {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations18 = 0;
                            int readerCount18 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)this.id164_int && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                                        // EnsureArrayIndex returns a buffer large enough for slot
                                        // k, and the parsed value is stored there before k
                                        // increments. For example, children 5, 0 and 7 leave k at
                                        // 3, with those values in slots 0 to 2.
                                        a_22_0 = (System.Int32[])EnsureArrayIndex(a_22_0, a_22_0_k, typeof(System.Int32));a_22_0[a_22_0_k++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    }
                                    else {
                                        // A child not named int in the expected namespace is
                                        // reported to UnknownNode and adds no value, so the array
                                        // holds only the int children.
                                        UnknownNode(null, ":int");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":int");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations18, ref readerCount18);
                            }
                            ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to exactly k items. Because isNullable
                            // is false, an empty element, where the buffer is still null and k is
                            // 0, yields a zero-length array instead of null.
                            o.@ExtraMineralsForImprovements = (System.Int32[])ShrinkArray(a_22_0, a_22_0_k, typeof(System.Int32), false);
                        }
                    }
                    else if (!a_0[23] && (object)Reader.LocalName == (object)this.id320_Population && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Population = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[23] = true;
                    }
                    else if (!a_0[24] && (object)Reader.LocalName == (object)this.id321_BasePopulation && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@BasePopulation = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[24] = true;
                    }
                    else if (!a_0[25] && (object)Reader.LocalName == (object)this.id322_SystemType && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@SystemType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[25] = true;
                    }
                    else if ((object)Reader.LocalName == (object)this.id323_Contact && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        if (!ReadNull()) {
                            System.Int32[] a_26_0 = null;
                            int a_26_0_k = 0;
                            if (Reader.IsEmptyElement) { Reader.Skip(); }
                            else  {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations19 = 0;
                            int readerCount19 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)this.id164_int && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                                        // The same grow-then-store step applies, so the Contact
                                        // array keeps the document order of its int children.
                                        a_26_0 = (System.Int32[])EnsureArrayIndex(a_26_0, a_26_0_k, typeof(System.Int32));a_26_0[a_26_0_k++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                    }
                                    else {
                                        UnknownNode(null, ":int");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":int");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations19, ref readerCount19);
                            }
                            ReadEndElement();
                            }
                            // An empty Contact element becomes a zero-length array here, while an
                            // xsi:nil one never reaches this assignment.
                            o.@Contact = (System.Int32[])ShrinkArray(a_26_0, a_26_0_k, typeof(System.Int32), false);
                        }
                    }
                    else if ((object)Reader.LocalName == (object)this.id324_Scanned && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        if (!ReadNull()) {
                            System.Boolean[] a_27_0 = null;
                            int a_27_0_k = 0;
                            if (Reader.IsEmptyElement) { Reader.Skip(); }
                            else  {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations20 = 0;
                            int readerCount20 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)this.id116_boolean && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                                        a_27_0 = (System.Boolean[])EnsureArrayIndex(a_27_0, a_27_0_k, typeof(System.Boolean));a_27_0[a_27_0_k++] = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                                    }
                                    else {
                                        UnknownNode(null, ":boolean");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":boolean");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations20, ref readerCount20);
                            }
                            ReadEndElement();
                            }
                            // Scanned ends up with one entry per boolean child, in document order.
                            o.@Scanned = (System.Boolean[])ShrinkArray(a_27_0, a_27_0_k, typeof(System.Boolean), false);
                        }
                    }
                    else if (!a_0[28] && (object)Reader.LocalName == (object)this.id325_StoryID && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@StoryID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[28] = true;
                    }
                    else if (!a_0[29] && (object)Reader.LocalName == (object)this.id326_StoryType && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@StoryType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[29] = true;
                    }
                    else if (!a_0[30] && (object)Reader.LocalName == (object)this.id327_BuildQueue && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // BuildQueue is read with isNullable false, so xsi:nil is not looked for
                        // and Read13_BuildQueueData builds an object even for a nil-marked
                        // element. That reader consumes the whole subtree, end tag included.
                        o.@BuildQueue = Read13_BuildQueueData(false, true);
                        a_0[30] = true;
                    }
                    else if (!a_0[31] && (object)Reader.LocalName == (object)this.id248_Position && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // Position is handed to Read11_Vector3 with a single flag, unlike the
                        // nullable and type pair passed to the class readers.
                        o.@Position = Read11_Vector3(true);
                        a_0[31] = true;
                    }
                    else if ((object)Reader.LocalName == (object)this.id328_Planets && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.PlanetData[] a_32_0 = null;
                            int a_32_0_k = 0;
                            if (Reader.IsEmptyElement) { Reader.Skip(); }
                            else  {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations21 = 0;
                            int readerCount21 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)this.id329_PlanetData && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                                        a_32_0 = (LostEmpire.LoadSave.DataElements.PlanetData[])EnsureArrayIndex(a_32_0, a_32_0_k, typeof(LostEmpire.LoadSave.DataElements.PlanetData));a_32_0[a_32_0_k++] = Read14_PlanetData(true, true);
                                    }
                                    else {
                                        UnknownNode(null, ":PlanetData");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":PlanetData");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations21, ref readerCount21);
                            }
                            ReadEndElement();
                            }
                            // A later Planets element replaces this array instead of extending it,
                            // since slot 32 is never flagged.
                            o.@Planets = (LostEmpire.LoadSave.DataElements.PlanetData[])ShrinkArray(a_32_0, a_32_0_k, typeof(LostEmpire.LoadSave.DataElements.PlanetData), false);
                        }
                    }
                    else if (!a_0[33] && (object)Reader.LocalName == (object)this.id330_planetaryDefense && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // planetaryDefense is read with isNullable false, so, as with BuildQueue,
                        // a nil marker does not yield null.
                        o.@planetaryDefense = Read16_PlanetaryDefenseData(false, true);
                        a_0[33] = true;
                    }
                    else if (!a_0[34] && (object)Reader.LocalName == (object)this.id331_CSScannerRange && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@CSScannerRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[34] = true;
                    }
                    else if (!a_0[35] && (object)Reader.LocalName == (object)this.id332_DSScannerRange && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@DSScannerRange = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[35] = true;
                    }
                    else if (!a_0[36] && (object)Reader.LocalName == (object)this.id333_protectionRange && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // protectionRange is parsed as a float with invariant-culture rules, like
                        // AverageTemperature.
                        o.@protectionRange = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        a_0[36] = true;
                    }
                    else {
                        // The expected-names string lists every member this method accepts and
                        // only feeds UnknownNode's report. It needs to stay in step with the
                        // branches above when a member is added or renamed.
                        UnknownNode((object)o, ":Index, :Name, :IsColonized, :Owner, :Special, :SpecialDestination, :SunType, :MainPlanet, :Brightness, :AverageTemperature, :Terraforming, :Agriculture_Areas, :Mineral_Density, :ConstructionMaterials, :TradeGoods, :AreasForBioShperes, :Inhabitants, :Farms, :Mines, :SpaceYards, :TradePorts, :Biospheres, :ExtraMineralsForImprovements, :Population, :BasePopulation, :SystemType, :Contact, :Scanned, :StoryID, :StoryType, :BuildQueue, :Position, :Planets, :planetaryDefense, :CSScannerRange, :DSScannerRange, :protectionRange");
                    }
                }
                else {
                    // Text content directly inside PlanetarySystemData is reported with the same
                    // expected-names list.
                    UnknownNode((object)o, ":Index, :Name, :IsColonized, :Owner, :Special, :SpecialDestination, :SunType, :MainPlanet, :Brightness, :AverageTemperature, :Terraforming, :Agriculture_Areas, :Mineral_Density, :ConstructionMaterials, :TradeGoods, :AreasForBioShperes, :Inhabitants, :Farms, :Mines, :SpaceYards, :TradePorts, :Biospheres, :ExtraMineralsForImprovements, :Population, :BasePopulation, :SystemType, :Contact, :Scanned, :StoryID, :StoryType, :BuildQueue, :Position, :Planets, :planetaryDefense, :CSScannerRange, :DSScannerRange, :protectionRange");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations17, ref readerCount17);
            }
            // Consumes the PlanetarySystemData end tag. The caller's loop then moves on to the
            // next entry.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlanetaryDefenseData element of nine single-valued members, each accepted once
        /// and in any order. Unmatched members keep their constructor values.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetaryDefenseData Read16_PlanetaryDefenseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id334_PlanetaryDefenseData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item));
            else
                throw this.CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o = new LostEmpire.LoadSave.DataElements.PlanetaryDefenseData();
            // Nine flags, one per member in the order of the expected-names list. Every member is
            // scalar or a nested object, so every slot gets set when its element is read.
            System.Boolean[] a_0 = new System.Boolean[9];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // A self-closing element returns the object with constructor defaults for all nine
            // members.
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations22 = 0;
            int readerCount22 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!a_0[0] && (object)Reader.LocalName == (object)this.id335_DefendingArmy && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // DefendingArmy is read by Read15_ArmyData with isNullable false, so an
                        // army element is never turned into null by an xsi:nil marker at this
                        // point.
                        o.@DefendingArmy = Read15_ArmyData(false, true);
                        a_0[0] = true;
                    }
                    else if (!a_0[1] && (object)Reader.LocalName == (object)this.id336_targetArmySize && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@targetArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[1] = true;
                    }
                    else if (!a_0[2] && (object)Reader.LocalName == (object)this.id337_maximizeArmy && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // maximizeArmy uses XmlConvert.ToBoolean, so only "true", "false", "1" or
                        // "0" are accepted.
                        o.@maximizeArmy = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        a_0[2] = true;
                    }
                    else if (!a_0[3] && (object)Reader.LocalName == (object)this.id338_AntiShipWeapons && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@AntiShipWeapons = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[3] = true;
                    }
                    else if (!a_0[4] && (object)Reader.LocalName == (object)this.id339_TargetAntiShipWeapons && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@TargetAntiShipWeapons = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[4] = true;
                    }
                    else if (!a_0[5] && (object)Reader.LocalName == (object)this.id340_maximizeAntiShipWeapons && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@maximizeAntiShipWeapons = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        a_0[5] = true;
                    }
                    else if (!a_0[6] && (object)Reader.LocalName == (object)this.id341_PlanetaryShieldGenerators && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@PlanetaryShieldGenerators = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[6] = true;
                    }
                    else if (!a_0[7] && (object)Reader.LocalName == (object)this.id342_currentShieldStrength && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@currentShieldStrength = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[7] = true;
                    }
                    else if (!a_0[8] && (object)Reader.LocalName == (object)this.id343_owningSystemID && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@owningSystemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[8] = true;
                    }
                    else {
                        // A repeated member, for example a second targetArmySize, also lands here
                        // because its flag is already set, and the first value is kept.
                        UnknownNode((object)o, ":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                    }
                }
                else {
                    UnknownNode((object)o, ":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations22, ref readerCount22);
            }
            // Consumes the PlanetaryDefenseData end tag before returning to
            // Read17_PlanetarySystemData.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one PlanetData element holding two integers, Type and Size. Either may be missing,
        /// which leaves it at its constructor value.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetData Read14_PlanetData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id329_PlanetData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item));
            else
                throw this.CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetData o = new LostEmpire.LoadSave.DataElements.PlanetData();
            // Two flags, for Type and Size. A repeated Type or Size element goes to UnknownNode,
            // so the first value is the one kept.
            System.Boolean[] a_0 = new System.Boolean[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty PlanetData element returns an object with both members left at their
            // constructor defaults.
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations23 = 0;
            int readerCount23 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!a_0[0] && (object)Reader.LocalName == (object)this.id344_Type && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[0] = true;
                    }
                    else if (!a_0[1] && (object)Reader.LocalName == (object)this.id39_Size && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@Size = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[1] = true;
                    }
                    else {
                        // Any other child name, or a duplicate of Type or Size, is reported with
                        // the object as context and consumed.
                        UnknownNode((object)o, ":Type, :Size");
                    }
                }
                else {
                    UnknownNode((object)o, ":Type, :Size");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations23, ref readerCount23);
            }
            // Consumes the PlanetData end tag, so the Planets loop in Read17_PlanetarySystemData
            // sees the next sibling.
            ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one BuildQueueData element: a list of queued items plus three scalars. The
        /// QueuedItems list is prepared before any content is read, so an empty element still
        /// returns an empty list.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.BuildQueueData Read13_BuildQueueData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = this.ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id345_BuildQueueData && (object) ((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item));
            else
                throw this.CreateUnknownTypeException((System.Xml.XmlQualifiedName)xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.BuildQueueData o = new LostEmpire.LoadSave.DataElements.BuildQueueData();
            // The list is created only when the constructor left QueuedItems null, so items are
            // appended to any list the constructor supplies.
            if ((object)(o.@QueuedItems) == null) o.@QueuedItems = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_136_0 = o.@QueuedItems;
            // Four flags in expected-names order. Slot 0 belongs to QueuedItems and is never set,
            // so QueuedItems wrappers can repeat and keep appending, while CurrentlyBuilding,
            // OwnerID and SystemIndex are each taken once.
            System.Boolean[] a_0 = new System.Boolean[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) { Reader.Skip(); return o; }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations24 = 0;
            int readerCount24 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // Several QueuedItems wrappers add to one list. For example, wrappers with 2
                    // and 1 items give 3 items in document order.
                    if ((object)Reader.LocalName == (object)this.id346_QueuedItems && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // An xsi:nil QueuedItems wrapper is consumed and leaves the list as it
                        // was.
                        if (!ReadNull()) {
                            if ((object)(o.@QueuedItems) == null) o.@QueuedItems = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>();
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_136_0_0 = o.@QueuedItems;
                            if (Reader.IsEmptyElement) { Reader.Skip(); }
                            else  {
                            Reader.ReadStartElement();
                            Reader.MoveToContent();
                            int whileIterations25 = 0;
                            int readerCount25 = ReaderCount;
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                    if ((object)Reader.LocalName == (object)this.id112_BuildQueueItemData && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                                        // Each BuildQueueItemData is read with nil checking on, so
                                        // a nil-marked item is stored as a null entry in the list.
                                        if (a_136_0_0 == null) Reader.Skip();
                                        else a_136_0_0.Add(Read12_BuildQueueItemData(true, true));
                                    }
                                    else {
                                        // Children other than BuildQueueItemData inside the
                                        // wrapper are reported without object context and
                                        // contribute no item.
                                        UnknownNode(null, ":BuildQueueItemData");
                                    }
                                }
                                else {
                                    UnknownNode(null, ":BuildQueueItemData");
                                }
                                Reader.MoveToContent();
                                CheckReaderCount(ref whileIterations25, ref readerCount25);
                            }
                            ReadEndElement();
                            }
                        }
                    }
                    else if (!a_0[1] && (object)Reader.LocalName == (object)this.id347_CurrentlyBuilding && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        // CurrentlyBuilding accepts the same boolean forms as the other boolean
                        // members.
                        o.@CurrentlyBuilding = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        a_0[1] = true;
                    }
                    else if (!a_0[2] && (object)Reader.LocalName == (object)this.id42_OwnerID && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[2] = true;
                    }
                    else if (!a_0[3] && (object)Reader.LocalName == (object)this.id348_SystemIndex && (object)Reader.NamespaceURI == (object)this.id2_Item) {
                        o.@SystemIndex = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        a_0[3] = true;
                    }
                    else {
                        // Unknown or repeated children of BuildQueueData are reported with the
                        // object as context and consumed.
                        UnknownNode((object)o, ":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                    }
                }
                else {
                    UnknownNode((object)o, ":QueuedItems, :CurrentlyBuilding, :OwnerID, :SystemIndex");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations24, ref readerCount24);
            }
            // Consumes the BuildQueueData end tag, leaving the reader where
            // Read17_PlanetarySystemData expects its next child.
            ReadEndElement();
            return o;
        }
    }
}
