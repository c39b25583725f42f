/*
 * Connects the PlanetaryDefenseData reader and writer to XmlSerializer. XmlSerializer1 supplies a
 * fresh reader or writer, PlanetaryDefenseDataSerializer routes Serialize and Deserialize to their
 * top-level methods, and XmlSerializerContract exposes that serializer along with method-name
 * tables keyed by a type string. PlanetaryDefenseData is the one type these classes accept.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetaryDefenseData {
    
    
    /// <summary>
    /// Abstract base that fixes the reader and writer types. The subclass casts to these same types
    /// in Serialize and Deserialize, so the two must stay in step.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderPlanetaryDefenseData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterPlanetaryDefenseData();
        }
    }
    
    
    public sealed class PlanetaryDefenseDataSerializer : XmlSerializer1 {
        
        /// <summary>
        /// Returns true when the reader is on, or can move to, a PlanetaryDefenseData start
        /// element. IsStartElement calls MoveToContent first, so leading whitespace or comments do
        /// not change the answer.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement("PlanetaryDefenseData", @"");
        }
        
        /// <summary>
        /// The writer passed in comes from CreateWriter above, which is why the cast to the
        /// concrete writer type matches.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPlanetaryDefenseData)writer).Write4_PlanetaryDefenseData(objectToSerialize);
        }
        
        /// <summary>
        /// Returns whatever Read4_PlanetaryDefenseData produces, which includes null for a nil
        /// root.
        /// </summary>
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPlanetaryDefenseData)reader).Read4_PlanetaryDefenseData();
        }
    }
    
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        
        /// <summary>
        /// The three tables start as null and are built on first access.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        /// <summary>
        /// Returns a new reader on each get. A reader holds state for one read, so instances are
        /// not shared.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader {
            get {
                return new XmlSerializationReaderPlanetaryDefenseData();
            }
        }
        
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer {
            get {
                return new XmlSerializationWriterPlanetaryDefenseData();
            }
        }
        
        public override global::System.Collections.Hashtable ReadMethods {
            get {
                // The table is built in a local and stored only if the field is still null, so the
                // field never points at a table that is being filled. If two first calls race, one
                // table is kept and the other is dropped.
                if ((this.readMethods == null)) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the type key to the name of the reader method that handles it.
                    // WriteMethods below uses the same key.
                    _tmp["LostEmpire.LoadSave.DataElements.PlanetaryDefenseData::"] = "Read4_PlanetaryDefenseData";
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
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    _tmp["LostEmpire.LoadSave.DataElements.PlanetaryDefenseData::"] = "Write4_PlanetaryDefenseData";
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
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add throws on a duplicate key, unlike the indexer, but the table is new
                    // here, so there is nothing to collide with.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.PlanetaryDefenseData::", new PlanetaryDefenseDataSerializer());
                    if ((this.typedSerializers == null)) {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        /// <summary>
        /// Accepts exactly PlanetaryDefenseData. A subclass type returns false because the test is
        /// type equality.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Returns a new serializer for PlanetaryDefenseData and null for any other type, matching
        /// CanSerialize.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.PlanetaryDefenseData))) {
                return new PlanetaryDefenseDataSerializer();
            }
            return null;
        }
    }
}
