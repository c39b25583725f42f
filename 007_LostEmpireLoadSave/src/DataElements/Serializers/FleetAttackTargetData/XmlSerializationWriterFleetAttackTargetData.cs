/*
 * Writes a FleetAttackTargetData object as XML. Write6_FleetAttackTargetData starts the document
 * and emits a nil-marked element for null. Otherwise Write5_FleetAttackTargetData writes raceType,
 * playerToAttackIndex and fleetIndex as child elements in that fixed order, with
 * Write1_AttackRaceTypes turning the enum into its member name.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.FleetAttackTargetData
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Globalization;
    
    
    public class XmlSerializationWriterFleetAttackTargetData : System.Xml.Serialization.XmlSerializationWriter
    {
        public void Write6_FleetAttackTargetData(object o)
        {
            WriteStartDocument();
            if ((o == null))
            {
                WriteNullTagLiteral(@"FleetAttackTargetData", @"");
                return;
            }
            TopLevelElement();
            // needType is false, so the object must be exactly FleetAttackTargetData; a derived
            // type throws instead of being written with xsi:type.
            Write5_FleetAttackTargetData(@"FleetAttackTargetData", @"", ((global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData)(o)), true, false);
        }
        
        private void Write5_FleetAttackTargetData(string n, string ns, global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                // When isNullable is false, a null object writes nothing at all.
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData)))
                {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"FleetAttackTargetData", @"");
            // raceType and playerToAttackIndex are read through the AttackTargetData type, while
            // fleetIndex is read directly from the object.
            WriteElementString(@"raceType", @"", Write1_AttackRaceTypes(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)(o)).raceType));
            // Numbers are written with XmlConvert, so the text does not depend on the current
            // culture.
            WriteElementStringRaw(@"playerToAttackIndex", @"", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)(o)).playerToAttackIndex));
            WriteElementStringRaw(@"fleetIndex", @"", System.Xml.XmlConvert.ToString(o.fleetIndex));
            WriteEndElement(o);
        }
        
        private string Write1_AttackRaceTypes(global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes v)
        {
            string s = null;
            switch (((global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes)(v)))
            {
                case global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Minor:
                    s = @"Minor";
                    break;
                case global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Major:
                    s = @"Major";
                    break;
                case global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Immortal:
                    s = @"Immortal";
                    break;
                // Any value other than the three handled above, such as one cast from an integer,
                // throws with its numeric value shown as invariant-culture text.
                default:
                    throw CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes");
            }
            return s;
        }
        
        protected override void InitCallbacks()
        {
        }
    }
}
