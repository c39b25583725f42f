/*
 * Connects XmlSerializer to dedicated reader and writer classes for MinorRaceData. XmlSerializer1
 * fixes which reader and writer objects are created. MinorRaceDataSerializer sends each Serialize
 * call to the writer's Write23_MinorRaceData and each Deserialize call to the reader's
 * Read23_MinorRaceData. XmlSerializerContract publishes the same pairing as lookup tables keyed by
 * the full type name plus "::". Only the MinorRaceData type is handled, and the contract's tables
 * are built on first access and then reused.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.MinorRaceData {
    using System.Xml.Serialization;
    using System.Xml;
    
    
    /// <summary>
    /// Every subclass gets its reader and writer from these two factory overrides. The casts in
    /// MinorRaceDataSerializer depend on receiving exactly these types.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderMinorRaceData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterMinorRaceData();
        }
    }
    
    /// <summary>
    /// Serializer implementation which allows XmlSerializer hosting in partial trust scenarios.
    /// </summary>
    public sealed class MinorRaceDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// IsStartElement first moves past whitespace, comments and the prolog. It then returns
        /// true only for a MinorRaceData start tag in the empty namespace, so a namespaced
        /// MinorRaceData or any other root gives false.
        /// </summary>
        public override System.Boolean CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"MinorRaceData", @"");
        }
        
        /// <summary>
        /// The writer must be the type CreateWriter returns; any other writer makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterMinorRaceData)(object)writer).Write23_MinorRaceData(objectToSerialize);
        }
        
        /// <summary>
        /// The same rule applies to the reader: the cast only succeeds for the kind of instance
        /// CreateReader produces.
        /// </summary>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderMinorRaceData)(object)reader).Read23_MinorRaceData();
        }
    }
    
    /// <summary>
    /// An optimized version of System.Xml.Serialization.XmlSerializerImplementation which
    /// allows XmlSerializer hosting in partial trust scenarios.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// Stays null until ReadMethods is first read, then holds the cached table.
        /// </summary>
        private System.Collections.Hashtable readMethods;
        
        private System.Collections.Hashtable writeMethods;
        
        private System.Collections.Hashtable typedSerializers;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderMinorRaceData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterMinorRaceData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods {
            get {
                // No lock is taken, so concurrent first calls may each build a table. The tables
                // are identical, so whichever one is kept behaves the same.
                if ((readMethods == null)) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key is the full type name followed by "::", and the value names the
                    // reader method that deserializes that type.
                    _tmp[@"LostEmpire.LoadSave.DataElements.MinorRaceData::"] = @"Read23_MinorRaceData";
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
                    _tmp[@"LostEmpire.LoadSave.DataElements.MinorRaceData::"] = @"Write23_MinorRaceData";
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
                    // A single serializer instance is stored, so every lookup through this table
                    // shares it. GetSerializer, by contrast, creates a new one per call.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.MinorRaceData::", new MinorRaceDataSerializer());
                    if ((typedSerializers == null)) {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        /// <summary>
        /// Uses an exact type comparison, so a subclass of MinorRaceData returns false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MinorRaceData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns null, rather than throwing, for any type other than MinorRaceData.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MinorRaceData))) {
                return new MinorRaceDataSerializer();
            }
            return null;
        }
    }
}
