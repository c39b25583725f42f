/*
 * Converts a LostEmpire.GraphicsSetting object to and from XML through the XmlSerializer
 * framework. The writer class emits a GraphicsSetting root element in no namespace with fourteen
 * child elements in a fixed order, and turns each enum value into its member name. The reader
 * class accepts those child elements in any order. It matches element names by reference against
 * strings that InitIDs interned in the reader's name table, then rebuilds the object field by
 * field. GraphicsSettingSerializer routes Serialize and Deserialize to the two classes' entry
 * methods, and XmlSerializerContract publishes the same entry points and serializer for the exact
 * GraphicsSetting type.
 */
namespace LostEmpire.Serializers.GraphicsSetting {
    using System;
    using System.Xml.Serialization;
    using LostEmpire;
    
    /// <summary>
    /// Serializes a GraphicsSetting as one element whose properties each become a child element.
    /// The child order in the output is set by the sequence of calls in Write5_GraphicsSetting.
    /// </summary>
    public class XmlSerializationWriterGraphicsSetting : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Top-level entry that GraphicsSettingSerializer.Serialize calls. A null argument still
        /// produces a document, holding a GraphicsSetting element marked nil. A non-null argument
        /// of another type fails at the cast below with an InvalidCastException.
        /// </summary>
        public void Write6_GraphicsSetting(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("GraphicsSetting", "");
                return;
            }
            this.TopLevelElement();
            // isNullable true and needType false: the element is written without an xsi:type
            // attribute, and the runtime type must be exactly GraphicsSetting.
            this.Write5_GraphicsSetting("GraphicsSetting", "", ((global::LostEmpire.GraphicsSetting)(o)), true, false);
        }
        
        /// <summary>
        /// Writes one GraphicsSetting as element n in namespace ns. With needType false, an
        /// instance of a derived type is rejected with an exception rather than written as its base
        /// type. With needType true, an xsi:type attribute naming GraphicsSetting is added instead.
        /// </summary>
        private void Write5_GraphicsSetting(string n, string ns, global::LostEmpire.GraphicsSetting o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // The exact-type check compares Type objects, so a subclass of GraphicsSetting fails
            // here even though the cast to GraphicsSetting succeeded.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.GraphicsSetting))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if (needType) {
                this.WriteXsiType("GraphicsSetting", "");
            }
            // Numbers and booleans go through WriteElementStringRaw, because XmlConvert text needs
            // no escaping. For example, Width 1024 becomes <Width>1024</Width> and FullScreen true
            // becomes <FullScreen>true</FullScreen>, in lowercase and independent of culture.
            this.WriteElementStringRaw("Width", "", System.Xml.XmlConvert.ToString(((int)(o.@Width))));
            this.WriteElementStringRaw("Height", "", System.Xml.XmlConvert.ToString(((int)(o.@Height))));
            this.WriteElementStringRaw("FullScreen", "", System.Xml.XmlConvert.ToString(((bool)(o.@FullScreen))));
            // Enum-valued settings are turned into text by the Write1, Write2 and Write3 helpers
            // and written with WriteElementString. For example, MultiSampleType.FourSamples
            // becomes <Antialias>FourSamples</Antialias>.
            this.WriteElementString("Antialias", "", this.Write1_MultiSampleType(((Microsoft.DirectX.Direct3D.MultiSampleType)(o.@Antialias))));
            this.WriteElementString("TextureFilter", "", this.Write2_TextureFilterQuality(((global::LostEmpire.TextureFilterQuality)(o.@TextureFilter))));
            this.WriteElementStringRaw("Bloom", "", System.Xml.XmlConvert.ToString(((bool)(o.@Bloom))));
            this.WriteElementStringRaw("ThrustersOnStarmap", "", System.Xml.XmlConvert.ToString(((bool)(o.@ThrustersOnStarmap))));
            this.WriteElementStringRaw("ThrustersInBattleview", "", System.Xml.XmlConvert.ToString(((bool)(o.@ThrustersInBattleview))));
            this.WriteElementStringRaw("BattleviewEnveiroment", "", System.Xml.XmlConvert.ToString(((bool)(o.@BattleviewEnveiroment))));
            this.WriteElementStringRaw("InGameVideoes", "", System.Xml.XmlConvert.ToString(((bool)(o.@InGameVideoes))));
            // NebuleaDensity, PlanetDistance, LightQuality and TextureQuality all share the
            // Quality enum, so they share one converter.
            this.WriteElementString("NebuleaDensity", "", this.Write3_Quality(((global::LostEmpire.Quality)(o.@NebuleaDensity))));
            this.WriteElementString("PlanetDistance", "", this.Write3_Quality(((global::LostEmpire.Quality)(o.@PlanetDistance))));
            this.WriteElementString("LightQuality", "", this.Write3_Quality(((global::LostEmpire.Quality)(o.@LightQuality))));
            this.WriteElementString("TextureQuality", "", this.Write3_Quality(((global::LostEmpire.Quality)(o.@TextureQuality))));
            // The reader accepts these children in any order, so reordering the writes above does
            // not break reading back older output. Renaming an element does break it, unless
            // InitIDs and the reader's branch change with it.
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps a Quality value to its member name; Read3_Quality accepts exactly these five
        /// strings, so a new Quality member must be added to both. Any other underlying value, such
        /// as (Quality)7, throws, and the message gives the number in invariant-culture form.
        /// </summary>
        private string Write3_Quality(global::LostEmpire.Quality v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.Quality.VeryLow: s = "VeryLow"; break;
                case global::LostEmpire.Quality.Low: s = "Low"; break;
                case global::LostEmpire.Quality.Medium: s = "Medium"; break;
                case global::LostEmpire.Quality.High: s = "High"; break;
                case global::LostEmpire.Quality.VeryHigh: s = "VeryHigh"; break;
                default: throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LostEmpire.Quality");
            }
            return s;
        }
        
        /// <summary>
        /// Maps TextureFilterQuality to member names spelled exactly as declared.
        /// Read2_TextureFilterQuality matches the same text, so the two switches must stay
        /// identical.
        /// </summary>
        private string Write2_TextureFilterQuality(global::LostEmpire.TextureFilterQuality v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.TextureFilterQuality.Billinear: s = "Billinear"; break;
                case global::LostEmpire.TextureFilterQuality.Trilliner: s = "Trilliner"; break;
                case global::LostEmpire.TextureFilterQuality.AnisotropicX2: s = "AnisotropicX2"; break;
                case global::LostEmpire.TextureFilterQuality.AnisotropicX4: s = "AnisotropicX4"; break;
                case global::LostEmpire.TextureFilterQuality.AnisotropicX8: s = "AnisotropicX8"; break;
                case global::LostEmpire.TextureFilterQuality.AnisotropicX16: s = "AnisotropicX16"; break;
                default: throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LostEmpire.TextureFilterQuality");
            }
            return s;
        }
        
        /// <summary>
        /// Covers the seventeen MultiSampleType members from None through SixteenSamples. Any value
        /// outside these cases throws instead of writing a number.
        /// </summary>
        private string Write1_MultiSampleType(Microsoft.DirectX.Direct3D.MultiSampleType v) {
            string s = null;
            switch (v) {
                case Microsoft.DirectX.Direct3D.MultiSampleType.None: s = "None"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.NonMaskable: s = "NonMaskable"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.TwoSamples: s = "TwoSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.ThreeSamples: s = "ThreeSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.FourSamples: s = "FourSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.FiveSamples: s = "FiveSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.SixSamples: s = "SixSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.SevenSamples: s = "SevenSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.EightSamples: s = "EightSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.NineSamples: s = "NineSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.TenSamples: s = "TenSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.ElevenSamples: s = "ElevenSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.TwelveSamples: s = "TwelveSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.ThirteenSamples: s = "ThirteenSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.FourteenSamples: s = "FourteenSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.FifteenSamples: s = "FifteenSamples"; break;
                case Microsoft.DirectX.Direct3D.MultiSampleType.SixteenSamples: s = "SixteenSamples"; break;
                default: throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Microsoft.DirectX.Direct3D.MultiSampleType");
            }
            return s;
        }
        
        /// <summary>
        /// Nothing is registered; the override exists because the base class declares the method
        /// abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
    
    /// <summary>
    /// Deserializes a GraphicsSetting from XML. It compares element names by reference against
    /// name-table strings set up in InitIDs.
    /// </summary>
    public class XmlSerializationReaderGraphicsSetting : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each idN field holds the name-table instance of one element name, set by InitIDs. The
        /// reader compares these to Reader.LocalName by reference, which works because both come
        /// from the same name table.
        /// </summary>
        private string id8_Bloom;
        
        private string id10_ThrustersInBattleview;
        
        private string id9_ThrustersOnStarmap;
        
        private string id11_BattleviewEnveiroment;
        
        private string id4_Height;
        
        private string id16_TextureQuality;
        
        private string id12_InGameVideoes;
        
        private string id7_TextureFilter;
        
        /// <summary>
        /// Holds the interned empty string, which serves as the namespace every element here must
        /// have.
        /// </summary>
        private string id2_Item;
        
        private string id14_PlanetDistance;
        
        private string id13_NebuleaDensity;
        
        private string id6_Antialias;
        
        private string id1_GraphicsSetting;
        
        private string id15_LightQuality;
        
        private string id5_FullScreen;
        
        private string id3_Width;
        
        /// <summary>
        /// Entry that GraphicsSettingSerializer.Deserialize calls. It moves past leading whitespace
        /// and comments to the first content node. A GraphicsSetting element in no namespace is
        /// read. Any other element throws. A non-element node goes to UnknownNode, and the method
        /// returns null.
        /// </summary>
        public object Read6_GraphicsSetting() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // The casts to object force reference comparison. Both strings come from the
                // reader's NameTable, so equal names are the same instance and a string comparison
                // is not needed.
                if (((object)(this.Reader.LocalName) == (object)(this.id1_GraphicsSetting) 
                            && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read5_GraphicsSetting(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                // o stays null here, so the caller receives null instead of an exception.
                this.UnknownNode(null, ":GraphicsSetting");
            }
            return ((object)(o));
        }
        
        /// <summary>
        /// Reads one GraphicsSetting element. The xsi:type attribute is read before the xsi:nil
        /// check, so an element that names a different type throws even when it is nil.
        /// </summary>
        private global::LostEmpire.GraphicsSetting Read5_GraphicsSetting(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            // A missing xsi:type is accepted; a present one must name exactly GraphicsSetting in
            // the empty namespace.
            if ((((checkType == true) 
                        && (xsiType != null)) 
                        && ((object)(xsiType.Name) != (object)(this.id1_GraphicsSetting) 
                        || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) {
                throw this.CreateUnknownTypeException(xsiType);
            }
            if (isNull) {
                return null;
            }
            // Properties that are absent from the XML keep whatever values the GraphicsSetting
            // constructor gives them.
            global::LostEmpire.GraphicsSetting o = new global::LostEmpire.GraphicsSetting();
            // Holds one flag per property, from index 0 for Width through 13 for TextureQuality.
            // Once a flag is set, a second element with the same name falls through to
            // UnknownNode. For example, with two <Width> elements the first value is kept.
            bool[] paramsRead = new bool[14];
            // Attributes other than namespace declarations are passed to UnknownNode and are never
            // mapped onto properties.
            while (this.Reader.MoveToNextAttribute()) {
                if ((!this.IsXmlnsAttribute(this.Reader.Name))) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // An empty <GraphicsSetting/> is consumed whole and yields an object with all
            // constructor defaults.
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations = 0;
            // The counters kept here let CheckReaderCount in the base class notice a loop in which
            // the reader stops advancing.
            int readerCount = this.ReaderCount;
            // The loop stops at the closing GraphicsSetting tag or at the end of input.
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((!paramsRead[0] 
                                && (object)(this.Reader.LocalName) == (object)(this.id3_Width)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // XmlConvert.ToInt32 throws on text that is not a whole number in Int32
                        // range, such as "1024.5" or "99999999999".
                        o.@Width = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((!paramsRead[1] 
                                && (object)(this.Reader.LocalName) == (object)(this.id4_Height)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@Height = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((!paramsRead[2] 
                                && (object)(this.Reader.LocalName) == (object)(this.id5_FullScreen)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // XmlConvert.ToBoolean accepts "true", "false", "1" and "0"; any other
                        // text throws.
                        o.@FullScreen = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((!paramsRead[3] 
                                && (object)(this.Reader.LocalName) == (object)(this.id6_Antialias)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // The element text must equal a MultiSampleType member name exactly, or
                        // Read1_MultiSampleType throws.
                        o.@Antialias = this.Read1_MultiSampleType(this.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (((!paramsRead[4] 
                                && (object)(this.Reader.LocalName) == (object)(this.id7_TextureFilter)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@TextureFilter = this.Read2_TextureFilterQuality(this.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (((!paramsRead[5] 
                                && (object)(this.Reader.LocalName) == (object)(this.id8_Bloom)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@Bloom = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((!paramsRead[6] 
                                && (object)(this.Reader.LocalName) == (object)(this.id9_ThrustersOnStarmap)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@ThrustersOnStarmap = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if (((!paramsRead[7] 
                                && (object)(this.Reader.LocalName) == (object)(this.id10_ThrustersInBattleview)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@ThrustersInBattleview = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if (((!paramsRead[8] 
                                && (object)(this.Reader.LocalName) == (object)(this.id11_BattleviewEnveiroment)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@BattleviewEnveiroment = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if (((!paramsRead[9] 
                                && (object)(this.Reader.LocalName) == (object)(this.id12_InGameVideoes)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@InGameVideoes = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else if (((!paramsRead[10] 
                                && (object)(this.Reader.LocalName) == (object)(this.id13_NebuleaDensity)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        // All four Quality-typed properties are parsed by Read3_Quality, which
                        // requires exact, case-sensitive names.
                        o.@NebuleaDensity = this.Read3_Quality(this.Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else if (((!paramsRead[11] 
                                && (object)(this.Reader.LocalName) == (object)(this.id14_PlanetDistance)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@PlanetDistance = this.Read3_Quality(this.Reader.ReadElementString());
                        paramsRead[11] = true;
                    }
                    else if (((!paramsRead[12] 
                                && (object)(this.Reader.LocalName) == (object)(this.id15_LightQuality)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@LightQuality = this.Read3_Quality(this.Reader.ReadElementString());
                        paramsRead[12] = true;
                    }
                    else if (((!paramsRead[13] 
                                && (object)(this.Reader.LocalName) == (object)(this.id16_TextureQuality)) 
                                && (object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.@TextureQuality = this.Read3_Quality(this.Reader.ReadElementString());
                        paramsRead[13] = true;
                    }
                    else {
                        // Reached for an element with an unexpected name or namespace, or for a
                        // repeat of one already read. The string lists the names this element
                        // expects.
                        this.UnknownNode(((object)(o)), ":Width, :Height, :FullScreen, :Antialias, :TextureFilter, :Bloom, :ThrustersOnStarmap" +
                                ", :ThrustersInBattleview, :BattleviewEnveiroment, :InGameVideoes, :NebuleaDensity, :Pla" +
                                "netDistance, :LightQuality, :TextureQuality");
                    }
                }
                else {
                    // Reached for non-element content such as text or CDATA between the property
                    // elements.
                    this.UnknownNode(((object)(o)), ":Width, :Height, :FullScreen, :Antialias, :TextureFilter, :Bloom, :ThrustersOnStarmap" +
                            ", :ThrustersInBattleview, :BattleviewEnveiroment, :InGameVideoes, :NebuleaDensity, :Pla" +
                            "netDistance, :LightQuality, :TextureQuality");
                }
                // Skips whitespace and comments before the loop condition checks the next node.
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Consumes the closing GraphicsSetting tag, leaving the reader after this element.
            this.ReadEndElement();
            return ((global::LostEmpire.GraphicsSetting)(o));
        }
        
        /// <summary>
        /// Parses text written by Write3_Quality; matching is exact, so "medium" or " Medium"
        /// throws through CreateUnknownConstantException.
        /// </summary>
        private global::LostEmpire.Quality Read3_Quality(string s) {
            switch (s) {
                case "VeryLow": return global::LostEmpire.Quality.VeryLow;
                case "Low": return global::LostEmpire.Quality.Low;
                case "Medium": return global::LostEmpire.Quality.Medium;
                case "High": return global::LostEmpire.Quality.High;
                case "VeryHigh": return global::LostEmpire.Quality.VeryHigh;
            }
            throw this.CreateUnknownConstantException(s, typeof(global::LostEmpire.Quality));
        }
        
        /// <summary>
        /// Inverse of Write2_TextureFilterQuality, and it needs the same spellings; unmatched text
        /// throws.
        /// </summary>
        private global::LostEmpire.TextureFilterQuality Read2_TextureFilterQuality(string s) {
            switch (s) {
                case "Billinear": return global::LostEmpire.TextureFilterQuality.Billinear;
                case "Trilliner": return global::LostEmpire.TextureFilterQuality.Trilliner;
                case "AnisotropicX2": return global::LostEmpire.TextureFilterQuality.AnisotropicX2;
                case "AnisotropicX4": return global::LostEmpire.TextureFilterQuality.AnisotropicX4;
                case "AnisotropicX8": return global::LostEmpire.TextureFilterQuality.AnisotropicX8;
                case "AnisotropicX16": return global::LostEmpire.TextureFilterQuality.AnisotropicX16;
                default: throw this.CreateUnknownConstantException(s, typeof(global::LostEmpire.TextureFilterQuality));
            }
        }
        
        /// <summary>
        /// Inverse of Write1_MultiSampleType; the cases run in reverse order, which has no effect
        /// on a string switch.
        /// </summary>
        private Microsoft.DirectX.Direct3D.MultiSampleType Read1_MultiSampleType(string s) {
            switch (s) {
                case "SixteenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.SixteenSamples;
                case "FifteenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.FifteenSamples;
                case "FourteenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.FourteenSamples;
                case "ThirteenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.ThirteenSamples;
                case "TwelveSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.TwelveSamples;
                case "ElevenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.ElevenSamples;
                case "TenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.TenSamples;
                case "NineSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.NineSamples;
                case "EightSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.EightSamples;
                case "SevenSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.SevenSamples;
                case "SixSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.SixSamples;
                case "FiveSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.FiveSamples;
                case "FourSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.FourSamples;
                case "ThreeSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.ThreeSamples;
                case "TwoSamples": return Microsoft.DirectX.Direct3D.MultiSampleType.TwoSamples;
                case "NonMaskable": return Microsoft.DirectX.Direct3D.MultiSampleType.NonMaskable;
                case "None": return Microsoft.DirectX.Direct3D.MultiSampleType.None;
            }
            throw this.CreateUnknownConstantException(s, typeof(Microsoft.DirectX.Direct3D.MultiSampleType));
        }
        
        /// <summary>
        /// Nothing is registered; the override exists because the base class declares the method
        /// abstract.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Interns every element name in the reader's NameTable and keeps the returned instances
        /// for the reference comparisons above. The reads depend on these fields being set, because
        /// a null field never matches a name.
        /// </summary>
        protected override void InitIDs() {
            this.id8_Bloom = this.Reader.NameTable.Add("Bloom");
            this.id10_ThrustersInBattleview = this.Reader.NameTable.Add("ThrustersInBattleview");
            this.id9_ThrustersOnStarmap = this.Reader.NameTable.Add("ThrustersOnStarmap");
            this.id11_BattleviewEnveiroment = this.Reader.NameTable.Add("BattleviewEnveiroment");
            this.id4_Height = this.Reader.NameTable.Add("Height");
            this.id16_TextureQuality = this.Reader.NameTable.Add("TextureQuality");
            this.id12_InGameVideoes = this.Reader.NameTable.Add("InGameVideoes");
            this.id7_TextureFilter = this.Reader.NameTable.Add("TextureFilter");
            // The empty string becomes the shared namespace identifier, so only elements with no
            // namespace match.
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id14_PlanetDistance = this.Reader.NameTable.Add("PlanetDistance");
            this.id13_NebuleaDensity = this.Reader.NameTable.Add("NebuleaDensity");
            this.id6_Antialias = this.Reader.NameTable.Add("Antialias");
            this.id1_GraphicsSetting = this.Reader.NameTable.Add("GraphicsSetting");
            this.id15_LightQuality = this.Reader.NameTable.Add("LightQuality");
            this.id5_FullScreen = this.Reader.NameTable.Add("FullScreen");
            this.id3_Width = this.Reader.NameTable.Add("Width");
        }
    }
    
    /// <summary>
    /// Pairs the GraphicsSetting reader and writer so that the framework gets a new instance of
    /// each for every deserialize or serialize call.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderGraphicsSetting();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterGraphicsSetting();
        }
    }
    
    /// <summary>
    /// Serializer for GraphicsSetting that connects the framework's Serialize and Deserialize calls
    /// to the entry methods of the writer and reader.
    /// </summary>
    public sealed class GraphicsSettingSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Gets a value indicating whether the XML Serializer can deserialize a document.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // IsStartElement first moves past whitespace and comments, then returns true only for
            // a GraphicsSetting start tag in the empty namespace.
            return xmlReader.IsStartElement("GraphicsSetting", "");
        }

        /// <summary>
        /// The cast holds because CreateWriter in XmlSerializer1 supplies this writer type.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterGraphicsSetting)(writer)).Write6_GraphicsSetting(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast holds because CreateReader in XmlSerializer1 supplies this reader type.
            return ((XmlSerializationReaderGraphicsSetting)(reader)).Read6_GraphicsSetting();
        }
    }
    
    /// <summary>
    /// Tells the framework which type this assembly handles and where its read and write entry
    /// points and its serializer are.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// The three tables below are built lazily on first access and then kept for the life of
        /// this contract instance.
        /// </summary>
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                // Each access returns a new reader, so callers do not share reader state.
                return new XmlSerializationReaderGraphicsSetting();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterGraphicsSetting();
            }
        }
        
        /// <summary>
        /// Gets a Hashtable that maps method names to methods that read an XML document.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and is assigned only if the field is still null,
                // so the field never refers to a partly filled table.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value is the name of the reader entry method, stored as a string under
                    // GraphicsSetting's key.
                    _tmp["LostEmpire.GraphicsSetting::"] = "Read6_GraphicsSetting";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        /// <summary>
        /// Gets a Hashtable that maps method names to methods that write an XML document.
        /// </summary>
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value names the writer entry method Write6_GraphicsSetting under the
                    // same key used for reading.
                    _tmp["LostEmpire.GraphicsSetting::"] = "Write6_GraphicsSetting";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add would throw on a duplicate key, but the table is new and gets only one
                    // entry.
                    _tmp.Add("LostEmpire.GraphicsSetting::", new GraphicsSettingSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Only the exact GraphicsSetting type is accepted; subclasses return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(global::LostEmpire.GraphicsSetting))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer on each call, or null for any type other than GraphicsSetting.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(global::LostEmpire.GraphicsSetting))) {
                return new GraphicsSettingSerializer();
            }
            return null;
        }
    }
}
