/*
 * Writes a LostEmpire.SoundSetting as XML. Write3_SoundSetting starts the document and writes a
 * nil SoundSetting element for null. Otherwise it calls Write2_SoundSetting, which writes eight
 * child elements in a fixed order: four on/off flags, then four volumes.
 */
namespace LostEmpire.Serializers.SoundSetting {
    using System;
    using System.Xml.Serialization;
    
    public class XmlSerializationWriterSoundSetting : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_SoundSetting(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("SoundSetting", "");
                return;
            }
            this.TopLevelElement();
            this.Write2_SoundSetting("SoundSetting", "", ((global::LostEmpire.SoundSetting)(o)), true, false);
        }
        
        /// <summary>
        /// Rejects any runtime type other than exactly SoundSetting when needType is false, and
        /// adds an xsi:type attribute when needType is true.
        /// </summary>
        private void Write2_SoundSetting(string n, string ns, global::LostEmpire.SoundSetting o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.SoundSetting))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("SoundSetting", "");
            }
            // Booleans are written as lowercase "true" or "false".
            this.WriteElementStringRaw("MusicOn", "", System.Xml.XmlConvert.ToString(((bool)(o.@MusicOn))));
            this.WriteElementStringRaw("BattleViewEffectsOn", "", System.Xml.XmlConvert.ToString(((bool)(o.@BattleViewEffectsOn))));
            this.WriteElementStringRaw("BattleViewAmbientOn", "", System.Xml.XmlConvert.ToString(((bool)(o.@BattleViewAmbientOn))));
            this.WriteElementStringRaw("InterfaceOn", "", System.Xml.XmlConvert.ToString(((bool)(o.@InterfaceOn))));
            // XmlConvert formats floats independently of culture, so 0.75 is always written as
            // "0.75" and never "0,75". NaN is written as "NaN" and infinities as "INF" or "-INF".
            this.WriteElementStringRaw("MusicVolume", "", System.Xml.XmlConvert.ToString(((float)(o.@MusicVolume))));
            this.WriteElementStringRaw("BattleViewEffectsVolume", "", System.Xml.XmlConvert.ToString(((float)(o.@BattleViewEffectsVolume))));
            this.WriteElementStringRaw("BattleViewAmbientVolume", "", System.Xml.XmlConvert.ToString(((float)(o.@BattleViewAmbientVolume))));
            this.WriteElementStringRaw("InterfaceVolume", "", System.Xml.XmlConvert.ToString(((float)(o.@InterfaceVolume))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Nothing is registered; the override exists because the base class declares the method
        /// abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
