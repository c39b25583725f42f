/*
 * Writes a MissionObjectiveDisplay as a gq root element in the empty namespace. Its children a, b
 * and c hold the description, the completed flag and the isDonationObjective flag, always in that
 * order. A null object becomes a nil gq element, and any runtime type other than exactly
 * MissionObjectiveDisplay throws.
 */
namespace LostEmpire.GameLogic.Missions.Serializers.MissionObjectiveDisplay {
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterMissionObjectiveDisplay : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_gq(object o) {
            WriteStartDocument();
            if ((object)(o) == null) {
                WriteNullTagLiteral(@"gq", @"");
                return;
            }
            TopLevelElement();
            Write2_MissionObjectiveDisplay(@"gq", @"", ((global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay)o), true, false);
        }
        
        private void Write2_MissionObjectiveDisplay(string n, string ns, global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.GameLogic.Missions.MissionObjectiveDisplay)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"MissionObjectiveDisplay", @"");
            WriteElementString(@"a", @"", o.@description);
            // XmlConvert writes booleans as lowercase "true" or "false", so a completed objective
            // produces <b>true</b> in any culture.
            WriteElementStringRaw(@"b", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::System.Boolean)o.@completed)));
            WriteElementStringRaw(@"c", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::System.Boolean)o.@isDonationObjective)));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
