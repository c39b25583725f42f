/*
 * Writes a TutorialManagerData object as an XML document with a single TutorialManagerData root
 * element. The public entry method starts the document and writes a nil-marked element for null.
 * Otherwise it passes the object to a private method that checks the exact runtime type and writes
 * the two child elements in a fixed order.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.TutorialManagerData {
    #pragma warning disable 1591
    
    public class XmlSerializationWriterTutorialManagerData : global::System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_TutorialManagerData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"TutorialManagerData", @"");
                return;
            }
            this.TopLevelElement();
            this.Write2_TutorialManagerData(@"TutorialManagerData", @"", ((global::LostEmpire.LoadSave.DataElements.TutorialManagerData)(o)), true, false);
        }
        
        private void Write2_TutorialManagerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.TutorialManagerData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, as the entry method passes, a subclass instance is rejected
            // rather than written with an xsi:type.
            if ((needType == false)) {
                global::System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.TutorialManagerData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"TutorialManagerData", @"");
            }
            // windowVisited writes its own content inside a windowVisited element and is not
            // marked nullable.
            this.WriteSerializable(((global::System.Xml.Serialization.IXmlSerializable)(o.windowVisited)), @"windowVisited", @"", false, true);
            this.WriteElementStringRaw(@"tutorialMode", @"", global::System.Xml.XmlConvert.ToString(o.tutorialMode));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// No callbacks are registered, so writing depends only on the methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
    #pragma warning restore 1591
}
