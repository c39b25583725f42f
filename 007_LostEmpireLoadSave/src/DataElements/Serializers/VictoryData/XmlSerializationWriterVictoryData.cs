namespace LostEmpire.LoadSave.DataElements.Serializers.VictoryData {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("sgen", "2.0.50727.57413")]
    public class XmlSerializationWriterVictoryData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_VictoryData(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"VictoryData", @"");
                return;
            }
            TopLevelElement();
            Write2_VictoryData(@"VictoryData", @"", ((LostEmpire.LoadSave.DataElements.VictoryData)o), true, false);
        }
        
        void Write2_VictoryData(string n, string ns, LostEmpire.LoadSave.DataElements.VictoryData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.VictoryData)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"VictoryData", @"");
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)o.victoryConditions), @"victoryConditions", @"", false, true);
            WriteElementStringRaw(@"victoryConditionsDisabled", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.victoryConditionsDisabled)));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
