/*
 * Turns a CollectMissionData object into an XML element named CollectMissionData with one child
 * element per field. Write13_CollectMissionData starts the document and deals with a null root. It
 * then hands the object to Write12_CollectMissionData, which checks the exact type and writes the
 * children in a fixed order. The status field goes through Write1_QuestStatus, which turns it into
 * its member name.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.CollectMissionData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterCollectMissionData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Entry point for a whole document. A null argument still produces a document, whose root
        /// is CollectMissionData marked as nil. A non-null argument of another type fails at the
        /// cast.
        /// </summary>
        public void Write13_CollectMissionData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("CollectMissionData", "");
                return;
            }
            this.TopLevelElement();
            this.Write12_CollectMissionData("CollectMissionData", "", ((LostEmpire.LoadSave.DataElements.CollectMissionData)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one object as element n in namespace ns. isNullable decides whether a null
        /// becomes a nil tag or is left out, and needType adds an xsi:type attribute. The entry
        /// point passes true and false, so a null root is written as nil and no type attribute
        /// appears.
        /// </summary>
        private void Write12_CollectMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.CollectMissionData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // No type attribute is written, so only the exact CollectMissionData type is accepted
            // and an instance of a derived type throws here.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.CollectMissionData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType == true)) {
                this.WriteXsiType("CollectMissionData", "");
            }
            // XmlConvert gives culture-free integer text such as -5 or 42. That text holds only
            // digits and a sign, so the raw write needs no escaping.
            this.WriteElementStringRaw("id", "", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)(o)).id));
            this.WriteElementStringRaw("activationTurn", "", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)(o)).activationTurn));
            // Each list writes its own content through IXmlSerializable inside a wrapper element
            // of the given name. Because isNullable is false, a null list produces no element, and
            // the reader then leaves that field as the constructor set it.
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((LostEmpire.LoadSave.DataElements.MissionData)(o)).objectives)), "objectives", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((LostEmpire.LoadSave.DataElements.MissionData)(o)).fleetTargetsIndices)), "fleetTargetsIndices", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((LostEmpire.LoadSave.DataElements.MissionData)(o)).systemTargetsIndices)), "systemTargetsIndices", "", false, true);
            // Uses the escaping write with text from Write1_QuestStatus; Active becomes
            // <status>Active</status>.
            this.WriteElementString("status", "", this.Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)(o)).status));
            // The field specific to this mission kind is read from the object itself and written
            // last. The reader in this namespace accepts children in any order, so it does not
            // depend on this position.
            this.WriteElementStringRaw("systemToCollectAtIndex", "", System.Xml.XmlConvert.ToString(o.systemToCollectAtIndex));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each named QuestStatus to its member name. Read1_QuestStatus in the reader reverses
        /// this mapping, so a name changed here must also change there, or written data will not
        /// read back.
        /// </summary>
        private string Write1_QuestStatus(LostEmpire.GameLogic.Missions.QuestStatus v) {
            string s = null;
            switch (((LostEmpire.GameLogic.Missions.QuestStatus)(v))) {
                case LostEmpire.GameLogic.Missions.QuestStatus.NeverPresented:
                    s = "NeverPresented";
                    break;
                case LostEmpire.GameLogic.Missions.QuestStatus.BeingPresented:
                    s = "BeingPresented";
                    break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Declined:
                    s = "Declined";
                    break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Active:
                    s = "Active";
                    break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Failed:
                    s = "Failed";
                    break;
                case LostEmpire.GameLogic.Missions.QuestStatus.Completed:
                    s = "Completed";
                    break;
                case LostEmpire.GameLogic.Missions.QuestStatus.CompletedAndRewardsGiven:
                    s = "CompletedAndRewardsGiven";
                    break;
                // A value with no named member, such as a cast from 99, lands here. It is
                // formatted with the invariant culture as "99" and reported in the thrown
                // exception, so no status text is written.
                default:
                    System.Int64 i = ((System.Int64)(v));
                    throw this.CreateInvalidEnumValueException(i.ToString(System.Globalization.CultureInfo.InvariantCulture), "LostEmpire.GameLogic.Missions.QuestStatus");
            }
            return s;
        }
        
        protected override void InitCallbacks() {
        }
    }
}
