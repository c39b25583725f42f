/*
 * Turns a CombinedForcesMissionData object into an XML element of that name, holding one child
 * element per field. Write13_CombinedForcesMissionData is the document entry point and writes a
 * nil root for null. Write12_CombinedForcesMissionData enforces the exact type and emits the
 * children in a fixed order, ending with playerToMakeTreatyWithIndex. Write1_QuestStatus supplies
 * the status text.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.CombinedForcesMissionData {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterCombinedForcesMissionData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Starts the document before any check, so even a null argument yields a document with a
        /// nil CombinedForcesMissionData root. An argument of an unrelated type fails at the cast.
        /// </summary>
        public void Write13_CombinedForcesMissionData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("CombinedForcesMissionData", "");
                return;
            }
            this.TopLevelElement();
            this.Write12_CombinedForcesMissionData("CombinedForcesMissionData", "", ((LostEmpire.LoadSave.DataElements.CombinedForcesMissionData)(o)), true, false);
        }
        
        /// <summary>
        /// isNullable controls whether a null is written as a nil tag or skipped, and needType
        /// controls the xsi:type attribute. The entry point passes true and false.
        /// </summary>
        private void Write12_CombinedForcesMissionData(string n, string ns, LostEmpire.LoadSave.DataElements.CombinedForcesMissionData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // No type attribute goes out in this case, so a subclass instance would read back as
            // the base shape; it throws here instead.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.CombinedForcesMissionData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType == true)) {
                this.WriteXsiType("CombinedForcesMissionData", "");
            }
            // XmlConvert writes integers without culture formatting, so 1200 never gains a group
            // separator. That keeps the raw, unescaped write valid.
            this.WriteElementStringRaw("id", "", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)(o)).id));
            this.WriteElementStringRaw("activationTurn", "", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.MissionData)(o)).activationTurn));
            // A null list is omitted because isNullable is false, so on reading that field keeps
            // its constructor value.
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((LostEmpire.LoadSave.DataElements.MissionData)(o)).objectives)), "objectives", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((LostEmpire.LoadSave.DataElements.MissionData)(o)).fleetTargetsIndices)), "fleetTargetsIndices", "", false, true);
            this.WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(((LostEmpire.LoadSave.DataElements.MissionData)(o)).systemTargetsIndices)), "systemTargetsIndices", "", false, true);
            // The status member name is written with escaping; for example, Declined gives
            // <status>Declined</status>.
            this.WriteElementString("status", "", this.Write1_QuestStatus(((LostEmpire.LoadSave.DataElements.MissionData)(o)).status));
            // The treaty index is the only field taken from this type directly rather than through
            // MissionData. The reader here takes it in any position.
            this.WriteElementStringRaw("playerToMakeTreatyWithIndex", "", System.Xml.XmlConvert.ToString(o.playerToMakeTreatyWithIndex));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Turns each named QuestStatus into its member name, and Read1_QuestStatus in the reader
        /// parses those same names back. The two switches must stay in step.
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
                // An unnamed value, such as a cast from 12, is reported as "12" with the invariant
                // culture, and the write stops with an exception.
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
