/*
 * Turns a `PlanetData` into XML: a `PlanetData` element holding `Type` and then `Size` as integer
 * text, the same names `XmlSerializationReaderPlanetData` reads back. `Write3_PlanetData` starts
 * the document and handles a null root. `Write2_PlanetData` enforces the exact type and writes the
 * element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements.Serializers.PlanetData;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetData {
    public class XmlSerializationWriterPlanetData : System.Xml.Serialization.XmlSerializationWriter {

        /// <summary>
        /// Entry point called by `PlanetDataSerializer.Serialize`. A null object writes a nil
        /// `PlanetData` element.
        /// </summary>
        public void Write3_PlanetData(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral(@"PlanetData", @"");
                return;
            }
            TopLevelElement();
            // Passes `needType` as false, so the object must be exactly `PlanetData` and no
            // `xsi:type` is written.
            Write2_PlanetData(@"PlanetData", @"", ((LostEmpire.LoadSave.DataElements.PlanetData)(o)), true, false);
        }
        
        void Write2_PlanetData(System.String n, System.String ns, LostEmpire.LoadSave.DataElements.PlanetData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With `needType` false, a subclass instance throws rather than being written without
            // its type name.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, ((LostEmpire.LoadSave.DataElements.PlanetData)o), false, null);
            if ((needType)) {
                WriteXsiType(@"PlanetData", @"");
            }
            // Raw writing skips escaping, which is harmless here because `XmlConvert.ToString` of
            // an `Int32` gives only digits and an optional minus sign, such as `"-3"`.
            WriteElementStringRaw(@"Type", @"", System.Xml.XmlConvert.ToString(((System.Int32)((System.Int32)o.Type))));
            WriteElementStringRaw(@"Size", @"", System.Xml.XmlConvert.ToString(((System.Int32)((System.Int32)o.Size))));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
