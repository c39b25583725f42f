namespace LostEmpire.LoadSave.DataElements.Serializers.ArmyData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationWriterArmyData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write3_ArmyData(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteNullTagLiteral("ArmyData", "");
                return;
            }
            this.TopLevelElement();
            this.Write2_ArmyData("ArmyData", "", ((LostEmpire.LoadSave.DataElements.ArmyData)(o)), true, false);
        }
        
        private void Write2_ArmyData(string n, string ns, LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if ((isNullable == true)) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(LostEmpire.LoadSave.DataElements.ArmyData)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("ArmyData", "");
            }
            this.WriteElementStringRaw("ArmySize", "", System.Xml.XmlConvert.ToString(((int)(o.ArmySize))));
            this.WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw("positionID", "", System.Xml.XmlConvert.ToString(((int)(o.positionID))));
            this.WriteElementStringRaw("positionType", "", System.Xml.XmlConvert.ToString(((int)(o.positionType))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationReaderArmyData : System.Xml.Serialization.XmlSerializationReader {
        
        private string id5_positionID;
        
        private string id1_ArmyData;
        
        private string id4_OwnerID;
        
        private string id2_Item;
        
        private string id3_ArmySize;
        
        private string id6_positionType;
        
        public object Read3_ArmyData() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(this.Reader.LocalName) == (object)(this.id1_ArmyData)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read2_ArmyData(true, true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":ArmyData");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.ArmyData Read2_ArmyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            bool isNull = false;
            if ((isNullable == true)) {
                isNull = this.ReadNull();
            }
            if (checkType && (xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id1_ArmyData)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true)) {
                return null;
            }
            LostEmpire.LoadSave.DataElements.ArmyData o;
            o = new LostEmpire.LoadSave.DataElements.ArmyData();
            bool[] paramsRead = new bool[4];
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
                                && ((object)(this.Reader.LocalName) == (object)(this.id3_ArmySize)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.ArmySize = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_OwnerID)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id5_positionID)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.positionID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (((paramsRead[3] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id6_positionType)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.positionType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":ArmySize, :OwnerID, :positionID, :positionType");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":ArmySize, :OwnerID, :positionID, :positionType");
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
            this.id5_positionID = this.Reader.NameTable.Add("positionID");
            this.id1_ArmyData = this.Reader.NameTable.Add("ArmyData");
            this.id4_OwnerID = this.Reader.NameTable.Add("OwnerID");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id3_ArmySize = this.Reader.NameTable.Add("ArmySize");
            this.id6_positionType = this.Reader.NameTable.Add("positionType");
        }
    }

    /// <summary>Base class that supports XML serialization.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderArmyData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterArmyData();
        }
    }

    /// <summary>Derived class that supports XML serialization.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public sealed class ArmyDataSerializer : XmlSerializer1 {
        
        /// <summary>Gets a value indicating whether the <see cref="T:System.Xml.Serialization.XmlSerializer" /> can deserialize the specified XML document.</summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("ArmyData", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterArmyData)(writer)).Write3_ArmyData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderArmyData)(reader)).Read3_ArmyData();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {

        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderArmyData();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterArmyData();
            }
        }

        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.ArmyData::"] = "Read3_ArmyData";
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
                    _tmp["LostEmpire.LoadSave.DataElements.ArmyData::"] = "Write3_ArmyData";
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
                    _tmp.Add("LostEmpire.LoadSave.DataElements.ArmyData::", new ArmyDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                return true;
            }
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.ArmyData))) {
                return new ArmyDataSerializer();
            }
            return null;
        }
    }
}
