/*
 * Connects the `PlanetarySystemData` type to the serialization framework. It follows the same
 * pattern as the `PlanetData` serializers but lives in its own namespace, so its `XmlSerializer1`
 * and `XmlSerializerContract` are separate classes. `XmlSerializer1` supplies the
 * `PlanetarySystemData` reader and writer. `PlanetarySystemDataSerializer` forwards to their
 * `Read9`/`Write9` entry points. The contract lists those under the key
 * `LostEmpire.LoadSave.DataElements.PlanetarySystemData::`.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using LostEmpire.LoadSave.DataElements.Serializers.PlanetarySystemData;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetarySystemData {
    /// <summary>
    /// The base `XmlSerializer` calls these factories and hands the results to `Serialize` and
    /// `Deserialize` below.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPlanetarySystemData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPlanetarySystemData();
        }
    }
    
    /// <summary>
    ///Serializer Class declaration
    ///</summary>  
    public sealed class PlanetarySystemDataSerializer : XmlSerializer1 {
        /// <summary>
        /// Accepts the reader only when it is at a `PlanetarySystemData` start element in the empty
        /// namespace. Any other root returns false.
        /// </summary>
        public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("PlanetarySystemData", "");
        }

        /// <summary>
        /// Serialize function
        ///</summary>  
        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterPlanetarySystemData)(writer)).Write9_PlanetarySystemData(objectToSerialize);
        }
        /// <summary>
        /// DeSerialize function
        ///</summary>  
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The cast relies on `CreateReader` supplying
            // `XmlSerializationReaderPlanetarySystemData`. The parsing itself happens in
            // `Read9_PlanetarySystemData`.
            return ((XmlSerializationReaderPlanetarySystemData)(reader)).Read9_PlanetarySystemData();
        }
    }
    
    /// <summary>
    /// Lookup tables and factories for `PlanetarySystemData`. They expose method names and
    /// serializer instances under one shared type key.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        /// <summary>
        /// A new reader on every get, so no parsing state carries over between callers.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPlanetarySystemData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPlanetarySystemData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // Lazy creation. If two threads race, the second null check means only the first
                // finished table is stored and later callers all see that one.
                if ((readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlanetarySystemData::"] = @"Read9_PlanetarySystemData";
                    if ((readMethods == null)) {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods {
            get {
                if ((writeMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value must name a method on `XmlSerializationWriterPlanetarySystemData`.
                    // It matches the `Write9` call in `PlanetarySystemDataSerializer.Serialize`.
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlanetarySystemData::"] = @"Write9_PlanetarySystemData";
                    if ((writeMethods == null)) {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if ((typedSerializers == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The cached table keeps a single `PlanetarySystemDataSerializer` instance,
                    // whereas `GetSerializer` creates a new one each call.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.PlanetarySystemData::", new PlanetarySystemDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Exact type comparison, so derived types are rejected.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PlanetarySystemData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Any type other than `PlanetarySystemData` gets null rather than an exception.
        /// </summary>
        public override XmlSerializer GetSerializer(Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PlanetarySystemData))) {
                return new PlanetarySystemDataSerializer();
            }
            return null;
        }
    }
}
