namespace LostEmpire.LoadSave.DataElements.Serializers.UniverseData {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("sgen", "2.0.50727.57413")]
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderUniverseData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterUniverseData();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("sgen", "2.0.50727.57413")]
    public sealed class UniverseDataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"UniverseData", @"");
        }
        
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterUniverseData)writer).Write7_UniverseData(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderUniverseData)reader).Read7_UniverseData();
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("sgen", "2.0.50727.57413")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Unrestricted=true)]
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        System.Collections.Hashtable readMethods = null;
        
        System.Collections.Hashtable writeMethods = null;
        
        System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader { 
            get {
                return new XmlSerializationReaderUniverseData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer { 
            get {
                return new XmlSerializationWriterUniverseData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                if (readMethods == null) {
                    System.Collections.Hashtable _tmh = new System.Collections.Hashtable();
                    _tmh[@"LostEmpire.LoadSave.DataElements.UniverseData::"] = @"Read7_UniverseData";
                    if (readMethods == null) readMethods = _tmh;
                }
                return readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    System.Collections.Hashtable _tmh = new System.Collections.Hashtable();
                    _tmh[@"LostEmpire.LoadSave.DataElements.UniverseData::"] = @"Write7_UniverseData";
                    if (writeMethods == null) writeMethods = _tmh;
                }
                return writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    System.Collections.Hashtable _tmh = new System.Collections.Hashtable();
                    _tmh.Add(@"LostEmpire.LoadSave.DataElements.UniverseData::", new UniverseDataSerializer());
                    if (typedSerializers == null) typedSerializers = _tmh;
                }
                return typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(LostEmpire.LoadSave.DataElements.UniverseData)) return true;
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(LostEmpire.LoadSave.DataElements.UniverseData)) return new UniverseDataSerializer();
            return null;
        }
    }
}
