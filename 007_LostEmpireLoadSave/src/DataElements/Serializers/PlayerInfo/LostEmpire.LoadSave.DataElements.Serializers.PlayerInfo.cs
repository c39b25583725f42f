/*
 * Connects the PlayerInfo type to System.Xml.Serialization through fixed, type-specific code
 * paths. XmlSerializer1 supplies the PlayerInfo reader and writer. PlayerInfoSerializer sends
 * Serialize and Deserialize to their Write27_PlayerInfo and Read27_PlayerInfo entry points.
 * XmlSerializerContract publishes those method names, plus a ready serializer, under a key made
 * from the type's full name followed by "::".
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerInfo {
    /// <summary>
    /// The base XmlSerializer gets its reader and writer from these overrides, and each override
    /// returns a new instance every time it is called.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader() { return new XmlSerializationReaderPlayerInfo(); }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() { return new XmlSerializationWriterPlayerInfo(); }
    }

    public sealed class PlayerInfoSerializer : XmlSerializer1 {

        /// <summary>
        /// Checks only the start tag. It returns true when the next content element is PlayerInfo
        /// with an empty namespace URI, and it does not look at the element's body.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"PlayerInfo", @"");
        }

        /// <summary>
        /// The writer passed in comes from CreateWriter, so the cast holds; a writer of any other
        /// type would throw InvalidCastException.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            ((XmlSerializationWriterPlayerInfo)writer).Write27_PlayerInfo(objectToSerialize);
        }

        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            return ((XmlSerializationReaderPlayerInfo)reader).Read27_PlayerInfo();
        }
    }

    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
        /// <summary>
        /// Built on first access to ReadMethods and reused after that; it stays null until then.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        public override System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderPlayerInfo(); } }
        public override System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterPlayerInfo(); } }
        public override System.Collections.Hashtable ReadMethods {
            get {
                // The table is filled in a local and assigned only once it is complete, so another
                // caller never sees it half-filled; if two callers race, the table is at worst
                // built twice.
                if (readMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlayerInfo::"] = @"Read27_PlayerInfo";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        private System.Collections.Hashtable writeMethods = null;
        public override System.Collections.Hashtable WriteMethods {
            get {
                if (writeMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.PlayerInfo::"] = @"Write27_PlayerInfo";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        private System.Collections.Hashtable typedSerializers = null;
        public override System.Collections.Hashtable TypedSerializers {
            get {
                if (typedSerializers == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add is used here, while the other tables use the indexer; the new table
                    // holds only this one entry, so no duplicate key can arise.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.PlayerInfo::", new PlayerInfoSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        /// <summary>
        /// Matches the exact type only, so a subclass of PlayerInfo returns false.
        /// </summary>
        public override System.Boolean CanSerialize(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.PlayerInfo)) return true;
            return false;
        }

        /// <summary>
        /// Returns a new serializer on each call; any other type yields null.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.PlayerInfo)) return new PlayerInfoSerializer();
            return null;
        }
    }
}
