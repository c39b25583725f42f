/*
 * Writes a DiplomacticRelation_Data and its Pact_Data entries as XML, in the element layout that
 * the DiplomacticRelation_Data reader expects. Write4_DiplomacticRelation_Data starts the document
 * and writes the root through Write3. Write3 writes the relation's children in a fixed order and
 * calls Write2 for each pact.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.DiplomacticRelation_Data {
    using System.Xml.Serialization;
#pragma warning disable 1591

    public class XmlSerializationWriterDiplomacticRelation_Data : System.Xml.Serialization.XmlSerializationWriter {
        public void Write4_DiplomacticRelation_Data(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"DiplomacticRelation_Data", @"");
                return;
            }
            TopLevelElement();
            // needType false means no xsi:type is written, so the check below refuses any instance
            // whose runtime type is not exactly DiplomacticRelation_Data.
            Write3_DiplomacticRelation_Data(@"DiplomacticRelation_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)o), true, false);
        }

        void Write3_DiplomacticRelation_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t;
            if (!needType) {
                t = o.GetType();
                if ((object)(t) != (object)(typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"DiplomacticRelation_Data", @"");
            // Children are written in the order AtWar, CurrentlyNegotiating, Pacts, OwnerID1,
            // OwnerID2. Booleans come out as true or false, which ToBoolean on the reading side
            // accepts.
            WriteElementStringRaw(@"AtWar", @"", System.Xml.XmlConvert.ToString(o.AtWar));
            WriteElementStringRaw(@"CurrentlyNegotiating", @"", System.Xml.XmlConvert.ToString(o.CurrentlyNegotiating));
            LostEmpire.LoadSave.DataElements.Pact_Data[] a_2 = (LostEmpire.LoadSave.DataElements.Pact_Data[])o.Pacts;
            // A null Pacts writes no Pacts element at all, so on reading o.Pacts keeps its
            // constructor value. An empty array writes an empty Pacts element, which reads back as
            // a zero-length array.
            if (a_2 != null) {
                WriteStartElement(@"Pacts", @"", null, false);
                for (int i_2 = 0; i_2 < ((System.Collections.ICollection)a_2).Count; i_2++) {
                    // Null entries are written with isNullable true as xsi:nil Pact_Data elements,
                    // which the reader turns back into null entries.
                    Write2_Pact_Data(@"Pact_Data", @"", ((LostEmpire.LoadSave.DataElements.Pact_Data)a_2[i_2]), true, false);
                }
                WriteEndElement();
            }
            WriteElementStringRaw(@"OwnerID1", @"", System.Xml.XmlConvert.ToString(o.OwnerID1));
            WriteElementStringRaw(@"OwnerID2", @"", System.Xml.XmlConvert.ToString(o.OwnerID2));
            WriteEndElement(o);
        }

        void Write2_Pact_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Pact_Data o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(LostEmpire.LoadSave.DataElements.Pact_Data))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Pact_Data", @"");
            WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(o.Active));
            WriteElementStringRaw(@"TurnsLeft", @"", System.Xml.XmlConvert.ToString(o.TurnsLeft));
            WriteEndElement(o);
        }

        protected override void InitCallbacks() {
        }
    }
#pragma warning restore 1591
}
