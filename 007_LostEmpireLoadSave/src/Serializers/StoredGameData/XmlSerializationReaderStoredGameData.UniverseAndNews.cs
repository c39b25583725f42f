/*
 * Rebuilds the news feed, the current selection and the universe generation settings of a stored
 * game from XML, one element per method, using the XmlSerializationReader base for its cursor and
 * helpers. Read10_News reads its list through Read9_NewsItemData, and Read7_UniverseData descends
 * into Read6_GenerationParameters, which calls Read3_GalaxyDescription once per language element
 * and Read5_PlayerPositioningParameters once per list entry, the latter using
 * Read4_GenerationPlayerTypes for its enum text. Read8_Current_Info stands on its own. The only
 * shared state is the Reader cursor: each element reader expects it on its element's start tag and
 * leaves it just past that element's end tag, so the calls must nest in document order. Every
 * element reader runs the same steps: optional xsi:type check, optional nil check, attributes,
 * empty-element shortcut, child loop, end tag.
 */
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;

namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    using LostEmpire.LoadSave.DataElements;
    using Oblato.GalaxyGeneration;

public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader {

    /// <summary>
    /// Reads a News element into a News object whose NewsItems list gets one entry per NewsItemData
    /// child, in document order. The caller must have the reader on the News start tag; on return
    /// the reader sits past the matching end tag, or past the tag itself when it is empty.
    /// </summary>
    News Read10_News(bool isNullable, bool checkType) {
            // The xsi:type attribute is read only when checkType is set; a null result means the
            // element carries no type override and is accepted as News.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            // ReadNull detects xsi:nil="true" and consumes the element, but the null is returned
            // only after the type check, so a nil element with a foreign xsi:type still throws.
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            // Names are compared as object references, so a match needs the very string instance
            // the reader's name table returns, not just equal text. The empty branch accepts the
            // type; any other xsi:type throws.
            if (xsiType == null || ((object) xsiType.Name == (object)id6_News && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            News o = new News();
            // The list is created up front so that a News with no children, or an empty tag, still
            // returns an empty list rather than null.
            if (o.NewsItems == null) 
            {
                o.NewsItems = new List<NewsItemData>();
            }
            List<NewsItemData> a_0 = (List<NewsItemData>)o.NewsItems;
            // News carries no attributes of its own; each attribute that is not a namespace
            // declaration goes to UnknownNode.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o); 
                }
            }
            // The attribute loop leaves the cursor on the last attribute, so it must return to the
            // element before IsEmptyElement or ReadStartElement can look at the element itself.
            Reader.MoveToElement();
            // A bare "<News/>" has no end tag to consume, so Skip steps over it and the object
            // returns with its empty list.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // whileIterations1 and readerCount1 feed CheckReaderCount, which checks after each
            // pass that the reader has moved on, so a node that nothing consumes cannot spin this
            // loop.
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            // The loop runs until the News end tag; NodeType None also stops it when the input
            // runs out.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    // A NewsItems wrapper has no once-only flag, so several wrappers all append to
                    // the same list: two wrappers holding one NewsItemData each yield a list of
                    // two items.
                    if ((object) Reader.LocalName == (object)id349_NewsItems && (object) Reader.NamespaceURI == (object)id2_Item) {
                        // A wrapper marked xsi:nil="true" is consumed by ReadNull and leaves the
                        // list untouched.
                        if (!ReadNull()) {
                            if (o.NewsItems == null) 
                            {
                                o.NewsItems = new List<NewsItemData>();
                            }
                            List<NewsItemData> a_0_1 = (List<NewsItemData>)o.NewsItems;
                            // An empty "<NewsItems/>" wrapper adds nothing and is stepped over.
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object) Reader.LocalName == (object)id350_NewsItemData && (object) Reader.NamespaceURI == (object)id2_Item) {
                                            // Items are read with isNullable set, so a
                                            // NewsItemData child marked xsi:nil adds a null entry
                                            // to the list rather than being dropped.
                                            if (a_0_1 == null) Reader.Skip(); else a_0_1.Add(Read9_NewsItemData(true, true));
                                        }
                                        else {
                                            // Any other element inside the wrapper goes to
                                            // UnknownNode with the one expected name, and the loop
                                            // carries on with the next sibling.
                                            UnknownNode(null, ":NewsItemData");
                                        }
                                    }
                                    else {
                                        // Text, comments and other non-element nodes inside the
                                        // wrapper take the same UnknownNode path.
                                        UnknownNode(null, ":NewsItemData");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                // This consumes the NewsItems end tag and balances the
                                // ReadStartElement above; without it the outer loop would see that
                                // end tag and stop early.
                                ReadEndElement();
                            }
                        }
                    }
                    else {
                        // Elements directly under News with any name other than NewsItems are
                        // reported through UnknownNode.
                        UnknownNode((object)o, ":NewsItems");
                    }
                }
                else {
                    UnknownNode((object)o, ":NewsItems");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the News end tag so the caller's reader is past this element.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Fills one NewsItemData from its child elements, which may come in any order and are each
        /// taken at most once; text fields are kept as read and numeric fields are parsed with
        /// XmlConvert.
        /// </summary>
        NewsItemData Read9_NewsItemData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            if (xsiType == null || ((object) xsiType.Name == (object)id350_NewsItemData && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            NewsItemData o = new NewsItemData();
            // One flag per field, in the order Caption 0, CaptionVariable 1, Body 2, ImageLocation
            // 3, NewsType 4, Player 5, TurnNo 6, X 7, Y 8, HasLocation 9. Once a flag is set, a
            // repeated element of that name fails its test and falls to UnknownNode, so the first
            // occurrence wins.
            bool[] paramsRead = new bool[10];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o); 
                }
            }
            Reader.MoveToElement();
            // "<NewsItemData/>" returns at once, leaving every field as the constructor set it.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object) Reader.LocalName == (object)id351_Caption && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // ReadElementString returns the element's text and moves past its end
                            // tag; an element holding child elements instead of text makes it
                            // throw.
                            o.Caption = Reader.ReadElementString();
                        }
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object) Reader.LocalName == (object)id352_CaptionVariable && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.CaptionVariable = Reader.ReadElementString();
                        }
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object) Reader.LocalName == (object)id353_Body && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.Body = Reader.ReadElementString();
                        }
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object) Reader.LocalName == (object)id354_ImageLocation && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.ImageLocation = Reader.ReadElementString();
                        }
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object) Reader.LocalName == (object)id355_NewsType && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // XmlConvert.ToInt32 parses without regard to culture: "12" gives 12,
                            // while "1.5" or "3000000000" throws, which abandons the whole read.
                            o.NewsType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object) Reader.LocalName == (object)id356_Player && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // Player is parsed the same way, so a signed value such as "-1" is
                            // accepted as it stands.
                            o.Player = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && (object) Reader.LocalName == (object)id357_TurnNo && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.TurnNo = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead[6] = true;
                    }
                    else if (!paramsRead[7] && (object) Reader.LocalName == (object)id192_X && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // X and Y are plain integers; HasLocation is read separately, so a
                            // missing HasLocation leaves its default whatever X and Y hold.
                            o.X = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead[7] = true;
                    }
                    else if (!paramsRead[8] && (object) Reader.LocalName == (object)id193_Y && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.Y = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead[8] = true;
                    }
                    else if (!paramsRead[9] && (object) Reader.LocalName == (object)id358_HasLocation && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0", so
                            // "<HasLocation>1</HasLocation>" sets true; the match is
                            // case-sensitive, and "True" throws.
                            o.HasLocation = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        }
                        paramsRead[9] = true;
                    }
                    else {
                        // The second argument lists the expected names for the UnknownNode report;
                        // an unknown or repeated element is consumed there and the loop goes on.
                        UnknownNode((object)o, ":Caption, :CaptionVariable, :Body, :ImageLocation, :NewsType, :Player, :TurnNo, :X, :Y, :HasLocation");
                    }
                }
                else {
                    UnknownNode((object)o, ":Caption, :CaptionVariable, :Body, :ImageLocation, :NewsType, :Player, :TurnNo, :X, :Y, :HasLocation");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Consumes the NewsItemData end tag so the News loop resumes on the next sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a Current_Info element whose four integer children are each taken once, in any
        /// order, under the same rules as the other element readers.
        /// </summary>
        Current_Info Read8_Current_Info(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            if (xsiType == null || ((object) xsiType.Name == (object)id5_Current_Info && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            Current_Info o = new Current_Info();
            // Flags: Player 0, Fleet 1, Map_Selection_Type 2, Star 3; a second element with one of
            // these names goes to UnknownNode.
            bool[] paramsRead_0 = new bool[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o); 
                }
            }
            Reader.MoveToElement();
            // An empty "<Current_Info/>" returns the object with its fields as constructed.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead_0[0] && (object) Reader.LocalName == (object)id356_Player && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // Each value goes through XmlConvert.ToInt32, so non-integer or
                            // out-of-range text throws and ends the read.
                            o.Player = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead_0[0] = true;
                    }
                    else if (!paramsRead_0[1] && (object) Reader.LocalName == (object)id359_Fleet && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.Fleet = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead_0[1] = true;
                    }
                    else if (!paramsRead_0[2] && (object) Reader.LocalName == (object)id360_Map_Selection_Type && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.Map_Selection_Type = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead_0[2] = true;
                    }
                    else if (!paramsRead_0[3] && (object) Reader.LocalName == (object)id361_Star && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.Star = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        }
                        paramsRead_0[3] = true;
                    }
                    else {
                        // Elements other than the four listed, and repeats, are consumed by
                        // UnknownNode.
                        UnknownNode((object)o, ":Player, :Fleet, :Map_Selection_Type, :Star");
                    }
                }
                else {
                    UnknownNode((object)o, ":Player, :Fleet, :Map_Selection_Type, :Star");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            // Consumes the Current_Info end tag.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads a UniverseData element, whose only known child is gParams, handed to
        /// Read6_GenerationParameters.
        /// </summary>
        UniverseData Read7_UniverseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            if (xsiType == null || ((object) xsiType.Name == (object)id362_UniverseData && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            UniverseData o = new UniverseData();
            // A single flag, so only the first gParams element is used and any later one goes to
            // UnknownNode.
            bool[] paramsRead_1 = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o); 
                }
            }
            Reader.MoveToElement();
            // An empty "<UniverseData/>" leaves gParams as constructed.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations5 = 0;
            int readerCount5 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead_1[0] && (object) Reader.LocalName == (object)id363_gParams && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // isNullable is false, so xsi:nil on gParams is not checked here,
                            // while checkType is true, so Read6 still rejects a foreign xsi:type.
                            o.gParams = Read6_GenerationParameters(false, true);
                        }
                        paramsRead_1[0] = true;
                    }
                    else {
                        // Any element other than a first gParams is reported and skipped.
                        UnknownNode((object)o, ":gParams");
                    }
                }
                else {
                    UnknownNode((object)o, ":gParams");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations5, ref readerCount5);
            }
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads GenerationParameters, taking most scalar settings from attributes of the element
        /// and the four language descriptions plus the playerParameters list from its child
        /// elements.
        /// </summary>
        GenerationParameters Read6_GenerationParameters(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            if (xsiType == null || ((object) xsiType.Name == (object)id364_GenerationParameters && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            GenerationParameters o = new GenerationParameters();
            // One flag array serves both passes: attribute fields use slots 0–2 and 7 onward, the
            // four description elements use 3–6, so the two groups never share a slot.
            bool[] paramsRead_2 = new bool[26];
            // The attributes are handled before the element content because the reader can only
            // visit them while it is still on the start tag.
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead_2[0] && (object) Reader.LocalName == (object)id365_attractionAmountAtZeroDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        // XmlConvert.ToSingle parses invariant-culture floats: "0.5" gives 0.5f
                        // and "1e3" gives 1000, "INF" and "NaN" are accepted, and "0,5" throws.
                        o.attractionAmountAtZeroDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[0] = true;
                }
                else if (!paramsRead_2[1] && (object) Reader.LocalName == (object)id366_attractionMaxDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.attractionMaxDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[1] = true;
                }
                else if (!paramsRead_2[2] && (object) Reader.LocalName == (object)id367_densityNarrowing && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.densityNarrowing = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[2] = true;
                }
                else if (!paramsRead_2[7] && (object) Reader.LocalName == (object)id368_distanceNarrowing && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.distanceNarrowing = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[7] = true;
                }
                else if (!paramsRead_2[8] && (object) Reader.LocalName == (object)id369_fractionInCenter && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.fractionInCenter = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[8] = true;
                }
                else if (!paramsRead_2[9] && (object) Reader.LocalName == (object)id370_height && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        // XmlConvert.ToUInt32 takes "800" as 800; "-1" or "1.5" throws, so the
                        // width, height, count and bitmap size fields can never be negative.
                        o.height = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    }
                    paramsRead_2[9] = true;
                }
                else if (!paramsRead_2[10] && (object) Reader.LocalName == (object)id371_minimumPlayerDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.minimumPlayerDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[10] = true;
                }
                else if (!paramsRead_2[11] && (object) Reader.LocalName == (object)id372_minimumRaceDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.minimumRaceDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[11] = true;
                }
                else if (!paramsRead_2[12] && (object) Reader.LocalName == (object)id373_minimumSystemDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.minimumSystemDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[12] = true;
                }
                else if (!paramsRead_2[13] && (object) Reader.LocalName == (object)id374_numberOfSpirals && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        // numberOfSpirals and numberOfSystems follow the same unsigned parse, so a
                        // signed or fractional value ends the read.
                        o.numberOfSpirals = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    }
                    paramsRead_2[13] = true;
                }
                else if (!paramsRead_2[14] && (object) Reader.LocalName == (object)id375_numberOfSystems && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.numberOfSystems = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    }
                    paramsRead_2[14] = true;
                }
                else if (!paramsRead_2[16] && (object) Reader.LocalName == (object)id376_randomSystemDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.randomSystemDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[16] = true;
                }
                else if (!paramsRead_2[17] && (object) Reader.LocalName == (object)id377_shift && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.shift = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[17] = true;
                }
                else if (!paramsRead_2[18] && (object) Reader.LocalName == (object)id378_spiralA && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.spiralA = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[18] = true;
                }
                else if (!paramsRead_2[19] && (object) Reader.LocalName == (object)id379_spiralB && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.spiralB = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[19] = true;
                }
                else if (!paramsRead_2[20] && (object) Reader.LocalName == (object)id380_spiralRotation && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.spiralRotation = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    }
                    paramsRead_2[20] = true;
                }
                else if (!paramsRead_2[21] && (object) Reader.LocalName == (object)id381_width && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.width = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    }
                    paramsRead_2[21] = true;
                }
                else if (!paramsRead_2[22] && (object) Reader.LocalName == (object)id382_bitmapFile && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        // bitmapFile is taken as the raw attribute text with no conversion;
                        // colorBitmapFile below is handled the same way.
                        o.bitmapFile = Reader.Value;
                    }
                    paramsRead_2[22] = true;
                }
                else if (!paramsRead_2[23] && (object) Reader.LocalName == (object)id383_bitmapWidth && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.bitmapWidth = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    }
                    paramsRead_2[23] = true;
                }
                else if (!paramsRead_2[24] && (object) Reader.LocalName == (object)id384_bitmapHeight && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.bitmapHeight = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    }
                    paramsRead_2[24] = true;
                }
                else if (!paramsRead_2[25] && (object) Reader.LocalName == (object)id385_colorBitmapFile && (object) Reader.NamespaceURI == (object)id2_Item) {
                    {
                        o.colorBitmapFile = Reader.Value;
                    }
                    paramsRead_2[25] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":attractionAmountAtZeroDistance, :attractionMaxDistance, :densityNarrowing, :distanceNarrowing, :fractionInCenter, :height, :minimumPlayerDistance, :minimumRaceDistance, :minimumSystemDistance, :numberOfSpirals, :numberOfSystems, :randomSystemDistance, :shift, :spiralA, :spiralB, :spiralRotation, :width, :bitmapFile, :bitmapWidth, :bitmapHeight, :colorBitmapFile"); 
                }
            }
            // Back on the element, an empty tag such as "<gParams width='800'/>" returns with only
            // its attribute values set, leaving the descriptions and playerParameters as
            // constructed.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations6 = 0;
            int readerCount6 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead_2[3] && (object) Reader.LocalName == (object)id386_descriptionDE && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // Each language has its own slot and field; each description is read
                            // with isNullable false, so xsi:nil is not honored on them.
                            o.descriptionDE = Read3_GalaxyDescription(false, true);
                        }
                        paramsRead_2[3] = true;
                    }
                    else if (!paramsRead_2[4] && (object) Reader.LocalName == (object)id387_descriptionEN_UK && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.descriptionEN_UK = Read3_GalaxyDescription(false, true);
                        }
                        paramsRead_2[4] = true;
                    }
                    else if (!paramsRead_2[5] && (object) Reader.LocalName == (object)id388_descriptionIT && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.descriptionIT = Read3_GalaxyDescription(false, true);
                        }
                        paramsRead_2[5] = true;
                    }
                    else if (!paramsRead_2[6] && (object) Reader.LocalName == (object)id389_descriptionES && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.descriptionES = Read3_GalaxyDescription(false, true);
                        }
                        paramsRead_2[6] = true;
                    }
                    else if ((object) Reader.LocalName == (object)id390_playerParameters && (object) Reader.NamespaceURI == (object)id2_Item) {
                        // A playerParameters element marked xsi:nil is consumed and leaves the
                        // field as it was.
                        if (!ReadNull()) {
                            // a_10 is a growing buffer and ca_10 the number of entries actually
                            // stored in it.
                            PlayerPositioningParameters[] a_10 = null;
                            int ca_10 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations7 = 0;
                                int readerCount7 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object) Reader.LocalName == (object)id391_PlayerPositioningParameters && (object) Reader.NamespaceURI == (object)id2_Item) {
                                            // EnsureArrayIndex returns a larger copy of the buffer
                                            // whenever ca_10 reaches its length, and a new buffer
                                            // on first use, before the entry is stored and the
                                            // count advanced; an xsi:nil entry stores null.
                                            a_10 = (PlayerPositioningParameters[])EnsureArrayIndex(a_10, ca_10, typeof(PlayerPositioningParameters)); a_10[ca_10++] = Read5_PlayerPositioningParameters(true, true);
                                        }
                                        else {
                                            // Elements inside the list other than
                                            // PlayerPositioningParameters are reported and skipped
                                            // without taking a slot.
                                            UnknownNode(null, ":PlayerPositioningParameters");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlayerPositioningParameters");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7, ref readerCount7);
                                }
                                // Consumes the playerParameters end tag, balancing the
                                // ReadStartElement above.
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to ca_10 entries, so three children
                            // give an array of length 3; with isNullable false an empty
                            // "<playerParameters/>" yields a zero-length array, not null.
                            o.playerParameters = (PlayerPositioningParameters[])ShrinkArray(a_10, ca_10, typeof(PlayerPositioningParameters), false);
                        }
                    }
                    else {
                        // Elements matching no name here, and a second copy of a description, go
                        // to UnknownNode.
                        UnknownNode((object)o, ":descriptionDE, :descriptionEN_UK, :descriptionIT, :descriptionES, :playerParameters");
                    }
                }
                else {
                    UnknownNode((object)o, ":descriptionDE, :descriptionEN_UK, :descriptionIT, :descriptionES, :playerParameters");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations6, ref readerCount6);
            }
            // Consumes the GenerationParameters end tag.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads one PlayerPositioningParameters entry from child elements, each taken once and in
        /// any order.
        /// </summary>
        PlayerPositioningParameters Read5_PlayerPositioningParameters(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            if (xsiType == null || ((object) xsiType.Name == (object)id391_PlayerPositioningParameters && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            PlayerPositioningParameters o = new PlayerPositioningParameters();
            // Flags: minimumPlayerDistance 0, numberOfPlayers 1, playerCentered 2,
            // playerCircleRadius 3, playerDistanceFromCenter 4, playerRandomDistance 5, playerType
            // 6.
            bool[] paramsRead_3 = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o); 
                }
            }
            Reader.MoveToElement();
            // An empty entry returns with every field as constructed.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations8 = 0;
            int readerCount8 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead_3[0] && (object) Reader.LocalName == (object)id371_minimumPlayerDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // Unlike the attribute of the same name on GenerationParameters, this
                            // value is element text, still parsed as an invariant-culture float.
                            o.minimumPlayerDistance = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        }
                        paramsRead_3[0] = true;
                    }
                    else if (!paramsRead_3[1] && (object) Reader.LocalName == (object)id392_numberOfPlayers && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // numberOfPlayers is unsigned, so "-2" throws rather than wrapping.
                            o.numberOfPlayers = System.Xml.XmlConvert.ToUInt32(Reader.ReadElementString());
                        }
                        paramsRead_3[1] = true;
                    }
                    else if (!paramsRead_3[2] && (object) Reader.LocalName == (object)id393_playerCentered && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // playerCentered takes "true", "false", "1" or "0", case-sensitive.
                            o.playerCentered = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        }
                        paramsRead_3[2] = true;
                    }
                    else if (!paramsRead_3[3] && (object) Reader.LocalName == (object)id394_playerCircleRadius && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.playerCircleRadius = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        }
                        paramsRead_3[3] = true;
                    }
                    else if (!paramsRead_3[4] && (object) Reader.LocalName == (object)id395_playerDistanceFromCenter && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.playerDistanceFromCenter = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        }
                        paramsRead_3[4] = true;
                    }
                    else if (!paramsRead_3[5] && (object) Reader.LocalName == (object)id396_playerRandomDistance && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.playerRandomDistance = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        }
                        paramsRead_3[5] = true;
                    }
                    else if (!paramsRead_3[6] && (object) Reader.LocalName == (object)id397_playerType && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // The element text is mapped by Read4_GenerationPlayerTypes, so any
                            // name it does not list throws and ends the read.
                            o.playerType = Read4_GenerationPlayerTypes(Reader.ReadElementString());
                        }
                        paramsRead_3[6] = true;
                    }
                    else {
                        // Elements outside the seven listed, and repeats, go to UnknownNode.
                        UnknownNode((object)o, ":minimumPlayerDistance, :numberOfPlayers, :playerCentered, :playerCircleRadius, :playerDistanceFromCenter, :playerRandomDistance, :playerType");
                    }
                }
                else {
                    UnknownNode((object)o, ":minimumPlayerDistance, :numberOfPlayers, :playerCentered, :playerCircleRadius, :playerDistanceFromCenter, :playerRandomDistance, :playerType");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations8, ref readerCount8);
            }
            // Consumes the entry's end tag so the playerParameters loop moves on to the next
            // sibling.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Turns enum text into a GenerationPlayerTypes value by exact, case-sensitive match;
        /// "immortal" or any name not listed throws the exception from
        /// CreateUnknownConstantException.
        /// </summary>
        GenerationPlayerTypes Read4_GenerationPlayerTypes(string s) {
            switch (s) {
                case "Player": return GenerationPlayerTypes.Player;
                case "MinorRaceLvl0": return GenerationPlayerTypes.MinorRaceLvl0;
                case "MinorRaceLvl1": return GenerationPlayerTypes.MinorRaceLvl1;
                case "MinorRaceLvl2": return GenerationPlayerTypes.MinorRaceLvl2;
                case "MinorRaceLvl3": return GenerationPlayerTypes.MinorRaceLvl3;
                case "MinorRaceLvl4": return GenerationPlayerTypes.MinorRaceLvl4;
                case "Immortal": return GenerationPlayerTypes.Immortal;
                default: throw CreateUnknownConstantException(s, typeof(GenerationPlayerTypes));
            }
        }

        /// <summary>
        /// Reads one GalaxyDescription with two text children, description and descriptionName,
        /// each taken once and in any order.
        /// </summary>
        GalaxyDescription Read3_GalaxyDescription(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();

            if (checkType)
            {
            if (xsiType == null || ((object) xsiType.Name == (object)id398_GalaxyDescription && (object) xsiType.Namespace == (object)id2_Item)) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            GalaxyDescription o = new GalaxyDescription();
            // Flags: description 0, descriptionName 1.
            bool[] paramsRead_4 = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o); 
                }
            }
            Reader.MoveToElement();
            // An empty description element returns with both fields as constructed.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations9 = 0;
            int readerCount9 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead_4[0] && (object) Reader.LocalName == (object)id399_description && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            // ReadElementString takes the text and moves past the end tag; nested
                            // elements inside it make it throw.
                            o.description = Reader.ReadElementString();
                        }
                        paramsRead_4[0] = true;
                    }
                    else if (!paramsRead_4[1] && (object) Reader.LocalName == (object)id400_descriptionName && (object) Reader.NamespaceURI == (object)id2_Item) {
                        {
                            o.descriptionName = Reader.ReadElementString();
                        }
                        paramsRead_4[1] = true;
                    }
                    else {
                        // Any other element, or a repeat, is consumed by UnknownNode.
                        UnknownNode((object)o, ":description, :descriptionName");
                    }
                }
                else {
                    UnknownNode((object)o, ":description, :descriptionName");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations9, ref readerCount9);
            }
            // Consumes the GalaxyDescription end tag so Read6's loop goes on with the next child
            // of GenerationParameters.
            ReadEndElement();
            return o;
        }
}

}
