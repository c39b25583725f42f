/*
 * Writes fleet data as XML and plugs a FleetData serializer into System.Xml.Serialization.
 * XmlSerializerContract answers the framework's lookups for the single FleetData type: a
 * method-name table for reading and writing, a FleetDataSerializer per request, and type checks.
 * FleetDataSerializer gets its reader and writer from XmlSerializer1 and casts them to the
 * FleetData-specific classes. XmlSerializationWriterFleet_Info writes a Fleet_Info tree from the
 * top down: Write11 opens the document, Write10 wraps the fleets, and Write9 writes each fleet and
 * calls the smaller writers for waypoints, vectors, commands, goals, ships, armies and paths. Each
 * smaller writer handles null, checks the exact type, opens an element, writes its children in a
 * fixed order and closes the element.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.FleetData {
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Base for the typed serializer: the framework calls CreateReader and CreateWriter to get the
    /// reader and writer it then passes to Serialize and Deserialize, and the casts in
    /// FleetDataSerializer depend on these overrides returning the FleetData-specific classes.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderFleetData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterFleetData();
        }
    }
    
    public sealed class FleetDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement first moves past whitespace and comments to content, so this accepts only
        /// a start element named FleetData with an empty namespace URI.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"FleetData", @"");
        }
        
        /// <summary>
        /// The cast holds because the writer passed in is the one CreateWriter built; any other
        /// writer type would throw InvalidCastException here.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterFleetData)(writer)).Write10_FleetData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderFleetData)(reader)).Read10_FleetData();
        }
    }
    
    /// <summary>
    /// Lookup object the serialization framework queries for prebuilt read and write code; every
    /// table and check here covers exactly one type, FleetData.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Each of the three tables stays null until its property is first read, and is then kept
        /// for later calls on this instance.
        /// </summary>
        private global::System.Collections.Hashtable readMethods = null;
        
        private global::System.Collections.Hashtable writeMethods = null;
        
        private global::System.Collections.Hashtable typedSerializers = null;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderFleetData();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterFleetData();
            }
        }
        
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and assigned to the field only once complete, so
                // a caller never sees a half-built table; without a lock, two threads may both
                // build one, and the second check keeps only the first assignment that lands.
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The same key string appears in WriteMethods and TypedSerializers, so the
                    // three tables line up entry for entry.
                    _tmp["LostEmpire.LoadSave.DataElements.FleetData::"] = @"Read10_FleetData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.FleetData::"] = @"Write10_FleetData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add would throw on a duplicate key, which cannot happen here because the
                    // table is new and gets one entry.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.FleetData::", new FleetDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            // Exact type equality, so a class derived from FleetData is reported as not
            // serializable.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.FleetData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Hands out a new serializer on each call; every other type, including subclasses of
        /// FleetData, gets null.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.FleetData))) {
                return new FleetDataSerializer();
            }
            return null;
        }
    }
}

namespace LostEmpire.LoadSave.DataElements.Serializers.Fleet_Info {
    using System;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterFleet_Info : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point: the document is started before anything else, a null root becomes a
        /// nil Fleet_Info element with nothing under it, and otherwise TopLevelElement is called
        /// before the root is written with isNullable true and needType false.
        /// </summary>
        public void Write11_Fleet_Info(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"Fleet_Info", @"");
                return;
            }
            this.TopLevelElement();
            // The cast throws InvalidCastException if o is not a Fleet_Info, before any element is
            // written.
            this.Write10_Fleet_Info(@"Fleet_Info", @"", ((LostEmpire.LoadSave.DataElements.Fleet_Info)(o)), true, false);
        }
        
        /// <summary>
        /// n and ns name the element; isNullable chooses between a nil element and no output for
        /// null; needType false requires the exact type and writes no xsi:type, true writes
        /// xsi:type and skips the check.
        /// </summary>
        private void Write10_Fleet_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Fleet_Info o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t;
            if ((needType == false)) {
                t = o.GetType();
                // A subclass of Fleet_Info is rejected with an exception rather than written as
                // its base type.
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Fleet_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // Passing o here and again to WriteEndElement(o) lets the base writer keep track of
            // the objects currently being written.
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"Fleet_Info", @"");
            }
            // A null array writes no fleets element at all, while an empty array writes an empty
            // one; entries are nullable, so two fleets where the second is null give two FleetData
            // children, the second with xsi:nil set.
            LostEmpire.LoadSave.DataElements.FleetData[] a_0 = ((LostEmpire.LoadSave.DataElements.FleetData[])(((LostEmpire.LoadSave.DataElements.FleetData[])(o.fleets))));
            if ((a_0 != null)) {
                // Plain wrapper element with no object attached, closed by the parameterless
                // WriteEndElement below.
                this.WriteStartElement(@"fleets", @"", null, false);
                for (int ia_0 = 0; (ia_0 < a_0.Length); ia_0 = (ia_0 + 1)) {
                    this.Write9_FleetData(@"FleetData", @"", ((LostEmpire.LoadSave.DataElements.FleetData)(a_0[ia_0])), true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Child elements come out in the order of the calls below, so moving a call changes the
        /// layout of the XML this writer produces.
        /// </summary>
        private void Write9_FleetData(string n, string ns, LostEmpire.LoadSave.DataElements.FleetData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t;
            if ((needType == false)) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.FleetData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"FleetData", @"");
            }
            // The count is read once before the loop, so the list must not change while it is
            // written; Write3 has no null branch and calls GetType on its argument, so every
            // waypoint entry has to be non-null.
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData> a_0 = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>)(((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.WayPointData>)(o.waypoints))));
            if ((a_0 != null)) {
                this.WriteStartElement(@"waypoints", @"", null, false);
                int ia_0 = 0;
                for (int ca_0 = a_0.Count; (ia_0 < ca_0); ia_0 = (ia_0 + 1)) {
                    this.Write3_WayPointData(@"WayPointData", @"", ((LostEmpire.LoadSave.DataElements.WayPointData)(a_0[ia_0])), false);
                }
                this.WriteEndElement();
            }
            // Numbers and booleans go through XmlConvert, which does not depend on culture, and
            // are written raw because their text never needs escaping; an X of 1.5 gives
            // <X>1.5</X> and a true Intercept gives <Intercept>true</Intercept>.
            this.WriteElementStringRaw(@"Index", @"", System.Xml.XmlConvert.ToString(((int)(o.Index))));
            this.WriteElementStringRaw(@"Born", @"", System.Xml.XmlConvert.ToString(((int)(o.Born))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            // Name is free text, so it goes through WriteElementString, which escapes it, instead
            // of the raw writer used for numbers.
            this.WriteElementString(@"Name", @"", ((string)(o.Name)));
            this.WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((float)(o.X))));
            this.WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            this.WriteElementStringRaw(@"Order", @"", System.Xml.XmlConvert.ToString(((int)(o.Order))));
            this.WriteElementStringRaw(@"Intercept", @"", System.Xml.XmlConvert.ToString(((bool)(o.Intercept))));
            this.WriteElementStringRaw(@"DSRange", @"", System.Xml.XmlConvert.ToString(((int)(o.DSRange))));
            this.WriteElementStringRaw(@"CSRange", @"", System.Xml.XmlConvert.ToString(((int)(o.CSRange))));
            this.WriteElementStringRaw(@"InOrbit", @"", System.Xml.XmlConvert.ToString(((bool)(o.InOrbit))));
            // Each flag becomes its own boolean child in array order; {true, false} gives
            // <ScannedBy><boolean>true</boolean><boolean>false</boolean></ScannedBy>, and a null
            // array writes no ScannedBy element.
            System.Boolean[] a_18 = ((bool[])(((bool[])(o.ScannedBy))));
            if ((a_18 != null)) {
                this.WriteStartElement(@"ScannedBy", @"", null, false);
                for (int ia_18 = 0; (ia_18 < a_18.Length); ia_18 = (ia_18 + 1)) {
                    this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a_18[ia_18]))));
                }
                this.WriteEndElement();
            }
            // isNullable is false here, so a null AICommand writes nothing at all, unlike a null
            // entry in ships, which writes a nil element.
            this.Write5_CommandData(@"AICommand", @"", ((LostEmpire.LoadSave.DataElements.CommandData)(o.AICommand)), false, false);
            LostEmpire.LoadSave.DataElements.ShipData[] a_20 = ((LostEmpire.LoadSave.DataElements.ShipData[])(((LostEmpire.LoadSave.DataElements.ShipData[])(o.ships))));
            if ((a_20 != null)) {
                this.WriteStartElement(@"ships", @"", null, false);
                for (int ia_20 = 0; (ia_20 < a_20.Length); ia_20 = (ia_20 + 1)) {
                    this.Write6_ShipData(@"ShipData", @"", ((LostEmpire.LoadSave.DataElements.ShipData)(a_20[ia_20])), true, false);
                }
                this.WriteEndElement();
            }
            // A null armyData writes no element, as with AICommand and Path.
            this.Write7_ArmyData(@"armyData", @"", ((LostEmpire.LoadSave.DataElements.ArmyData)(o.armyData)), false, false);
            this.WriteElementStringRaw(@"drawRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.drawRotation))));
            this.WriteElementStringRaw(@"rotation", @"", System.Xml.XmlConvert.ToString(((float)(o.rotation))));
            this.WriteElementStringRaw(@"oldRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.oldRotation))));
            this.WriteElementStringRaw(@"deltaRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.deltaRotation))));
            this.WriteElementStringRaw(@"rotationProgress", @"", System.Xml.XmlConvert.ToString(((float)(o.rotationProgress))));
            this.WriteElementStringRaw(@"rotationSpeed", @"", System.Xml.XmlConvert.ToString(((float)(o.rotationSpeed))));
            this.WriteElementStringRaw(@"isMissionTarget", @"", System.Xml.XmlConvert.ToString(((bool)(o.isMissionTarget))));
            this.WriteElementStringRaw(@"FleetType", @"", System.Xml.XmlConvert.ToString(((int)(o.FleetType))));
            this.Write8_PathData(@"Path", @"", ((LostEmpire.LoadSave.DataElements.PathData)(o.Path)), false, false);
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// A path is written as a single target element; a null path written from Write9 writes
        /// nothing.
        /// </summary>
        private void Write8_PathData(string n, string ns, LostEmpire.LoadSave.DataElements.PathData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PathData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"PathData", @"");
            }
            this.WriteElementStringRaw(@"target", @"", System.Xml.XmlConvert.ToString(((int)(o.target))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Writes the army's size, owner and position fields as integer children in this order.
        /// </summary>
        private void Write7_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"ArmyData", @"");
            }
            this.WriteElementStringRaw(@"ArmySize", @"", System.Xml.XmlConvert.ToString(((int)(o.ArmySize))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw(@"positionID", @"", System.Xml.XmlConvert.ToString(((int)(o.positionID))));
            this.WriteElementStringRaw(@"positionType", @"", System.Xml.XmlConvert.ToString(((int)(o.positionType))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Each ship writes seven integer children, ending with the id of its owning fleet; null
        /// ships are handled by the caller's isNullable flag.
        /// </summary>
        private void Write6_ShipData(string n, string ns, LostEmpire.LoadSave.DataElements.ShipData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ShipData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"ShipData", @"");
            }
            this.WriteElementStringRaw(@"HitPoints", @"", System.Xml.XmlConvert.ToString(((int)(o.HitPoints))));
            this.WriteElementStringRaw(@"Damage", @"", System.Xml.XmlConvert.ToString(((int)(o.Damage))));
            this.WriteElementStringRaw(@"HulldesignID", @"", System.Xml.XmlConvert.ToString(((int)(o.HulldesignID))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            this.WriteElementStringRaw(@"Role", @"", System.Xml.XmlConvert.ToString(((int)(o.Role))));
            this.WriteElementStringRaw(@"ownerFleetID", @"", System.Xml.XmlConvert.ToString(((int)(o.ownerFleetID))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// A command nests its GoalData under an element named target; because isNullable is false
        /// there, a command with a null target writes only type and asset.
        /// </summary>
        private void Write5_CommandData(string n, string ns, LostEmpire.LoadSave.DataElements.CommandData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.CommandData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"CommandData", @"");
            }
            this.WriteElementStringRaw(@"type", @"", System.Xml.XmlConvert.ToString(((int)(o.type))));
            this.WriteElementStringRaw(@"asset", @"", System.Xml.XmlConvert.ToString(((int)(o.asset))));
            this.Write4_GoalData(@"target", @"", ((LostEmpire.LoadSave.DataElements.GoalData)(o.target)), false, false);
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// A goal mixes integer fields with a float priority, and XmlConvert writes all of them
        /// without depending on culture.
        /// </summary>
        private void Write4_GoalData(string n, string ns, LostEmpire.LoadSave.DataElements.GoalData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.GoalData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"GoalData", @"");
            }
            this.WriteElementStringRaw(@"targettype", @"", System.Xml.XmlConvert.ToString(((int)(o.targettype))));
            this.WriteElementStringRaw(@"target", @"", System.Xml.XmlConvert.ToString(((int)(o.target))));
            this.WriteElementStringRaw(@"priority", @"", System.Xml.XmlConvert.ToString(((float)(o.priority))));
            this.WriteElementStringRaw(@"type", @"", System.Xml.XmlConvert.ToString(((int)(o.type))));
            this.WriteElementStringRaw(@"upgradeBudget", @"", System.Xml.XmlConvert.ToString(((int)(o.upgradeBudget))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Unlike the other writers there is no isNullable parameter and no null test, so this must
        /// only be given a non-null waypoint.
        /// </summary>
        private void Write3_WayPointData(string n, string ns, LostEmpire.LoadSave.DataElements.WayPointData o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.WayPointData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"WayPointData", @"");
            }
            // The position becomes a nested position element holding X, Y and Z children.
            this.Write2_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)(o.position)), false);
            this.WriteElementStringRaw(@"canReachDestination", @"", System.Xml.XmlConvert.ToString(((bool)(o.canReachDestination))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// Vector3 is a value type, so there is no null case, and GetType on it always yields
        /// Vector3.
        /// </summary>
        private void Write2_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"Vector3", @"");
            }
            this.WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((float)(o.X))));
            this.WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            this.WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(((float)(o.Z))));
            this.WriteEndElement(((object)(o)));
        }
        
        /// <summary>
        /// The base class declares this abstract; nothing is registered here, so this writer sets
        /// up no callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
