/*
 * Writes a MusicBlockAttributeSet as a root element that holds its MusicBlockAttributes list, with
 * the list's content written by the list's own IXmlSerializable code. A null set produces an
 * element marked xsi:nil="true"; otherwise Write2_MusicBlockAttributeSet writes the element, and
 * the object must be exactly a MusicBlockAttributeSet.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
namespace LostEmpire.Sound.Serializers.MusicBlockAttributeSet
{
    public class XmlSerializationWriterMusicBlockAttributeSet : XmlSerializationWriter {
        public void Write3_MusicBlockAttributeSet(object o) {
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"MusicBlockAttributeSet", @"");
                return;
            }
            TopLevelElement();
            Write2_MusicBlockAttributeSet(@"MusicBlockAttributeSet", @"", ((LostEmpire.Sound.MusicBlockAttributeSet)o), true, false);
        }

        private void Write2_MusicBlockAttributeSet(string n, string ns, LostEmpire.Sound.MusicBlockAttributeSet o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (!(t == typeof(LostEmpire.Sound.MusicBlockAttributeSet))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"MusicBlockAttributeSet", @"");
            // The list is wrapped in a MusicBlockAttributes element; because isNullable is false,
            // a null list writes no child element.
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.MusicBlockAttributes)), @"MusicBlockAttributes", @"", false, true);
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
