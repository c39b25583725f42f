/*
 * Ties the Trade_Info type to its XML serialization reader, writer and serializer so that
 * XmlSerializer can find them by type. Lookups go through three lazily built tables keyed by the
 * same type string: one maps to the read method name, one to the write method name, and one to a
 * Trade_InfoSerializer instance. CanSerialize and GetSerializer match only the exact Trade_Info
 * type. Reader and Writer hand out a fresh object on every access, so no parse or write state is
 * shared between callers.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.Trade_Info {
    #pragma warning disable 1591
    
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Each of these three tables starts null and is filled on first access by its matching
        /// property, then reused.
        /// </summary>
        private global::System.Collections.Hashtable readMethods;
        private global::System.Collections.Hashtable writeMethods;
        private global::System.Collections.Hashtable typedSerializers;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                // A new reader is created per access, so callers must keep the instance they got
                // if they need it across several calls.
                return new XmlSerializationReaderTrade_Info();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterTrade_Info();
            }
        }
        
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                // The table is built in a local first and stored only if the field is still null,
                // so a table that is already cached is never replaced.
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The value is a method name, not a delegate; it must match the name of the
                    // read method on the reader class.
                    _tmp["LostEmpire.LoadSave.DataElements.Trade_Info::"] = "Read4_Trade_Info";
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Uses the same key as ReadMethods, so both tables resolve Trade_Info to the
                    // paired read and write methods.
                    _tmp["LostEmpire.LoadSave.DataElements.Trade_Info::"] = "Write4_Trade_Info";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add is used rather than the indexer; on the fresh local table the key cannot
                    // already exist, so it does not throw.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.Trade_Info::", new Trade_InfoSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override bool CanSerialize(global::System.Type type) {
            // The check is exact type equality, so a class derived from Trade_Info returns false.
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.Trade_Info))) {
                return true;
            }
            return false;
        }
        
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.Trade_Info))) {
                return new Trade_InfoSerializer();
            }
            // Any other type, including derived ones, yields null instead of an exception.
            return null;
        }
    }
    #pragma warning restore 1591
}
