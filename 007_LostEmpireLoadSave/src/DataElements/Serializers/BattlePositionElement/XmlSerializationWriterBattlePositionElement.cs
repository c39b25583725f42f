/*
 * Writes a BattlePositionElement as an XML document whose root carries X, Y and ID as attributes,
 * the form that XmlSerializationReaderBattlePositionElement reads back.
 * Write3_BattlePositionElement starts the document and handles a null object, and
 * Write2_BattlePositionElement writes the element itself.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.BattlePositionElement {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    
    
    public class XmlSerializationWriterBattlePositionElement : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_BattlePositionElement(object o) {
            WriteStartDocument();
            // A null object still produces a root element, marked nil, so the document always has
            // a root.
            if ((o == null)) {
                WriteNullTagLiteral(@"BattlePositionElement", @"");
                return;
            }
            TopLevelElement();
            Write2_BattlePositionElement(@"BattlePositionElement", @"", ((global::LostEmpire.LoadSave.DataElements.BattlePositionElement)(o)), true, false);
        }
        
        private void Write2_BattlePositionElement(string n, string ns, global::LostEmpire.LoadSave.DataElements.BattlePositionElement o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false only the exact class is accepted, so a subclass instance throws
            // instead of being written as the base type.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.BattlePositionElement))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType(@"BattlePositionElement", @"");
            }
            // XmlConvert gives culture-independent text, so X 4, Y -2 and ID 9 become X="4" Y="-2"
            // ID="9".
            WriteAttribute(@"X", @"", System.Xml.XmlConvert.ToString(((int)(o.X))));
            WriteAttribute(@"Y", @"", System.Xml.XmlConvert.ToString(((int)(o.Y))));
            WriteAttribute(@"ID", @"", System.Xml.XmlConvert.ToString(((int)(o.ID))));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
