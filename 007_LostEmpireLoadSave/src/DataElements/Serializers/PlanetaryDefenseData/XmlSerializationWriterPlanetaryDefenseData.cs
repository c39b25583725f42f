/*
 * Writes a PlanetaryDefenseData object, including its nested DefendingArmy, as XML.
 * Write4_PlanetaryDefenseData starts the document and passes the object to
 * Write3_PlanetaryDefenseData, which writes the army through Write2_ArmyData and then the
 * remaining integer and flag fields as child elements in a fixed order. Both element writers
 * require the exact declared type and write no xsi:type.
 */
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetaryDefenseData {
    public class XmlSerializationWriterPlanetaryDefenseData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write4_PlanetaryDefenseData(object o) {
            this.WriteStartDocument();
            // A null object becomes a nil PlanetaryDefenseData element, and nothing more is
            // written.
            if ((o == null)) {
                this.WriteNullTagLiteral("PlanetaryDefenseData", "");
                return;
            }
            this.TopLevelElement();
            this.Write3_PlanetaryDefenseData("PlanetaryDefenseData", "", ((LostEmpire.LoadSave.DataElements.PlanetaryDefenseData)(o)), true, false);
        }
        
        private void Write3_PlanetaryDefenseData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // needType is false from the entry point, so an instance of a type derived from
            // PlanetaryDefenseData throws.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PlanetaryDefenseData", "");
            }
            // The army is written first, with isNullable false, so a null DefendingArmy leaves out
            // the DefendingArmy element entirely instead of writing a nil element.
            this.Write2_ArmyData("DefendingArmy", "", ((LostEmpire.LoadSave.DataElements.ArmyData)(o.DefendingArmy)), false, false);
            // The remaining fields follow in this order; bool values become true or false, and
            // integers are written in invariant form.
            this.WriteElementStringRaw("targetArmySize", "", System.Xml.XmlConvert.ToString(((int)(o.targetArmySize))));
            this.WriteElementStringRaw("maximizeArmy", "", System.Xml.XmlConvert.ToString(((bool)(o.maximizeArmy))));
            this.WriteElementStringRaw("AntiShipWeapons", "", System.Xml.XmlConvert.ToString(((int)(o.AntiShipWeapons))));
            this.WriteElementStringRaw("TargetAntiShipWeapons", "", System.Xml.XmlConvert.ToString(((int)(o.TargetAntiShipWeapons))));
            this.WriteElementStringRaw("maximizeAntiShipWeapons", "", System.Xml.XmlConvert.ToString(((bool)(o.maximizeAntiShipWeapons))));
            this.WriteElementStringRaw("PlanetaryShieldGenerators", "", System.Xml.XmlConvert.ToString(((int)(o.PlanetaryShieldGenerators))));
            this.WriteElementStringRaw("currentShieldStrength", "", System.Xml.XmlConvert.ToString(((int)(o.currentShieldStrength))));
            this.WriteElementStringRaw("owningSystemID", "", System.Xml.XmlConvert.ToString(((int)(o.owningSystemID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an ArmyData element named n with its four integer fields as children.
        /// </summary>
        private void Write2_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Only an exact ArmyData instance is accepted here; a derived type throws.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ArmyData", "");
            }
            // For example, ArmySize 10 and OwnerID 2 are written as
            // <ArmySize>10</ArmySize><OwnerID>2</OwnerID>, followed by positionID and
            // positionType.
            this.WriteElementStringRaw("ArmySize", "", System.Xml.XmlConvert.ToString(((int)(o.ArmySize))));
            this.WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw("positionID", "", System.Xml.XmlConvert.ToString(((int)(o.positionID))));
            this.WriteElementStringRaw("positionType", "", System.Xml.XmlConvert.ToString(((int)(o.positionType))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// No callbacks are registered, since these writers call each other directly.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
