/*
 * Writes a HullDesignerData object as XML: a root element named HullDesignerData holding up to
 * nine lists of integer IDs, from hull equipment through small weapons. Write3_HullDesignerData is
 * the public entry point; it starts the document, handles a null root, and passes the object to
 * Write2_HullDesignerData, which checks the type and writes each list. Each list becomes a child
 * element named after its field, with one int element per entry, in a fixed order. A null list is
 * left out entirely, while an empty list still produces its empty wrapper element.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.HullDesignerData {
    using System;
    using System.Xml.Serialization;
    using System.Xml;


    /// <summary>
    /// Hull Designer Data writer.
    /// </summary>
    public class XmlSerializationWriterHullDesignerData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Writes the individual hull designer data element.
        /// </summary>
        public void Write3_HullDesignerData(object o) {
            // Must come before any element is written, including the null tag below.
            WriteStartDocument();
            if ((o == null)) {
                // A null root still produces a HullDesignerData element marked as nil, so the
                // output is never an empty document.
                WriteNullTagLiteral(@"HullDesignerData", @"");
                return;
            }
            // Marks the next element as the document root before Write2 writes it.
            TopLevelElement();
            // isNullable is true because the root's null case was already handled above, and
            // needType is false, so the exact-type check in Write2 applies.
            Write2_HullDesignerData(@"HullDesignerData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o), true, false);
        }
        
        /// <summary>
        /// Writes the individual hull designer data element.
        /// </summary>
        private void Write2_HullDesignerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType) {
            if ((o == null)) {
                // When the caller does not allow null, a null object writes nothing at all.
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                // Only the exact HullDesignerData type is accepted; a derived type throws instead
                // of being written without its extra members.
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.HullDesignerData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            // With needType set, an xsi:type attribute naming HullDesignerData is added to the
            // element.
            if (needType) WriteXsiType(@"HullDesignerData", @"");
            System.Collections.Generic.List<int> a_0 = ((global::System.Collections.Generic.List<int>)o.hullEquipmentIDs);
            // A null list writes no element; for example, hullEquipmentIDs holding 3 and 7 writes
            // a hullEquipmentIDs element with two int children, 3 and 7, while an empty list
            // writes only the empty hullEquipmentIDs element.
            if ((a_0 != null)) {
                WriteStartElement(@"hullEquipmentIDs", @"", null, false);
                for (int ia_0 = 0; (ia_0 < a_0.Count); ia_0++) {
                    // XmlConvert formats the number the same way under every culture, so -5 is
                    // always written as "-5".
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_0[ia_0])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_1 = ((global::System.Collections.Generic.List<int>)o.engineIDs);
            if ((a_1 != null)) {
                WriteStartElement(@"engineIDs", @"", null, false);
                for (int ia_1 = 0; (ia_1 < a_1.Count); ia_1++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_1[ia_1])));
                }
                WriteEndElement();
            }
            // Each remaining list follows the same null check, wrapper element and per-item int
            // loop as hullEquipmentIDs.
            System.Collections.Generic.List<int> a_2 = ((global::System.Collections.Generic.List<int>)o.electronicsIDs);
            if ((a_2 != null)) {
                WriteStartElement(@"electronicsIDs", @"", null, false);
                for (int ia_2 = 0; (ia_2 < a_2.Count); ia_2++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_2[ia_2])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_3 = ((global::System.Collections.Generic.List<int>)o.hullArmorIDs);
            if ((a_3 != null)) {
                WriteStartElement(@"hullArmorIDs", @"", null, false);
                for (int ia_3 = 0; (ia_3 < a_3.Count); ia_3++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_3[ia_3])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_4 = ((global::System.Collections.Generic.List<int>)o.hullSizeIDs);
            if ((a_4 != null)) {
                WriteStartElement(@"hullSizeIDs", @"", null, false);
                for (int ia_4 = 0; (ia_4 < a_4.Count); ia_4++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_4[ia_4])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_5 = ((global::System.Collections.Generic.List<int>)o.largeWeaponsIDs);
            if ((a_5 != null)) {
                WriteStartElement(@"largeWeaponsIDs", @"", null, false);
                for (int ia_5 = 0; (ia_5 < a_5.Count); ia_5++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_5[ia_5])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_6 = ((global::System.Collections.Generic.List<int>)o.mediumWeaponsIDs);
            if ((a_6 != null)) {
                WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
                for (int ia_6 = 0; (ia_6 < a_6.Count); ia_6++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_6[ia_6])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_7 = ((global::System.Collections.Generic.List<int>)o.pointWeaponsIDs);
            if ((a_7 != null)) {
                WriteStartElement(@"pointWeaponsIDs", @"", null, false);
                for (int ia_7 = 0; (ia_7 < a_7.Count); ia_7++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_7[ia_7])));
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<int> a_8 = ((global::System.Collections.Generic.List<int>)o.smallWeaponsIDs);
            if ((a_8 != null)) {
                WriteStartElement(@"smallWeaponsIDs", @"", null, false);
                for (int ia_8 = 0; (ia_8 < a_8.Count); ia_8++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((global::System.Int32)a_8[ia_8])));
                }
                WriteEndElement();
            }
            // Closes the HullDesignerData element opened before the lists.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Registers no callbacks; every element written here is handled directly in the methods
        /// above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
