/*
 * Writes a Diplomaci_Data object as XML. Write5 handles the document start and a null root, and
 * Write4 writes each non-null array property as a wrapper element with one child per item. History
 * entries are written by Write2_DiplomaticHistory_Data and science entries by Write3_ArrayHolder.
 * Arrays that are null are left out entirely, while null history entries become nil elements.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Diplomaci_Data {
    using System.Xml.Serialization;
    using XmlSerializer1 = System.Xml.Serialization.XmlSerializer;
    using System.Xml;
    using System;
    using System.Xml.Schema;
    
    
    public class XmlSerializationWriterDiplomaci_Data : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Top-level entry: a null object becomes a nil Diplomaci_Data root. Otherwise
        /// TopLevelElement marks the next element as the document's top-level element before Write4
        /// writes it.
        /// </summary>
        public void Write5_Diplomaci_Data(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral(@"Diplomaci_Data", @"");
                return;
            }
            TopLevelElement();
            Write4_Diplomaci_Data(@"Diplomaci_Data", @"", ((LostEmpire.LoadSave.DataElements.Diplomaci_Data)(o)), true, false);
        }
        
        /// <summary>
        /// isNullable writes a nil tag for null; needType adds xsi:type. With needType false, the
        /// runtime type must be exactly Diplomaci_Data, so a subclass instance throws.
        /// </summary>
        private void Write4_Diplomaci_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Diplomaci_Data o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t;
            if ((needType == false)) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Data))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) {
                WriteXsiType(@"Diplomaci_Data", @"");
            }
            // History becomes a <History> wrapper with one DiplomaticHistory_Data child per entry;
            // an empty array still writes an empty wrapper.
            LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a1 = ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])(o.History));
            if ((a1 != null)) {
                WriteStartElement(@"History", @"", null, false);
                for (int i1 = 0; (i1 < a1.Length); i1 = (i1 + 1)) {
                    Write2_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)(a1[i1])), true, false);
                }
                WriteEndElement();
            }
            int[] a3 = ((int[])(o.DeptToPlayers));
            if ((a3 != null)) {
                WriteStartElement(@"DeptToPlayers", @"", null, false);
                for (int i3 = 0; (i3 < a3.Length); i3 = (i3 + 1)) {
                    // XmlConvert formats independently of culture, for example -5 becomes "-5".
                    // Booleans become "true" or "false".
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a3[i3]))));
                }
                WriteEndElement();
            }
            bool[] a6 = ((bool[])(o.HasEmassy));
            if ((a6 != null)) {
                WriteStartElement(@"HasEmassy", @"", null, false);
                for (int i6 = 0; (i6 < a6.Length); i6 = (i6 + 1)) {
                    WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a6[i6]))));
                }
                WriteEndElement();
            }
            int[] a9 = ((int[])(o.Influence));
            if ((a9 != null)) {
                WriteStartElement(@"Influence", @"", null, false);
                for (int i9 = 0; (i9 < a9.Length); i9 = (i9 + 1)) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a9[i9]))));
                }
                WriteEndElement();
            }
            // Each ArrayHolder is written by Write3_ArrayHolder as its own element inside
            // <scienceInformation>.
            LostEmpire.LoadSave.DataElements.ArrayHolder[] a9s = ((LostEmpire.LoadSave.DataElements.ArrayHolder[])(o.scienceInformation));
            if ((a9s != null)) {
                WriteStartElement(@"scienceInformation", @"", null, false);
                for (int i9s = 0; (i9s < a9s.Length); i9s = (i9s + 1)) {
                    Write3_ArrayHolder(@"ArrayHolder", @"", ((LostEmpire.LoadSave.DataElements.ArrayHolder)(a9s[i9s])), false);
                }
                WriteEndElement();
            }
            // Closes the Diplomaci_Data element opened at the start of the method.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one ArrayHolder; its data array becomes a &lt;data&gt; wrapper of boolean
        /// children and is left out when null.
        /// </summary>
        private void Write3_ArrayHolder(string n, string ns, LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType) {
            System.Type t;
            if ((needType == false)) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArrayHolder))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) {
                WriteXsiType(@"ArrayHolder", @"");
            }
            bool[] a1j = ((bool[])(o.data));
            if ((a1j != null)) {
                WriteStartElement(@"data", @"", null, false);
                for (int i1j = 0; (i1j < a1j.Length); i1j = (i1j + 1)) {
                    WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a1j[i1j]))));
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// A null entry is written as a nil element because Write4 passes isNullable true.
        /// Otherwise its Modifiers array becomes a &lt;Modifiers&gt; wrapper of float children.
        /// </summary>
        private void Write2_DiplomaticHistory_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t;
            if ((needType == false)) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) {
                WriteXsiType(@"DiplomaticHistory_Data", @"");
            }
            float[] a1y = ((float[])(o.Modifiers));
            if ((a1y != null)) {
                WriteStartElement(@"Modifiers", @"", null, false);
                for (int i1y = 0; (i1y < a1y.Length); i1y = (i1y + 1)) {
                    // XmlConvert writes floats in a form that round-trips, and writes infinities
                    // and NaN as INF, -INF and NaN.
                    WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString(((float)(a1y[i1y]))));
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// No write callbacks are registered; every type here is written by a method of this class.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
