namespace LostEmpire.LoadSave.DataElements.Serializers.ArmyInfoData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationWriterArmyInfoData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_ArmyInfoData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("ArmyInfoData", "");
                return;
            }
            this.TopLevelElement();
            this.Write2_ArmyInfoData("ArmyInfoData", "", ((LostEmpire.LoadSave.DataElements.ArmyInfoData)(o)), true, false);
        }
        
        private void Write2_ArmyInfoData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyInfoData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ArmyInfoData", "");
            }
            this.WriteElementStringRaw("Strength", "", System.Xml.XmlConvert.ToString(((float)(o.Strength))));
            this.WriteElementStringRaw("BatalltionsLost", "", System.Xml.XmlConvert.ToString(((int)(o.BatalltionsLost))));
            this.WriteElementStringRaw("Size", "", System.Xml.XmlConvert.ToString(((int)(o.Size))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationReaderArmyInfoData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id5_Size;
        
        private string id2_Item;
        
        private string id3_Strength;
        
        private string id1_ArmyInfoData;
        
        private string id4_BatalltionsLost;
        
        public object Read3_ArmyInfoData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(this.Reader.LocalName) == (object)(this.id1_ArmyInfoData)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_ArmyInfoData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":ArmyInfoData");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.ArmyInfoData Read2_ArmyInfoData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id1_ArmyInfoData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ArmyInfoData o;
            o = new LostEmpire.LoadSave.DataElements.ArmyInfoData();
            bool[] paramsRead = new bool[3];
            while (this.Reader.MoveToNextAttribute()) {
                if (!this.IsXmlnsAttribute(this.Reader.Name)) {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement) {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if (((paramsRead[0] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id3_Strength)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Strength = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_BatalltionsLost)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.BatalltionsLost = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id5_Size)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.Size = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":Strength, :BatalltionsLost, :Size");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":Strength, :BatalltionsLost, :Size");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks() {
        }
        
        protected override void InitIDs() {
            this.id5_Size = this.Reader.NameTable.Add("Size");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id3_Strength = this.Reader.NameTable.Add("Strength");
            this.id1_ArmyInfoData = this.Reader.NameTable.Add("ArmyInfoData");
            this.id4_BatalltionsLost = this.Reader.NameTable.Add("BatalltionsLost");
        }
    }

    /// <summary>Base class that supports XML serialization.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderArmyInfoData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterArmyInfoData();
        }
    }

    /// <summary>Derived class that supports XML serialization.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public sealed class ArmyInfoDataSerializer : XmlSerializer1 {
        
        /// <summary>Gets a value indicating whether the <see cref="T:System.Xml.Serialization.XmlSerializer" /> can deserialize the specified XML document.</summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("ArmyInfoData", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterArmyInfoData)(writer)).Write3_ArmyInfoData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderArmyInfoData)(reader)).Read3_ArmyInfoData();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {

        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderArmyInfoData();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterArmyInfoData();
            }
        }

        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.ArmyInfoData::"] = "Read3_ArmyInfoData";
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
                    _tmp["LostEmpire.LoadSave.DataElements.ArmyInfoData::"] = "Write3_ArmyInfoData";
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
                    _tmp.Add("LostEmpire.LoadSave.DataElements.ArmyInfoData::", new ArmyInfoDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData))) {
                return true;
            }
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData))) {
                return new ArmyInfoDataSerializer();
            }
            return null;
        }
    }
}
