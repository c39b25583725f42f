/*
 * Turns a Star_Info object graph into XML through the XmlSerializationWriter base class, whose
 * writer holds the output shared by every method here. The public entry method starts the document
 * and hands the root to a chain of private writers, one per data type. Star_Info holds a list of
 * star systems. Each system writes its scalar fields, its arrays, a build queue (whose items each
 * carry a Vector3 position), its own Vector3 position, its planets and a planetary defense block
 * that holds an army. The order of the calls fixes the order of the child elements, and code that
 * reads the XML back expects that same sequence.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

namespace LostEmpire.LoadSave.DataElements.Serializers.Star_Info {
    /// <summary>
    /// All elements are written in the empty namespace. Each private writer follows the same steps:
    /// handle null, check the runtime type, open the element, optionally add an xsi:type, write the
    /// children, then close the element.
    /// </summary>
    public class XmlSerializationWriterStar_Info : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null root still yields a document whose only element is a nil Star_Info element,
        /// because WriteStartDocument runs before the null check. A root whose type is not
        /// Star_Info fails at the cast with an InvalidCastException before any element is opened.
        /// </summary>
        public void Write10_Star_Info(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"Star_Info", @"");
                return;
            }
            this.TopLevelElement();
            // The root is passed with isNullable true and needType false, so only an exact
            // Star_Info is accepted and no xsi:type attribute is added.
            this.Write9_Star_Info(@"Star_Info", @"", ((LostEmpire.LoadSave.DataElements.Star_Info)(o)), true, false);
        }
        
        /// <summary>
        /// isNullable decides what a null object produces: a nil element when true, and nothing at
        /// all when false. needType false demands the exact runtime type, so a derived class
        /// throws. needType true accepts any object and tags the element with xsi:type. This helper
        /// is called only with needType false, so the xsi:type branch is not used here.
        /// </summary>
        private void Write9_Star_Info(string n, string ns, LostEmpire.LoadSave.DataElements.Star_Info o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.Star_Info))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // The object passed here is paired with the WriteEndElement(o) call that closes this
            // element.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"Star_Info", @"");
            }
            // A null AllStars list leaves out the AllStars element entirely. An empty list
            // produces an empty AllStars element, so the two cases stay distinguishable in the
            // output.
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData> a_0 = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.PlanetarySystemData>)(o.AllStars));
            if ((a_0 != null)) {
                this.WriteStartElement(@"AllStars", @"", null, false);
                for (int ai = 0; (ai < a_0.Count); ai++) {
                    // Entries are written with isNullable true, so a null entry becomes a nil
                    // PlanetarySystemData element and later entries keep their positions in the
                    // list.
                    this.Write8_PlanetarySystemData(@"PlanetarySystemData", @"", a_0[ai], true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Every field is written unconditionally and in a fixed order, so any new field has to be
        /// placed where the reader expects it.
        /// </summary>
        private void Write8_PlanetarySystemData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetarySystemData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetarySystemData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"PlanetarySystemData", @"");
            }
            // Numbers and booleans go through XmlConvert, which formats them independently of the
            // current culture. Name uses WriteElementString instead of the raw variant so that its
            // text is escaped for XML.
            this.WriteElementStringRaw(@"Index", @"", System.Xml.XmlConvert.ToString(((int)(o.Index))));
            this.WriteElementString(@"Name", @"", ((string)(o.Name)));
            this.WriteElementStringRaw(@"IsColonized", @"", System.Xml.XmlConvert.ToString(((bool)(o.IsColonized))));
            this.WriteElementStringRaw(@"Owner", @"", System.Xml.XmlConvert.ToString(((int)(o.Owner))));
            this.WriteElementStringRaw(@"Special", @"", System.Xml.XmlConvert.ToString(((int)(o.Special))));
            this.WriteElementStringRaw(@"SpecialDestination", @"", System.Xml.XmlConvert.ToString(((int)(o.SpecialDestination))));
            this.WriteElementStringRaw(@"SunType", @"", System.Xml.XmlConvert.ToString(((int)(o.SunType))));
            this.WriteElementStringRaw(@"MainPlanet", @"", System.Xml.XmlConvert.ToString(((int)(o.MainPlanet))));
            this.WriteElementStringRaw(@"Brightness", @"", System.Xml.XmlConvert.ToString(((int)(o.Brightness))));
            // XmlConvert formats floats and doubles with a dot as the decimal separator, so 1.5f
            // becomes "1.5". Infinities are written as "INF" and "-INF".
            this.WriteElementStringRaw(@"AverageTemperature", @"", System.Xml.XmlConvert.ToString(((float)(o.AverageTemperature))));
            this.WriteElementStringRaw(@"Terraforming", @"", System.Xml.XmlConvert.ToString(((int)(o.Terraforming))));
            this.WriteElementStringRaw(@"Agriculture_Areas", @"", System.Xml.XmlConvert.ToString(((double)(o.Agriculture_Areas))));
            this.WriteElementStringRaw(@"Mineral_Density", @"", System.Xml.XmlConvert.ToString(((double)(o.Mineral_Density))));
            this.WriteElementStringRaw(@"ConstructionMaterials", @"", System.Xml.XmlConvert.ToString(((int)(o.ConstructionMaterials))));
            this.WriteElementStringRaw(@"TradeGoods", @"", System.Xml.XmlConvert.ToString(((int)(o.TradeGoods))));
            this.WriteElementStringRaw(@"AreasForBioShperes", @"", System.Xml.XmlConvert.ToString(((double)(o.AreasForBioShperes))));
            this.WriteElementStringRaw(@"Inhabitants", @"", System.Xml.XmlConvert.ToString(((double)(o.Inhabitants))));
            this.WriteElementStringRaw(@"Farms", @"", System.Xml.XmlConvert.ToString(((int)(o.Farms))));
            this.WriteElementStringRaw(@"Mines", @"", System.Xml.XmlConvert.ToString(((int)(o.Mines))));
            this.WriteElementStringRaw(@"SpaceYards", @"", System.Xml.XmlConvert.ToString(((int)(o.SpaceYards))));
            this.WriteElementStringRaw(@"TradePorts", @"", System.Xml.XmlConvert.ToString(((int)(o.TradePorts))));
            this.WriteElementStringRaw(@"Biospheres", @"", System.Xml.XmlConvert.ToString(((int)(o.Biospheres))));
            // Arrays follow the same rule as lists: null leaves the wrapper out, while an empty
            // array writes an empty wrapper. Each value becomes an element named "int".
            int[] a_21 = ((int[])(o.ExtraMineralsForImprovements));
            if ((a_21 != null)) {
                this.WriteStartElement(@"ExtraMineralsForImprovements", @"", null, false);
                for (int ai = 0; (ai < a_21.Length); ai++) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a_21[ai]))));
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw(@"Population", @"", System.Xml.XmlConvert.ToString(((double)(o.Population))));
            this.WriteElementStringRaw(@"BasePopulation", @"", System.Xml.XmlConvert.ToString(((double)(o.BasePopulation))));
            this.WriteElementStringRaw(@"SystemType", @"", System.Xml.XmlConvert.ToString(((int)(o.SystemType))));
            int[] a_31 = ((int[])(o.Contact));
            if ((a_31 != null)) {
                this.WriteStartElement(@"Contact", @"", null, false);
                for (int ai = 0; (ai < a_31.Length); ai++) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(a_31[ai]))));
                }
                this.WriteEndElement();
            }
            // Each flag is written as a "boolean" element whose text is "true" or "false" in
            // lowercase.
            bool[] a_38 = ((bool[])(o.Scanned));
            if ((a_38 != null)) {
                this.WriteStartElement(@"Scanned", @"", null, false);
                for (int ai = 0; (ai < a_38.Length); ai++) {
                    this.WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(((bool)(a_38[ai]))));
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw(@"StoryID", @"", System.Xml.XmlConvert.ToString(((int)(o.StoryID))));
            this.WriteElementStringRaw(@"StoryType", @"", System.Xml.XmlConvert.ToString(((int)(o.StoryType))));
            // The build queue is passed with isNullable false, so a null queue writes no
            // BuildQueue element at all instead of a nil marker.
            this.Write4_BuildQueueData(@"BuildQueue", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueData)(o.BuildQueue)), false, false);
            // Position is a struct, so there is no null case. The value is written through the
            // Vector3 writer as an X/Y/Z triple.
            this.Write2_Vector3(@"Position", @"", ((Microsoft.DirectX.Vector3)(o.Position)), false);
            LostEmpire.LoadSave.DataElements.PlanetData[] a_45 = ((LostEmpire.LoadSave.DataElements.PlanetData[])(o.Planets));
            if ((a_45 != null)) {
                this.WriteStartElement(@"Planets", @"", null, false);
                for (int ai = 0; (ai < a_45.Length); ai++) {
                    // As with AllStars, null planets are kept as nil PlanetData elements so that
                    // the array length survives.
                    this.Write5_PlanetData(@"PlanetData", @"", a_45[ai], true, false);
                }
                this.WriteEndElement();
            }
            // A null defense block is left out without a marker, just like the build queue.
            this.Write7_PlanetaryDefenseData(@"planetaryDefense", @"", ((LostEmpire.LoadSave.DataElements.PlanetaryDefenseData)(o.planetaryDefense)), false, false);
            this.WriteElementStringRaw(@"CSScannerRange", @"", System.Xml.XmlConvert.ToString(((double)(o.CSScannerRange))));
            this.WriteElementStringRaw(@"DSScannerRange", @"", System.Xml.XmlConvert.ToString(((double)(o.DSScannerRange))));
            // protectionRange is a float, while the two scanner ranges just above it are doubles.
            // Each is formatted at its own precision.
            this.WriteElementStringRaw(@"protectionRange", @"", System.Xml.XmlConvert.ToString(((float)(o.protectionRange))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the army first, then the weapon, shield and owner fields in a fixed order.
        /// </summary>
        private void Write7_PlanetaryDefenseData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"PlanetaryDefenseData", @"");
            }
            // A null DefendingArmy writes nothing, because isNullable is false.
            this.Write6_ArmyData(@"DefendingArmy", @"", ((LostEmpire.LoadSave.DataElements.ArmyData)(o.DefendingArmy)), false, false);
            this.WriteElementStringRaw(@"targetArmySize", @"", System.Xml.XmlConvert.ToString(((int)(o.targetArmySize))));
            this.WriteElementStringRaw(@"maximizeArmy", @"", System.Xml.XmlConvert.ToString(((bool)(o.maximizeArmy))));
            this.WriteElementStringRaw(@"AntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((int)(o.AntiShipWeapons))));
            this.WriteElementStringRaw(@"TargetAntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((int)(o.TargetAntiShipWeapons))));
            this.WriteElementStringRaw(@"maximizeAntiShipWeapons", @"", System.Xml.XmlConvert.ToString(((bool)(o.maximizeAntiShipWeapons))));
            this.WriteElementStringRaw(@"PlanetaryShieldGenerators", @"", System.Xml.XmlConvert.ToString(((int)(o.PlanetaryShieldGenerators))));
            this.WriteElementStringRaw(@"currentShieldStrength", @"", System.Xml.XmlConvert.ToString(((int)(o.currentShieldStrength))));
            this.WriteElementStringRaw(@"owningSystemID", @"", System.Xml.XmlConvert.ToString(((int)(o.owningSystemID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes four integer fields. Callers in this class pass isNullable false, so a null army
        /// leaves no trace in the output.
        /// </summary>
        private void Write6_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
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
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"ArmyData", @"");
            }
            this.WriteElementStringRaw(@"ArmySize", @"", System.Xml.XmlConvert.ToString(((int)(o.ArmySize))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw(@"positionID", @"", System.Xml.XmlConvert.ToString(((int)(o.positionID))));
            this.WriteElementStringRaw(@"positionType", @"", System.Xml.XmlConvert.ToString(((int)(o.positionType))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes only the planet's Type and Size, both as integers.
        /// </summary>
        private void Write5_PlanetData(string n, string ns, LostEmpire.LoadSave.DataElements.PlanetData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.PlanetData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"PlanetData", @"");
            }
            this.WriteElementStringRaw(@"Type", @"", System.Xml.XmlConvert.ToString(((int)(o.Type))));
            this.WriteElementStringRaw(@"Size", @"", System.Xml.XmlConvert.ToString(((int)(o.Size))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// This writer has no isNullable parameter because a struct cannot be null. The exact-type
        /// check always passes, since a struct cannot be derived from; GetType here works on a
        /// boxed copy.
        /// </summary>
        private void Write2_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Microsoft.DirectX.Vector3))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"Vector3", @"");
            }
            // Each component is written as a float element, for example X=2.5 becomes <X>2.5</X>.
            this.WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((float)(o.X))));
            this.WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            this.WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(((float)(o.Z))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// The queued items come first, followed by three integer fields, in a fixed sequence.
        /// </summary>
        private void Write4_BuildQueueData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"BuildQueueData", @"");
            }
            // A null item list leaves out QueuedItems, while an empty list writes an empty
            // QueuedItems element.
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a_0 = ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)(o.QueuedItems));
            if ((a_0 != null)) {
                this.WriteStartElement(@"QueuedItems", @"", null, false);
                for (int ai = 0; (ai < a_0.Count); ai++) {
                    // Null queue items are written as nil BuildQueueItemData elements rather than
                    // being skipped.
                    this.Write3_BuildQueueItemData(@"BuildQueueItemData", @"", a_0[ai], true, false);
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw(@"CurrentlyBuilding", @"", System.Xml.XmlConvert.ToString(((int)(o.CurrentlyBuilding))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw(@"SystemIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.SystemIndex))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes four integers, a float progress value and a nested position.
        /// </summary>
        private void Write3_BuildQueueItemData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType != false)) {
                this.WriteXsiType(@"BuildQueueItemData", @"");
            }
            this.WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.HullDesignIndex))));
            this.WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            this.WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString(((int)(o.DestinationFleet))));
            this.WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString(((float)(o.ConstructionDone))));
            // This element is named "position" in lowercase, unlike the star system's "Position".
            // XML names are case-sensitive, so a reader must match each name exactly.
            this.Write2_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)(o.position)), false);
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// This implements the base class's abstract hook. It registers nothing, because every type
        /// is written directly by the methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
