namespace LostEmpire.GameLogic.Stories.Serializers.PlayerStory {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationWriterPlayerStory : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write4_PlayerStory(object o) {
            this.WriteStartDocument();
            if ((o == null)) {
                this.WriteEmptyTag("PlayerStory", "");
                return;
            }
            this.Write3_PlayerStory("PlayerStory", "", ((LostEmpire.GameLogic.Stories.PlayerStory)(o)), false);
        }
        
        private void Write3_PlayerStory(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStory o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t == typeof(LostEmpire.GameLogic.Stories.PlayerStory)) == false) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                this.WriteXsiType("PlayerStory", "");
            }
            this.WriteElementStringRaw("storyID", "", System.Xml.XmlConvert.ToString(((int)(o.storyID))));
            this.WriteElementStringRaw("systemID", "", System.Xml.XmlConvert.ToString(((int)(o.systemID))));
            this.WriteElementString("type", "", this.Write1_storyTypes(o.type));
            this.WriteEndElement(o);
        }
        
        private string Write1_storyTypes(LostEmpire.GameLogic.Stories.storyTypes v) {
            string s = null;
            switch (((LostEmpire.GameLogic.Stories.storyTypes)(v))) {
                case LostEmpire.GameLogic.Stories.storyTypes.none:
                    s = "none";
                    break;
                case LostEmpire.GameLogic.Stories.storyTypes.immortals:
                    s = "immortals";
                    break;
                case LostEmpire.GameLogic.Stories.storyTypes.race:
                    s = "race";
                    break;
                case LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts:
                    s = "majorArtifacts";
                    break;
                case LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst:
                    s = "minorArtifacst";
                    break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "LostEmpire.GameLogic.Stories.storyTypes");
            }
            return s;
        }
        
        protected override void InitCallbacks() {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializationReaderPlayerStory : System.Xml.Serialization.XmlSerializationReader {
        
        private string id3_storyID;
        
        private string id5_type;
        
        private string id4_systemID;
        
        private string id2_Item;
        
        private string id1_PlayerStory;
        
        public object Read4_PlayerStory() {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                if (((object)(this.Reader.LocalName) == (object)(this.id1_PlayerStory)) 
                            && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                    o = this.Read3_PlayerStory(true);
                }
                else {
                    throw this.CreateUnknownNodeException();
                }
            }
            else {
                this.UnknownNode(null, ":PlayerStory");
            }
            return ((object)(o));
        }
        
        private LostEmpire.GameLogic.Stories.PlayerStory Read3_PlayerStory(bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? this.GetXsiType() : null;
            if (checkType && (xsiType != null)) {
                if (((object)(xsiType.Name) != (object)(this.id1_PlayerStory)) 
                            || ((object)(xsiType.Namespace) != (object)(this.id2_Item))) {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            LostEmpire.GameLogic.Stories.PlayerStory o;
            try {
                o = ((LostEmpire.GameLogic.Stories.PlayerStory)(System.Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[] {}, null)));
            }
            catch (System.MissingMethodException) {
                throw this.CreateInaccessibleConstructorException("global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
            catch (System.Security.SecurityException) {
                throw this.CreateCtorHasSecurityException("global::LostEmpire.GameLogic.Stories.PlayerStory");
            }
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
                                && ((object)(this.Reader.LocalName) == (object)(this.id3_storyID)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.storyID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (((paramsRead[1] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id4_systemID)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.systemID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if (((paramsRead[2] == false) 
                                && ((object)(this.Reader.LocalName) == (object)(this.id5_type)))
                                && ((object)(this.Reader.NamespaceURI) == (object)(this.id2_Item))) {
                        o.type = this.Read1_storyTypes(this.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        this.UnknownNode(((object)(o)), ":storyID, :systemID, :type");
                    }
                }
                else {
                    this.UnknownNode(((object)(o)), ":storyID, :systemID, :type");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        private LostEmpire.GameLogic.Stories.storyTypes Read1_storyTypes(string s) {
            switch (s) {
                case "none":
                    return LostEmpire.GameLogic.Stories.storyTypes.none;
                case "immortals":
                    return LostEmpire.GameLogic.Stories.storyTypes.immortals;
                case "race":
                    return LostEmpire.GameLogic.Stories.storyTypes.race;
                case "majorArtifacts":
                    return LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts;
                case "minorArtifacst":
                    return LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst;
            }
            throw this.CreateUnknownConstantException(s, typeof(LostEmpire.GameLogic.Stories.storyTypes));
        }
        
        protected override void InitCallbacks() {
        }
        
        protected override void InitIDs() {
            this.id3_storyID = this.Reader.NameTable.Add("storyID");
            this.id5_type = this.Reader.NameTable.Add("type");
            this.id4_systemID = this.Reader.NameTable.Add("systemID");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id1_PlayerStory = this.Reader.NameTable.Add("PlayerStory");
        }
    }

    /// <summary>Base class that supports XML serialization.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPlayerStory();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPlayerStory();
        }
    }

    /// <summary>Derived class that supports XML serialization.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public sealed class PlayerStorySerializer : XmlSerializer1 {
        
        /// <summary>Gets a value indicating whether the <see cref="T:System.Xml.Serialization.XmlSerializer" /> can deserialize the specified XML document.</summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("PlayerStory", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPlayerStory)(writer)).Write4_PlayerStory(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPlayerStory)(reader)).Read4_PlayerStory();
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.42")]
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {

        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPlayerStory();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPlayerStory();
            }
        }

        public override System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.GameLogic.Stories.PlayerStory::"] = "Read4_PlayerStory";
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
                    _tmp["LostEmpire.GameLogic.Stories.PlayerStory::"] = "Write4_PlayerStory";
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
                    _tmp.Add("LostEmpire.GameLogic.Stories.PlayerStory::", new PlayerStorySerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override bool CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.GameLogic.Stories.PlayerStory))) {
                return true;
            }
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.GameLogic.Stories.PlayerStory))) {
                return new PlayerStorySerializer();
            }
            return null;
        }
    }
}
