namespace LostEmpire.LoadSave.DataElements.Serializers.ArrayHolder {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationWriterArrayHolder : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_ArrayHolder(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag("ArrayHolder", "");
                return;
            }
            this.Write2_ArrayHolder("ArrayHolder", "", ((LostEmpire.LoadSave.DataElements.ArrayHolder)(o)), false);
        }
        
        private void Write2_ArrayHolder(string n, string ns, LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(LostEmpire.LoadSave.DataElements.ArrayHolder)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ArrayHolder", "");
            }
            bool[] a_0 = ((bool[])(o.data));
            if ((a_0 != null)) {
                this.WriteStartElement("data", "", null, false);
                int n_0 = a_0.Length;
                for (int i_0 = 0; (i_0 < n_0); i_0 = (i_0 + 1)) {
                    this.WriteElementStringRaw("boolean", "", System.Xml.XmlConvert.ToString(((bool)(a_0[i_0]))));
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
