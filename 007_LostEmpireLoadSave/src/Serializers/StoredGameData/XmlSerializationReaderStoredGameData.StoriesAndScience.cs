/*
 * Reads saved player stories, science entries and a knowledge-base record from XML into game
 * objects, on top of XmlSerializationReader. Each Read method checks an optional xsi:type and
 * creates the target object. It then reports stray attributes and loops over the child elements,
 * matching each one by local name and namespace against id fields and converting its text into the
 * matching member. Read42_PlayerStoriesContainer calls Read41_PlayerStory for every PlayerStory
 * child of its four list elements, and Read41_PlayerStory calls Read40_storyTypes to turn the type
 * text into an enum value. All methods share one Reader, so each must leave it just past the
 * element it consumed for the caller's loop to continue.
 */
namespace LostEmpire.LoadSave.Serializers.StoredGameData
{


    public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader
    {

        /// <summary>
        /// Returns null only when isNullable is true and the element is marked nil. Otherwise it
        /// returns a container whose four story lists are non-null, even when the element is
        /// self-closing or a list element is absent.
        /// </summary>
        private LostEmpire.GameLogic.Stories.PlayerStoriesContainer Read42_PlayerStoriesContainer(bool isNullable, bool checkType)
        {
            // The xsi:type is read before ReadNull and before the attribute loop, while the reader
            // still sits on the start element.
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;

            // When isNullable is false the nil check is not made here, so isNull stays false and
            // the element is read as a normal object.
            if (isNullable) isNull = this.ReadNull();

            if (checkType)
            {
                // Names are compared as object references, not by string content, so a match needs
                // the reader's name and the id field to be the same string instance. A missing
                // xsi:type passes, and a different name or namespace throws before any object is
                // built.
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id143_PlayerStoriesContainer) && (object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item)
                {
                }
                else
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            // The type check above still runs for a nil element, so a nil element carrying a wrong
            // xsi:type throws instead of returning null.
            if (isNull) return null;
            // Each list is created before any child is read, so a save that omits a list element
            // still yields an empty list rather than null.
            LostEmpire.GameLogic.Stories.PlayerStoriesContainer o = new LostEmpire.GameLogic.Stories.PlayerStoriesContainer();
            if (((object)(o.minorArtifactStories)) == null)
                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();

            if (((object)(o.majorArtifactStories)) == null)
                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();

            if (((object)(o.immortalsStories)) == null)
                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();

            if (((object)(o.raceStories)) == null)
                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();

            // Six slots stand for the six members, but only slots 4 and 5 are ever set, guarding
            // storyPoints and playerID. The list elements are not guarded and may appear more than
            // once.
            bool[] paramsRead = new bool[6];
            // Any attribute other than a namespace declaration goes to UnknownNode, because none
            // of this type's members are read from attributes.
            while (this.Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode((object)o);
                }
            }
            // Moves back from the last attribute to the element node so that IsEmptyElement and
            // ReadStartElement act on the element itself.
            this.Reader.MoveToElement();
            // A self-closing element has no children, so it is skipped whole and the container
            // comes back with four empty lists and its default scalar values.
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            // Steps past the start tag, and MoveToContent then skips whitespace and similar nodes
            // to land on the first child or the closing tag.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations0 = 0;
            // The iteration counter and this snapshot of the base ReaderCount are passed to
            // CheckReaderCount at the end of every pass, which lets the base class catch a pass
            // that leaves the reader where it was.
            int readerCount0 = base.ReaderCount;
            // Runs until the container's closing tag or the end of input. Text, comments and
            // elements that match no member fall through to UnknownNode.
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // minorArtifactStories items are appended to the existing list, so two
                    // minorArtifactStories elements holding two stories each give a list of four.
                    if (((object)this.Reader.LocalName == (object)this.id144_minorArtifactStories) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        // When the list element is marked nil, ReadNull consumes it and the list
                        // keeps whatever it already holds.
                        if (!ReadNull())
                        {
                            // Makes sure a list exists to append to before items are read.
                            if (((object)(o.minorArtifactStories)) == null)
                                o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> minorStories = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories);
                            // A self-closing list element adds no items and is only stepped over.
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                // Enters the list element so its children can be walked one by
                                // one.
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations0_0 = 0;
                                // This inner loop keeps its own counter and snapshot, apart from
                                // the outer loop's, so each loop is checked on its own progress.
                                int readerCount0_0 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        // Only PlayerStory children in the container's namespace
                                        // become items. Read41_PlayerStory is called with
                                        // checkType true, so each item's own xsi:type is checked
                                        // too.
                                        if (((object)this.Reader.LocalName == (object)this.id145_PlayerStory) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))
                                        {
                                            if ((object)(minorStories) == null)
                                                this.Reader.Skip();
                                            else
                                                minorStories.Add(Read41_PlayerStory(true));
                                        }
                                        else
                                        {
                                            // A child with any other name is passed on with no
                                            // owning object, so nothing is added to the list for
                                            // it.
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else
                                    {
                                        // Non-element nodes inside the list, such as text, are
                                        // handed to UnknownNode in the same way.
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    // Skips whitespace and similar nodes between items so the loop
                                    // condition sees the next element or the list's closing tag.
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations0_0, ref readerCount0_0);
                                }
                                // Consumes the list's closing tag so the outer loop resumes at the
                                // next sibling of the container.
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id146_majorArtifactStories) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            if (((object)(o.majorArtifactStories)) == null)
                                o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> majorStories = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories);
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations0_1 = 0;
                                int readerCount0_1 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)this.Reader.LocalName == (object)this.id145_PlayerStory) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))
                                        {
                                            // Each Read41_PlayerStory call reads one whole
                                            // PlayerStory element, which advances the reader
                                            // before the next pass.
                                            if ((object)(majorStories) == null)
                                                this.Reader.Skip();
                                            else
                                                majorStories.Add(Read41_PlayerStory(true));
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations0_1, ref readerCount0_1);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id147_immortalsStories) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            if (((object)(o.immortalsStories)) == null)
                                o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> immortalStories = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories);
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations0_2 = 0;
                                int readerCount0_2 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)this.Reader.LocalName == (object)this.id145_PlayerStory) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))
                                        {
                                            if ((object)(immortalStories) == null)
                                                this.Reader.Skip();
                                            else
                                                immortalStories.Add(Read41_PlayerStory(true));
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations0_2, ref readerCount0_2);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id148_raceStories) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            if (((object)(o.raceStories)) == null)
                                o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
                            System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> raceStoryList = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories);
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations0_3 = 0;
                                int readerCount0_3 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)this.Reader.LocalName == (object)this.id145_PlayerStory) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item))
                                        {
                                            if ((object)(raceStoryList) == null)
                                                this.Reader.Skip();
                                            else
                                                raceStoryList.Add(Read41_PlayerStory(true));
                                        }
                                        else
                                        {
                                            UnknownNode(null, @":PlayerStory");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, @":PlayerStory");
                                    }
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations0_3, ref readerCount0_3);
                                }
                                ReadEndElement();
                            }
                        }
                    }
                    else if ((!paramsRead[4]) && ((object)this.Reader.LocalName == (object)this.id149_storyPoints) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        // XmlConvert.ToInt32 throws on text that is not a whole number or that
                        // lies outside the Int32 range, for example "12.5" or "3000000000", and
                        // this ends the whole read.
                        o.storyPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5]) && ((object)this.Reader.LocalName == (object)this.id63_playerID) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.playerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else
                    {
                        // The listed names are the members this element may contain, passed so the
                        // base class can name them when it reports the unexpected node.
                        UnknownNode((object)o, @":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
                    }
                }
                else
                {
                    UnknownNode((object)o, @":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
                }
                this.Reader.MoveToContent();
                // Called once per outer pass, after MoveToContent, so the progress check covers
                // everything the pass consumed.
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the container's closing tag and leaves the reader on the node after it,
            // ready for the caller.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Takes no isNullable argument, so it never checks for nil and never returns null. Each
        /// call from the story lists therefore adds a real object.
        /// </summary>
        private LostEmpire.GameLogic.Stories.PlayerStory Read41_PlayerStory(bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;

            if (checkType)
            {
                // Same reference-based type check as for the container: a missing xsi:type or the
                // PlayerStory name in the expected namespace passes, and anything else throws.
                if (((object)xsiType == null) || (((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id145_PlayerStory) && ((object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item)))
                {
                }
                else
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }

            LostEmpire.GameLogic.Stories.PlayerStory o;
            try
            {
                // Creates the story through reflection with both public and non-public instance
                // binding, so a non-public parameterless constructor is enough. The empty argument
                // array selects that constructor.
                o = (LostEmpire.GameLogic.Stories.PlayerStory)System.Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
            }
            catch (System.MissingMethodException)
            {
                // A missing parameterless constructor surfaces as the serializer's
                // inaccessible-constructor error naming the type, not as a raw
                // MissingMethodException.
                throw this.CreateInaccessibleConstructorException(@"global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            catch (System.Security.SecurityException)
            {
                // A security refusal while constructing is likewise turned into the serializer's
                // own exception for this type.
                throw this.CreateCtorHasSecurityException(@"global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            // Three flags, one each for storyID, systemID and type, so each member is read at most
            // once and later duplicates go to UnknownNode.
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode((object)o);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing PlayerStory yields a story holding whatever values its constructor
            // set.
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = base.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((!paramsRead[0]) && ((object)this.Reader.LocalName == (object)this.id150_storyID) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        // ReadElementString returns the element's text and moves past its closing
                        // tag. Here the text must parse as an Int32 or the read throws.
                        o.storyID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1]) && ((object)this.Reader.LocalName == (object)this.id151_systemID) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.systemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2]) && ((object)this.Reader.LocalName == (object)this.id152_type) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        // The text becomes a storyTypes value through Read40_storyTypes, which
                        // throws on any name it does not know.
                        o.type = Read40_storyTypes(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else
                    {
                        // Children other than the three known members are reported against the
                        // story object, and the reader moves past them.
                        UnknownNode((object)o, @":storyID, :systemID, :type");
                    }
                }
                else
                {
                    UnknownNode((object)o, @":storyID, :systemID, :type");
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the PlayerStory closing tag so the list loop in
            // Read42_PlayerStoriesContainer sees the next item.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Matches the exact, case-sensitive text written for each storyTypes member. For example,
        /// "majorArtifacts" gives storyTypes.majorArtifacts, while "MajorArtifacts" or text with
        /// surrounding spaces matches no case.
        /// </summary>
        private LostEmpire.GameLogic.Stories.storyTypes Read40_storyTypes(string s)
        {
            switch (s)
            {
                case "none": return LostEmpire.GameLogic.Stories.storyTypes.none;
                case "immortals": return LostEmpire.GameLogic.Stories.storyTypes.immortals;
                case "race": return LostEmpire.GameLogic.Stories.storyTypes.race;
                case "majorArtifacts": return LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts;
                case "minorArtifacst": return LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst;
                // Unknown text throws an exception naming the value and the enum type, instead of
                // falling back to none.
                default: throw CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Stories.storyTypes));
            }
        }

        /// <summary>
        /// Reads one ScienceData element into a new object. It returns null only for a nil element
        /// when isNullable is true, and throws on a mismatched xsi:type.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ScienceData Read39_ScienceData(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;

            if (isNullable) isNull = this.ReadNull();

            if (checkType)
            {
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id121_ScienceData) && ((object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item))
                {
                }
                else
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            // As in the container reader, a nil element still has its xsi:type checked before null
            // is returned.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ScienceData o = new LostEmpire.LoadSave.DataElements.ScienceData();
            // Four flags guard Level, Progress, Active and Locked, so a repeated element is
            // reported through UnknownNode and the first value stays.
            bool[] paramsRead = new bool[4];
            while (this.Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    // Attributes other than namespace declarations carry no member data and are
                    // reported as unknown.
                    UnknownNode((object)o);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing ScienceData element leaves all four members at their constructor
            // defaults.
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations2 = 0;
            int readerCount2 = base.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((!paramsRead[0]) && ((object)this.Reader.LocalName == (object)this.id153_Level) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        // Level and Progress are parsed with XmlConvert.ToInt32, so non-numeric or
                        // out-of-range text throws and stops the read.
                        o.Level = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1]) && ((object)this.Reader.LocalName == (object)this.id154_Progress) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.Progress = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2]) && ((object)this.Reader.LocalName == (object)this.id26_Active) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        // XmlConvert.ToBoolean follows XML Schema rules: "true" and "1" give true,
                        // "false" and "0" give false, and text such as "True" or "yes" throws.
                        o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3]) && ((object)this.Reader.LocalName == (object)this.id155_Locked) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.Locked = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else
                    {
                        // Any other child element is handed to UnknownNode together with the list
                        // of names this type expects.
                        UnknownNode((object)o, @":Level, :Progress, :Active, :Locked");
                    }
                }
                else
                {
                    UnknownNode((object)o, @":Level, :Progress, :Active, :Locked");
                }
                this.Reader.MoveToContent();
                CheckReaderCount(ref whileIterations2, ref readerCount2);
            }
            // Consumes the ScienceData closing tag so the caller's loop continues after it.
            ReadEndElement();
            return o;
        }

        /// <summary>
        /// Reads one KnowledgeBaseData element: seven Int32 scalars, each read at most once, plus
        /// four int arrays built from repeated int children. It returns null only for a nil element
        /// when isNullable is true.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.KnowledgeBaseData Read38_KnowledgeBaseData(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;

            if (isNullable) isNull = this.ReadNull();

            if (checkType)
            {
                // Only a missing xsi:type, or the KnowledgeBaseData name in the expected
                // namespace, lets reading go on.
                if (xsiType == null || ((object)((System.Xml.XmlQualifiedName)xsiType).Name == (object)this.id156_KnowledgeBaseData) && ((object)((System.Xml.XmlQualifiedName)xsiType).Namespace == (object)this.id2_Item))
                {
                }
                else
                    throw this.CreateUnknownTypeException(((System.Xml.XmlQualifiedName)xsiType));
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.KnowledgeBaseData o = new LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
            // Eleven slots follow member order. Slots 6 to 9 belong to the four array members and
            // are never tested, so only the seven scalars are limited to one read each.
            bool[] paramsRead = new bool[11];
            while (this.Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode((object)o);
                }
            }
            this.Reader.MoveToElement();
            // A self-closing element yields an object whose scalars and arrays keep their
            // constructor defaults.
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = base.ReaderCount;
            while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
            {
                if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // alertLevel and the five scalars after it each use their own slot, 0 to 5, so
                    // only the first occurrence of each is kept.
                    if ((!paramsRead[0]) && ((object)this.Reader.LocalName == (object)this.id157_alertLevel) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.alertLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1]) && ((object)this.Reader.LocalName == (object)this.id158_HullLevel) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.HullLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2]) && ((object)this.Reader.LocalName == (object)this.id159_RsLevel) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.RsLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3]) && ((object)this.Reader.LocalName == (object)this.id160_TurnToAllyImmortal) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.TurnToAllyImmortal = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4]) && ((object)this.Reader.LocalName == (object)this.id161_TurnsInPrepair) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.TurnsInPrepair = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5]) && ((object)this.Reader.LocalName == (object)this.id162_MaxTurnsBeforeAttack) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.MaxTurnsBeforeAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id163_homeFleets) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            // The buffer starts as null. EnsureArrayIndex creates it or enlarges
                            // it whenever the next index would fall outside it.
                            int[] homeFleetIds = null;
                            int homeFleetCount = 0;
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations6_0 = 0;
                                int readerCount6_0 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        // Only children named int in the expected namespace count
                                        // as ids; any other child is reported and contributes
                                        // nothing.
                                        if (((object)this.Reader.LocalName == (object)this.id164_int) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                                            homeFleetIds = (int[])EnsureArrayIndex(homeFleetIds, homeFleetCount, typeof(int));
                                            // The count is increased after the store, so it always
                                            // equals the number of ids read. For example, after
                                            // three int children it is 3 and the ids sit at
                                            // indices 0 to 2.
                                            homeFleetIds[homeFleetCount++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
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
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations6_0, ref readerCount6_0);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray cuts the buffer down to the count read. Because false is
                            // passed, a homeFleets element with no int children still gives a
                            // zero-length array instead of null.
                            o.homeFleets = (int[])ShrinkArray(homeFleetIds, homeFleetCount, typeof(int), false);
                        }
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id165_atEnemyFleets) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            int[] enemyFleetIds = null;
                            int enemyFleetCount = 0;
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations7_0 = 0;
                                int readerCount7_0 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)this.Reader.LocalName == (object)this.id164_int) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                                            enemyFleetIds = (int[])EnsureArrayIndex(enemyFleetIds, enemyFleetCount, typeof(int));
                                            enemyFleetIds[enemyFleetCount++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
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
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations7_0, ref readerCount7_0);
                                }
                                ReadEndElement();
                            }
                            // The trimmed array replaces the field; with three int children the
                            // result holds exactly three ids.
                            o.atEnemyFleets = (int[])ShrinkArray(enemyFleetIds, enemyFleetCount, typeof(int), false);
                        }
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id166_contactedRace) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            int[] contactedRaceIds = null;
                            int contactedRaceCount = 0;
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations8_0 = 0;
                                int readerCount8_0 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)this.Reader.LocalName == (object)this.id164_int) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                                            contactedRaceIds = (int[])EnsureArrayIndex(contactedRaceIds, contactedRaceCount, typeof(int));
                                            contactedRaceIds[contactedRaceCount++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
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
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations8_0, ref readerCount8_0);
                                }
                                ReadEndElement();
                            }
                            o.contactedRace = (int[])ShrinkArray(contactedRaceIds, contactedRaceCount, typeof(int), false);
                        }
                    }
                    else if (((object)this.Reader.LocalName == (object)this.id167_warRace) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        if (!ReadNull())
                        {
                            int[] warRaceIds = null;
                            int warRaceCount = 0;
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations9_0 = 0;
                                int readerCount9_0 = base.ReaderCount;
                                while (this.Reader.NodeType != System.Xml.XmlNodeType.EndElement && this.Reader.NodeType != System.Xml.XmlNodeType.None)
                                {
                                    if (this.Reader.NodeType == System.Xml.XmlNodeType.Element)
                                    {
                                        if (((object)this.Reader.LocalName == (object)this.id164_int) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                                            warRaceIds = (int[])EnsureArrayIndex(warRaceIds, warRaceCount, typeof(int));
                                            warRaceIds[warRaceCount++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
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
                                    this.Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations9_0, ref readerCount9_0);
                                }
                                ReadEndElement();
                            }
                            o.warRace = (int[])ShrinkArray(warRaceIds, warRaceCount, typeof(int), false);
                        }
                    }
                    else if ((!paramsRead[10]) && ((object)this.Reader.LocalName == (object)this.id168_turnsSinceWar) && ((object)this.Reader.NamespaceURI == (object)this.id2_Item)) {
                        o.turnsSinceWar = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else
                    {
                        // Anything outside the eleven known member names is reported against the
                        // object and skipped.
                        UnknownNode((object)o, @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                    }
                }
                else
                {
                    UnknownNode((object)o, @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                }
                this.Reader.MoveToContent();
                // Keeps the outer loop's progress check separate from the counters used inside the
                // four array loops.
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            // Consumes the KnowledgeBaseData closing tag so the caller resumes at the following
            // node.
            ReadEndElement();
            return o;
        }

    }
}
