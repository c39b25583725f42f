namespace LostEmpire.LoadSave.DataElements.Serializers.KnowledgeBaseData {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Collections;
    using System.Xml.Schema;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Jane Doe LostEmpire", "1.0.24.1")]
    public class XmlSerializationWriterKnowledgeBaseData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_KnowledgeBaseData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral(@"KnowledgeBaseData", @"");
                return;
            }
            this.TopLevelElement();
            this.Write2_KnowledgeBaseData(@"KnowledgeBaseData", @"", ((global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData)(o)), true, false);
        }
        
        private void Write2_KnowledgeBaseData(string n, string ns, global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType(@"KnowledgeBaseData", @"");
            }
            this.WriteElementStringRaw(@"alertLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.alertLevel))));
            this.WriteElementStringRaw(@"HullLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.HullLevel))));
            this.WriteElementStringRaw(@"RsLevel", @"", System.Xml.XmlConvert.ToString(((int)(o.RsLevel))));
            this.WriteElementStringRaw(@"TurnToAllyImmortal", @"", System.Xml.XmlConvert.ToString(((int)(o.TurnToAllyImmortal))));
            this.WriteElementStringRaw(@"TurnsInPrepair", @"", System.Xml.XmlConvert.ToString(((int)(o.TurnsInPrepair))));
            this.WriteElementStringRaw(@"MaxTurnsBeforeAttack", @"", System.Xml.XmlConvert.ToString(((int)(o.MaxTurnsBeforeAttack))));
            int[] homeFleetsArray = ((int[])(o.homeFleets));
            if ((homeFleetsArray != null)) {
                this.WriteStartElement(@"homeFleets", @"", null, false);
                for (int i = 0; (i < homeFleetsArray.Length); i = (i + 1)) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(homeFleetsArray[i]))));
                }
                this.WriteEndElement();
            }
            int[] atEnemyFleetsArray = ((int[])(o.atEnemyFleets));
            if ((atEnemyFleetsArray != null)) {
                this.WriteStartElement(@"atEnemyFleets", @"", null, false);
                for (int i0 = 0; (i0 < atEnemyFleetsArray.Length); i0 = (i0 + 1)) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(atEnemyFleetsArray[i0]))));
                }
                this.WriteEndElement();
            }
            int[] contactedRaceArray = ((int[])(o.contactedRace));
            if ((contactedRaceArray != null)) {
                this.WriteStartElement(@"contactedRace", @"", null, false);
                for (int i1 = 0; (i1 < contactedRaceArray.Length); i1 = (i1 + 1)) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(contactedRaceArray[i1]))));
                }
                this.WriteEndElement();
            }
            int[] warRaceArray = ((int[])(o.warRace));
            if ((warRaceArray != null)) {
                this.WriteStartElement(@"warRace", @"", null, false);
                for (int i2 = 0; (i2 < warRaceArray.Length); i2 = (i2 + 1)) {
                    this.WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(((int)(warRaceArray[i2]))));
                }
                this.WriteEndElement();
            }
            this.WriteElementStringRaw(@"turnsSinceWar", @"", System.Xml.XmlConvert.ToString(((int)(o.turnsSinceWar))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Jane Doe LostEmpire", "1.0.24.1")]
    public class XmlSerializationReaderKnowledgeBaseData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id13_warRace;
        
        private string id12_contactedRace;
        
        private string id9_homeFleets;
        
        private string id14_turnsSinceWar;
        
        private string id6_TurnToAllyImmortal;
        
        private string id11_atEnemyFleets;
        
        private string id1_KnowledgeBaseData;
        
        private string id3_alertLevel;
        
        private string id2_Item;
        
        private string id8_MaxTurnsBeforeAttack;
        
        private string id5_RsLevel;
        
        private string id10_int;
        
        private string id4_HullLevel;
        
        private string id7_TurnsInPrepair;
        
        public object Read3_KnowledgeBaseData() {
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(Reader.LocalName) == (object)(this.id1_KnowledgeBaseData) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_KnowledgeBaseData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, @":KnowledgeBaseData");
            }
            return ((object)(o));
        }
        
        private global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData Read2_KnowledgeBaseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if (isNullable) {
                isNull = this.ReadNull();
            }
            if ((checkType && !((xsiType == null)))) {
                if (((object)(xsiType.Name) != (object)(this.id1_KnowledgeBaseData) || (object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if (isNull) {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData o;
            o = new global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData();
            bool[] paramsRead = new bool[11];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(((object)(o)));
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
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)(this.id3_alertLevel) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.alertLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)(this.id4_HullLevel) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.HullLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2] && ((object)(Reader.LocalName) == (object)(this.id5_RsLevel) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.RsLevel = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3] && ((object)(Reader.LocalName) == (object)(this.id6_TurnToAllyImmortal) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.TurnToAllyImmortal = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4] && ((object)(Reader.LocalName) == (object)(this.id7_TurnsInPrepair) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.TurnsInPrepair = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5] && ((object)(Reader.LocalName) == (object)(this.id8_MaxTurnsBeforeAttack) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.MaxTurnsBeforeAttack = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id9_homeFleets) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_0 = null;
                            int ca_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id10_int) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_0 = ((int[])(EnsureArrayIndex(a_0, ca_0, typeof(int))));
                                            a_0[ca_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                ReadEndElement();
                            }
                            o.homeFleets = ((int[])(ShrinkArray(a_0, ca_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id11_atEnemyFleets) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_1_0 = null;
                            int ca_1_0 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations2 = 0;
                                int readerCount2 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id10_int) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_1_0 = ((int[])(EnsureArrayIndex(a_1_0, ca_1_0, typeof(int))));
                                            a_1_0[ca_1_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations2, ref readerCount2);
                                }
                                ReadEndElement();
                            }
                            o.atEnemyFleets = ((int[])(ShrinkArray(a_1_0, ca_1_0, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id12_contactedRace) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_2 = null;
                            int ca_2 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations3 = 0;
                                int readerCount3 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id10_int) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_2 = ((int[])(EnsureArrayIndex(a_2, ca_2, typeof(int))));
                                            a_2[ca_2++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations3, ref readerCount3);
                                }
                                ReadEndElement();
                            }
                            o.contactedRace = ((int[])(ShrinkArray(a_2, ca_2, typeof(int), false)));
                        }
                    }
                    else if (((object)(Reader.LocalName) == (object)(this.id13_warRace) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        if (!ReadNull()) {
                            int[] a_3 = null;
                            int ca_3 = 0;
                            if (Reader.IsEmptyElement) {
                                Reader.Skip();
                            }
                            else {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations4 = 0;
                                int readerCount4 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                                        if (((object)(Reader.LocalName) == (object)(this.id10_int) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                                            a_3 = ((int[])(EnsureArrayIndex(a_3, ca_3, typeof(int))));
                                            a_3[ca_3++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else {
                                            UnknownNode(null, @":int");
                                        }
                                    }
                                    else {
                                        UnknownNode(null, @":int");
                                    }
                                    Reader.MoveToContent();
                                    CheckReaderCount(ref whileIterations4, ref readerCount4);
                                }
                                ReadEndElement();
                            }
                            o.warRace = ((int[])(ShrinkArray(a_3, ca_3, typeof(int), false)));
                        }
                    }
                    else if (!paramsRead[10] && ((object)(Reader.LocalName) == (object)(this.id14_turnsSinceWar) && (object)(Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.turnsSinceWar = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[10] = true;
                    }
                    else {
                        UnknownNode(((object)(o)), @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                    }
                }
                else {
                    UnknownNode(((object)(o)), @":alertLevel, :HullLevel, :RsLevel, :TurnToAllyImmortal, :TurnsInPrepair, :MaxTurnsBeforeAttack, :homeFleets, :atEnemyFleets, :contactedRace, :warRace, :turnsSinceWar");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        protected override void InitIDs() {
            this.id13_warRace = Reader.NameTable.Add(@"warRace");
            this.id12_contactedRace = Reader.NameTable.Add(@"contactedRace");
            this.id9_homeFleets = Reader.NameTable.Add(@"homeFleets");
            this.id14_turnsSinceWar = Reader.NameTable.Add(@"turnsSinceWar");
            this.id6_TurnToAllyImmortal = Reader.NameTable.Add(@"TurnToAllyImmortal");
            this.id11_atEnemyFleets = Reader.NameTable.Add(@"atEnemyFleets");
            this.id1_KnowledgeBaseData = Reader.NameTable.Add(@"KnowledgeBaseData");
            this.id3_alertLevel = Reader.NameTable.Add(@"alertLevel");
            this.id2_Item = Reader.NameTable.Add(@"");
            this.id8_MaxTurnsBeforeAttack = Reader.NameTable.Add(@"MaxTurnsBeforeAttack");
            this.id5_RsLevel = Reader.NameTable.Add(@"RsLevel");
            this.id10_int = Reader.NameTable.Add(@"int");
            this.id4_HullLevel = Reader.NameTable.Add(@"HullLevel");
            this.id7_TurnsInPrepair = Reader.NameTable.Add(@"TurnsInPrepair");
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1901:AvoidPublicMembersWithSymbolTypes")]
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderKnowledgeBaseData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterKnowledgeBaseData();
        }
    }
    
    public sealed class KnowledgeBaseDataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"KnowledgeBaseData", @"");
        }

        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterKnowledgeBaseData)writer).Write3_KnowledgeBaseData(objectToSerialize);
        }

        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderKnowledgeBaseData)reader).Read3_KnowledgeBaseData();
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1901:AvoidPublicMembersWithSymbolTypes")]
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderKnowledgeBaseData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterKnowledgeBaseData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.KnowledgeBaseData::"] = "Read3_KnowledgeBaseData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.KnowledgeBaseData::"] = "Write3_KnowledgeBaseData";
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
                    _tmp.Add("LostEmpire.LoadSave.DataElements.KnowledgeBaseData::", new KnowledgeBaseDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.KnowledgeBaseData))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.KnowledgeBaseData))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.KnowledgeBaseData.KnowledgeBaseDataSerializer();
            }
            return null;
        }
    }
}
