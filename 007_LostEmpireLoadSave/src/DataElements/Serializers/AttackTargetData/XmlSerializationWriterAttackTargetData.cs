/*
 * Writes AttackTargetData objects as XML, including the FleetAttackTargetData and
 * SystemAttackTargetData subclasses. Write6_AttackTargetData opens the document and passes the
 * object to Write5_AttackTargetData. Write5 writes the base type itself; for either known
 * subclass, it delegates to the matching method with needType true, so the element carries an
 * xsi:type naming the subclass. Every form writes raceType and playerToAttackIndex, and the
 * subclasses add fleetIndex or SystemIndex after them. Write1_AttackRaceTypes supplies the enum
 * text.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.AttackTargetData {
    using System;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterAttackTargetData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write6_AttackTargetData(object o) {
            WriteStartDocument();
            // A null object is written as an AttackTargetData element marked nil.
            if (o == null) {
                WriteNullTagLiteral(@"AttackTargetData", @"");
                return;
            }
            TopLevelElement();
            // needType is false here, so the runtime type of the object decides which write method
            // runs.
            Write5_AttackTargetData(@"AttackTargetData", @"", ((global::LostEmpire.LoadSave.DataElements.AttackTargetData)(o)), true, false);
        }
        
        private void Write5_AttackTargetData(string n, string ns, global::LostEmpire.LoadSave.DataElements.AttackTargetData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // An exact AttackTargetData is written below, the two listed subclasses are
            // dispatched, and any other type throws. A class derived from FleetAttackTargetData,
            // for instance, equals neither listed type and is rejected.
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.AttackTargetData))) {
                    if ((t == typeof(global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData))) {
                        // The caller's element name n and isNullable are passed on unchanged. The
                        // subclass is marked only by the xsi:type that needType true adds.
                        Write4_SystemAttackTargetData(n, ns, ((global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData)(o)), isNullable, true);
                        return;
                    }
                    else if ((t == typeof(global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData))) {
                        Write3_FleetAttackTargetData(n, ns, ((global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData)(o)), isNullable, true);
                        return;
                    }
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, ((global::LostEmpire.LoadSave.DataElements.AttackTargetData)(o)), false, null);
            if (needType) WriteXsiType(@"AttackTargetData", @"");
            // raceType is written as the enum member name, and playerToAttackIndex as invariant
            // integer text.
            WriteElementString(@"raceType", @"", Write1_AttackRaceTypes(o.raceType));
            WriteElementStringRaw(@"playerToAttackIndex", @"", System.Xml.XmlConvert.ToString(o.playerToAttackIndex));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Only Minor, Major and Immortal are accepted. Any other value, such as an undefined
        /// number cast to AttackRaceTypes, throws with that number.
        /// </summary>
        private string Write1_AttackRaceTypes(global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Minor: s = @"Minor"; break;
                case global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Major: s = @"Major"; break;
                case global::LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes.Immortal: s = @"Immortal"; break;
                default: throw CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Missions.Templates.AttackRaceTypes");
            }
            return s;
        }
        
        private void Write3_FleetAttackTargetData(string n, string ns, global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // When called from Write5, needType is always true, so this exact-type check is
            // skipped and the xsi:type below is written.
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData))) {
                    throw CreateUnknownTypeException(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)(o)));
                }
            }
            WriteStartElement(n, ns, ((global::LostEmpire.LoadSave.DataElements.FleetAttackTargetData)(o)), false, null);
            if (needType) WriteXsiType(@"FleetAttackTargetData", @"");
            // The base fields are read through an AttackTargetData cast and written before the
            // subclass field, in the same order the base form uses.
            WriteElementString(@"raceType", @"", Write1_AttackRaceTypes(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)o).raceType));
            WriteElementStringRaw(@"playerToAttackIndex", @"", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)o).playerToAttackIndex));
            WriteElementStringRaw(@"fleetIndex", @"", System.Xml.XmlConvert.ToString(o.fleetIndex));
            WriteEndElement(o);
        }
        
        private void Write4_SystemAttackTargetData(string n, string ns, global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // When called from Write5, needType is always true, so this check is skipped and
            // SystemAttackTargetData is named in xsi:type.
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData))) {
                    throw CreateUnknownTypeException(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)(o)));
                }
            }
            WriteStartElement(n, ns, ((global::LostEmpire.LoadSave.DataElements.SystemAttackTargetData)(o)), false, null);
            if (needType) WriteXsiType(@"SystemAttackTargetData", @"");
            WriteElementString(@"raceType", @"", Write1_AttackRaceTypes(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)o).raceType));
            WriteElementStringRaw(@"playerToAttackIndex", @"", System.Xml.XmlConvert.ToString(((global::LostEmpire.LoadSave.DataElements.AttackTargetData)o).playerToAttackIndex));
            // The subclass field is written under the element name SystemIndex, with the same
            // capitalisation as the field.
            WriteElementStringRaw(@"SystemIndex", @"", System.Xml.XmlConvert.ToString(o.SystemIndex));
            WriteEndElement(o);
        }
        
        /// <remarks/>
        protected override void InitCallbacks() {
        }
    }
}

#pragma warning restore 1591
