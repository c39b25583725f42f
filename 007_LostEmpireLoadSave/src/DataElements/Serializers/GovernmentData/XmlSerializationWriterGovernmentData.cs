/*
 * Writes a GovernmentData object as XML. Write4_GovernmentData starts the document and passes the
 * root to Write3_GovernmentData. That method writes the current and wanted government values, then
 * each stats entry through Write2_GovernmentStatData. Elements are written in a fixed order, and
 * null objects become nil-marked elements instead of being skipped.
 */
using LostEmpire.LoadSave.DataElements;
using System;
using System.Xml;
using System.Xml.Serialization;
namespace LostEmpire.LoadSave.DataElements.Serializers.GovernmentData
{
    public class XmlSerializationWriterGovernmentData : XmlSerializationWriter
    {
        public void Write4_GovernmentData(object o)
        {
            WriteStartDocument();
            if (o == null)
            {
                WriteNullTagLiteral(@"GovernmentData", @"");
                return;
            }
            TopLevelElement();
            // The root is written as nullable and without an xsi:type, so its runtime type must be
            // exactly GovernmentData.
            Write3_GovernmentData(@"GovernmentData", @"", ((LostEmpire.LoadSave.DataElements.GovernmentData)o), true, false);
        }

        void Write3_GovernmentData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentData o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t;
            // When no xsi:type is written, only the exact GovernmentData type is accepted; an
            // instance of a derived type throws an unknown-type exception.
            if (!needType)
            {
                t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.GovernmentData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"GovernmentData", @"");
            WriteElementStringRaw(@"currentGovernment", @"", System.Xml.XmlConvert.ToString(o.currentGovernment));
            WriteElementStringRaw(@"wantedGovernment", @"", System.Xml.XmlConvert.ToString(o.wantedGovernment));
            LostEmpire.LoadSave.DataElements.GovernmentStatData[] a = (LostEmpire.LoadSave.DataElements.GovernmentStatData[])o.stats;
            // A null stats array writes no stats element at all, while an empty array writes an
            // empty stats element; for example, two entries give a stats element holding two
            // GovernmentStatData children.
            if (a != null)
            {
                WriteStartElement(@"stats", @"", null, false);
                for (int ia = 0; ia < a.Length; ia++)
                {
                    // Entries are written as nullable, so a null slot still produces a nil-marked
                    // GovernmentStatData element and the number of children stays equal to the
                    // array length.
                    Write2_GovernmentStatData(@"GovernmentStatData", @"", ((LostEmpire.LoadSave.DataElements.GovernmentStatData)a[ia]), true, false);
                }
                WriteEndElement();
            }

            WriteEndElement(o);
        }

        void Write2_GovernmentStatData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentStatData o, bool isNullable, bool needType)
        {
            if ((object)o == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType)
            {
                System.Type t = o.GetType();
                if (t != typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"GovernmentStatData", @"");
            WriteElementStringRaw(@"statType", @"", System.Xml.XmlConvert.ToString(o.statType));
            // currentValue goes through a float cast before conversion, so the text holds the
            // single-precision form of the value.
            WriteElementStringRaw(@"currentValue", @"", System.Xml.XmlConvert.ToString(((System.Single)o.currentValue)));
            WriteEndElement(o);
        }

        /// <summary>
        /// Left empty, so no read or write callbacks are registered here.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
    }
}
