/*
 * Registers a serializer for LostEmpire.LoadSave.StoredGameData with the XmlSerializer framework.
 * It reports that only that exact type is handled and returns a StoredGameDataSerializer for it.
 * It names Read65_StoredGameData and Write65_StoredGameData as the entry methods on
 * XmlSerializationReaderStoredGameData and XmlSerializationWriterStoredGameData. The three lookup
 * tables are built on first access and cached in this instance.
 */
namespace LostEmpire.LoadSave.Serializers.StoredGameData {
    using System;
    using System.Xml.Serialization;
    
    
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                // Each access creates a new reader, so successive loads share no reader state.
                return new XmlSerializationReaderStoredGameData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterStoredGameData();
            }
        }
        
        /// <summary>
        /// Gets a Hashtable that maps method names to methods that read an XML document.
        /// </summary>
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and is published only if the field is still null,
                // so the field never refers to a partly filled table.
                if ((this.readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.StoredGameData::"] = "Read65_StoredGameData";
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
                    // The write entry uses the same key as the read entry, so both directions are
                    // looked up the same way.
                    _tmp["LostEmpire.LoadSave.StoredGameData::"] = "Write65_StoredGameData";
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
                    // The table is new, so Add cannot meet a duplicate key here.
                    _tmp.Add("LostEmpire.LoadSave.StoredGameData::", new StoredGameDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Returns true only for exactly StoredGameData; derived types return false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.StoredGameData))) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new StoredGameDataSerializer on each call, or null for any other type.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.StoredGameData))) {
                return new StoredGameDataSerializer();
            }
            return null;
        }
    }
}
