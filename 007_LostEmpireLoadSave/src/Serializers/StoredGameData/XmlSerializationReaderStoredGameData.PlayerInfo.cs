/*
 * Reads the player section of a stored game from XML into LoadSave.DataElements objects. It
 * extends the framework's XmlSerializationReader and works through its shared Reader cursor.
 * Read52_PlayerInfo walks the players, minorRaces, immortals and diplomaticRelations children and
 * hands each item to a per-type reader. Read51_DiplomacticRelation_Data reads each relation and
 * its Pacts list through Read50_Pact_Data, and Read49_ImmortalRaceData reads an immortal race's
 * counters, three int-to-int dictionaries and a nested PlayerData. Each reader starts on its
 * element's start tag and leaves the cursor past that element, so the calls nest in document
 * order.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    public partial class XmlSerializationReaderStoredGameData : System.Xml.Serialization.XmlSerializationReader {

        /// <summary>
        /// isNullable lets an xsi:nil element return null. checkType turns on the xsi:type check.
        /// Both come from the caller, so their meaning depends on the call site.
        /// </summary>
        private LoadSave.DataElements.PlayerInfo Read52_PlayerInfo(bool isNullable, bool checkType) {
            // GetXsiType returns the qualified name from an xsi:type attribute, or null if there
            // is none, so untyped elements pass the check below.
            var type = checkType ? GetXsiType() : null;
            var flag = false;
            // ReadNull is only consulted when the caller allows null; otherwise a nil marker is
            // not treated specially here.
            if (isNullable)
                flag = ReadNull();
            // A declared type that is neither id71_PlayerInfo nor in namespace id2_Item is
            // rejected with an exception rather than read as the wrong shape.
            if (checkType && type != null && (type.Name != id71_PlayerInfo || type.Namespace != id2_Item))
                throw CreateUnknownTypeException(type);
            // The type check runs before returning null, so a nil element with a wrong xsi:type
            // still throws.
            if (flag)
                return null;
            // The object is created before any content is read, so fields with no matching element
            // keep whatever defaults the PlayerInfo constructor gives them.
            var playerInfo = new LoadSave.DataElements.PlayerInfo();
            // The relations list exists before reading starts, so even <PlayerInfo/> yields an
            // empty list rather than null.
            if (playerInfo.diplomaticRelations == null)
                playerInfo.diplomaticRelations = new List<LoadSave.DataElements.DiplomacticRelation_Data>();
            _ = playerInfo.diplomaticRelations;
            // Every attribute except namespace declarations is passed to UnknownNode; PlayerInfo
            // takes all its data from child elements.
            while (Reader.MoveToNextAttribute())
                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(playerInfo);
            Reader.MoveToElement();
            // A self-closing element has no children or end tag; Skip moves past it and the partly
            // defaulted object is returned.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return playerInfo;
            }

            // ReadStartElement consumes the opening tag, and MoveToContent skips whitespace,
            // comments and processing instructions to the first real child.
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // num and readerCount are loop state for CheckReaderCount, which compares the reader's
            // progress with the last pass so the base class can catch a pass that consumed
            // nothing.
            var num = 0;
            var readerCount = ReaderCount;
            // The loop stops at this element's end tag, or at NodeType None when the input runs
            // out.
            while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                if (Reader.NodeType == XmlNodeType.Element) {
                    // Children are matched by local name and namespace in any order. No seen-flags
                    // are kept here, so a repeated players, minorRaces or immortals element
                    // replaces the earlier array.
                    if (Reader.LocalName == id72_players && Reader.NamespaceURI == id2_Item) {
                        // An xsi:nil players element leaves the players field untouched instead of
                        // setting it to null.
                        if (!ReadNull()) {
                            LoadSave.DataElements.PlayerData[] array = null;
                            var num2 = 0;
                            // An empty <players/> skips the inner loop; array stays null and
                            // ShrinkArray below turns it into an empty array.
                            if (Reader.IsEmptyElement)
                                Reader.Skip();
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                var num3 = 0;
                                var readerCount2 = ReaderCount;
                                while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                                    if (Reader.NodeType == XmlNodeType.Element) {
                                        if (Reader.LocalName == id73_PlayerData && Reader.NamespaceURI == id2_Item) {
                                            // EnsureArrayIndex grows the buffer once num2 reaches
                                            // its length, so any number of items fits. The buffer
                                            // may end up longer than the count.
                                            array = (LoadSave.DataElements.PlayerData[])EnsureArrayIndex(array, num2, typeof(LoadSave.DataElements.PlayerData));
                                            // Items are read as nullable, so a nil PlayerData
                                            // child stores a null entry and still advances num2.
                                            array[num2++] = Read44_PlayerData(true, true);
                                        }
                                        else
                                            UnknownNode(null, ":PlayerData");
                                    }
                                    else
                                        UnknownNode(null, ":PlayerData");
                                    // Each inner pass ends on the next meaningful node, and the
                                    // guard checks that the nested loop also moved forward.
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref num3, ref readerCount2);
                                }
                                // ReadEndElement consumes </players>, returning the cursor to
                                // PlayerInfo's child level.
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to num2 entries. With isNullable false
                            // a missing buffer becomes a zero-length array, so three items give a
                            // length-3 array and none give length 0.
                            playerInfo.players = (LoadSave.DataElements.PlayerData[])ShrinkArray(array, num2, typeof(LoadSave.DataElements.PlayerData), false);
                        }
                    }
                    else if (Reader.LocalName == id74_minorRaces && Reader.NamespaceURI == id2_Item) {
                        // Same pattern as players: nil leaves minorRaces unchanged, and other
                        // element names inside are handed to UnknownNode.
                        if (!ReadNull()) {
                            LoadSave.DataElements.MinorRaceData[] array2 = null;
                            var num4 = 0;
                            if (Reader.IsEmptyElement)
                                Reader.Skip();
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                var num5 = 0;
                                var readerCount4 = ReaderCount;
                                while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                                    if (Reader.NodeType == XmlNodeType.Element) {
                                        if (Reader.LocalName == id75_MinorRaceData && Reader.NamespaceURI == id2_Item) {
                                            array2 = (LoadSave.DataElements.MinorRaceData[])EnsureArrayIndex(array2,
                                                        num4, typeof(LoadSave.DataElements.MinorRaceData));
                                            // Read48_MinorRaceData is called as nullable with type
                                            // checking, matching the players items.
                                            array2[num4++] = Read48_MinorRaceData(true, true);
                                        }
                                        else
                                            UnknownNode(null, ":MinorRaceData");
                                    }
                                    else
                                        UnknownNode(null, ":MinorRaceData");
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref num5, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                            // The count num4, not the buffer length, sets the final array size.
                            playerInfo.minorRaces = (LoadSave.DataElements.MinorRaceData[])ShrinkArray(array2, num4,
                                typeof(LoadSave.DataElements.MinorRaceData), false);
                        }
                    }
                    else if (Reader.LocalName == id76_immortals && Reader.NamespaceURI == id2_Item) {
                        // Immortals follow the same collect-and-shrink steps, with items read by
                        // Read49_ImmortalRaceData below.
                        if (!ReadNull()) {
                            LoadSave.DataElements.ImmortalRaceData[] array3 = null;
                            var num6 = 0;
                            if (Reader.IsEmptyElement)
                                Reader.Skip();
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                var num7 = 0;
                                var readerCount5 = ReaderCount;
                                while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                                    if (Reader.NodeType == XmlNodeType.Element) {
                                        if (Reader.LocalName == id77_ImmortalRaceData && Reader.NamespaceURI == id2_Item) {
                                            array3 = (LoadSave.DataElements.ImmortalRaceData[])EnsureArrayIndex(array3, num6, typeof(LoadSave.DataElements.ImmortalRaceData));
                                            // A nil ImmortalRaceData child becomes a null array
                                            // entry, because Read49 is called with isNullable
                                            // true.
                                            array3[num6++] = Read49_ImmortalRaceData(true, true);
                                        }
                                        else
                                            UnknownNode(null, ":ImmortalRaceData");
                                    }
                                    else
                                        UnknownNode(null, ":ImmortalRaceData");
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref num7, ref readerCount5);
                                }
                                ReadEndElement();
                            }
                            // With no ImmortalRaceData children, immortals becomes an empty array
                            // rather than null.
                            playerInfo.immortals = (LoadSave.DataElements.ImmortalRaceData[])ShrinkArray(array3, num6,
                                typeof(LoadSave.DataElements.ImmortalRaceData), false);
                        }
                    }
                    else if (Reader.LocalName == id78_diplomaticRelations && Reader.NamespaceURI == id2_Item) {
                        // Unlike the arrays, relations are appended to the existing list, so two
                        // diplomaticRelations elements merge their entries instead of replacing
                        // them.
                        if (!ReadNull()) {
                            if (playerInfo.diplomaticRelations == null)
                                playerInfo.diplomaticRelations =
                                    new List<LoadSave.DataElements.DiplomacticRelation_Data>();
                            // The local alias lets items be added straight into the object's list
                            // with no copy at the end.
                            var diplomaticRelations = playerInfo.diplomaticRelations;
                            if (Reader.IsEmptyElement)
                                Reader.Skip();
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                var num8 = 0;
                                var readerCount3 = ReaderCount;
                                while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                                    if (Reader.NodeType == XmlNodeType.Element) {
                                        // Each relation is read in full by
                                        // Read51_DiplomacticRelation_Data and added in document
                                        // order.
                                        if (Reader.LocalName == id79_DiplomacticRelation_Data && Reader.NamespaceURI == id2_Item) {
                                            if (diplomaticRelations == null)
                                                Reader.Skip();
                                            else
                                                diplomaticRelations.Add(Read51_DiplomacticRelation_Data(true, true));
                                        }
                                        else
                                            UnknownNode(null, ":DiplomacticRelation_Data");
                                    }
                                    else
                                        UnknownNode(null, ":DiplomacticRelation_Data");
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref num8, ref readerCount3);
                                }
                                // This closes </diplomaticRelations>, after which the outer loop
                                // looks for the next PlayerInfo child.
                                ReadEndElement();
                            }
                        }
                    }
                    else
                        UnknownNode(playerInfo, ":players, :minorRaces, :immortals, :diplomaticRelations");
                }
                else
                    UnknownNode(playerInfo, ":players, :minorRaces, :immortals, :diplomaticRelations");
                // Unrecognised children are passed to UnknownNode with the expected names, then
                // the cursor moves on to the next sibling.
                Reader.MoveToContent();
                CheckReaderCount(ref num, ref readerCount);
            }

            // The closing </PlayerInfo> is consumed, leaving the caller positioned after this
            // element.
            ReadEndElement();
            return playerInfo;
        }

        /// <summary>
        /// Reads one relation: two flags, the Pacts array and the two owner ids, with children in
        /// any order.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data Read51_DiplomacticRelation_Data(bool isNullable, bool checkType) {
            var xmlQualifiedName = checkType ? GetXsiType() : null;
            var flag = false;
            if (isNullable)
                flag = ReadNull();
            if (checkType && xmlQualifiedName != null && (xmlQualifiedName.Name != id79_DiplomacticRelation_Data || xmlQualifiedName.Namespace != id2_Item))
                throw CreateUnknownTypeException(xmlQualifiedName);
            if (flag)
                return null;
            var diplomacticRelation_Data = new LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data();
            
            // Slots 0, 1, 3 and 4 record whether AtWar, CurrentlyNegotiating, OwnerID1 and
            // OwnerID2 have been read. Once set, a repeat of that element falls through to
            // UnknownNode instead of overwriting.
            var array = new bool[5];
            while (Reader.MoveToNextAttribute())
                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(diplomacticRelation_Data);
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return diplomacticRelation_Data;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            var num = 0;
            var readerCount = ReaderCount;
            while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                if (Reader.NodeType == XmlNodeType.Element) {
                    // The seen-flag is checked before the name, so only the first AtWar is taken.
                    if (!array[0] && Reader.LocalName == id80_AtWar && Reader.NamespaceURI == id2_Item) {
                        // XmlConvert.ToBoolean accepts true, false, 1 or 0 with surrounding
                        // whitespace and throws FormatException for any other text.
                        diplomacticRelation_Data.AtWar = XmlConvert.ToBoolean(Reader.ReadElementString());
                        array[0] = true;
                    }
                    else if (!array[1] && Reader.LocalName == id81_CurrentlyNegotiating && Reader.NamespaceURI == id2_Item) {
                        diplomacticRelation_Data.CurrentlyNegotiating = XmlConvert.ToBoolean(Reader.ReadElementString());
                        array[1] = true;
                    }
                    else if (Reader.LocalName == id82_Pacts && Reader.NamespaceURI == id2_Item) {
                        // Pacts has no seen-flag, so a later Pacts element replaces the array
                        // built from an earlier one.
                        if (!ReadNull()) {
                            LostEmpire.LoadSave.DataElements.Pact_Data[] array2 = null;
                            var num2 = 0;
                            if (Reader.IsEmptyElement)
                                Reader.Skip();
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                var num3 = 0;
                                var readerCount2 = ReaderCount;
                                while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                                    if (Reader.NodeType == XmlNodeType.Element) {
                                        if (Reader.LocalName == id83_Pact_Data && Reader.NamespaceURI == id2_Item) {
                                            array2 = (LostEmpire.LoadSave.DataElements.Pact_Data[])EnsureArrayIndex(array2, num2, typeof(LostEmpire.LoadSave.DataElements.Pact_Data));
                                            // Each Pact_Data child is read by Read50_Pact_Data as
                                            // nullable, so a nil child leaves a null entry.
                                            array2[num2++] = Read50_Pact_Data(true, true);
                                        }
                                        else
                                            UnknownNode(null, ":Pact_Data");
                                    }
                                    else
                                        UnknownNode(null, ":Pact_Data");
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref num3, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            // Pacts becomes an empty array when the element has no Pact_Data
                            // children.
                            diplomacticRelation_Data.Pacts = (LostEmpire.LoadSave.DataElements.Pact_Data[])ShrinkArray(array2, num2, typeof(LostEmpire.LoadSave.DataElements.Pact_Data), false);
                        }
                    }
                    else if (!array[3] && Reader.LocalName == id84_OwnerID1 && Reader.NamespaceURI == id2_Item) {
                        // XmlConvert.ToInt32 throws on text that is not an integer or falls
                        // outside the Int32 range.
                        diplomacticRelation_Data.OwnerID1 = XmlConvert.ToInt32(Reader.ReadElementString());
                        array[3] = true;
                    }
                    else if (!array[4] && Reader.LocalName == id85_OwnerID2 && Reader.NamespaceURI == id2_Item) {
                        diplomacticRelation_Data.OwnerID2 = XmlConvert.ToInt32(Reader.ReadElementString());
                        array[4] = true;
                    }
                    else
                        UnknownNode(diplomacticRelation_Data, ":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                }
                else
                    UnknownNode(diplomacticRelation_Data, ":AtWar, :CurrentlyNegotiating, :Pacts, :OwnerID1, :OwnerID2");
                Reader.MoveToContent();
                CheckReaderCount(ref num, ref readerCount);
            }

            // Consumes the relation's end tag so the list loop in Read52 resumes on the next
            // sibling.
            ReadEndElement();
            return diplomacticRelation_Data;
        }

        /// <summary>
        /// Reads a pact's Active flag and TurnsLeft count using the same nil, type and attribute
        /// checks as the other readers.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.Pact_Data Read50_Pact_Data(bool isNullable, bool checkType) {
            var xmlQualifiedName = checkType ? GetXsiType() : null;
            var flag = false;
            if (isNullable)
                flag = ReadNull();
            if (checkType && xmlQualifiedName != null && (xmlQualifiedName.Name != id83_Pact_Data || xmlQualifiedName.Namespace != id2_Item))
                throw CreateUnknownTypeException(xmlQualifiedName);
            if (flag)
                return null;
            var pact_Data = new LostEmpire.LoadSave.DataElements.Pact_Data();
            // Slot 0 guards Active and slot 1 guards TurnsLeft, so each is read at most once.
            var array = new bool[2];
            while (Reader.MoveToNextAttribute())
                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(pact_Data);
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return pact_Data;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            var num = 0;
            var readerCount = ReaderCount;
            while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                if (Reader.NodeType == XmlNodeType.Element) {
                    // Children may come in either order; missing ones keep the Pact_Data
                    // constructor's defaults.
                    if (!array[0] && Reader.LocalName == id26_Active && Reader.NamespaceURI == id2_Item) {
                        pact_Data.Active = XmlConvert.ToBoolean(Reader.ReadElementString());
                        array[0] = true;
                    }
                    else if (!array[1] && Reader.LocalName == id86_TurnsLeft && Reader.NamespaceURI == id2_Item) {
                        // TurnsLeft is parsed as an Int32, so non-numeric or out-of-range text
                        // throws.
                        pact_Data.TurnsLeft = XmlConvert.ToInt32(Reader.ReadElementString());
                        array[1] = true;
                    }
                    else
                        UnknownNode(pact_Data, ":Active, :TurnsLeft");
                }
                else
                    UnknownNode(pact_Data, ":Active, :TurnsLeft");

                Reader.MoveToContent();
                CheckReaderCount(ref num, ref readerCount);
            }

            // Consumes </Pact_Data>, leaving the cursor for the Pacts loop in Read51.
            ReadEndElement();
            return pact_Data;
        }

        /// <summary>
        /// Reads an immortal race's turn counters, goneMad flag, three dictionaries and its nested
        /// player data, each element once.
        /// </summary>
        private LoadSave.DataElements.ImmortalRaceData Read49_ImmortalRaceData(bool isNullable, bool checkType) {
            var xmlQualifiedName = checkType ? GetXsiType() : null;
            var flag = false;
            if (isNullable)
                flag = ReadNull();
            if (checkType && xmlQualifiedName != null && (xmlQualifiedName.Name != id77_ImmortalRaceData || xmlQualifiedName.Namespace != id2_Item))
                throw CreateUnknownTypeException(xmlQualifiedName);
            if (flag)
                return null;
            var immortalRaceData = new LoadSave.DataElements.ImmortalRaceData();
            
            // One slot per member, indexes 0 to 7, in the same order as the branches below; a
            // repeated element goes to UnknownNode.
            var array = new bool[8];
            while (Reader.MoveToNextAttribute())
                if (!IsXmlnsAttribute(Reader.Name))
                    UnknownNode(immortalRaceData);
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return immortalRaceData;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            var num = 0;
            var readerCount = ReaderCount;
            while (Reader.NodeType != XmlNodeType.EndElement && Reader.NodeType != XmlNodeType.None) {
                if (Reader.NodeType == XmlNodeType.Element) {
                    // The three turn counters use the same pattern: take the first matching
                    // element and parse its text as an Int32.
                    if (!array[0] && Reader.LocalName == id87_turnsUntilReinforce &&
                        Reader.NamespaceURI == id2_Item) {
                        immortalRaceData.turnsUntilReinforce =
                            XmlConvert.ToInt32(Reader.ReadElementString());
                        array[0] = true;
                    }
                    else if (!array[1] && Reader.LocalName == id88_turnsUntilFleetCreation &&
                             Reader.NamespaceURI == id2_Item) {
                        immortalRaceData.turnsUntilFleetCreation =
                            XmlConvert.ToInt32(Reader.ReadElementString());
                        array[1] = true;
                    }
                    else if (!array[2] && Reader.LocalName == id89_turnsUntilAttack &&
                             Reader.NamespaceURI == id2_Item) {
                        immortalRaceData.turnsUntilAttack =
                            XmlConvert.ToInt32(Reader.ReadElementString());
                        array[2] = true;
                    }
                    else if (!array[3] && Reader.LocalName == id90_goneMad &&
                             Reader.NamespaceURI == id2_Item) {
                        // goneMad uses XmlConvert.ToBoolean, so only true, false, 1 or 0 are
                        // accepted.
                        immortalRaceData.goneMad =
                            XmlConvert.ToBoolean(Reader.ReadElementString());
                        array[3] = true;
                    }
                    else if (!array[4] && Reader.LocalName == id91_currentStandings &&
                             Reader.NamespaceURI == id2_Item) {
                        // ReadSerializable hands the element to the new SerializableDictionary's
                        // own IXmlSerializable reader, which controls the element's inner format.
                        immortalRaceData.currentStandings =
                            (LoadSave.SerializationHelpers.SerializableDictionary<int, int>)ReadSerializable(
                                new LoadSave.SerializationHelpers.SerializableDictionary<int, int>());
                        array[4] = true;
                    }
                    else if (!array[5] && Reader.LocalName == id92_hasAlliance &&
                             Reader.NamespaceURI == id2_Item) {
                        immortalRaceData.hasAlliance =
                            (LoadSave.SerializationHelpers.SerializableDictionary<int, int>)ReadSerializable(
                                new LoadSave.SerializationHelpers.SerializableDictionary<int, int>());
                        array[5] = true;
                    }
                    else if (!array[6] && Reader.LocalName == id93_isAtWar &&
                             Reader.NamespaceURI == id2_Item) {
                        immortalRaceData.isAtWar =
                            (LoadSave.SerializationHelpers.SerializableDictionary<int, int>)ReadSerializable(
                                new LoadSave.SerializationHelpers.SerializableDictionary<int, int>());
                        array[6] = true;
                    }
                    else if (!array[7] && Reader.LocalName == id94_playerData && Reader.NamespaceURI == id2_Item) {
                        // playerData is read with isNullable false, so this call does not check
                        // for xsi:nil before handing the element to Read44_PlayerData.
                        immortalRaceData.playerData = Read44_PlayerData(false, true);
                        array[7] = true;
                    }
                    else
                        UnknownNode(immortalRaceData,
                            ":turnsUntilReinforce, :turnsUntilFleetCreation, :turnsUntilAttack, :goneMad, :currentStandings, :hasAlliance, :isAtWar, :playerData");
                }
                else
                    UnknownNode(immortalRaceData,
                        ":turnsUntilReinforce, :turnsUntilFleetCreation, :turnsUntilAttack, :goneMad, :currentStandings, :hasAlliance, :isAtWar, :playerData");

                Reader.MoveToContent();
                // The guard covers the whole member loop, so a child that Read44 or a dictionary
                // reader left unconsumed is caught on the next pass.
                CheckReaderCount(ref num, ref readerCount);
            }

            // Consumes </ImmortalRaceData> so the immortals loop in Read52 continues with the next
            // item.
            ReadEndElement();
            return immortalRaceData;
        }
    }
}
