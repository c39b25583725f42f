/*
 * Writes a UniverseData object and its nested galaxy-generation settings as an XML document, using
 * the helpers of XmlSerializationWriter. Write7_UniverseData is the public entry point: it starts
 * the document and either writes a nil root element or passes the object to Write6_UniverseData.
 * Write6_UniverseData hands its gParams member to Write5_GenerationParameters, which writes scalar
 * settings as attributes, four GalaxyDescription children through Write2_GalaxyDescription, and a
 * playerParameters list through Write4_PlayerPositioningParameters. Each element writer follows
 * the same sequence: handle null, check the exact type, open the element, write its members, then
 * close it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
namespace LostEmpire.LoadSave.DataElements.Serializers.UniverseData {
    /// <summary>
    ///Generated writer class
    ///</summary>
    public class XmlSerializationWriterUniverseData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// A null argument still produces a document, with a root UniverseData element that carries
        /// xsi:nil="true". A non-null argument that is not a UniverseData fails at the cast below.
        /// </summary>
        public void Write7_UniverseData(object o) {
            this.WriteStartDocument();
            // Returns straight after the nil tag, so no root content is written and
            // TopLevelElement is never called.
            if ((o == null)) {
                this.WriteNullTagLiteral(@"UniverseData", @"");
                return;
            }
            this.TopLevelElement();
            // isNullable true and needType false, so the root must be exactly UniverseData, and no
            // xsi:type attribute is added.
            this.Write6_UniverseData(@"UniverseData", @"", ((LostEmpire.LoadSave.DataElements.UniverseData)(o)), true, false);
        }
        
        /// <summary>
        /// n and ns give the element name and namespace. isNullable decides whether null becomes a
        /// nil element or nothing at all. needType decides whether xsi:type is written.
        /// </summary>
        private void Write6_UniverseData(string n, string ns, LostEmpire.LoadSave.DataElements.UniverseData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // Without an xsi:type attribute a reader cannot tell a derived instance from the base
            // type. So any subtype throws here instead of being written as UniverseData.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(LostEmpire.LoadSave.DataElements.UniverseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                this.WriteXsiType(@"UniverseData", @"");
            }
            // isNullable is false, so a null gParams leaves the UniverseData element empty instead
            // of writing a nil child.
            this.Write5_GenerationParameters(@"gParams", @"", ((Oblato.GalaxyGeneration.GenerationParameters)(o.gParams)), false, false);
            this.WriteEndElement(o);
        }
        
        private void Write5_GenerationParameters(string n, string ns, Oblato.GalaxyGeneration.GenerationParameters o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            System.Type t;
            if ((needType == false)) {
                t = o.GetType();
                if ((object)(t) != (object)(typeof(Oblato.GalaxyGeneration.GenerationParameters))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                this.WriteXsiType(@"GenerationParameters", @"");
            }
            // All attributes must be written while the start tag is still open, so they come
            // before any child element. Float fields are cast and formatted with XmlConvert, which
            // is culture-invariant. For example, 0.5 becomes "0.5" on any machine locale.
            this.WriteAttribute(@"attractionAmountAtZeroDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@attractionAmountAtZeroDistance))));
            this.WriteAttribute(@"attractionMaxDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@attractionMaxDistance))));
            this.WriteAttribute(@"densityNarrowing", @"", System.Xml.XmlConvert.ToString(((float)(o.@densityNarrowing))));
            this.WriteAttribute(@"distanceNarrowing", @"", System.Xml.XmlConvert.ToString(((float)(o.@distanceNarrowing))));
            this.WriteAttribute(@"fractionInCenter", @"", System.Xml.XmlConvert.ToString(((float)(o.@fractionInCenter))));
            // height, width, numberOfSpirals, numberOfSystems and the bitmap sizes are formatted
            // directly from their own types, without the float cast used for the other numbers.
            this.WriteAttribute(@"height", @"", System.Xml.XmlConvert.ToString(o.@height));
            this.WriteAttribute(@"minimumPlayerDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumPlayerDistance))));
            this.WriteAttribute(@"minimumRaceDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumRaceDistance))));
            this.WriteAttribute(@"minimumSystemDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumSystemDistance))));
            this.WriteAttribute(@"numberOfSpirals", @"", System.Xml.XmlConvert.ToString(o.@numberOfSpirals));
            this.WriteAttribute(@"numberOfSystems", @"", System.Xml.XmlConvert.ToString(o.@numberOfSystems));
            this.WriteAttribute(@"randomSystemDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@randomSystemDistance))));
            this.WriteAttribute(@"shift", @"", System.Xml.XmlConvert.ToString(((float)(o.@shift))));
            this.WriteAttribute(@"spiralA", @"", System.Xml.XmlConvert.ToString(((float)(o.@spiralA))));
            this.WriteAttribute(@"spiralB", @"", System.Xml.XmlConvert.ToString(((float)(o.@spiralB))));
            this.WriteAttribute(@"spiralRotation", @"", System.Xml.XmlConvert.ToString(((float)(o.@spiralRotation))));
            this.WriteAttribute(@"width", @"", System.Xml.XmlConvert.ToString(o.@width));
            // File-name strings are written as they are. A null value leaves the attribute out.
            this.WriteAttribute(@"bitmapFile", @"", ((string)(o.@bitmapFile)));
            this.WriteAttribute(@"bitmapWidth", @"", System.Xml.XmlConvert.ToString(o.@bitmapWidth));
            this.WriteAttribute(@"bitmapHeight", @"", System.Xml.XmlConvert.ToString(o.@bitmapHeight));
            this.WriteAttribute(@"colorBitmapFile", @"", ((string)(o.@colorBitmapFile)));
            // Four localized descriptions are written in a fixed order. Because isNullable is
            // false, a null description is skipped entirely and does not become an empty element.
            this.Write2_GalaxyDescription(@"descriptionDE", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionDE)), false, false);
            this.Write2_GalaxyDescription(@"descriptionEN_UK", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionEN_UK)), false, false);
            this.Write2_GalaxyDescription(@"descriptionIT", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionIT)), false, false);
            this.Write2_GalaxyDescription(@"descriptionES", @"", ((Oblato.GalaxyGeneration.GalaxyDescription)(o.@descriptionES)), false, false);
            // A null array writes no playerParameters wrapper. An empty array writes an empty
            // wrapper element.
            Oblato.GalaxyGeneration.PlayerPositioningParameters[] a = ((Oblato.GalaxyGeneration.PlayerPositioningParameters[])(o.@playerParameters));
            if ((a != null)) {
                this.WriteStartElement(@"playerParameters", @"", null, false);
                for (int i = 0; (i < a.Length); i++) {
                    // isNullable is true for list items. A null entry becomes a nil
                    // PlayerPositioningParameters element, so the number and order of entries are
                    // kept.
                    this.Write4_PlayerPositioningParameters(@"PlayerPositioningParameters", @"", ((Oblato.GalaxyGeneration.PlayerPositioningParameters)(a[i])), true, false);
                }
                this.WriteEndElement();
            }
            // Closes the gParams element opened above, after all attributes and children have been
            // written.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Unlike GenerationParameters, every member here is written as a child element, not as an
        /// attribute.
        /// </summary>
        private void Write4_PlayerPositioningParameters(string n, string ns, Oblato.GalaxyGeneration.PlayerPositioningParameters o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(Oblato.GalaxyGeneration.PlayerPositioningParameters))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                this.WriteXsiType(@"PlayerPositioningParameters", @"");
            }
            // The raw writer does no escaping. That works here because XmlConvert output for
            // floats, integers and booleans has no markup characters. For example, true is written
            // as "true".
            this.WriteElementStringRaw(@"minimumPlayerDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@minimumPlayerDistance))));
            this.WriteElementStringRaw(@"numberOfPlayers", @"", System.Xml.XmlConvert.ToString(o.@numberOfPlayers));
            this.WriteElementStringRaw(@"playerCentered", @"", System.Xml.XmlConvert.ToString(o.@playerCentered));
            this.WriteElementStringRaw(@"playerCircleRadius", @"", System.Xml.XmlConvert.ToString(((float)(o.@playerCircleRadius))));
            this.WriteElementStringRaw(@"playerDistanceFromCenter", @"", System.Xml.XmlConvert.ToString(((float)(o.@playerDistanceFromCenter))));
            this.WriteElementStringRaw(@"playerRandomDistance", @"", System.Xml.XmlConvert.ToString(((float)(o.@playerRandomDistance))));
            // The enum goes through Write3_GenerationPlayerTypes and is written with the escaping
            // WriteElementString, not the raw variant.
            this.WriteElementString(@"playerType", @"", this.Write3_GenerationPlayerTypes(((Oblato.GalaxyGeneration.GenerationPlayerTypes)(o.@playerType))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each of the seven named members to its exact name. The switch is the only source of
        /// these strings, so a new enum member needs its own case here.
        /// </summary>
        private string Write3_GenerationPlayerTypes(Oblato.GalaxyGeneration.GenerationPlayerTypes v) {
            string s = null;
            switch (v) {
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.Player:
                    s = @"Player";
                    break;
                
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl0:
                    s = @"MinorRaceLvl0";
                    break;
                
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl1:
                    s = @"MinorRaceLvl1";
                    break;
                
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl2:
                    s = @"MinorRaceLvl2";
                    break;
                
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl3:
                    s = @"MinorRaceLvl3";
                    break;
                
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl4:
                    s = @"MinorRaceLvl4";
                    break;
                
                case Oblato.GalaxyGeneration.GenerationPlayerTypes.Immortal:
                    s = @"Immortal";
                    break;
                
                default:
                    // Any other numeric value, such as a cast of 99, throws an invalid-enum
                    // exception with "99" as the text. The value is formatted in the invariant
                    // culture.
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), @"Oblato.GalaxyGeneration.GenerationPlayerTypes");
            }
            return s;
        }
        
        /// <summary>
        /// Holds one localized text and its display name. Null strings produce no child element,
        /// and a null object produces nothing, because every caller passes isNullable false.
        /// </summary>
        private void Write2_GalaxyDescription(string n, string ns, Oblato.GalaxyGeneration.GalaxyDescription o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(Oblato.GalaxyGeneration.GalaxyDescription))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, ((object)(o)), false, null);
            if (needType) {
                this.WriteXsiType(@"GalaxyDescription", @"");
            }
            this.WriteElementString(@"description", @"", ((string)(o.@description)));
            this.WriteElementString(@"descriptionName", @"", ((string)(o.@descriptionName)));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// XmlSerializationWriter requires this override. It is empty because this writer registers
        /// no type callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
