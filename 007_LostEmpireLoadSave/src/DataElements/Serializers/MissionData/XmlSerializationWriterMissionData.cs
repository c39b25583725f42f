/*
 * Turns a mission record, or any of the eight mission subclasses dispatched here, into XML on top
 * of the framework's XmlSerializationWriter. Write13_MissionData is the entry point: it opens the
 * document, handles a null root, and hands the object to Write12_MissionData, which checks the
 * exact runtime type and forwards to one per-subclass writer. Each subclass writer emits the
 * shared MissionData fields in the same order (id, activationTurn, objectives,
 * fleetTargetsIndices, systemTargetsIndices, status), then its own fields, and then closes the
 * element it opened. Enum fields go through Write1_QuestStatus and Write3_HullClasses, which map
 * each named member to its text and throw for any other value.
 */
using System;
using System.Xml.Serialization;
using LostEmpire.GameLogic;
using LostEmpire.GameLogic.Missions;

namespace LostEmpire.LoadSave.DataElements.Serializers.MissionData {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using LostEmpire.LoadSave.DataElements;
    using MissionData = LostEmpire.LoadSave.DataElements.MissionData;
    

    /// <summary>
    /// Holds no fields of its own. All output and object tracking live in the
    /// XmlSerializationWriter base, and each method appends to that shared output in call order, so
    /// elements nest exactly as the calls nest.
    /// </summary>
    public class XmlSerializationWriterMissionData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Root entry point taking an untyped object. A non-null argument that is not a MissionData
        /// fails at the cast with InvalidCastException, after the document start but before the
        /// root element is written.
        /// </summary>
        public void Write13_MissionData(object o) {
            // Emits the document start before either the nil root or the real root element, so
            // both outcomes produce a well-formed document.
            WriteStartDocument();
            // A null root still produces output: an empty MissionData element marked
            // xsi:nil="true", and nothing more is written.
            if (o == null) {
                WriteNullTagLiteral(@"MissionData", @"");
                return;
            }
            // Marks the following element as top level in the base writer; it must come before the
            // root element is started.
            TopLevelElement();
            // isNullable true lets a null reach Write12 as a nil tag. needType false makes Write12
            // inspect the runtime type instead of assuming it.
            Write12_MissionData(@"MissionData", @"", ((LostEmpire.LoadSave.DataElements.MissionData)o), true, false);
        }
        
        /// <summary>
        /// Dispatches on the exact runtime type, not on assignability. A class derived from, say,
        /// AttackMissionData matches no branch and ends in CreateUnknownTypeException. n and ns are
        /// passed down unchanged, so every subclass is written under the same element name and
        /// namespace the caller chose.
        /// </summary>
        void Write12_MissionData(string n, string ns, LostEmpire.LoadSave.DataElements.MissionData o, bool isNullable, bool needType) {
            // A null that reaches here from Write13 becomes a nil element; with isNullable false
            // it would leave no element at all.
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // Type inspection happens only when the caller has not already asked for an xsi:type.
            // Write13 passes false, so the branches below run on the root path.
            if (!needType) {
                // GetType yields the exact runtime class, which is compared with == against each
                // known type in turn.
                System.Type t = o.GetType();
                if (t == typeof(LostEmpire.LoadSave.DataElements.MissionData)) {
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.AttackMissionData)) {
                    // needType true makes the subclass writer add xsi:type="AttackMissionData" to
                    // the shared element name. That attribute is what tells a reader which
                    // subclass the element holds.
                    Write11_AttackMissionData(n, ns, (LostEmpire.LoadSave.DataElements.AttackMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.TradeTreatyMissionData)) {
                    Write10_TradeTreatyMissionData(n, ns, (LostEmpire.LoadSave.DataElements.TradeTreatyMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.ResearchMissionData)) {
                    Write9_ResearchMissionData(n, ns, (LostEmpire.LoadSave.DataElements.ResearchMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.CombinedForcesMissionData)) {
                    Write8_CombinedForcesMissionData(n, ns, (LostEmpire.LoadSave.DataElements.CombinedForcesMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.CollectMissionData)) {
                    Write7_CollectMissionData(n, ns, (LostEmpire.LoadSave.DataElements.CollectMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)) {
                    Write6_ResourceDonationMissionData(n, ns, (LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.DefendMissionData)) {
                    Write5_DefendMissionData(n, ns, (LostEmpire.LoadSave.DataElements.DefendMissionData)o, isNullable, true);
                    return;
                }
                else if (t == typeof(LostEmpire.LoadSave.DataElements.ShipDonationMissionData)) {
                    Write4_ShipDonationMissionData(n, ns, (LostEmpire.LoadSave.DataElements.ShipDonationMissionData)o, isNullable, true);
                    return;
                }
                else
                    throw CreateUnknownTypeException(o);
            }
        }
        
        /// <summary>
        /// Writes one ShipDonationMissionData as an element named by n: the shared base fields
        /// first, then the donation fields, then three optional int arrays.
        /// </summary>
        void Write4_ShipDonationMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.ShipDonationMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // Without needType, the instance must be exactly ShipDonationMissionData; a further
            // subclass is rejected rather than written with missing fields. Write12 calls this
            // with needType true, so the check is skipped on that path.
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.ShipDonationMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            // Opens the element and registers o with the base writer until the matching
            // WriteEndElement(o) at the end. No prefix and no extra xmlns are requested.
            WriteStartElement(n, ns, o, false, null);

            // Sets xsi:type on the element just opened. This call must follow WriteStartElement
            // and precede any child element.
            if (needType) WriteXsiType(@"ShipDonationMissionData", @"");

            // Base fields are reached through a cast to MissionData. WriteElementStringRaw writes
            // XmlConvert's culture-invariant text without escaping, which is enough for numbers
            // and booleans.
            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            // Each of these three fields writes its own content through IXmlSerializable, inside
            // an element this call opens because wrapped is true. With isNullable false, a null
            // field leaves no element at all, not a nil one.
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            // status is written as its member-name text. For example, QuestStatus.Active becomes
            // <status>Active</status>. WriteElementString escapes the value.
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"donationSystemIndex", @"", System.Xml.XmlConvert.ToString(o.donationSystemIndex));
            // XmlConvert turns a bool into "true" or "false".
            WriteElementStringRaw(@"hasDonated", @"", System.Xml.XmlConvert.ToString(o.hasDonated));
            WriteElementStringRaw(@"shipCount", @"", System.Xml.XmlConvert.ToString(o.shipCount));
            // A shipClass matching none of the eight HullClasses cases throws here, after this
            // element's earlier children have already been written.
            WriteElementString(@"shipClass", @"", Write3_HullClasses(o.shipClass));
            {
                // Each of the three arrays is written the same way. A null array leaves no
                // element, an empty one gives an empty wrapper, and each entry becomes its own int
                // child. For {3, 5} the output is
                // <equipmentRequirementsEnumIndex><int>3</int><int>5</int></equipmentRequirementsEnumIndex>.
                int[] a = (int[])o.equipmentRequirementsEnumIndex;
                if (a != null) {
                    WriteStartElement(@"equipmentRequirementsEnumIndex", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(a[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.equipmentRequirementsScienceIndices;
                if (a != null) {
                    WriteStartElement(@"equipmentRequirementsScienceIndices", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(a[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.equipmentRequirementsAmount;
                if (a != null) {
                    WriteStartElement(@"equipmentRequirementsAmount", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(a[ia]));
                    }
                    WriteEndElement();
                }
            }
            // Closes the element and releases o from the base writer's tracking. It pairs with the
            // WriteStartElement above and must come after every child.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each named hull class to text identical to its member name. A value matching none
        /// of the eight cases reaches default and throws. For example, if (HullClasses)42 matches
        /// no case, the exception carries "42" and the enum's full name.
        /// </summary>
        string Write3_HullClasses(LostEmpire.GameLogic.HullClasses v) {
            string s = null;
            switch (v) {
                case LostEmpire.GameLogic.HullClasses.Scout: s = @"Scout"; break;
                case LostEmpire.GameLogic.HullClasses.Patrol: s = @"Patrol"; break;
                case LostEmpire.GameLogic.HullClasses.Frigate: s = @"Frigate"; break;
                case LostEmpire.GameLogic.HullClasses.Destroyer: s = @"Destroyer"; break;
                case LostEmpire.GameLogic.HullClasses.Cruiser: s = @"Cruiser"; break;
                case LostEmpire.GameLogic.HullClasses.Battleship: s = @"Battleship"; break;
                case LostEmpire.GameLogic.HullClasses.Colonyship: s = @"Colonyship"; break;
                case LostEmpire.GameLogic.HullClasses.Starbase: s = @"Starbase"; break;
                // The value is widened to Int64 and formatted with the invariant culture, so the
                // exception text is the same under any locale.
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.HullClasses");
            }
            return s;
        }

        /// <summary>
        /// Maps each of the seven named QuestStatus members to its member-name text. Every subclass
        /// writer uses this for the shared status field.
        /// </summary>
        string Write1_QuestStatus(LostEmpire.GameLogic.Missions.QuestStatus v) {
            string s = null;
            switch (v) {
                case LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented: s = @"NeverPresented"; break;
                case LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented: s = @"BeingPresented"; break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Declined: s = @"Declined"; break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Active: s = @"Active"; break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Failed: s = @"Failed"; break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Completed: s = @"Completed"; break;
                case LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven: s = @"CompletedAndRewardsGiven"; break;

                // Any value outside the seven cases throws, using the same Int64 and
                // invariant-culture formatting as Write3_HullClasses.
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.QuestStatus");
            }
            return s;
        }

        
        /// <summary>
        /// Follows the same layout as the other subclass writers: the six shared MissionData
        /// fields, then the single index systemToDefendIndex.
        /// </summary>
        void Write5_DefendMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.DefendMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.DefendMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"DefendMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"systemToDefendIndex", @"", System.Xml.XmlConvert.ToString(o.systemToDefendIndex));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// After the shared MissionData fields, ResourceDonationMissionData adds a flag, an
        /// IXmlSerializable donations collection and a text field, in that order.
        /// </summary>
        void Write6_ResourceDonationMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.ResourceDonationMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"ResourceDonationMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"hasDonated", @"", System.Xml.XmlConvert.ToString(o.hasDonated));
            // donations follows the same wrapped, non-nil rule as the base collections, so a null
            // value writes nothing.
            WriteSerializable((IXmlSerializable)o.donations, @"donations", @"", false, true);
            // storyRaceName is ordinary text, so it goes through the escaping WriteElementString
            // instead of the raw variant used for numbers.
            WriteElementString(@"storyRaceName", @"", ((System.String)o.storyRaceName));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// After the shared fields, the only extra child is systemToCollectAtIndex.
        /// </summary>
        void Write7_CollectMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.CollectMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.CollectMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"CollectMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"systemToCollectAtIndex", @"", System.Xml.XmlConvert.ToString(o.systemToCollectAtIndex));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// After the shared fields, the only extra child is an element named
        /// playerToMakeTreatyWithIndex.
        /// </summary>
        void Write8_CombinedForcesMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.CombinedForcesMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.CombinedForcesMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"CombinedForcesMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"playerToMakeTreatyWithIndex", @"", System.Xml.XmlConvert.ToString(o.playerToMakeTreatyWithIndex));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// After the shared fields, this writes scienceIndex and then level; both go through
        /// XmlConvert as raw text.
        /// </summary>
        void Write9_ResearchMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.ResearchMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.ResearchMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"ResearchMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"scienceIndex", @"", System.Xml.XmlConvert.ToString(o.scienceIndex));
            WriteElementStringRaw(@"level", @"", System.Xml.XmlConvert.ToString(o.level));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// After the shared fields, this writes playerToMakeTreatyWithIndex as raw XmlConvert text.
        /// </summary>
        void Write10_TradeTreatyMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.TradeTreatyMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.TradeTreatyMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"TradeTreatyMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"playerToMakeTreatyWithIndex", @"", System.Xml.XmlConvert.ToString(o.playerToMakeTreatyWithIndex));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// After the shared fields, this writes playerToAttackIndex and then the attackTargets
        /// collection.
        /// </summary>
        void Write11_AttackMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.AttackMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.AttackMissionData)) {
                    throw CreateUnknownTypeException(o);
                }
            }

            WriteStartElement(n, ns, o, false, null);

            if (needType) WriteXsiType(@"AttackMissionData", @"");

            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)o).activationTurn));
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).objectives, @"objectives", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).fleetTargetsIndices, @"fleetTargetsIndices", @"", false, true);
            WriteSerializable((IXmlSerializable)((LostEmpire.LoadSave.DataElements.MissionData)o).systemTargetsIndices, @"systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)o).status));
            WriteElementStringRaw(@"playerToAttackIndex", @"", System.Xml.XmlConvert.ToString(o.playerToAttackIndex));
            // attackTargets writes itself through IXmlSerializable inside a wrapper element; a
            // null value produces no element.
            WriteSerializable((IXmlSerializable)o.attackTargets, @"attackTargets", @"", false, true);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Required override of the base class's abstract hook. No callbacks are registered, so the
        /// writer methods above need no setup from here before use.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
