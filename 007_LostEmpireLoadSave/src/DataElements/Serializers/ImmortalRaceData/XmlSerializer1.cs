/*
 * Connects the ImmortalRaceData type to its XML reader and writer. XmlSerializer1 supplies a new
 * ImmortalRaceData reader or writer whenever the base XmlSerializer asks for one.
 * ImmortalRaceDataSerializer then casts that object back and calls its Read20_ImmortalRaceData or
 * Write20_ImmortalRaceData entry point. XmlSerializerContract publishes the same mapping as lookup
 * tables keyed by one type string, and it only accepts the exact ImmortalRaceData type.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ImmortalRaceData {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1901:AvoidPublicMembersWithSymbolTypes")]
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        /// <summary>
        /// The base serializer calls these factories for each operation, and each call returns a
        /// new reader or writer. The casts in ImmortalRaceDataSerializer depend on these exact
        /// types being returned.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderImmortalRaceData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterImmortalRaceData();
        }
    }

    public sealed class ImmortalRaceDataSerializer : XmlSerializer1 {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            // Only an element named ImmortalRaceData in the empty namespace qualifies. The same
            // name with any namespace is rejected.
            return xmlReader.IsStartElement(@"ImmortalRaceData", @"");
        }

        /// <summary>
        /// The cast throws if the writer came from somewhere other than CreateWriter above.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterImmortalRaceData)writer).Write20_ImmortalRaceData(objectToSerialize);
        }

        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderImmortalRaceData)reader).Read20_ImmortalRaceData();
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1901:AvoidPublicMembersWithSymbolTypes")]
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// These three tables start null and are filled on first access to the matching property,
        /// then reused.
        /// </summary>
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// Reader and Writer build a new instance on every access, so no parsing state carries over
        /// between calls.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderImmortalRaceData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterImmortalRaceData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local first, so the field never holds a half-built
                // table. The second check keeps whichever table was stored first.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value is only a method name. It must match the public method on the
                    // reader class.
                    _tmp["LostEmpire.LoadSave.DataElements.ImmortalRaceData::"] = "Read20_ImmortalRaceData";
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
                    _tmp["LostEmpire.LoadSave.DataElements.ImmortalRaceData::"] = "Write20_ImmortalRaceData";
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
                    // This table holds one serializer instance that later lookups reuse, whereas
                    // GetSerializer below creates a new one on each call.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.ImmortalRaceData::", new ImmortalRaceDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type) {
            // The comparison is exact type equality, so a subclass of ImmortalRaceData gets false
            // here and null from GetSerializer.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData))) {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData))) {
                return new LostEmpire.LoadSave.DataElements.Serializers.ImmortalRaceData.ImmortalRaceDataSerializer();
            }
            return null;
        }
    }
}
