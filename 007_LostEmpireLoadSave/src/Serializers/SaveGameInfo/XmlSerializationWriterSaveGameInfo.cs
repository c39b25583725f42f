/*
 * Writes a SaveGameInfo object as XML in the shape the matching reader expects.
 * Write3_SaveGameInfo starts the document and either emits a nil SaveGameInfo element for null or
 * passes the object to Write2_SaveGameInfo, which writes the five child elements in a fixed order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.Serializers.SaveGameInfo {
    using LostEmpire.LoadSave;
    
    
    public class XmlSerializationWriterSaveGameInfo : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_SaveGameInfo(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"SaveGameInfo", @"");
                return;
            }
            this.TopLevelElement();
            // needType is false, so only an exact SaveGameInfo is accepted and no xsi:type
            // attribute is written.
            this.Write2_SaveGameInfo(@"SaveGameInfo", @"", ((LostEmpire.LoadSave.SaveGameInfo)(o)), true, false);
        }
        
        private void Write2_SaveGameInfo(string n, string ns, LostEmpire.LoadSave.SaveGameInfo o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                // Instances of derived types throw instead of being written as the base type.
                if ((t != typeof(LostEmpire.LoadSave.SaveGameInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType(@"SaveGameInfo", @"");
            }
            this.WriteElementString(@"PlayerName", @"", ((string)(o.PlayerName)));
            this.WriteElementString(@"Year", @"", ((string)(o.Year)));
            this.WriteElementString(@"Race", @"", ((string)(o.Race)));
            this.WriteElementString(@"GalaxyType", @"", ((string)(o.GalaxyType)));
            // Date goes through FromDateTime, the format that ToDateTime parses when reading, and
            // the raw write outputs the formatted text without escaping.
            this.WriteElementStringRaw(@"Date", @"", FromDateTime(((System.DateTime)(o.Date))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
