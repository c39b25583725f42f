/*
 * Writes a PlanetarySystemData graph as XML, using the element names that the PlanetarySystemData
 * reader matches. Write9_PlanetarySystemData starts the document and handles a null root.
 * Write8_PlanetarySystemData emits the children in a fixed order and passes nested objects to the
 * other Write methods, and Write2_Vector3 serves both the system position and queued item
 * positions. Numbers go through XmlConvert.ToString, so the text does not depend on culture and
 * parses back with the XmlConvert methods the reader uses.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetarySystemData {

    public class XmlSerializationWriterPlanetarySystemData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Public entry point. A null argument produces a nil PlanetarySystemData root instead of
        /// throwing. Otherwise TopLevelElement marks the element that follows as the top-level one
        /// before Write8 writes it.
        /// </summary>
        public void Write9_PlanetarySystemData(object o) {
            // WriteStartDocument writes the XML declaration only if nothing has been written yet.
            WriteStartDocument();
            if (o == null) {
                WriteNullTagLiteral(@"PlanetarySystemData", @"");
                return;
            }
            TopLevelElement();
            Write8_PlanetarySystemData(@"PlanetarySystemData", @"", ((LostEmpire.LoadSave.DataElements.PlanetarySystemData)o), true, false);
        }
        
        /// <summary>
        /// With needType false, the runtime type must be exactly PlanetarySystemData. A subclass
        /// instance throws CreateUnknownTypeException rather than being written with an xsi:type.
        /// </summary>
        private void Write8_PlanetarySystemData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetarySystemData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                // With isNullable false, a null object writes nothing, so the element is simply
                // absent from the output.
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t;
            if (!needType) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetarySystemData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlanetarySystemData", @"");
            // WriteElementStringRaw writes its text without escaping, which is sound for
            // XmlConvert number output. This element order matches the reader's branch order,
            // though the reader accepts any order.
            WriteElementStringRaw(@"Index", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Index)));
            // Name is the one free-text child and goes through WriteElementString, which escapes
            // characters such as < and &.
            WriteElementString(@"Name", @"", ((System.String)o.Name));
            WriteElementStringRaw(@"IsColonized", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.IsColonized)));
            WriteElementStringRaw(@"Owner", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Owner)));
            WriteElementStringRaw(@"Special", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Special)));
            WriteElementStringRaw(@"SpecialDestination", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.SpecialDestination)));
            WriteElementStringRaw(@"SunType", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.SunType)));
            WriteElementStringRaw(@"MainPlanet", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.MainPlanet)));
            WriteElementStringRaw(@"Brightness", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Brightness)));
            // A float is written in XmlConvert form, so 21.5f becomes 21.5 and special values
            // become INF, -INF or NaN, all of which XmlConvert.ToSingle reads back.
            WriteElementStringRaw(@"AverageTemperature", @"", System.Xml.XmlConvert.ToString((System.Single)o.AverageTemperature));
            WriteElementStringRaw(@"Terraforming", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Terraforming)));
            WriteElementStringRaw(@"Agriculture_Areas", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Agriculture_Areas)));
            WriteElementStringRaw(@"Mineral_Density", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Mineral_Density)));
            WriteElementStringRaw(@"ConstructionMaterials", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.ConstructionMaterials)));
            WriteElementStringRaw(@"TradeGoods", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.TradeGoods)));
            WriteElementStringRaw(@"AreasForBioShperes", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.AreasForBioShperes)));
            WriteElementStringRaw(@"Inhabitants", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Inhabitants)));
            WriteElementStringRaw(@"Farms", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Farms)));
            WriteElementStringRaw(@"Mines", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Mines)));
            WriteElementStringRaw(@"SpaceYards", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.SpaceYards)));
            WriteElementStringRaw(@"TradePorts", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.TradePorts)));
            WriteElementStringRaw(@"Biospheres", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Biospheres)));
            // A null array writes no element, so on reading the field keeps its constructor value.
            // An empty array writes an empty wrapper that reads back as a zero-length array, and
            // {4, 7} becomes a wrapper with two int children.
            System.Int32[] a0 = ((System.Int32[])o.ExtraMineralsForImprovements);
            if ((a0 != null)) {
                WriteStartElement(@"ExtraMineralsForImprovements", @"", null, false);
                for (int ai0 = 0; ai0 < a0.Length; ai0++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((System.Int32)a0[ai0])));
                }
                WriteEndElement();
            }
            WriteElementStringRaw(@"Population", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Population)));
            WriteElementStringRaw(@"BasePopulation", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.BasePopulation)));
            WriteElementStringRaw(@"SystemType", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.SystemType)));
            System.Int32[] a1 = ((System.Int32[])o.Contact);
            if ((a1 != null)) {
                WriteStartElement(@"Contact", @"", null, false);
                for (int ai1 = 0; ai1 < a1.Length; ai1++) {
                    WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((System.Int32)a1[ai1])));
                }
                WriteEndElement();
            }
            // Scanned entries are written as boolean children with the text "true" or "false".
            System.Boolean[] a2 = ((System.Boolean[])o.Scanned);
            if ((a2 != null)) {
                WriteStartElement(@"Scanned", @"", null, false);
                for (int ai2 = 0; ai2 < a2.Length; ai2++) {
                    WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((System.Boolean)a2[ai2])));
                }
                WriteEndElement();
            }
            WriteElementStringRaw(@"StoryID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.StoryID)));
            WriteElementStringRaw(@"StoryType", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.StoryType)));
            // BuildQueue is passed with isNullable false, so a null queue is omitted rather than
            // written as nil, which matches the reader's lack of nil handling on this child.
            Write4_BuildQueueData(@"BuildQueue", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueData)o.BuildQueue), false, false);
            // Position is a struct and is written unconditionally, zero components included.
            Write2_Vector3(@"Position", @"", ((Microsoft.DirectX.Vector3)o.Position), false);
            LostEmpire.LoadSave.DataElements.PlanetData[] a3 = ((LostEmpire.LoadSave.DataElements.PlanetData[])o.Planets);
            if ((a3 != null)) {
                WriteStartElement(@"Planets", @"", null, false);
                for (int ai3 = 0; ai3 < a3.Length; ai3++) {
                    // Planet items are written with isNullable true, so a null entry becomes a nil
                    // PlanetData element and reads back as a null entry.
                    Write5_PlanetData(@"PlanetData", @"", ((LostEmpire.LoadSave.DataElements.PlanetData)a3[ai3]), true, false);
                }
                WriteEndElement();
            }
            // A null planetaryDefense is omitted, as a null BuildQueue is.
            Write7_PlanetaryDefenseData(@"planetaryDefense", @"", ((LostEmpire.LoadSave.DataElements.PlanetaryDefenseData)o.planetaryDefense), false, false);
            WriteElementStringRaw(@"CSScannerRange", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.CSScannerRange)));
            WriteElementStringRaw(@"DSScannerRange", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.DSScannerRange)));
            WriteElementStringRaw(@"protectionRange", @"", System.Xml.XmlConvert.ToString((System.Single)o.protectionRange));
            // Closes the PlanetarySystemData element opened by WriteStartElement above.
            WriteEndElement(o);
        }

        /// <summary>
        /// Writes a PlanetaryDefenseData element, with the army first and eight scalar children
        /// after it.
        /// </summary>
        private void Write7_PlanetaryDefenseData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlanetaryDefenseData", @"");
            // The army goes out with isNullable false, so a null DefendingArmy leaves no element,
            // and the reader then keeps the constructor value.
            Write6_ArmyData(@"DefendingArmy", @"", ((LostEmpire.LoadSave.DataElements.ArmyData)o.DefendingArmy), false, false);
            WriteElementStringRaw(@"targetArmySize", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.targetArmySize)));
            // Booleans are written as "true" or "false", which XmlConvert.ToBoolean accepts.
            WriteElementStringRaw(@"maximizeArmy", @"", System.Xml.XmlConvert.ToString(((System.Boolean)o.maximizeArmy)));
            WriteElementStringRaw(@"AntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.AntiShipWeapons)));
            WriteElementStringRaw(@"TargetAntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.TargetAntiShipWeapons)));
            WriteElementStringRaw(@"maximizeAntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((System.Boolean)o.maximizeAntiShipWeapons)));
            WriteElementStringRaw(@"PlanetaryShieldGenerators", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.PlanetaryShieldGenerators)));
            WriteElementStringRaw(@"currentShieldStrength", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.currentShieldStrength)));
            WriteElementStringRaw(@"owningSystemID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.owningSystemID)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes an ArmyData with its four integer children, in the order the reader's flags use.
        /// </summary>
        private void Write6_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ArmyData", @"");
            WriteElementStringRaw(@"ArmySize", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.ArmySize)));
            WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.OwnerID)));
            WriteElementStringRaw(@"positionID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.positionID)));
            WriteElementStringRaw(@"positionType", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.positionType)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one planet as Type and Size children. A null planet is handled by the caller's
        /// isNullable true, as a nil tag.
        /// </summary>
        private void Write5_PlanetData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlanetData", @"");
            WriteElementStringRaw(@"Type", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Type)));
            WriteElementStringRaw(@"Size", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.Size)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Vector3 is a value type, so this method has no null branch and no isNullable parameter.
        /// </summary>
        private void Write2_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            System.Type t;
            if (!needType) {
                t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Vector3", @"");
            // Each component goes through XmlConvert.ToString(Single): a position of (1, 0, 2)
            // writes X 1, Y 0 and Z 2.
            WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((System.Single)o.X)));
            WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((System.Single)o.Y)));
            WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(((System.Single)o.Z)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a BuildQueueData. A null QueuedItems list writes no wrapper, while an empty list
        /// writes an empty one.
        /// </summary>
        private void Write4_BuildQueueData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            System.Type t;
            if (!needType) {
                t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"BuildQueueData", @"");
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a0 = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)o.QueuedItems);
            if ((a0 != null)) {
                WriteStartElement(@"QueuedItems", @"", null, false);
                // The loop reads Count through ICollection on each pass and indexes the list
                // directly, writing each item under BuildQueueItemData with isNullable true, so
                // null entries become nil elements.
                for (int ai0 = 0; ai0 < ((System.Collections.ICollection)a0).Count; ai0++) {
                    Write3_BuildQueueItemData(@"BuildQueueItemData", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)a0[ai0]), true, false);
                }
                WriteEndElement();
            }
            WriteElementStringRaw(@"CurrentlyBuilding", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.CurrentlyBuilding)));
            WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.OwnerID)));
            WriteElementStringRaw(@"SystemIndex", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.SystemIndex)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one queued item: five integer children followed by its lowercase position vector.
        /// </summary>
        private void Write3_BuildQueueItemData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
            if ((object)o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if (!needType) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"BuildQueueItemData", @"");
            WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.HullDesignIndex)));
            WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.HullClass)));
            WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.OwnerID)));
            WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.DestinationFleet)));
            WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString(((System.Int32)o.ConstructionDone)));
            // The lowercase position name is required here, because the item reader matches
            // position case-sensitively.
            Write2_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)o.position), false);
            WriteEndElement(o);
        }

        /// <summary>
        /// This writer registers no write callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
