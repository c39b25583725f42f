/*
 * Writes an EquipAreaData object as XML: a root EquipAreaData element in the empty namespace, or
 * an xsi:nil element for null. The EquipCount int array becomes an EquipCount element with one int
 * child per entry. Write3_EquipAreaData handles the document root, and Write2_EquipAreaData writes
 * the object, throwing for any runtime type other than EquipAreaData itself.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.EquipAreaData {
    #pragma warning disable 1591

    public class XmlSerializationWriterEquipAreaData : System.Xml.Serialization.XmlSerializationWriter {
        public void Write3_EquipAreaData(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"EquipAreaData", @"");
                return;
            }
            TopLevelElement();
            Write2_EquipAreaData(@"EquipAreaData", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o), true, false);
        }
        
        void Write2_EquipAreaData(string n, string ns, global::LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t = o.GetType();
            if (!needType) {
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.EquipAreaData)) throw CreateUnknownTypeException(o);
            }
            
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"EquipAreaData", @"");
            // A null EquipCount writes no element and an empty array writes an empty EquipCount
            // element. Entries {2, 0} become int children with text 2 and 0, in array order and
            // independent of locale.
            int[] a0 = ((int[])o.@EquipCount);
            if (a0 != null) {
                WriteStartElement(@"EquipCount", @"", null, false);
                for (int ai0 = 0; ai0 < ((int[])a0).Length; ai0++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((int)a0[ai0])));
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    #pragma warning restore 1591
}
