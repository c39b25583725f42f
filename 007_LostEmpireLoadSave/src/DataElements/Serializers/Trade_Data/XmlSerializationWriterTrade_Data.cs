/*
 * Writes a Trade_Data object as a Trade_Data element in the empty namespace that holds its two
 * integer ids, ConnectedSystemID followed by TradeHubID. Write3 starts the document and handles a
 * null root, and Write2 checks the exact type and writes the element.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Trade_Data {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    
    
    /// <remarks/>
    public class XmlSerializationWriterTrade_Data : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <remarks/>
        public void Write3_Trade_Data(object o) {
            WriteStartDocument();
            if ((o == null)) {
                // A null root becomes a nil Trade_Data element instead of empty output.
                WriteNullTagLiteral(@"Trade_Data", @"");
                return;
            }
            TopLevelElement();
            this.Write2_Trade_Data(@"Trade_Data", @"", ((LostEmpire.LoadSave.DataElements.Trade_Data)(o)), true, false);
        }

        private void Write2_Trade_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Trade_Data o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                // needType is false when called from Write3, so a subclass instance throws instead
                // of being written as Trade_Data.
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Trade_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Trade_Data", @"");
            // XmlConvert.ToString writes culture-invariant digits, so 42 becomes "42".
            WriteElementStringRaw(@"ConnectedSystemID", @"", System.Xml.XmlConvert.ToString(((int)(o.ConnectedSystemID))));
            WriteElementStringRaw(@"TradeHubID", @"", System.Xml.XmlConvert.ToString(((int)(o.TradeHubID))));
            WriteEndElement(o);
        }

        protected override void InitCallbacks() {
        }
    }
}
