#pragma warning disable 1591

namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Derives from XmlSerializationWriter, whose protected helpers do the actual writing. The
    /// class declares no fields, so the output writer, the namespace handling and the set of
    /// objects currently being written all live in the base class. The numbered writers are called
    /// from one another, not from outside, and the same writer is reused wherever a type appears
    /// under several element names.
    /// </summary>
    public class XmlSerializationWriterStoredGameData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point; it takes object rather than StoredGameData. Calls run in a fixed
        /// order: the document start first, then the null case, then TopLevelElement, then the real
        /// write. A null root becomes a single StoredGameData element marked xsi:nil="true" instead
        /// of throwing. A non-null argument of some other type fails at the cast in the last
        /// statement with InvalidCastException.
        /// </summary>
        public void Write65_StoredGameData(object o) {
            // WriteStartDocument only emits the XML declaration while the underlying writer is
            // still in its start state, so it is harmless when the caller has already begun the
            // document.
            this.WriteStartDocument();
            if ((o == null)) {
                // Element name StoredGameData with an empty namespace. The early return skips
                // TopLevelElement, which is not needed because no object element follows.
                this.WriteNullTagLiteral(@"StoredGameData", @"");
                return;
            }
            // TopLevelElement resets the table of open objects that WriteStartElement consults to
            // reject cycles. It has to run before the first element that is given an object.
            this.TopLevelElement();
            // isNullable is true but null was already handled above, so this always writes the
            // full element. needType is false, so the exact-type check inside
            // Write64_StoredGameData applies and a subclass of StoredGameData would be rejected.
            this.Write64_StoredGameData(@"StoredGameData", @"", ((LostEmpire.LoadSave.StoredGameData)(o)), true, false);
        }

        /// <summary>
        /// Writes the root element and its fourteen sections in a fixed order that becomes the
        /// order of child elements in the file. Each section is passed with isNullable false, so a
        /// null section property produces no element at all rather than an xsi:nil marker. For
        /// example, a save whose News is null has no News element between Current_Info and
        /// star_Info, and the remaining sections follow unchanged.
        /// </summary>
        private void Write64_StoredGameData(string n, string ns, LostEmpire.LoadSave.StoredGameData o, bool isNullable, bool needType) {
            // Pattern shared by every nullable writer. When isNullable is true, a null value
            // becomes <n xsi:nil="true"/> under the name the caller passed. Otherwise nothing is
            // written and the caller simply moves on to its next field.
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            // When no xsi:type is requested, only the exact declared type is accepted. An instance
            // of any derived class throws the InvalidOperationException built by
            // CreateUnknownTypeException, because no derived type has a writer here. Every call in
            // this class passes needType false, so this check always runs.
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.StoredGameData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            // Passing o registers the object as open. If the same instance is reached again before
            // the matching WriteEndElement(o), the base class throws for a circular reference. The
            // false argument means no namespace prefix is written, and null means no extra xmlns
            // declarations are added.
            this.WriteStartElement(n, ns, o, false, null);
            // Emits an xsi:type attribute only when needType is true, and no call in this class
            // passes true.
            if (needType) this.WriteXsiType(@"StoredGameData", @"");
            // Element names are copied exactly, including the mixed casing of Game_Info, star_Info
            // and playerInfo. Changing any of these strings changes the element names in every
            // saved file.
            this.Write2_Game_Info(@"Game_Info", @"", ((LostEmpire.LoadSave.DataElements.Game_Info)(o.@Game_Info)), false, false);
            // The property is named Universe, and the writer behind it writes only the galaxy
            // generation parameters under gParams.
            this.Write7_UniverseData(@"Universe", @"", ((LostEmpire.LoadSave.DataElements.UniverseData)(o.@Universe)), false, false);
            this.Write8_Current_Info(@"Current_Info", @"", ((LostEmpire.LoadSave.DataElements.Current_Info)(o.@Current_Info)), false, false);
            this.Write10_News(@"News", @"", ((LostEmpire.LoadSave.DataElements.News)(o.@News)), false, false);
            this.Write18_Star_Info(@"star_Info", @"", ((LostEmpire.LoadSave.DataElements.Star_Info)(o.@star_Info)), false, false);
            this.Write20_Trade_Info(@"trade_Info", @"", ((LostEmpire.LoadSave.DataElements.Trade_Info)(o.@trade_Info)), false, false);
            this.Write27_Fleet_Info(@"fleet_Info", @"", ((LostEmpire.LoadSave.DataElements.Fleet_Info)(o.@fleet_Info)), false, false);
            this.Write29_LeaderInfo(@"leaderInfo", @"", ((LostEmpire.LoadSave.DataElements.LeaderInfo)(o.@leaderInfo)), false, false);
            // Every participant of the game (players, minor races, immortals and their diplomatic
            // relations) is written inside this one section.
            this.Write52_PlayerInfo(@"playerInfo", @"", ((LostEmpire.LoadSave.DataElements.PlayerInfo)(o.@playerInfo)), false, false);
            this.Write54_VictoryInfo(@"Victory_Info", @"", ((LostEmpire.LoadSave.DataElements.VictoryInfo)(o.@Victory_Info)), false, false);
            this.Write56_MissionManagerInfo(@"MissionManager_Info", @"", ((LostEmpire.LoadSave.DataElements.MissionManagerInfo)(o.@MissionManager_Info)), false, false);
            this.Write58_TutorialManagerInfo(@"TutorialManager_Info", @"", ((LostEmpire.LoadSave.DataElements.TutorialManagerInfo)(o.@TutorialManager_Info)), false, false);
            this.Write62_GroundBattlesInfo(@"GroundBattle_Info", @"", ((LostEmpire.LoadSave.DataElements.GroundBattlesInfo)(o.@GroundBattle_Info)), false, false);
            // The messageInfo section goes through the same container writer that each player's
            // ContactMessages element uses.
            this.Write63_StoredContactMessages(@"messageInfo", @"", ((LostEmpire.LoadSave.DataElements.StoredContactMessages)(o.@messageInfo)), false, false);
            // Closes the root element and removes the root object from the set of open objects; it
            // must mirror the WriteStartElement above.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the messageInfo wrapper, whose only content is the Messages container. A null
        /// Messages value leaves an empty wrapper element, because the container is passed with
        /// isNullable false.
        /// </summary>
        private void Write63_StoredContactMessages(string n, string ns, LostEmpire.LoadSave.DataElements.StoredContactMessages o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.StoredContactMessages))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"StoredContactMessages", @"");
            // Messages is handed to the container writer under its own element name, so the file
            // nests messageInfo, then Messages, then the three message collections.
            this.Write43_ContactMessageConatiner(@"Messages", @"", ((LostEmpire.LoadSave.DataElements.ContactMessageConatiner)(o.@Messages)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes three message collections through their own IXmlSerializable implementations
        /// rather than field by field. The cast on each call means that a collection type which
        /// does not implement IXmlSerializable fails with InvalidCastException during the save. The
        /// same writer serves messageInfo.Messages and each player's ContactMessages.
        /// </summary>
        private void Write43_ContactMessageConatiner(string n, string ns, LostEmpire.LoadSave.DataElements.ContactMessageConatiner o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ContactMessageConatiner))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ContactMessageConatiner", @"");
            // With isNullable false and wrapped true, a null collection writes nothing. A non-null
            // one gets a DiplomaticMessages element that the collection's own WriteXml fills, and
            // the element is then closed.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@DiplomaticMessages, @"DiplomaticMessages", @"", false, true);
            // Same rule for MinorRaceMessages. The element order here (diplomatic, minor race,
            // mission) is the order in which the three collections appear in the file.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@MinorRaceMessages, @"MinorRaceMessages", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@MissionMessages, @"MissionMessages", @"", false, true);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the ground battles as one groundBattles wrapper with one GroundBattleData child
        /// per array slot.
        /// </summary>
        private void Write62_GroundBattlesInfo(string n, string ns, LostEmpire.LoadSave.DataElements.GroundBattlesInfo o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GroundBattlesInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GroundBattlesInfo", @"");
            {
                // Array pattern used throughout. A null array writes no wrapper at all, an empty
                // array writes an empty <groundBattles/>, and each slot becomes one
                // GroundBattleData child. Slots are passed with isNullable true, so a null slot
                // becomes an xsi:nil element and the child count still equals the array length:
                // {b0, null, b2} yields three children, the middle one nil.
                LostEmpire.LoadSave.DataElements.GroundBattleData[] a = ((LostEmpire.LoadSave.DataElements.GroundBattleData[])(o.@groundBattles));
                if (((object)(a) != null)) {
                    // The wrapper is opened without an object (null), so it is not tracked for
                    // cycles and is closed with the parameterless WriteEndElement below.
                    this.WriteStartElement(@"groundBattles", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write61_GroundBattleData(@"GroundBattleData", @"", ((LostEmpire.LoadSave.DataElements.GroundBattleData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one ground battle: the Active flag, the attacker and defender identities, the
        /// outcome flag, the attacking army, per-army result arrays for both sides, then system,
        /// system name and year. The element order follows the order of the calls, not the
        /// declaration order of the fields.
        /// </summary>
        private void Write61_GroundBattleData(string n, string ns, LostEmpire.LoadSave.DataElements.GroundBattleData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GroundBattleData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GroundBattleData", @"");
            // Booleans go through XmlConvert, which always writes lowercase true or false whatever
            // the current culture.
            this.WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(((bool)(o.@Active))));
            // Attacker and Defender share Write59_PlayerInfoData. Only the element name passed in
            // tells them apart in the output, and a null Attacker or Defender is simply left out.
            this.Write59_PlayerInfoData(@"Attacker", @"", ((LostEmpire.LoadSave.DataElements.PlayerInfoData)(o.@Attacker)), false, false);
            this.Write59_PlayerInfoData(@"Defender", @"", ((LostEmpire.LoadSave.DataElements.PlayerInfoData)(o.@Defender)), false, false);
            this.WriteElementStringRaw(@"AttackersWon", @"", System.Xml.XmlConvert.ToString(((bool)(o.@AttackersWon))));
            // The army record uses the same writer as a fleet's armyData and a planetary defense's
            // DefendingArmy.
            this.Write15_ArmyData(@"AttackingArmy", @"", ((LostEmpire.LoadSave.DataElements.ArmyData)(o.@AttackingArmy)), false, false);
            {
                // AttackingArmyInfo and DefendingArmyInfo items are both named ArmyInfoData, so
                // only the wrapper element name shows which side a result belongs to.
                LostEmpire.LoadSave.DataElements.ArmyInfoData[] a = ((LostEmpire.LoadSave.DataElements.ArmyInfoData[])(o.@AttackingArmyInfo));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"AttackingArmyInfo", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write60_ArmyInfoData(@"ArmyInfoData", @"", ((LostEmpire.LoadSave.DataElements.ArmyInfoData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                // Same array rules as the attacking side: null means no DefendingArmyInfo wrapper,
                // empty means an empty wrapper, and a null slot becomes a nil ArmyInfoData.
                LostEmpire.LoadSave.DataElements.ArmyInfoData[] a = ((LostEmpire.LoadSave.DataElements.ArmyInfoData[])(o.@DefendingArmyInfo));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"DefendingArmyInfo", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write60_ArmyInfoData(@"ArmyInfoData", @"", ((LostEmpire.LoadSave.DataElements.ArmyInfoData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            // Integers are written by XmlConvert in invariant form with no grouping separators,
            // for example -12 becomes "-12".
            this.WriteElementStringRaw(@"System", @"", System.Xml.XmlConvert.ToString(((int)(o.@System))));
            // WriteElementString writes nothing when the string is null, so a null SystemName
            // leaves no SystemName element. An empty string still produces an empty element.
            this.WriteElementString(@"SystemName", @"", ((string)(o.@SystemName)));
            this.WriteElementStringRaw(@"Year", @"", System.Xml.XmlConvert.ToString(((int)(o.@Year))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one army's result in a ground battle: a float strength and two integer counts.
        /// Items are always written under the name ArmyInfoData given by the caller.
        /// </summary>
        private void Write60_ArmyInfoData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyInfoData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ArmyInfoData", @"");
            // Floats use XmlConvert's invariant round-trip form, so 0.5f is written as 0.5, and
            // infinities and NaN are written as INF, -INF and NaN rather than as culture-specific
            // text.
            this.WriteElementStringRaw(@"Strength", @"", System.Xml.XmlConvert.ToString(((float)(o.@Strength))));
            this.WriteElementStringRaw(@"BatalltionsLost", @"", System.Xml.XmlConvert.ToString(((int)(o.@BatalltionsLost))));
            this.WriteElementStringRaw(@"Size", @"", System.Xml.XmlConvert.ToString(((int)(o.@Size))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an army record as four integers. It is reached from three places (ground battle,
        /// fleet, planetary defense), each with its own element name, so a change here alters all
        /// three sections.
        /// </summary>
        private void Write15_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ArmyData", @"");
            // ArmySize comes first, and the element order follows these calls.
            this.WriteElementStringRaw(@"ArmySize", @"", System.Xml.XmlConvert.ToString(((int)(o.@ArmySize))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            this.WriteElementStringRaw(@"positionID", @"", System.Xml.XmlConvert.ToString(((int)(o.@positionID))));
            // positionType is cast to int and written as a number, so the file stores the numeric
            // code, not a name.
            this.WriteElementStringRaw(@"positionType", @"", System.Xml.XmlConvert.ToString(((int)(o.@positionType))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a player's identity (ID, Name, Race) as used by the two sides of a ground battle.
        /// </summary>
        private void Write59_PlayerInfoData(string n, string ns, LostEmpire.LoadSave.DataElements.PlayerInfoData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlayerInfoData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlayerInfoData", @"");
            this.WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ID))));
            // A null Name is left out, as with every WriteElementString call. ID and Race around
            // it are always written.
            this.WriteElementString(@"Name", @"", ((string)(o.@Name)));
            // Race is cast to int, so it is stored as a number.
            this.WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString(((int)(o.@Race))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the TutorialManager_Info section, whose only child is the tutorial state under
        /// the element name data.
        /// </summary>
        private void Write58_TutorialManagerInfo(string n, string ns, LostEmpire.LoadSave.DataElements.TutorialManagerInfo o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.TutorialManagerInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"TutorialManagerInfo", @"");
            // data is passed with isNullable false, so a null value leaves an empty
            // TutorialManager_Info element.
            this.Write57_TutorialManagerData(@"data", @"", ((LostEmpire.LoadSave.DataElements.TutorialManagerData)(o.@data)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes tutorial state: the windowVisited collection through its own IXmlSerializable
        /// code, followed by the tutorialMode flag.
        /// </summary>
        private void Write57_TutorialManagerData(string n, string ns, LostEmpire.LoadSave.DataElements.TutorialManagerData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.TutorialManagerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"TutorialManagerData", @"");
            // With wrapped true the collection's WriteXml output sits inside a windowVisited
            // element. A null collection writes nothing, and tutorialMode then follows directly.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@windowVisited, @"windowVisited", @"", false, true);
            this.WriteElementStringRaw(@"tutorialMode", @"", System.Xml.XmlConvert.ToString(((bool)(o.@tutorialMode))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the MissionManager_Info section, whose single child data holds the mission state.
        /// </summary>
        private void Write56_MissionManagerInfo(string n, string ns, LostEmpire.LoadSave.DataElements.MissionManagerInfo o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MissionManagerInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"MissionManagerInfo", @"");
            this.Write55_MissionManagerData(@"data", @"", ((LostEmpire.LoadSave.DataElements.MissionManagerData)(o.@data)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes mission state for two quest lines side by side: both mission collections through
        /// IXmlSerializable, then the level and countdown integers for each line, then the player
        /// and mission identifiers and the proposal flag.
        /// </summary>
        private void Write55_MissionManagerData(string n, string ns, LostEmpire.LoadSave.DataElements.MissionManagerData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MissionManagerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"MissionManagerData", @"");
            // Both mission collections are written by their own WriteXml under wrapper elements
            // named after the fields. A null collection is left out, and the integer fields follow
            // regardless.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@allEnaisMission, @"allEnaisMission", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@allBythosMission, @"allBythosMission", @"", false, true);
            // The paired Enais and Bythos integers keep the same order for levels and countdowns:
            // Enais first, then Bythos.
            this.WriteElementStringRaw(@"currentEnaisQuestLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.@currentEnaisQuestLevel))));
            this.WriteElementStringRaw(@"currentBythosQuestLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.@currentBythosQuestLevel))));
            this.WriteElementStringRaw(@"noOfTurnsTilNextEnaisMission", @"", System.Xml.XmlConvert.ToString(((int)(o.@noOfTurnsTilNextEnaisMission))));
            this.WriteElementStringRaw(@"noOfTurnsTilNextBythosMission", @"", System.Xml.XmlConvert.ToString(((int)(o.@noOfTurnsTilNextBythosMission))));
            this.WriteElementStringRaw(@"turnUntilOtherImmortalGetsPissed", @"", System.Xml.XmlConvert.ToString(((int)(o.@turnUntilOtherImmortalGetsPissed))));
            this.WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@playerID))));
            this.WriteElementStringRaw(@"currentMissionID", @"", System.Xml.XmlConvert.ToString(((int)(o.@currentMissionID))));
            this.WriteElementStringRaw(@"presentedMissionID", @"", System.Xml.XmlConvert.ToString(((int)(o.@presentedMissionID))));
            // The closing flag is a boolean and is written as lowercase true or false.
            this.WriteElementStringRaw(@"proposalActive", @"", System.Xml.XmlConvert.ToString(((bool)(o.@proposalActive))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the Victory_Info section, whose single child data holds the victory state.
        /// </summary>
        private void Write54_VictoryInfo(string n, string ns, LostEmpire.LoadSave.DataElements.VictoryInfo o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.VictoryInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"VictoryInfo", @"");
            this.Write53_VictoryData(@"data", @"", ((LostEmpire.LoadSave.DataElements.VictoryData)(o.@data)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the victory conditions through their own IXmlSerializable code, followed by the
        /// flag saying whether they are switched off.
        /// </summary>
        private void Write53_VictoryData(string n, string ns, LostEmpire.LoadSave.DataElements.VictoryData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.VictoryData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"VictoryData", @"");
            // A null victoryConditions collection writes nothing, so a file may contain only
            // victoryConditionsDisabled inside data.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@victoryConditions, @"victoryConditions", @"", false, true);
            this.WriteElementStringRaw(@"victoryConditionsDisabled", @"", System.Xml.XmlConvert.ToString(((bool)(o.@victoryConditionsDisabled))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes all participants in four groups (players, minor races, immortals, diplomatic
        /// relations), each as a wrapper holding one child per entry. The first three are arrays
        /// and the last is a List, but both are walked by index under the same null and empty
        /// rules.
        /// </summary>
        private void Write52_PlayerInfo(string n, string ns, LostEmpire.LoadSave.DataElements.PlayerInfo o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlayerInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlayerInfo", @"");
            {
                // Players use Write44_PlayerData directly. Minor races and immortals embed that
                // same writer under a playerData element inside their own records.
                LostEmpire.LoadSave.DataElements.PlayerData[] a = ((LostEmpire.LoadSave.DataElements.PlayerData[])(o.@players));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"players", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write44_PlayerData(@"PlayerData", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                // Same array rules: a null minorRaces writes no wrapper, and a null slot becomes a
                // nil MinorRaceData element.
                LostEmpire.LoadSave.DataElements.MinorRaceData[] a = ((LostEmpire.LoadSave.DataElements.MinorRaceData[])(o.@minorRaces));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"minorRaces", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write48_MinorRaceData(@"MinorRaceData", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                // Immortals follow the same array rules, with items named ImmortalRaceData.
                LostEmpire.LoadSave.DataElements.ImmortalRaceData[] a = ((LostEmpire.LoadSave.DataElements.ImmortalRaceData[])(o.@immortals));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"immortals", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write49_ImmortalRaceData(@"ImmortalRaceData", @"", ((LostEmpire.LoadSave.DataElements.ImmortalRaceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                // List version of the array pattern: Count replaces Length and entries are read by
                // index from 0 up to Count - 1. A null list writes no diplomaticRelations wrapper.
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data>)(o.@diplomaticRelations));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"diplomaticRelations", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write51_DiplomacticRelation_Data(@"DiplomacticRelation_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one diplomatic relation: the war and negotiation flags, the pacts, and the two
        /// owner IDs it links.
        /// </summary>
        private void Write51_DiplomacticRelation_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"DiplomacticRelation_Data", @"");
            // AtWar and CurrentlyNegotiating are independent booleans; both are written whatever
            // their combination.
            this.WriteElementStringRaw(@"AtWar", @"", System.Xml.XmlConvert.ToString(((bool)(o.@AtWar))));
            this.WriteElementStringRaw(@"CurrentlyNegotiating", @"", System.Xml.XmlConvert.ToString(((bool)(o.@CurrentlyNegotiating))));
            {
                // Pacts use the array rules: null means no Pacts element, and a null pact slot
                // becomes a nil Pact_Data element.
                LostEmpire.LoadSave.DataElements.Pact_Data[] a = ((LostEmpire.LoadSave.DataElements.Pact_Data[])(o.@Pacts));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Pacts", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write50_Pact_Data(@"Pact_Data", @"", ((LostEmpire.LoadSave.DataElements.Pact_Data)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            // The two owner IDs come last in the relation element, after the pacts.
            this.WriteElementStringRaw(@"OwnerID1", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID1))));
            this.WriteElementStringRaw(@"OwnerID2", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID2))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one pact as its Active flag and the number of turns left.
        /// </summary>
        private void Write50_Pact_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Pact_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Pact_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Pact_Data", @"");
            this.WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(((bool)(o.@Active))));
            this.WriteElementStringRaw(@"TurnsLeft", @"", System.Xml.XmlConvert.ToString(((int)(o.@TurnsLeft))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an immortal race: four integer counters, three collections through
        /// IXmlSerializable, then its embedded PlayerData written by the same writer used for
        /// regular players.
        /// </summary>
        private void Write49_ImmortalRaceData(string n, string ns, LostEmpire.LoadSave.DataElements.ImmortalRaceData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ImmortalRaceData", @"");
            // The three turnsUntil counters and goneMad are all written as integers; goneMad is
            // cast to int like the rest.
            this.WriteElementStringRaw(@"turnsUntilReinforce", @"", System.Xml.XmlConvert.ToString(((int)(o.@turnsUntilReinforce))));
            this.WriteElementStringRaw(@"turnsUntilFleetCreation", @"", System.Xml.XmlConvert.ToString(((int)(o.@turnsUntilFleetCreation))));
            this.WriteElementStringRaw(@"turnsUntilAttack", @"", System.Xml.XmlConvert.ToString(((int)(o.@turnsUntilAttack))));
            this.WriteElementStringRaw(@"goneMad", @"", System.Xml.XmlConvert.ToString(((int)(o.@goneMad))));
            // The three collections are each wrapped in an element named after the field; any that
            // is null is left out without affecting the others.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@currentStandings, @"currentStandings", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@hasAlliance, @"hasAlliance", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@isAtWar, @"isAtWar", @"", false, true);
            // Reuses the full player writer, so everything written for a player (science arrays,
            // stories, messages and so on) also appears under playerData here.
            this.Write44_PlayerData(@"playerData", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)(o.@playerData)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes everything kept per player: identity and settings, stocks and distribution
        /// ratios, hull designs and items in transit, government and diplomacy, known-player flags,
        /// two state strings, the knowledge base, twenty science arrays, stories and contact
        /// messages. MinorRaceData and ImmortalRaceData embed this same writer under playerData, so
        /// any change here changes those sections too.
        /// </summary>
        private void Write44_PlayerData(string n, string ns, LostEmpire.LoadSave.DataElements.PlayerData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlayerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlayerData", @"");
            // FleetIdCounter is written before Name and ID. The element order follows these calls,
            // not the field declaration order.
            this.WriteElementStringRaw(@"FleetIdCounter", @"", System.Xml.XmlConvert.ToString(((int)(o.@FleetIdCounter))));
            this.WriteElementString(@"Name", @"", ((string)(o.@Name)));
            this.WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(((bool)(o.@Active))));
            this.WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ID))));
            this.WriteElementStringRaw(@"Difficulty", @"", System.Xml.XmlConvert.ToString(((int)(o.@Difficulty))));
            this.WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString(((int)(o.@Race))));
            this.WriteElementStringRaw(@"HomePlanet", @"", System.Xml.XmlConvert.ToString(((int)(o.@HomePlanet))));
            this.WriteElementStringRaw(@"PlayerColor", @"", System.Xml.XmlConvert.ToString(((int)(o.@PlayerColor))));
            this.WriteElementStringRaw(@"weaponFocus", @"", System.Xml.XmlConvert.ToString(((int)(o.@weaponFocus))));
            this.WriteElementStringRaw(@"newFleetIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.@newFleetIndex))));
            this.WriteElementStringRaw(@"FoodStock", @"", System.Xml.XmlConvert.ToString(((int)(o.@FoodStock))));
            this.WriteElementStringRaw(@"MineralStock", @"", System.Xml.XmlConvert.ToString(((int)(o.@MineralStock))));
            this.WriteElementStringRaw(@"CreditsStock", @"", System.Xml.XmlConvert.ToString(((int)(o.@CreditsStock))));
            this.WriteElementStringRaw(@"ScienceTurnBonus", @"", System.Xml.XmlConvert.ToString(((int)(o.@ScienceTurnBonus))));
            // The three distribution values and CombatMorale are floats and use XmlConvert's
            // invariant round-trip form.
            this.WriteElementStringRaw(@"FoodDistribution", @"", System.Xml.XmlConvert.ToString(((float)(o.@FoodDistribution))));
            this.WriteElementStringRaw(@"MineralDistribution", @"", System.Xml.XmlConvert.ToString(((float)(o.@MineralDistribution))));
            this.WriteElementStringRaw(@"CreditDistribution", @"", System.Xml.XmlConvert.ToString(((float)(o.@CreditDistribution))));
            this.WriteElementStringRaw(@"CombatMorale", @"", System.Xml.XmlConvert.ToString(((float)(o.@CombatMorale))));
            {
                // Hull designs are a List read by index. A null list writes no hullDesigns
                // wrapper, and a null entry becomes a nil HullDesignData element.
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)(o.@hullDesigns));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"hullDesigns", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write32_HullDesignData(@"HullDesignData", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                // ItemsInTransit uses the same item writer as a system's build queue, so both
                // lists have identical BuildQueueItemData children.
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(o.@ItemsInTransit));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"ItemsInTransit", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write12_BuildQueueItemData(@"BuildQueueItemData", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            // Government and Diplomacy are single nested elements passed with isNullable false, so
            // a null value leaves them out.
            this.Write34_GovernmentData(@"Government", @"", ((LostEmpire.LoadSave.DataElements.GovernmentData)(o.@Government)), false, false);
            this.Write37_Diplomaci_Data(@"Diplomacy", @"", ((LostEmpire.LoadSave.DataElements.Diplomaci_Data)(o.@Diplomacy)), false, false);
            {
                // Bool array with items named boolean, for example {true, false} becomes
                // <Knows><boolean>true</boolean><boolean>false</boolean></Knows>. A null array
                // writes no Knows element.
                bool[] a = ((bool[])(o.@Knows));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Knows", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            // WarState and StrategicState are stored as strings; a null value leaves its element
            // out.
            this.WriteElementString(@"WarState", @"", ((string)(o.@WarState)));
            this.WriteElementString(@"StrategicState", @"", ((string)(o.@StrategicState)));
            // KnowledgeBase comes between the state strings and the science arrays.
            this.Write38_KnowledgeBaseData(@"KnowledgeBase", @"", ((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)(o.@KnowledgeBase)), false, false);
            {
                // Twenty science arrays follow, each written by Write39_ScienceData under its own
                // wrapper. Every item is named ScienceData, so only the wrapper name separates,
                // for example, SciEngines from SciEngineTechs. Each array follows the null and
                // empty rules on its own, so one null array removes only its own wrapper.
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciSystems));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciSystems", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciLeaders));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciLeaders", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciPlanetaryDefense));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciPlanetaryDefense", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciHullEquip));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciHullEquip", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciHullTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciHullTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciEngines));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciEngines", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciEngineTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciEngineTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciElectronics));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciElectronics", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciShields));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciShields", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciShieldTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciShieldTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciEnergyWeapons));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciEnergyWeapons", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciEngergyTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciEngergyTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciPlasmaWeapons));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciPlasmaWeapons", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciPlasmaTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciPlasmaTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciAntimatterWeapons));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciAntimatterWeapons", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciAntimatterTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciAntimatterTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciMissileWeapons));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciMissileWeapons", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciMissileTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciMissileTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciPlanetaryWeapons));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciPlanetaryWeapons", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                LostEmpire.LoadSave.DataElements.ScienceData[] a = ((LostEmpire.LoadSave.DataElements.ScienceData[])(o.@SciPlanetaryTechs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"SciPlanetaryTechs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write39_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            // The stories container is a type from the game-logic namespace, and it is written the
            // same way as the save-data types.
            this.Write42_PlayerStoriesContainer(@"playerStoriesContainer", @"", ((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)(o.@playerStoriesContainer)), false, false);
            // Each player's contact messages reuse the container writer used for the root's
            // messageInfo section.
            this.Write43_ContactMessageConatiner(@"ContactMessages", @"", ((LostEmpire.LoadSave.DataElements.ContactMessageConatiner)(o.@ContactMessages)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes four story lists (minor artifact, major artifact, immortals, race), then
        /// storyPoints and playerID.
        /// </summary>
        private void Write42_PlayerStoriesContainer(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStoriesContainer o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlayerStoriesContainer", @"");
            {
                // Each story list is a List read by index. A null list writes no wrapper, and an
                // empty list writes an empty one.
                System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)(o.@minorArtifactStories));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"minorArtifactStories", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        // Write41_PlayerStory takes only needType; it has no isNullable parameter
                        // and no xsi:nil path like the other item writers, and every entry is
                        // written as a PlayerStory element.
                        this.Write41_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)(a[ia])), false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)(o.@majorArtifactStories));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"majorArtifactStories", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write41_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)(a[ia])), false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)(o.@immortalsStories));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"immortalsStories", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write41_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)(a[ia])), false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)(o.@raceStories));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"raceStories", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write41_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)(a[ia])), false);
                    }
                    this.WriteEndElement();
                }
            }
            // storyPoints and playerID come after all four lists.
            this.WriteElementStringRaw(@"storyPoints", @"", System.Xml.XmlConvert.ToString(((int)(o.@storyPoints))));
            this.WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@playerID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one story as two integer IDs plus its type written as an enum name.
        /// </summary>
        private void Write41_PlayerStory(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStory o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.GameLogic.Stories.PlayerStory))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlayerStory", @"");
            this.WriteElementStringRaw(@"storyID", @"", System.Xml.XmlConvert.ToString(((int)(o.@storyID))));
            this.WriteElementStringRaw(@"systemID", @"", System.Xml.XmlConvert.ToString(((int)(o.@systemID))));
            // Unlike the enums cast to int elsewhere, type is written as text through
            // Write40_storyTypes, so storyTypes.race becomes <type>race</type>. An undefined value
            // throws there and stops the save.
            this.WriteElementString(@"type", @"", this.Write40_storyTypes(((LostEmpire.GameLogic.Stories.storyTypes)(o.@type))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the five storyTypes members to text equal to its identifier, character for
        /// character, so the file stores names rather than numbers.
        /// </summary>
        private string Write40_storyTypes(LostEmpire.GameLogic.Stories.storyTypes v) {
            string s = null;
            switch (((LostEmpire.GameLogic.Stories.storyTypes)(v))) {
                case LostEmpire.GameLogic.Stories.storyTypes.@none: s = @"none"; break;
                case LostEmpire.GameLogic.Stories.storyTypes.@immortals: s = @"immortals"; break;
                case LostEmpire.GameLogic.Stories.storyTypes.@race: s = @"race"; break;
                case LostEmpire.GameLogic.Stories.storyTypes.@majorArtifacts: s = @"majorArtifacts"; break;
                case LostEmpire.GameLogic.Stories.storyTypes.@minorArtifacst: s = @"minorArtifacst"; break;
                // Any value that matches none of the five members, such as an integer cast to
                // storyTypes, throws. The message carries the value as a long formatted with the
                // invariant culture together with the enum's full name.
                default: throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Stories.storyTypes");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one science entry: level and progress as integers, then the Active and Locked
        /// flags. The same writer handles all twenty science arrays of a player.
        /// </summary>
        private void Write39_ScienceData(string n, string ns, LostEmpire.LoadSave.DataElements.ScienceData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ScienceData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ScienceData", @"");
            // Level and Progress are independent integers; nothing here checks one against the
            // other.
            this.WriteElementStringRaw(@"Level", @"", System.Xml.XmlConvert.ToString(((int)(o.@Level))));
            this.WriteElementStringRaw(@"Progress", @"", System.Xml.XmlConvert.ToString(((int)(o.@Progress))));
            this.WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(((bool)(o.@Active))));
            this.WriteElementStringRaw(@"Locked", @"", System.Xml.XmlConvert.ToString(((bool)(o.@Locked))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the knowledge-base record: six integer settings, four integer arrays whose items
        /// are named int, and turnsSinceWar last.
        /// </summary>
        private void Write38_KnowledgeBaseData(string n, string ns, LostEmpire.LoadSave.DataElements.KnowledgeBaseData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.KnowledgeBaseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"KnowledgeBaseData", @"");
            this.WriteElementStringRaw(@"alertLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.@alertLevel))));
            this.WriteElementStringRaw(@"HullLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullLevel))));
            this.WriteElementStringRaw(@"RsLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.@RsLevel))));
            this.WriteElementStringRaw(@"TurnToAllyImmortal", @"", System.Xml.XmlConvert.ToString(((int)(o.@TurnToAllyImmortal))));
            this.WriteElementStringRaw(@"TurnsInPrepair", @"", System.Xml.XmlConvert.ToString(((int)(o.@TurnsInPrepair))));
            this.WriteElementStringRaw(@"MaxTurnsBeforeAttack", @"", System.Xml.XmlConvert.ToString(((int)(o.@MaxTurnsBeforeAttack))));
            {
                // Int array pattern, for example {3, 7} becomes
                // <homeFleets><int>3</int><int>7</int></homeFleets>. A null array writes no
                // homeFleets element, and an empty one writes an empty element.
                int[] a = ((int[])(o.@homeFleets));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"homeFleets", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                // atEnemyFleets, contactedRace and warRace below follow the same int array rules,
                // each with its own wrapper.
                int[] a = ((int[])(o.@atEnemyFleets));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"atEnemyFleets", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                int[] a = ((int[])(o.@contactedRace));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"contactedRace", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                int[] a = ((int[])(o.@warRace));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"warRace", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            // turnsSinceWar is written after all four arrays.
            this.WriteElementStringRaw(@"turnsSinceWar", @"", System.Xml.XmlConvert.ToString(((int)(o.@turnsSinceWar))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a player's diplomacy: the History records, three per-player arrays
        /// (DeptToPlayers, HasEmassy, Influence) and the nested scienceInformation flags.
        /// </summary>
        private void Write37_Diplomaci_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Diplomaci_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Diplomaci_Data", @"");
            {
                // History items use the nullable item writer, so a null record becomes a nil
                // DiplomaticHistory_Data element.
                LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(o.@History));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"History", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write35_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            {
                // The three arrays are independent. Nothing here requires their lengths to match,
                // and each is written with its own length.
                int[] a = ((int[])(o.@DeptToPlayers));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"DeptToPlayers", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                bool[] a = ((bool[])(o.@HasEmassy));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"HasEmassy", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                int[] a = ((int[])(o.@Influence));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Influence", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                // scienceInformation gives two levels of nesting: scienceInformation, then
                // ArrayHolder, then data, then boolean items. Items go through
                // Write36_ArrayHolder, which takes no isNullable flag.
                LostEmpire.LoadSave.DataElements.ArrayHolder[] a = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(o.@scienceInformation));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"scienceInformation", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write36_ArrayHolder(@"ArrayHolder", @"", ((LostEmpire.LoadSave.DataElements.ArrayHolder)(a[ia])), false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one ArrayHolder as its data bool array. Like Write41_PlayerStory it has only the
        /// needType parameter and no xsi:nil path.
        /// </summary>
        private void Write36_ArrayHolder(string n, string ns, LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArrayHolder))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ArrayHolder", @"");
            {
                // A null data array leaves an empty ArrayHolder element, and an empty one gives
                // ArrayHolder with an empty data child.
                bool[] a = ((bool[])(o.@data));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"data", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one history record as its Modifiers float array, items named float.
        /// </summary>
        private void Write35_DiplomaticHistory_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"DiplomaticHistory_Data", @"");
            {
                // For example, Modifiers {0.5, -1} becomes
                // <Modifiers><float>0.5</float><float>-1</float></Modifiers>. A null array leaves
                // the record element empty.
                float[] a = ((float[])(o.@Modifiers));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Modifiers", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString(((float)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes government state: the current and wanted government codes as integers, then the
        /// stat entries.
        /// </summary>
        private void Write34_GovernmentData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GovernmentData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GovernmentData", @"");
            this.WriteElementStringRaw(@"currentGovernment", @"", System.Xml.XmlConvert.ToString(((int)(o.@currentGovernment))));
            this.WriteElementStringRaw(@"wantedGovernment", @"", System.Xml.XmlConvert.ToString(((int)(o.@wantedGovernment))));
            {
                // stats items use the nullable item writer; a null slot becomes a nil
                // GovernmentStatData element.
                LostEmpire.LoadSave.DataElements.GovernmentStatData[] a = ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])(o.@stats));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"stats", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write33_GovernmentStatData(@"GovernmentStatData", @"", ((LostEmpire.LoadSave.DataElements.GovernmentStatData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one government stat as its integer type code and a float current value.
        /// </summary>
        private void Write33_GovernmentStatData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentStatData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GovernmentStatData", @"");
            this.WriteElementStringRaw(@"statType", @"", System.Xml.XmlConvert.ToString(((int)(o.@statType))));
            this.WriteElementStringRaw(@"currentValue", @"", System.Xml.XmlConvert.ToString(((float)(o.@currentValue))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one build queue entry. It is used both for a system's QueuedItems and for a
        /// player's ItemsInTransit, so a change affects both lists.
        /// </summary>
        private void Write12_BuildQueueItemData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"BuildQueueItemData", @"");
            // HullDesignIndex and HullClass are separate integers; nothing here cross-checks them.
            this.WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullDesignIndex))));
            this.WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullClass))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            this.WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString(((int)(o.@DestinationFleet))));
            this.WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString(((bool)(o.@ConstructionDone))));
            // position is a Vector3 value and is passed straight through. A struct cannot be null,
            // so a position element is always written.
            this.Write11_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)(o.@position)), false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a DirectX Vector3 as X, Y and Z float children. Being a value type it has no null
        /// branch, and GetType on the boxed struct always equals typeof(Vector3), so the type check
        /// cannot fail. Each call boxes the value afresh, so two equal positions are never reported
        /// as a circular reference.
        /// </summary>
        private void Write11_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Vector3", @"");
            // For example, (1, -2.5, 0) becomes <X>1</X><Y>-2.5</Y><Z>0</Z> under the element name
            // the caller chose (position or Position).
            this.WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((float)(o.@X))));
            this.WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((float)(o.@Y))));
            this.WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(((float)(o.@Z))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a hull design: the designer selections first, then identity, cost and class
        /// fields, then nine equipment areas.
        /// </summary>
        private void Write32_HullDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.HullDesignData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.HullDesignData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"HullDesignData", @"");
            // hullDesignerData is passed with isNullable false, so a null value leaves it out and
            // Touched becomes the first child.
            this.Write30_HullDesignerData(@"hullDesignerData", @"", ((LostEmpire.LoadSave.DataElements.HullDesignerData)(o.@hullDesignerData)), false, false);
            this.WriteElementStringRaw(@"Touched", @"", System.Xml.XmlConvert.ToString(((bool)(o.@Touched))));
            this.WriteElementStringRaw(@"ownerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ownerID))));
            this.WriteElementStringRaw(@"index", @"", System.Xml.XmlConvert.ToString(((int)(o.@index))));
            // A null Name is left out; the integers after it are still written.
            this.WriteElementString(@"Name", @"", ((string)(o.@Name)));
            this.WriteElementStringRaw(@"buildCost", @"", System.Xml.XmlConvert.ToString(((int)(o.@buildCost))));
            this.WriteElementStringRaw(@"engineType", @"", System.Xml.XmlConvert.ToString(((int)(o.@engineType))));
            this.WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullClass))));
            this.WriteElementStringRaw(@"HasUpkeep", @"", System.Xml.XmlConvert.ToString(((bool)(o.@HasUpkeep))));
            this.WriteElementStringRaw(@"RenderOption", @"", System.Xml.XmlConvert.ToString(((int)(o.@RenderOption))));
            // Nine equipment areas share Write31_EquipAreaData. The element name is the only
            // difference, and each null area is left out on its own.
            this.Write31_EquipAreaData(@"HullEquipment", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@HullEquipment)), false, false);
            this.Write31_EquipAreaData(@"Engines", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@Engines)), false, false);
            this.Write31_EquipAreaData(@"Electronics", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@Electronics)), false, false);
            this.Write31_EquipAreaData(@"Shields", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@Shields)), false, false);
            this.Write31_EquipAreaData(@"EnergyWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@EnergyWeapons)), false, false);
            this.Write31_EquipAreaData(@"PlasmaWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@PlasmaWeapons)), false, false);
            this.Write31_EquipAreaData(@"AntimatterWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@AntimatterWeapons)), false, false);
            this.Write31_EquipAreaData(@"MissileWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@MissileWeapons)), false, false);
            this.Write31_EquipAreaData(@"PlanetaryWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)(o.@PlanetaryWeapons)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one equipment area as the EquipCount int array. A null array leaves the area
        /// element empty.
        /// </summary>
        private void Write31_EquipAreaData(string n, string ns, LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.EquipAreaData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"EquipAreaData", @"");
            {
                int[] a = ((int[])(o.@EquipCount));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"EquipCount", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the designer's selections as nine int lists, each wrapped under its field name
        /// with items named int. A null list removes only its own wrapper, and an empty list gives
        /// an empty wrapper.
        /// </summary>
        private void Write30_HullDesignerData(string n, string ns, LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.HullDesignerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"HullDesignerData", @"");
            {
                // For example, hullEquipmentIDs {4, 9} becomes
                // <hullEquipmentIDs><int>4</int><int>9</int></hullEquipmentIDs>.
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@hullEquipmentIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"hullEquipmentIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@engineIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"engineIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@electronicsIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"electronicsIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@hullArmorIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"hullArmorIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@hullSizeIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"hullSizeIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@largeWeaponsIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"largeWeaponsIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@mediumWeaponsIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@pointWeaponsIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"pointWeaponsIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = ((System.Collections.Generic.List<int>)(o.@smallWeaponsIDs));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"smallWeaponsIDs", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a minor race: its embedded PlayerData, three per-player arrays, parts in reserve,
        /// then its ship designs and fleet management.
        /// </summary>
        private void Write48_MinorRaceData(string n, string ns, LostEmpire.LoadSave.DataElements.MinorRaceData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MinorRaceData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"MinorRaceData", @"");
            // playerData goes through the full player writer, so a minor race's element carries
            // every player section before its own fields.
            this.Write44_PlayerData(@"playerData", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)(o.@playerData)), false, false);
            {
                // standing, tradeTreaties and lastDemandAtTurn are separate arrays with their own
                // lengths; each follows the null and empty rules by itself.
                int[] a = ((int[])(o.@standing));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"standing", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                bool[] a = ((bool[])(o.@tradeTreaties));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"tradeTreaties", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                int[] a = ((int[])(o.@lastDemandAtTurn));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"lastDemandAtTurn", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteElementStringRaw(@"partsInReserve", @"", System.Xml.XmlConvert.ToString(((int)(o.@partsInReserve))));
            // ShipDesigns and FleetManagement are single nested elements left out when null.
            this.Write46_MRShipDesignContainerData(@"ShipDesigns", @"", ((LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)(o.@ShipDesigns)), false, false);
            this.Write47_MRFleetManagementData(@"FleetManagement", @"", ((LostEmpire.LoadSave.DataElements.MRFleetManagementData)(o.@FleetManagement)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes fleet management: OwnerID, the FleetControllers collection through
        /// IXmlSerializable, then two integer indices.
        /// </summary>
        private void Write47_MRFleetManagementData(string n, string ns, LostEmpire.LoadSave.DataElements.MRFleetManagementData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRFleetManagementData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"MRFleetManagementData", @"");
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            // FleetControllers sits between two integers. A null collection is left out, so
            // OwnerID is then followed directly by NextToBuildID.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)o.@FleetControllers, @"FleetControllers", @"", false, true);
            this.WriteElementStringRaw(@"NextToBuildID", @"", System.Xml.XmlConvert.ToString(((int)(o.@NextToBuildID))));
            this.WriteElementStringRaw(@"NextToGetShip", @"", System.Xml.XmlConvert.ToString(((int)(o.@NextToGetShip))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the design container: NextID first, then every design in AllDesigns.
        /// </summary>
        private void Write46_MRShipDesignContainerData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignContainerData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignContainerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"MRShipDesignContainerData", @"");
            this.WriteElementStringRaw(@"NextID", @"", System.Xml.XmlConvert.ToString(((int)(o.@NextID))));
            {
                // AllDesigns items use the nullable item writer; a null slot becomes a nil
                // MRShipDesignData element.
                LostEmpire.LoadSave.DataElements.MRShipDesignData[] a = ((LostEmpire.LoadSave.DataElements.MRShipDesignData[])(o.@AllDesigns));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"AllDesigns", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write45_MRShipDesignData(@"MRShipDesignData", @"", ((LostEmpire.LoadSave.DataElements.MRShipDesignData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one ship design as integer codes plus a float RoleRating. PrefferedRole and
        /// ShipRole are written separately and not compared here.
        /// </summary>
        private void Write45_MRShipDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"MRShipDesignData", @"");
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            this.WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullClass))));
            this.WriteElementStringRaw(@"HullDesignID", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullDesignID))));
            this.WriteElementStringRaw(@"PrefferedRole", @"", System.Xml.XmlConvert.ToString(((int)(o.@PrefferedRole))));
            this.WriteElementStringRaw(@"ShipRole", @"", System.Xml.XmlConvert.ToString(((int)(o.@ShipRole))));
            // RoleRating is the only float and uses XmlConvert's invariant round-trip form.
            this.WriteElementStringRaw(@"RoleRating", @"", System.Xml.XmlConvert.ToString(((float)(o.@RoleRating))));
            this.WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the leaders list followed by NumLeaders.
        /// </summary>
        private void Write29_LeaderInfo(string n, string ns, LostEmpire.LoadSave.DataElements.LeaderInfo o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.LeaderInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"LeaderInfo", @"");
            {
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DataLeader> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DataLeader>)(o.@Leaders));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Leaders", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write28_DataLeader(@"DataLeader", @"", ((LostEmpire.LoadSave.DataElements.DataLeader)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            // NumLeaders is written from its own field, not from Leaders.Count, so the two numbers
            // in the file are whatever the object holds.
            this.WriteElementStringRaw(@"NumLeaders", @"", System.Xml.XmlConvert.ToString(((int)(o.@NumLeaders))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one leader: identity and placement integers, the Name string, then the stats int
        /// array and two float arrays.
        /// </summary>
        private void Write28_DataLeader(string n, string ns, LostEmpire.LoadSave.DataElements.DataLeader o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.DataLeader))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"DataLeader", @"");
            this.WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ID))));
            this.WriteElementString(@"Name", @"", ((string)(o.@Name)));
            this.WriteElementStringRaw(@"Owner", @"", System.Xml.XmlConvert.ToString(((int)(o.@Owner))));
            this.WriteElementStringRaw(@"Age", @"", System.Xml.XmlConvert.ToString(((int)(o.@Age))));
            this.WriteElementStringRaw(@"Position", @"", System.Xml.XmlConvert.ToString(((int)(o.@Position))));
            this.WriteElementStringRaw(@"targetID", @"", System.Xml.XmlConvert.ToString(((int)(o.@targetID))));
            {
                // stats, partialStats and affinities are independent arrays; nothing requires them
                // to have matching lengths.
                int[] a = ((int[])(o.@stats));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"stats", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                float[] a = ((float[])(o.@partialStats));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"partialStats", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString(((float)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                float[] a = ((float[])(o.@affinities));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"affinities", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString(((float)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes all fleets as a fleets wrapper with one FleetData child per slot; a null slot
        /// becomes a nil element.
        /// </summary>
        private void Write27_Fleet_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Fleet_Info o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Fleet_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Fleet_Info", @"");
            {
                LostEmpire.LoadSave.DataElements.FleetData[] a = ((LostEmpire.LoadSave.DataElements.FleetData[])(o.@fleets));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"fleets", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write26_FleetData(@"FleetData", @"", ((LostEmpire.LoadSave.DataElements.FleetData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one fleet: waypoints first, then identity, position and order integers, ScannedBy
        /// flags, the AI command, ships, the army, six rotation floats, two more fields and the
        /// path.
        /// </summary>
        private void Write26_FleetData(string n, string ns, LostEmpire.LoadSave.DataElements.FleetData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.FleetData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"FleetData", @"");
            {
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>)(o.@waypoints));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"waypoints", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        // Waypoints go through Write21_WayPointData, which has no xsi:nil path,
                        // and each entry is written as a WayPointData element.
                        this.Write21_WayPointData(@"WayPointData", @"", ((LostEmpire.LoadSave.DataElements.WayPointData)(a[ia])), false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteElementStringRaw(@"Index", @"", System.Xml.XmlConvert.ToString(((int)(o.@Index))));
            this.WriteElementStringRaw(@"Born", @"", System.Xml.XmlConvert.ToString(((int)(o.@Born))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            this.WriteElementString(@"Name", @"", ((string)(o.@Name)));
            // Here X and Y are cast to int and written as integers, unlike the float Vector3
            // positions used for waypoints and systems.
            this.WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((int)(o.@X))));
            this.WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((int)(o.@Y))));
            this.WriteElementStringRaw(@"Order", @"", System.Xml.XmlConvert.ToString(((int)(o.@Order))));
            this.WriteElementStringRaw(@"Intercept", @"", System.Xml.XmlConvert.ToString(((int)(o.@Intercept))));
            this.WriteElementStringRaw(@"DSRange", @"", System.Xml.XmlConvert.ToString(((int)(o.@DSRange))));
            this.WriteElementStringRaw(@"CSRange", @"", System.Xml.XmlConvert.ToString(((int)(o.@CSRange))));
            this.WriteElementStringRaw(@"InOrbit", @"", System.Xml.XmlConvert.ToString(((int)(o.@InOrbit))));
            {
                // ScannedBy is a bool array with items named boolean; a null array writes no
                // ScannedBy element.
                bool[] a = ((bool[])(o.@ScannedBy));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"ScannedBy", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            // AICommand nests a CommandData, which itself nests a GoalData under the name target.
            this.Write23_CommandData(@"AICommand", @"", ((LostEmpire.LoadSave.DataElements.CommandData)(o.@AICommand)), false, false);
            {
                LostEmpire.LoadSave.DataElements.ShipData[] a = ((LostEmpire.LoadSave.DataElements.ShipData[])(o.@ships));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"ships", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        // Ships use the nullable item writer; a null ship slot becomes a nil
                        // ShipData element.
                        this.Write24_ShipData(@"ShipData", @"", ((LostEmpire.LoadSave.DataElements.ShipData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.Write15_ArmyData(@"armyData", @"", ((LostEmpire.LoadSave.DataElements.ArmyData)(o.@armyData)), false, false);
            // The six rotation values are independent floats written in invariant round-trip form.
            this.WriteElementStringRaw(@"drawRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.@drawRotation))));
            this.WriteElementStringRaw(@"rotation", @"", System.Xml.XmlConvert.ToString(((float)(o.@rotation))));
            this.WriteElementStringRaw(@"oldRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.@oldRotation))));
            this.WriteElementStringRaw(@"deltaRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.@deltaRotation))));
            this.WriteElementStringRaw(@"rotationProgress", @"", System.Xml.XmlConvert.ToString(((float)(o.@rotationProgress))));
            this.WriteElementStringRaw(@"rotationSpeed", @"", System.Xml.XmlConvert.ToString(((float)(o.@rotationSpeed))));
            this.WriteElementStringRaw(@"isMissionTarget", @"", System.Xml.XmlConvert.ToString(((bool)(o.@isMissionTarget))));
            this.WriteElementStringRaw(@"FleetType", @"", System.Xml.XmlConvert.ToString(((int)(o.@FleetType))));
            // Path is written last; a null Path leaves it out.
            this.Write25_PathData(@"Path", @"", ((LostEmpire.LoadSave.DataElements.PathData)(o.@Path)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a path as the single integer target.
        /// </summary>
        private void Write25_PathData(string n, string ns, LostEmpire.LoadSave.DataElements.PathData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PathData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PathData", @"");
            this.WriteElementStringRaw(@"target", @"", System.Xml.XmlConvert.ToString(((int)(o.@target))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one ship as seven integers, including the ID of the fleet that owns it.
        /// </summary>
        private void Write24_ShipData(string n, string ns, LostEmpire.LoadSave.DataElements.ShipData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ShipData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"ShipData", @"");
            this.WriteElementStringRaw(@"HitPoints", @"", System.Xml.XmlConvert.ToString(((int)(o.@HitPoints))));
            this.WriteElementStringRaw(@"Damage", @"", System.Xml.XmlConvert.ToString(((int)(o.@Damage))));
            this.WriteElementStringRaw(@"HulldesignID", @"", System.Xml.XmlConvert.ToString(((int)(o.@HulldesignID))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            this.WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.@HullClass))));
            this.WriteElementStringRaw(@"Role", @"", System.Xml.XmlConvert.ToString(((int)(o.@Role))));
            this.WriteElementStringRaw(@"ownerFleetID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ownerFleetID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an AI command: its type and asset codes, then its goal under the element name
        /// target.
        /// </summary>
        private void Write23_CommandData(string n, string ns, LostEmpire.LoadSave.DataElements.CommandData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.CommandData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"CommandData", @"");
            this.WriteElementStringRaw(@"type", @"", System.Xml.XmlConvert.ToString(((int)(o.@type))));
            this.WriteElementStringRaw(@"asset", @"", System.Xml.XmlConvert.ToString(((int)(o.@asset))));
            // The element name target also appears inside PathData and GoalData as an integer.
            // Here it is a whole GoalData element, so the meaning depends on the parent element.
            this.Write22_GoalData(@"target", @"", ((LostEmpire.LoadSave.DataElements.GoalData)(o.@target)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one goal: target type and target, a float priority, type, and upgrade budget.
        /// </summary>
        private void Write22_GoalData(string n, string ns, LostEmpire.LoadSave.DataElements.GoalData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GoalData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GoalData", @"");
            this.WriteElementStringRaw(@"targettype", @"", System.Xml.XmlConvert.ToString(((int)(o.@targettype))));
            this.WriteElementStringRaw(@"target", @"", System.Xml.XmlConvert.ToString(((int)(o.@target))));
            this.WriteElementStringRaw(@"priority", @"", System.Xml.XmlConvert.ToString(((float)(o.@priority))));
            this.WriteElementStringRaw(@"type", @"", System.Xml.XmlConvert.ToString(((int)(o.@type))));
            this.WriteElementStringRaw(@"upgradeBudget", @"", System.Xml.XmlConvert.ToString(((int)(o.@upgradeBudget))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one waypoint as its position Vector3 plus the canReachDestination flag. It has
        /// only the needType parameter and no xsi:nil path.
        /// </summary>
        private void Write21_WayPointData(string n, string ns, LostEmpire.LoadSave.DataElements.WayPointData o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.WayPointData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"WayPointData", @"");
            this.Write11_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)(o.@position)), false);
            this.WriteElementStringRaw(@"canReachDestination", @"", System.Xml.XmlConvert.ToString(((bool)(o.@canReachDestination))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the trade routes as a tradeRoutes List wrapper with one Trade_Data child per
        /// entry; a null entry becomes a nil element.
        /// </summary>
        private void Write20_Trade_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Trade_Info o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Trade_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Trade_Info", @"");
            {
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>)(o.@tradeRoutes));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"tradeRoutes", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write19_Trade_Data(@"Trade_Data", @"", ((LostEmpire.LoadSave.DataElements.Trade_Data)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one trade route as the connected system ID and the trade hub ID.
        /// </summary>
        private void Write19_Trade_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Trade_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Trade_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Trade_Data", @"");
            this.WriteElementStringRaw(@"ConnectedSystemID", @"", System.Xml.XmlConvert.ToString(((int)(o.@ConnectedSystemID))));
            this.WriteElementStringRaw(@"TradeHubID", @"", System.Xml.XmlConvert.ToString(((int)(o.@TradeHubID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes every star system as an AllStars List wrapper; a null entry becomes a nil
        /// PlanetarySystemData element.
        /// </summary>
        private void Write18_Star_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Star_Info o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Star_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Star_Info", @"");
            {
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData>)(o.@AllStars));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"AllStars", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write17_PlanetarySystemData(@"PlanetarySystemData", @"", ((LostEmpire.LoadSave.DataElements.PlanetarySystemData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one star system: identity and ownership, environment and resource values,
        /// improvement counts, per-player contact and scan arrays, story data, the build queue,
        /// position, planets, planetary defense and ranges.
        /// </summary>
        private void Write17_PlanetarySystemData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetarySystemData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetarySystemData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlanetarySystemData", @"");
            this.WriteElementStringRaw(@"Index", @"", System.Xml.XmlConvert.ToString(((int)(o.@Index))));
            // A null Name is left out; IsColonized and the fields after it are still written.
            this.WriteElementString(@"Name", @"", ((string)(o.@Name)));
            this.WriteElementStringRaw(@"IsColonized", @"", System.Xml.XmlConvert.ToString(((bool)(o.@IsColonized))));
            this.WriteElementStringRaw(@"Owner", @"", System.Xml.XmlConvert.ToString(((int)(o.@Owner))));
            this.WriteElementStringRaw(@"Special", @"", System.Xml.XmlConvert.ToString(((int)(o.@Special))));
            this.WriteElementStringRaw(@"SpecialDestination", @"", System.Xml.XmlConvert.ToString(((int)(o.@SpecialDestination))));
            this.WriteElementStringRaw(@"SunType", @"", System.Xml.XmlConvert.ToString(((int)(o.@SunType))));
            this.WriteElementStringRaw(@"MainPlanet", @"", System.Xml.XmlConvert.ToString(((int)(o.@MainPlanet))));
            this.WriteElementStringRaw(@"Brightness", @"", System.Xml.XmlConvert.ToString(((int)(o.@Brightness))));
            // AverageTemperature is the only float among these environment fields.
            this.WriteElementStringRaw(@"AverageTemperature", @"", System.Xml.XmlConvert.ToString(((float)(o.@AverageTemperature))));
            this.WriteElementStringRaw(@"Terraforming", @"", System.Xml.XmlConvert.ToString(((int)(o.@Terraforming))));
            this.WriteElementStringRaw(@"Agriculture_Areas", @"", System.Xml.XmlConvert.ToString(((int)(o.@Agriculture_Areas))));
            this.WriteElementStringRaw(@"Mineral_Density", @"", System.Xml.XmlConvert.ToString(((int)(o.@Mineral_Density))));
            this.WriteElementStringRaw(@"ConstructionMaterials", @"", System.Xml.XmlConvert.ToString(((int)(o.@ConstructionMaterials))));
            this.WriteElementStringRaw(@"TradeGoods", @"", System.Xml.XmlConvert.ToString(((int)(o.@TradeGoods))));
            this.WriteElementStringRaw(@"AreasForBioShperes", @"", System.Xml.XmlConvert.ToString(((int)(o.@AreasForBioShperes))));
            this.WriteElementStringRaw(@"Inhabitants", @"", System.Xml.XmlConvert.ToString(((int)(o.@Inhabitants))));
            this.WriteElementStringRaw(@"Farms", @"", System.Xml.XmlConvert.ToString(((int)(o.@Farms))));
            this.WriteElementStringRaw(@"Mines", @"", System.Xml.XmlConvert.ToString(((int)(o.@Mines))));
            this.WriteElementStringRaw(@"SpaceYards", @"", System.Xml.XmlConvert.ToString(((int)(o.@SpaceYards))));
            this.WriteElementStringRaw(@"TradePorts", @"", System.Xml.XmlConvert.ToString(((int)(o.@TradePorts))));
            this.WriteElementStringRaw(@"Biospheres", @"", System.Xml.XmlConvert.ToString(((int)(o.@Biospheres))));
            {
                // ExtraMineralsForImprovements is an int array with items named int; a null array
                // writes no element.
                int[] a = ((int[])(o.@ExtraMineralsForImprovements));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"ExtraMineralsForImprovements", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteElementStringRaw(@"Population", @"", System.Xml.XmlConvert.ToString(((int)(o.@Population))));
            this.WriteElementStringRaw(@"BasePopulation", @"", System.Xml.XmlConvert.ToString(((int)(o.@BasePopulation))));
            this.WriteElementStringRaw(@"SystemType", @"", System.Xml.XmlConvert.ToString(((int)(o.@SystemType))));
            {
                // Contact (ints) and Scanned (bools) are separate arrays with independent lengths.
                int[] a = ((int[])(o.@Contact));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Contact", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            {
                bool[] a = ((bool[])(o.@Scanned));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Scanned", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a[ia]))));
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteElementStringRaw(@"StoryID", @"", System.Xml.XmlConvert.ToString(((int)(o.@StoryID))));
            this.WriteElementStringRaw(@"StoryType", @"", System.Xml.XmlConvert.ToString(((int)(o.@StoryType))));
            // BuildQueue is left out when null. Position, as a Vector3, is always written.
            this.Write13_BuildQueueData(@"BuildQueue", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueData)(o.@BuildQueue)), false, false);
            this.Write11_Vector3(@"Position", @"", ((Microsoft.DirectX.Vector3)(o.@Position)), false);
            {
                // Planets use the nullable item writer; a null slot becomes a nil PlanetData
                // element.
                LostEmpire.LoadSave.DataElements.PlanetData[] a = ((LostEmpire.LoadSave.DataElements.PlanetData[])(o.@Planets));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"Planets", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write14_PlanetData(@"PlanetData", @"", ((LostEmpire.LoadSave.DataElements.PlanetData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.Write16_PlanetaryDefenseData(@"planetaryDefense", @"", ((LostEmpire.LoadSave.DataElements.PlanetaryDefenseData)(o.@planetaryDefense)), false, false);
            this.WriteElementStringRaw(@"CSScannerRange", @"", System.Xml.XmlConvert.ToString(((int)(o.@CSScannerRange))));
            this.WriteElementStringRaw(@"DSScannerRange", @"", System.Xml.XmlConvert.ToString(((int)(o.@DSScannerRange))));
            // protectionRange is a float, whereas the two scanner ranges just before it are
            // integers.
            this.WriteElementStringRaw(@"protectionRange", @"", System.Xml.XmlConvert.ToString(((float)(o.@protectionRange))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes planetary defense: the defending army, target and maximize settings for the army
        /// and anti-ship weapons, shield values and the owning system ID.
        /// </summary>
        private void Write16_PlanetaryDefenseData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlanetaryDefenseData", @"");
            // DefendingArmy reuses the army writer; a null army is left out.
            this.Write15_ArmyData(@"DefendingArmy", @"", ((LostEmpire.LoadSave.DataElements.ArmyData)(o.@DefendingArmy)), false, false);
            this.WriteElementStringRaw(@"targetArmySize", @"", System.Xml.XmlConvert.ToString(((int)(o.@targetArmySize))));
            this.WriteElementStringRaw(@"maximizeArmy", @"", System.Xml.XmlConvert.ToString(((bool)(o.@maximizeArmy))));
            this.WriteElementStringRaw(@"AntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((int)(o.@AntiShipWeapons))));
            this.WriteElementStringRaw(@"TargetAntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((int)(o.@TargetAntiShipWeapons))));
            this.WriteElementStringRaw(@"maximizeAntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((bool)(o.@maximizeAntiShipWeapons))));
            this.WriteElementStringRaw(@"PlanetaryShieldGenerators", @"", System.Xml.XmlConvert.ToString(((int)(o.@PlanetaryShieldGenerators))));
            this.WriteElementStringRaw(@"currentShieldStrength", @"", System.Xml.XmlConvert.ToString(((int)(o.@currentShieldStrength))));
            this.WriteElementStringRaw(@"owningSystemID", @"", System.Xml.XmlConvert.ToString(((int)(o.@owningSystemID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one planet as integer Type and Size codes.
        /// </summary>
        private void Write14_PlanetData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlanetData", @"");
            this.WriteElementStringRaw(@"Type", @"", System.Xml.XmlConvert.ToString(((int)(o.@Type))));
            this.WriteElementStringRaw(@"Size", @"", System.Xml.XmlConvert.ToString(((int)(o.@Size))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a system's build queue: QueuedItems first, then the currently building index,
        /// owner and system index.
        /// </summary>
        private void Write13_BuildQueueData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"BuildQueueData", @"");
            {
                // QueuedItems uses the same item writer as a player's ItemsInTransit; a null entry
                // becomes a nil BuildQueueItemData element.
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(o.@QueuedItems));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"QueuedItems", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write12_BuildQueueItemData(@"BuildQueueItemData", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            // CurrentlyBuilding is written as a plain integer; nothing here checks it against the
            // length of QueuedItems.
            this.WriteElementStringRaw(@"CurrentlyBuilding", @"", System.Xml.XmlConvert.ToString(((int)(o.@CurrentlyBuilding))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.@OwnerID))));
            this.WriteElementStringRaw(@"SystemIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.@SystemIndex))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the news as a NewsItems List wrapper; a null entry becomes a nil NewsItemData
        /// element.
        /// </summary>
        private void Write10_News(string n, string ns, LostEmpire.LoadSave.DataElements.News o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.News))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"News", @"");
            {
                System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData> a = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData>)(o.@NewsItems));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"NewsItems", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Count); ia++) {
                        this.Write9_NewsItemData(@"NewsItemData", @"", ((LostEmpire.LoadSave.DataElements.NewsItemData)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one news item: four strings, then type, player, turn and X/Y integers, and
        /// HasLocation.
        /// </summary>
        private void Write9_NewsItemData(string n, string ns, LostEmpire.LoadSave.DataElements.NewsItemData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.NewsItemData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"NewsItemData", @"");
            // Each of the four strings is left out when null, so a news item without an image has
            // no ImageLocation element.
            this.WriteElementString(@"Caption", @"", ((string)(o.@Caption)));
            this.WriteElementString(@"CaptionVariable", @"", ((string)(o.@CaptionVariable)));
            this.WriteElementString(@"Body", @"", ((string)(o.@Body)));
            this.WriteElementString(@"ImageLocation", @"", ((string)(o.@ImageLocation)));
            this.WriteElementStringRaw(@"NewsType", @"", System.Xml.XmlConvert.ToString(((int)(o.@NewsType))));
            this.WriteElementStringRaw(@"Player", @"", System.Xml.XmlConvert.ToString(((int)(o.@Player))));
            this.WriteElementStringRaw(@"TurnNo", @"", System.Xml.XmlConvert.ToString(((int)(o.@TurnNo))));
            // X and Y are written whether or not HasLocation is true; the flag is stored
            // separately.
            this.WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((int)(o.@X))));
            this.WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((int)(o.@Y))));
            this.WriteElementStringRaw(@"HasLocation", @"", System.Xml.XmlConvert.ToString(((bool)(o.@HasLocation))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the current selection state as four integers.
        /// </summary>
        private void Write8_Current_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Current_Info o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Current_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Current_Info", @"");
            this.WriteElementStringRaw(@"Player", @"", System.Xml.XmlConvert.ToString(((int)(o.@Player))));
            this.WriteElementStringRaw(@"Fleet", @"", System.Xml.XmlConvert.ToString(((int)(o.@Fleet))));
            this.WriteElementStringRaw(@"Map_Selection_Type", @"", System.Xml.XmlConvert.ToString(((int)(o.@Map_Selection_Type))));
            this.WriteElementStringRaw(@"Star", @"", System.Xml.XmlConvert.ToString(((int)(o.@Star))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the Universe section, whose only child is the generation parameters under
        /// gParams.
        /// </summary>
        private void Write7_UniverseData(string n, string ns, LostEmpire.LoadSave.DataElements.UniverseData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.UniverseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"UniverseData", @"");
            this.Write6_GenerationParameters(@"gParams", @"", ((Oblato.GalaxyGeneration.GenerationParameters)(o.@gParams)), false, false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the galaxy generation parameters: every scalar as an attribute on the element,
        /// then four language descriptions and the per-player positioning parameters as child
        /// elements.
        /// </summary>
        private void Write6_GenerationParameters(string n, string ns, Oblato.GalaxyGeneration.GenerationParameters o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Oblato.GalaxyGeneration.GenerationParameters))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GenerationParameters", @"");
            // Attributes must come before any child element, because XmlWriter accepts attributes
            // only while the start tag is still open. Moving a WriteAttribute below the first
            // Write3_GalaxyDescription call would throw InvalidOperationException.
            this.WriteAttribute(@"attractionAmountAtZeroDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@attractionAmountAtZeroDistance))));
            this.WriteAttribute(@"attractionMaxDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@attractionMaxDistance))));
            this.WriteAttribute(@"densityNarrowing", @"", System.Xml.XmlConvert.ToString(((float)(o.@densityNarrowing))));
            this.WriteAttribute(@"distanceNarrowing", @"", System.Xml.XmlConvert.ToString(((float)(o.@distanceNarrowing))));
            this.WriteAttribute(@"fractionInCenter", @"", System.Xml.XmlConvert.ToString(((float)(o.@fractionInCenter))));
            // height, width and the counts are integers; the other attributes are floats in
            // invariant round-trip form.
            this.WriteAttribute(@"height", @"", System.Xml.XmlConvert.ToString(((int)(o.@height))));
            this.WriteAttribute(@"minimumPlayerDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumPlayerDistance))));
            this.WriteAttribute(@"minimumRaceDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumRaceDistance))));
            this.WriteAttribute(@"minimumSystemDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumSystemDistance))));
            this.WriteAttribute(@"numberOfSpirals", @"", System.Xml.XmlConvert.ToString(((int)(o.@numberOfSpirals))));
            this.WriteAttribute(@"numberOfSystems", @"", System.Xml.XmlConvert.ToString(((int)(o.@numberOfSystems))));
            this.WriteAttribute(@"randomSystemDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@randomSystemDistance))));
            this.WriteAttribute(@"shift", @"", System.Xml.XmlConvert.ToString(((float)(o.@shift))));
            this.WriteAttribute(@"spiralA", @"", System.Xml.XmlConvert.ToString(((float)(o.@spiralA))));
            this.WriteAttribute(@"spiralB", @"", System.Xml.XmlConvert.ToString(((float)(o.@spiralB))));
            this.WriteAttribute(@"spiralRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.@spiralRotation))));
            this.WriteAttribute(@"width", @"", System.Xml.XmlConvert.ToString(((int)(o.@width))));
            // WriteAttribute writes nothing for a null string, so a null bitmapFile leaves out
            // that attribute while the others are still written.
            this.WriteAttribute(@"bitmapFile", @"", ((string)(o.@bitmapFile)));
            this.WriteAttribute(@"bitmapWidth", @"", System.Xml.XmlConvert.ToString(((int)(o.@bitmapWidth))));
            this.WriteAttribute(@"bitmapHeight", @"", System.Xml.XmlConvert.ToString(((int)(o.@bitmapHeight))));
            this.WriteAttribute(@"colorBitmapFile", @"", ((string)(o.@colorBitmapFile)));
            // Four descriptions share one writer, and the element names tell the languages apart;
            // a null description is left out.
            this.Write3_GalaxyDescription(@"descriptionDE", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionDE)), false, false);
            this.Write3_GalaxyDescription(@"descriptionEN_UK", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionEN_UK)), false, false);
            this.Write3_GalaxyDescription(@"descriptionIT", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionIT)), false, false);
            this.Write3_GalaxyDescription(@"descriptionES", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionES)), false, false);
            {
                // playerParameters items use the nullable item writer; a null slot becomes a nil
                // PlayerPositioningParameters element.
                Oblato.GalaxyGeneration.PlayerPositioningParameters[] a = ((Oblato.GalaxyGeneration.PlayerPositioningParameters[])(o.@playerParameters));
                if (((object)(a) != null)) {
                    this.WriteStartElement(@"playerParameters", @"", null, false);
                    for (int ia = 0; ((int)(ia) < a.Length); ia++) {
                        this.Write5_PlayerPositioningParameters(@"PlayerPositioningParameters", @"", ((Oblato.GalaxyGeneration.PlayerPositioningParameters)(a[ia])), true, false);
                    }
                    this.WriteEndElement();
                }
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one positioning entry: distances and radius as floats, the player count and
        /// centering flag, then the player type as an enum name.
        /// </summary>
        private void Write5_PlayerPositioningParameters(string n, string ns, Oblato.GalaxyGeneration.PlayerPositioningParameters o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Oblato.GalaxyGeneration.PlayerPositioningParameters))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"PlayerPositioningParameters", @"");
            this.WriteElementStringRaw(@"minimumPlayerDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumPlayerDistance))));
            this.WriteElementStringRaw(@"numberOfPlayers", @"", System.Xml.XmlConvert.ToString(((int)(o.@numberOfPlayers))));
            this.WriteElementStringRaw(@"playerCentered", @"", System.Xml.XmlConvert.ToString(((bool)(o.@playerCentered))));
            this.WriteElementStringRaw(@"playerCircleRadius", @"", System.Xml.XmlConvert.ToString(((float)(o.@playerCircleRadius))));
            this.WriteElementStringRaw(@"playerDistanceFromCenter", @"", System.Xml.XmlConvert.ToString(((float)(o.@playerDistanceFromCenter))));
            this.WriteElementStringRaw(@"playerRandomDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@playerRandomDistance))));
            // playerType is written as text from Write4_GenerationPlayerTypes, not as a number. An
            // undefined value throws and stops the save.
            this.WriteElementString(@"playerType", @"", this.Write4_GenerationPlayerTypes(((Oblato.GalaxyGeneration.GenerationPlayerTypes)(o.@playerType))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the seven GenerationPlayerTypes members to text equal to its identifier,
        /// for example MinorRaceLvl2 becomes "MinorRaceLvl2".
        /// </summary>
        private string Write4_GenerationPlayerTypes(Oblato.GalaxyGeneration.GenerationPlayerTypes v) {
            string s = null;
            switch (((Oblato.GalaxyGeneration.GenerationPlayerTypes)(v))) {
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@Player: s = @"Player"; break;
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@MinorRaceLvl0: s = @"MinorRaceLvl0"; break;
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@MinorRaceLvl1: s = @"MinorRaceLvl1"; break;
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@MinorRaceLvl2: s = @"MinorRaceLvl2"; break;
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@MinorRaceLvl3: s = @"MinorRaceLvl3"; break;
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@MinorRaceLvl4: s = @"MinorRaceLvl4"; break;
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.@Immortal: s = @"Immortal"; break;
                // A value matching none of the seven members throws. The message carries the value
                // as a long in invariant form together with the enum's full name.
                default: throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Oblato.GalaxyGeneration.GenerationPlayerTypes");
            }
            return s;
        }
        
        /// <summary>
        /// Writes one language description as two strings, each left out when null.
        /// </summary>
        private void Write3_GalaxyDescription(string n, string ns, Oblato.GalaxyGeneration.GalaxyDescription o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(Oblato.GalaxyGeneration.GalaxyDescription))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"GalaxyDescription", @"");
            this.WriteElementString(@"description", @"", ((string)(o.@description)));
            this.WriteElementString(@"descriptionName", @"", ((string)(o.@descriptionName)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes game metadata: version string, turn number, creation string, then Date and Time.
        /// </summary>
        private void Write2_Game_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Game_Info o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) this.WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Game_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
        
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) this.WriteXsiType(@"Game_Info", @"");
            // VersionNo and GameCreated are strings and are left out when null; TurnNo is always
            // written.
            this.WriteElementString(@"VersionNo", @"", ((string)(o.@VersionNo)));
            this.WriteElementStringRaw(@"TurnNo", @"", System.Xml.XmlConvert.ToString(((int)(o.@TurnNo))));
            this.WriteElementString(@"GameCreated", @"", ((string)(o.@GameCreated)));
            // Date and Time both go through FromDateTime, which writes a full XML dateTime value,
            // so Time also carries a date part and Date a time part.
            this.WriteElementStringRaw(@"Date", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@Date))));
            this.WriteElementStringRaw(@"Time", @"", System.Xml.Serialization.XmlSerializationWriter.FromDateTime(((System.DateTime)(o.@Time))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The base class requires this override. It registers no callbacks, so it does nothing.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}

#pragma warning restore 1591
