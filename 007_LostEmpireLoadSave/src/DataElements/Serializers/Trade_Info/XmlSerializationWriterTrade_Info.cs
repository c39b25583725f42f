/*
 * Writes a Trade_Info object as a Trade_Info element whose tradeRoutes child holds one Trade_Data
 * element per list entry, each with ConnectedSystemID and TradeHubID. Write4 starts the document
 * and handles a null root, Write3 writes the object and its list, and Write2 writes each entry.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Trade_Info {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.Collections.Generic;
    
    
    /// <remarks/>
    public class XmlSerializationWriterTrade_Info : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <remarks/>
        public void Write4_Trade_Info(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral(@"Trade_Info", @"");
                return;
            }
            TopLevelElement();
            // needType is false, so the object must be exactly Trade_Info or the write throws.
            this.Write3_Trade_Info(@"Trade_Info", @"", ((LostEmpire.LoadSave.DataElements.Trade_Info)(o)), true, false);
        }
        
        private void Write3_Trade_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Trade_Info o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Trade_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Trade_Info", @"");
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data> a_0 = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.Trade_Data>)(((LostEmpire.LoadSave.DataElements.Trade_Info)(o)).tradeRoutes));
            // A null list writes no tradeRoutes element; the reader then keeps its freshly created
            // empty list, so a null list comes back as an empty one.
            if ((a_0 != null)) {
                WriteStartElement(@"tradeRoutes", @"", null, false);
                for (int ia0 = 0; (ia0 < a_0.Count); ia0++) {
                    // Entries are written in list order, and a null entry becomes a nil Trade_Data
                    // element that reads back as a null item.
                    this.Write2_Trade_Data(@"Trade_Data", @"", ((LostEmpire.LoadSave.DataElements.Trade_Data)(a_0[ia0])), true, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        private void Write2_Trade_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Trade_Data o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Trade_Data))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Trade_Data", @"");
            // Integers are written as culture-invariant text, so 7 becomes "7".
            WriteElementStringRaw(@"ConnectedSystemID", @"", System.Xml.XmlConvert.ToString(((int)(o.ConnectedSystemID))));
            WriteElementStringRaw(@"TradeHubID", @"", System.Xml.XmlConvert.ToString(((int)(o.TradeHubID))));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
