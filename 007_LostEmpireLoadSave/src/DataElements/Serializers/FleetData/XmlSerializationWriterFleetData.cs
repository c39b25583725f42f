/*
 * Writes a FleetData object as nested XML elements, along with the waypoints, ships, army, AI
 * command, goal and path objects it holds. Write10_FleetData is the entry point: it starts the
 * document and calls Write9_FleetData. Write9_FleetData emits the fleet's fields in a fixed order
 * and passes each nested object to its own Write method. Every nested writer is called with
 * needType false, so it rejects any object whose runtime type is not exactly the declared type,
 * then writes its fields between WriteStartElement and WriteEndElement. Numbers and booleans go
 * through XmlConvert, so their text does not depend on the current culture.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.FleetData {
    
    
    public class XmlSerializationWriterFleetData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write10_FleetData(object o) {
            WriteStartDocument();
            // A null fleet still produces a root, as a single nil FleetData element, rather than
            // an empty document.
            if ((o == null)) {
                WriteNullTagLiteral("FleetData", "");
                return;
            }
            TopLevelElement();
            // isNullable is true and needType is false. The null case has already been handled
            // above, and an instance of a class derived from FleetData throws inside
            // Write9_FleetData.
            Write9_FleetData("FleetData", "", ((LostEmpire.LoadSave.DataElements.FleetData)(o)), true, false);
        }
        
        /// <summary>
        /// Fields are written in the order of the statements below, so moving a line moves its
        /// element in the output.
        /// </summary>
        private void Write9_FleetData(string n, string ns, LostEmpire.LoadSave.DataElements.FleetData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With needType false, only an exact FleetData is written; an instance of any derived
            // type throws through CreateUnknownTypeException.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.FleetData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("FleetData", "");
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> a_1 = o.waypoints;
            // A null list writes no waypoints element at all, while an empty list writes an empty
            // waypoints wrapper, so the two cases can be told apart in the XML.
            if ((a_1 != null)) {
                WriteStartElement("waypoints", "", null, false);
                int ia_1 = 0;
                for (
                ; (ia_1 < a_1.Count); 
                ia_1 = (ia_1 + 1)) {
                    this.Write3_WayPointData("WayPointData", "", a_1[ia_1], false);
                }
                WriteEndElement();
            }
            // Integer fields are cast to int and written raw as decimal text, so an Index of 7
            // becomes <Index>7</Index>. Raw writing skips escaping, which digits and true/false
            // text do not need.
            WriteElementStringRaw("Index", "", System.Xml.XmlConvert.ToString(((int)(o.Index))));
            WriteElementStringRaw("Born", "", System.Xml.XmlConvert.ToString(o.Born));
            WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            // Name is free text, so it goes through WriteElementString, which escapes markup
            // characters; the numeric fields use the raw variant instead.
            WriteElementString("Name", "", o.Name);
            WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((int)(o.X))));
            WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((int)(o.Y))));
            WriteElementStringRaw("Order", "", System.Xml.XmlConvert.ToString(((int)(o.Order))));
            WriteElementStringRaw("Intercept", "", System.Xml.XmlConvert.ToString(((int)(o.Intercept))));
            WriteElementStringRaw("DSRange", "", System.Xml.XmlConvert.ToString(((int)(o.DSRange))));
            WriteElementStringRaw("CSRange", "", System.Xml.XmlConvert.ToString(((int)(o.CSRange))));
            WriteElementStringRaw("InOrbit", "", System.Xml.XmlConvert.ToString(o.InOrbit));
            // Each flag becomes its own boolean child holding "true" or "false", so the array
            // {true, false} writes two children in index order. A null array writes no ScannedBy
            // element.
            bool[] a_13 = o.ScannedBy;
            if ((a_13 != null)) {
                WriteStartElement("ScannedBy", "", null, false);
                int ia_13 = 0;
                for (
                ; (ia_13 < a_13.Length); 
                ia_13 = (ia_13 + 1)) {
                    WriteElementStringRaw("boolean", "", System.Xml.XmlConvert.ToString(a_13[ia_13]));
                }
                WriteEndElement();
            }
            // isNullable is false, so a null AICommand, armyData or Path writes no element, unlike
            // a null ship entry.
            this.Write5_CommandData("AICommand", "", o.AICommand, false, false);
            LostEmpire.LoadSave.DataElements.ShipData[] a_15 = o.ships;
            if ((a_15 != null)) {
                WriteStartElement("ships", "", null, false);
                int ia_15 = 0;
                for (
                ; (ia_15 < a_15.Length); 
                ia_15 = (ia_15 + 1)) {
                    // isNullable is true, so null slots are kept: a null entry becomes a nil
                    // ShipData element, and an array of length 3 with a null slot still yields
                    // three children.
                    this.Write6_ShipData("ShipData", "", a_15[ia_15], true, false);
                }
                WriteEndElement();
            }
            this.Write7_ArmyData("armyData", "", o.armyData, false, false);
            // Floats go through XmlConvert.ToString, which uses a dot as the decimal separator, so
            // 1.5 gives "1.5" whatever the machine culture.
            WriteElementStringRaw("drawRotation", "", System.Xml.XmlConvert.ToString(((float)(o.drawRotation))));
            WriteElementStringRaw("rotation", "", System.Xml.XmlConvert.ToString(((float)(o.rotation))));
            WriteElementStringRaw("oldRotation", "", System.Xml.XmlConvert.ToString(((float)(o.oldRotation))));
            WriteElementStringRaw("deltaRotation", "", System.Xml.XmlConvert.ToString(((float)(o.deltaRotation))));
            WriteElementStringRaw("rotationProgress", "", System.Xml.XmlConvert.ToString(((float)(o.rotationProgress))));
            WriteElementStringRaw("rotationSpeed", "", System.Xml.XmlConvert.ToString(((float)(o.rotationSpeed))));
            WriteElementStringRaw("isMissionTarget", "", System.Xml.XmlConvert.ToString(o.isMissionTarget));
            WriteElementStringRaw("FleetType", "", System.Xml.XmlConvert.ToString(((int)(o.FleetType))));
            this.Write8_PathData("Path", "", o.Path, false, false);
            // Path is the last child, and WriteEndElement(o) then closes the FleetData element
            // opened above.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Follows the same steps as the other nested writers: a null check, an exact-type check
        /// and an optional xsi:type, then the single target value.
        /// </summary>
        private void Write8_PathData(string n, string ns, LostEmpire.LoadSave.DataElements.PathData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PathData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("PathData", "");
            }
            WriteElementStringRaw("target", "", System.Xml.XmlConvert.ToString(o.target));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the army as four children, each cast to int and written as plain decimal text.
        /// </summary>
        private void Write7_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ArmyData", "");
            }
            WriteElementStringRaw("ArmySize", "", System.Xml.XmlConvert.ToString(((int)(o.ArmySize))));
            WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            WriteElementStringRaw("positionID", "", System.Xml.XmlConvert.ToString(((int)(o.positionID))));
            WriteElementStringRaw("positionType", "", System.Xml.XmlConvert.ToString(((int)(o.positionType))));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// The ships loop calls this with isNullable true, so a null ship writes a nil element here
        /// instead of being dropped.
        /// </summary>
        private void Write6_ShipData(string n, string ns, LostEmpire.LoadSave.DataElements.ShipData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ShipData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ShipData", "");
            }
            WriteElementStringRaw("HitPoints", "", System.Xml.XmlConvert.ToString(((int)(o.HitPoints))));
            WriteElementStringRaw("Damage", "", System.Xml.XmlConvert.ToString(((int)(o.Damage))));
            WriteElementStringRaw("HulldesignID", "", System.Xml.XmlConvert.ToString(((int)(o.HulldesignID))));
            WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            WriteElementStringRaw("HullClass", "", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            WriteElementStringRaw("Role", "", System.Xml.XmlConvert.ToString(((int)(o.Role))));
            WriteElementStringRaw("ownerFleetID", "", System.Xml.XmlConvert.ToString(((int)(o.ownerFleetID))));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes type and asset as integers, then nests the goal under a target element through
        /// Write4_GoalData. A null goal writes nothing, because isNullable is false there.
        /// </summary>
        private void Write5_CommandData(string n, string ns, LostEmpire.LoadSave.DataElements.CommandData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.CommandData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("CommandData", "");
            }
            WriteElementStringRaw("type", "", System.Xml.XmlConvert.ToString(((int)(o.type))));
            WriteElementStringRaw("asset", "", System.Xml.XmlConvert.ToString(((int)(o.asset))));
            this.Write4_GoalData("target", "", o.target, false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// priority is written as a float, and upgradeBudget goes to XmlConvert.ToString without a
        /// cast, so its text follows the overload chosen for its declared type.
        /// </summary>
        private void Write4_GoalData(string n, string ns, LostEmpire.LoadSave.DataElements.GoalData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GoalData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("GoalData", "");
            }
            WriteElementStringRaw("targettype", "", System.Xml.XmlConvert.ToString(((int)(o.targettype))));
            WriteElementStringRaw("target", "", System.Xml.XmlConvert.ToString(((int)(o.target))));
            WriteElementStringRaw("priority", "", System.Xml.XmlConvert.ToString(((float)(o.priority))));
            WriteElementStringRaw("type", "", System.Xml.XmlConvert.ToString(((int)(o.type))));
            WriteElementStringRaw("upgradeBudget", "", System.Xml.XmlConvert.ToString(o.upgradeBudget));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the waypoint's position as a nested Vector3 element, followed by
        /// canReachDestination.
        /// </summary>
        private void Write3_WayPointData(string n, string ns, LostEmpire.LoadSave.DataElements.WayPointData o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.WayPointData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("WayPointData", "");
            }
            this.Write2_Vector3("position", "", o.position, false);
            WriteElementStringRaw("canReachDestination", "", System.Xml.XmlConvert.ToString(o.canReachDestination));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Vector3 is a value type, so there is no null case, and GetType on a Vector3 parameter
        /// always returns Vector3.
        /// </summary>
        private void Write2_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("Vector3", "");
            }
            // The components are written as X, Y and Z children, each as a culture-invariant float
            // string.
            WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((float)(o.X))));
            WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            WriteElementStringRaw("Z", "", System.Xml.XmlConvert.ToString(((float)(o.Z))));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// There are no callbacks to register; the override exists because the base class declares
        /// the method abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
