/*
 * Hands the XML serialization machinery a reader, a writer and three lookup tables for the
 * HullDesignData type, so that a prepared serializer can be used for it. The read-method,
 * write-method and typed-serializer tables all use the same key for that one type, pointing to the
 * method names "Read5_HullDesignData" and "Write5_HullDesignData" and to a
 * HullDesignDataSerializer instance. Each table is built on first access and then cached in its
 * field.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.HullDesignData {
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;


    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Stays null until ReadMethods is first read; the two fields below follow the same pattern
        /// for their own properties.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                // A new reader is created on every access, so no reader state is shared between
                // calls.
                return new XmlSerializationReaderHullDesignData();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterHullDesignData();
            }
        }
        
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                if ((this.readMethods == null)) {
                    // The table is filled completely in a local before it is stored, so the field
                    // never points at a half-filled table, and the second null check keeps an
                    // already stored table from being replaced.
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.HullDesignData::"] = "Read5_HullDesignData";
                    if ((this.readMethods == null)) {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override global::System.Collections.Hashtable WriteMethods {
            get {
                if ((this.writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.HullDesignData::"] = "Write5_HullDesignData";
                    if ((this.writeMethods == null)) {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override global::System.Collections.Hashtable TypedSerializers {
            get {
                if ((this.typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add throws on a duplicate key, unlike the indexer used in the other two
                    // tables, but this fresh table holds only this one entry.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.HullDesignData::", new HullDesignDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override global::System.Boolean CanSerialize(global::System.Type type) {
            // Exact type match, so a subclass of HullDesignData gets false.
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.HullDesignData))) {
                return true;
            }
            return false;
        }
        
        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
            if ((type == typeof(global::LostEmpire.LoadSave.DataElements.HullDesignData))) {
                return new HullDesignDataSerializer();
            }
            // Any other type gets null rather than an exception, matching CanSerialize.
            return null;
        }
    }
}
