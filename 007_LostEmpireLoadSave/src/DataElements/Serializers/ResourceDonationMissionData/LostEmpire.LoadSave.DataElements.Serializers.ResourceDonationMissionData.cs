/*
 * Writes ResourceDonationMissionData as an XML element. The element holds the shared mission
 * fields, read through MissionData, then hasDonated, the donations list and storyRaceName. Write13
 * is the entry point: it turns null into an element marked xsi:nil and passes anything else to
 * Write12, which requires the exact type. Status is written by member name through
 * Write1_QuestStatus, and lists are written by their own WriteXml.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ResourceDonationMissionData {
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using LostEmpire.LoadSave.SerializationHelpers;
    using LostEmpire.GameLogic.Missions;

    public class XmlSerializationWriterResourceDonationMissionData : System.Xml.Serialization.XmlSerializationWriter {

        public void Write13_ResourceDonationMissionData(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"ResourceDonationMissionData", @"");
                return;
            }
            TopLevelElement();
            Write12_ResourceDonationMissionData(@"ResourceDonationMissionData", @"", ((global::LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)o), true, false);
        }

        /// <summary>
        /// With needType false the object must be exactly ResourceDonationMissionData, so a
        /// subclass throws instead of being written without its own data. With needType true an
        /// xsi:type attribute is added.
        /// </summary>
        private void Write12_ResourceDonationMissionData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ResourceDonationMissionData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = ((object)o).GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ResourceDonationMissionData", @"");
            WriteElementStringRaw(@"id", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@id));
            WriteElementStringRaw(@"activationTurn", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@activationTurn));
            // Each list is wrapped in an element of its own name around its WriteXml output; a
            // null list writes nothing, because isNullable is false.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@objectives, "objectives", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@fleetTargetsIndices, "fleetTargetsIndices", @"", false, true);
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.MissionData)o).@systemTargetsIndices, "systemTargetsIndices", @"", false, true);
            WriteElementString(@"status", @"", Write1_QuestStatus(((global::LostEmpire.LoadSave.DataElements.MissionData)o).@status));
            // XmlConvert writes a Boolean as the lowercase text true or false, the form xs:boolean
            // expects.
            WriteElementStringRaw(@"hasDonated", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)o).@hasDonated));
            // donations is written the same way as the mission lists: wrapped in a donations
            // element, or omitted entirely when the list is null.
            WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)o).@donations, "donations", @"", false, true);
            // storyRaceName is escaped as ordinary text; a null name writes no element.
            WriteElementString(@"storyRaceName", @"", ((global::LostEmpire.LoadSave.DataElements.ResourceDonationMissionData)o).@storyRaceName);
            WriteEndElement(o);
        }

        /// <summary>
        /// Maps the seven named QuestStatus members to their exact names. Any other value throws,
        /// quoting its number in invariant-culture form.
        /// </summary>
        private string Write1_QuestStatus(global::LostEmpire.GameLogic.Missions.QuestStatus v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented: s = @"NeverPresented"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented: s = @"BeingPresented"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Declined: s = @"Declined"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Active: s = @"Active"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Failed: s = @"Failed"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.Completed: s = @"Completed"; break;
                case global::LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven: s = @"CompletedAndRewardsGiven"; break;
                default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.QuestStatus");
            }
            return s;
        }

        protected override void InitCallbacks() {
        }
    }
}
