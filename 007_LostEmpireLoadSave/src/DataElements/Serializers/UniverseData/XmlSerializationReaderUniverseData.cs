namespace LostEmpire.LoadSave.DataElements.Serializers.UniverseData {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("sgen", "2.0.50727.57413")]
    public class XmlSerializationReaderUniverseData : System.Xml.Serialization.XmlSerializationReader {
        
        string id16_randomSystemDistance;
        string id2_Item;
        string id1_UniverseData;
        string id10_height;
        string id11_minimumPlayerDistance;
        string id40_descriptionName;
        string id7_densityNarrowing;
        string id20_spiralRotation;
        string id30_playerParameters;
        string id29_descriptionES;
        string id27_descriptionEN_UK;
        string id8_distanceNarrowing;
        string id38_GalaxyDescription;
        string id14_numberOfSpirals;
        string id31_PlayerPositioningParameters;
        string id21_width;
        string id25_colorBitmapFile;
        string id6_attractionMaxDistance;
        string id19_spiralB;
        string id26_descriptionDE;
        string id13_minimumSystemDistance;
        string id22_bitmapFile;
        string id32_numberOfPlayers;
        string id35_playerDistanceFromCenter;
        string id5_attractionAmountAtZeroDistance;
        string id39_description;
        string id23_bitmapWidth;
        string id12_minimumRaceDistance;
        string id28_descriptionIT;
        string id9_fractionInCenter;
        string id15_numberOfSystems;
        string id37_playerType;
        string id3_gParams;
        string id17_shift;
        string id33_playerCentered;
        string id24_bitmapHeight;
        string id4_GenerationParameters;
        string id34_playerCircleRadius;
        string id36_playerRandomDistance;
        string id18_spiralA;
        
        /// <remarks/>
        public object Read7_UniverseData() {
            object o = null;
            Reader.MoveToContent();
            if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                if ((object)(Reader.LocalName) == (object)(id1_UniverseData) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o = Read6_UniverseData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                UnknownNode(null, ":UniverseData");
            }
            return ((object)(o));
        }
        
        LostEmpire.LoadSave.DataElements.UniverseData Read6_UniverseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id1_UniverseData && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
            }
            else
                 throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.UniverseData o;
            o = new LostEmpire.LoadSave.DataElements.UniverseData();
            bool[] paramsRead = new bool[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)(id3_gParams) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.gParams = Read5_GenerationParameters(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode((object)o, ":gParams");
                    }
                }
                else {
                    UnknownNode((object)o, ":gParams");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        Oblato.GalaxyGeneration.GenerationParameters Read5_GenerationParameters(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id4_GenerationParameters && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
            }
            else
                 throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
            }
            if (isNull) return null;
            Oblato.GalaxyGeneration.GenerationParameters o;
            o = new Oblato.GalaxyGeneration.GenerationParameters();
            bool[] paramsRead = new bool[26];
            while (Reader.MoveToNextAttribute()) {
                if (!paramsRead[0] && (object)(Reader.LocalName) == (object)(id5_attractionAmountAtZeroDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.attractionAmountAtZeroDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[0] = true;
                }
                else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)(id6_attractionMaxDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.attractionMaxDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[1] = true;
                }
                else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)(id7_densityNarrowing) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.densityNarrowing = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[2] = true;
                }
                else if (!paramsRead[7] && (object)(Reader.LocalName) == (object)(id8_distanceNarrowing) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.distanceNarrowing = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[7] = true;
                }
                else if (!paramsRead[8] && (object)(Reader.LocalName) == (object)(id9_fractionInCenter) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.fractionInCenter = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[8] = true;
                }
                else if (!paramsRead[9] && (object)(Reader.LocalName) == (object)(id10_height) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.height = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    paramsRead[9] = true;
                }
                else if (!paramsRead[10] && (object)(Reader.LocalName) == (object)(id11_minimumPlayerDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.minimumPlayerDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[10] = true;
                }
                else if (!paramsRead[11] && (object)(Reader.LocalName) == (object)(id12_minimumRaceDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.minimumRaceDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[11] = true;
                }
                else if (!paramsRead[12] && (object)(Reader.LocalName) == (object)(id13_minimumSystemDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.minimumSystemDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[12] = true;
                }
                else if (!paramsRead[13] && (object)(Reader.LocalName) == (object)(id14_numberOfSpirals) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.numberOfSpirals = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    paramsRead[13] = true;
                }
                else if (!paramsRead[14] && (object)(Reader.LocalName) == (object)(id15_numberOfSystems) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.numberOfSystems = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    paramsRead[14] = true;
                }
                else if (!paramsRead[16] && (object)(Reader.LocalName) == (object)(id16_randomSystemDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.randomSystemDistance = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[16] = true;
                }
                else if (!paramsRead[17] && (object)(Reader.LocalName) == (object)(id17_shift) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.shift = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[17] = true;
                }
                else if (!paramsRead[18] && (object)(Reader.LocalName) == (object)(id18_spiralA) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.spiralA = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[18] = true;
                }
                else if (!paramsRead[19] && (object)(Reader.LocalName) == (object)(id19_spiralB) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.spiralB = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[19] = true;
                }
                else if (!paramsRead[20] && (object)(Reader.LocalName) == (object)(id20_spiralRotation) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.spiralRotation = System.Xml.XmlConvert.ToSingle(Reader.Value);
                    paramsRead[20] = true;
                }
                else if (!paramsRead[21] && (object)(Reader.LocalName) == (object)(id21_width) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.width = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    paramsRead[21] = true;
                }
                else if (!paramsRead[22] && (object)(Reader.LocalName) == (object)(id22_bitmapFile) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.bitmapFile = Reader.Value;
                    paramsRead[22] = true;
                }
                else if (!paramsRead[23] && (object)(Reader.LocalName) == (object)(id23_bitmapWidth) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.bitmapWidth = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    paramsRead[23] = true;
                }
                else if (!paramsRead[24] && (object)(Reader.LocalName) == (object)(id24_bitmapHeight) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.bitmapHeight = System.Xml.XmlConvert.ToUInt32(Reader.Value);
                    paramsRead[24] = true;
                }
                else if (!paramsRead[25] && (object)(Reader.LocalName) == (object)(id25_colorBitmapFile) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                    o.colorBitmapFile = Reader.Value;
                    paramsRead[25] = true;
                }
                else if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o, ":attractionAmountAtZeroDistance, :attractionMaxDistance, :densityNarrowing, :distanceNarrowing, :fractionInCenter, :height, :minimumPlayerDistance, :minimumRaceDistance, :minimumSystemDistance, :numberOfSpirals, :numberOfSystems, :randomSystemDistance, :shift, :spiralA, :spiralB, :spiralRotation, :width, :bitmapFile, :bitmapWidth, :bitmapHeight, :colorBitmapFile");
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[3] && (object)(Reader.LocalName) == (object)(id26_descriptionDE) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.descriptionDE = Read2_GalaxyDescription(false, true);
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)(id27_descriptionEN_UK) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.descriptionEN_UK = Read2_GalaxyDescription(false, true);
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)(id28_descriptionIT) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.descriptionIT = Read2_GalaxyDescription(false, true);
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && (object)(Reader.LocalName) == (object)(id29_descriptionES) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.descriptionES = Read2_GalaxyDescription(false, true);
                        paramsRead[6] = true;
                    }
                    else if ((object)(Reader.LocalName) == (object)(id30_playerParameters) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        if (!ReadNull()) {
                            Oblato.GalaxyGeneration.PlayerPositioningParameters[] a_1 = null;
                            int ca_1 = 0;
                            if (Reader.IsEmptyElement) Reader.Skip();
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                                    if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                                        if ((object)(Reader.LocalName) == (object)(id31_PlayerPositioningParameters) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                                            a_1 = (Oblato.GalaxyGeneration.PlayerPositioningParameters[])EnsureArrayIndex(a_1, ca_1, typeof(Oblato.GalaxyGeneration.PlayerPositioningParameters)); a_1[ca_1++] = Read4_PlayerPositioningParameters(true, true);
                                        }
                                        else {
                                            UnknownNode(null, ":PlayerPositioningParameters");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, ":PlayerPositioningParameters");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            o.playerParameters = (Oblato.GalaxyGeneration.PlayerPositioningParameters[])ShrinkArray(a_1, ca_1, typeof(Oblato.GalaxyGeneration.PlayerPositioningParameters), false);
                        }
                    }
                    else {
                        UnknownNode((object)o, ":descriptionDE, :descriptionEN_UK, :descriptionIT, :descriptionES, :playerParameters");
                    }
                }
                else {
                    UnknownNode((object)o, ":descriptionDE, :descriptionEN_UK, :descriptionIT, :descriptionES, :playerParameters");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement();
            return o;
        }
        
        Oblato.GalaxyGeneration.PlayerPositioningParameters Read4_PlayerPositioningParameters(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id31_PlayerPositioningParameters && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
            }
            else
                 throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
            }
            if (isNull) return null;
            Oblato.GalaxyGeneration.PlayerPositioningParameters o;
            o = new Oblato.GalaxyGeneration.PlayerPositioningParameters();
            bool[] paramsRead = new bool[7];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations3 = 0;
            int readerCount3 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)(id11_minimumPlayerDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.minimumPlayerDistance = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)(id32_numberOfPlayers) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.numberOfPlayers = System.Xml.XmlConvert.ToUInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && (object)(Reader.LocalName) == (object)(id33_playerCentered) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.playerCentered = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && (object)(Reader.LocalName) == (object)(id34_playerCircleRadius) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.playerCircleRadius = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && (object)(Reader.LocalName) == (object)(id35_playerDistanceFromCenter) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.playerDistanceFromCenter = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && (object)(Reader.LocalName) == (object)(id36_playerRandomDistance) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.playerRandomDistance = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6] && (object)(Reader.LocalName) == (object)(id37_playerType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.playerType = Read3_GenerationPlayerTypes(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else {
                        UnknownNode((object)o, ":minimumPlayerDistance, :numberOfPlayers, :playerCentered, :playerCircleRadius, :playerDistanceFromCenter, :playerRandomDistance, :playerType");
                    }
                }
                else {
                    UnknownNode((object)o, ":minimumPlayerDistance, :numberOfPlayers, :playerCentered, :playerCircleRadius, :playerDistanceFromCenter, :playerRandomDistance, :playerType");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations3, ref readerCount3);
            }
            ReadEndElement();
            return o;
        }
        
        Oblato.GalaxyGeneration.GenerationPlayerTypes Read3_GenerationPlayerTypes(string s) {
            switch (s) {
                case @"Player": return Oblato.GalaxyGeneration.GenerationPlayerTypes.Player;
                case @"MinorRaceLvl0": return Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl0;
                case @"MinorRaceLvl1": return Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl1;
                case @"MinorRaceLvl2": return Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl2;
                case @"MinorRaceLvl3": return Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl3;
                case @"MinorRaceLvl4": return Oblato.GalaxyGeneration.GenerationPlayerTypes.MinorRaceLvl4;
                case @"Immortal": return Oblato.GalaxyGeneration.GenerationPlayerTypes.Immortal;
                default: throw CreateUnknownConstantException(s, typeof(Oblato.GalaxyGeneration.GenerationPlayerTypes));
            }
        }
        
        Oblato.GalaxyGeneration.GalaxyDescription Read2_GalaxyDescription(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id38_GalaxyDescription && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
            }
            else
                 throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
            }
            if (isNull) return null;
            Oblato.GalaxyGeneration.GalaxyDescription o;
            o = new Oblato.GalaxyGeneration.GalaxyDescription();
            bool[] paramsRead = new bool[2];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations4 = 0;
            int readerCount4 = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0] && (object)(Reader.LocalName) == (object)(id39_description) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.description = Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && (object)(Reader.LocalName) == (object)(id40_descriptionName) && (object)(Reader.NamespaceURI) == (object)(id2_Item)) {
                        o.descriptionName = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else {
                        UnknownNode((object)o, ":description, :descriptionName");
                    }
                }
                else {
                    UnknownNode((object)o, ":description, :descriptionName");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations4, ref readerCount4);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        protected override void InitIDs() {
            id16_randomSystemDistance = Reader.NameTable.Add(@"randomSystemDistance");
            id2_Item = Reader.NameTable.Add(@"");
            id1_UniverseData = Reader.NameTable.Add(@"UniverseData");
            id10_height = Reader.NameTable.Add(@"height");
            id11_minimumPlayerDistance = Reader.NameTable.Add(@"minimumPlayerDistance");
            id40_descriptionName = Reader.NameTable.Add(@"descriptionName");
            id7_densityNarrowing = Reader.NameTable.Add(@"densityNarrowing");
            id20_spiralRotation = Reader.NameTable.Add(@"spiralRotation");
            id30_playerParameters = Reader.NameTable.Add(@"playerParameters");
            id29_descriptionES = Reader.NameTable.Add(@"descriptionES");
            id27_descriptionEN_UK = Reader.NameTable.Add(@"descriptionEN_UK");
            id8_distanceNarrowing = Reader.NameTable.Add(@"distanceNarrowing");
            id38_GalaxyDescription = Reader.NameTable.Add(@"GalaxyDescription");
            id14_numberOfSpirals = Reader.NameTable.Add(@"numberOfSpirals");
            id31_PlayerPositioningParameters = Reader.NameTable.Add(@"PlayerPositioningParameters");
            id21_width = Reader.NameTable.Add(@"width");
            id25_colorBitmapFile = Reader.NameTable.Add(@"colorBitmapFile");
            id6_attractionMaxDistance = Reader.NameTable.Add(@"attractionMaxDistance");
            id19_spiralB = Reader.NameTable.Add(@"spiralB");
            id26_descriptionDE = Reader.NameTable.Add(@"descriptionDE");
            id13_minimumSystemDistance = Reader.NameTable.Add(@"minimumSystemDistance");
            id22_bitmapFile = Reader.NameTable.Add(@"bitmapFile");
            id32_numberOfPlayers = Reader.NameTable.Add(@"numberOfPlayers");
            id35_playerDistanceFromCenter = Reader.NameTable.Add(@"playerDistanceFromCenter");
            id5_attractionAmountAtZeroDistance = Reader.NameTable.Add(@"attractionAmountAtZeroDistance");
            id39_description = Reader.NameTable.Add(@"description");
            id23_bitmapWidth = Reader.NameTable.Add(@"bitmapWidth");
            id12_minimumRaceDistance = Reader.NameTable.Add(@"minimumRaceDistance");
            id28_descriptionIT = Reader.NameTable.Add(@"descriptionIT");
            id9_fractionInCenter = Reader.NameTable.Add(@"fractionInCenter");
            id15_numberOfSystems = Reader.NameTable.Add(@"numberOfSystems");
            id37_playerType = Reader.NameTable.Add(@"playerType");
            id3_gParams = Reader.NameTable.Add(@"gParams");
            id17_shift = Reader.NameTable.Add(@"shift");
            id33_playerCentered = Reader.NameTable.Add(@"playerCentered");
            id24_bitmapHeight = Reader.NameTable.Add(@"bitmapHeight");
            id4_GenerationParameters = Reader.NameTable.Add(@"GenerationParameters");
            id34_playerCircleRadius = Reader.NameTable.Add(@"playerCircleRadius");
            id36_playerRandomDistance = Reader.NameTable.Add(@"playerRandomDistance");
            id18_spiralA = Reader.NameTable.Add(@"spiralA");
        }
    }
}
