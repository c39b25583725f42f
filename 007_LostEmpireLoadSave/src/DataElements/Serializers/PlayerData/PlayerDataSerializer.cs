/*
 * Connects the PlayerData type to System.Xml.Serialization: two classes hand out the
 * PlayerData-specific reader and writer, and route Serialize and Deserialize to their
 * Read19_PlayerData and Write19_PlayerData methods. XmlSerializerContract gives XmlSerializer
 * lookup tables, keyed by the PlayerData type name, that point to those methods and to a
 * PlayerDataSerializer instance, plus a factory for that serializer.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerData
{
	using System.Xml;
	using System.Xml.Serialization;
	using LostEmpire.LoadSave.DataElements;
	 
	 
	/// <summary>
	/// Each call builds a new reader or writer, so no parsing state is carried over between
	/// operations.
	/// </summary>
	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
			return new XmlSerializationReaderPlayerData();
		}
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
			return new XmlSerializationWriterPlayerData();
		}
	}
	 
	 
	public sealed class PlayerDataSerializer : XmlSerializer1 {
		
		public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
			// Only a PlayerData start element in the empty namespace is accepted; any other root
			// element returns false.
			return xmlReader.IsStartElement(@"PlayerData", @"");
		}
		
		/// <summary>
		/// The cast relies on the writer having come from CreateWriter above.
		/// </summary>
		protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
			((XmlSerializationWriterPlayerData)(writer)).Write19_PlayerData(objectToSerialize);
		}
		
		protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
			return ((XmlSerializationReaderPlayerData)(reader)).Read19_PlayerData();
		}
	}
	 
	 
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
		
		private System.Collections.Hashtable readMethods = null;
		
		private System.Collections.Hashtable writeMethods = null;
		
		private System.Collections.Hashtable typedSerializers = null;
		
		public override System.Xml.Serialization.XmlSerializationReader Reader {
			get {
				return new XmlSerializationReaderPlayerData();
			}
		}
		
		public override System.Xml.Serialization.XmlSerializationWriter Writer {
			get {
				return new XmlSerializationWriterPlayerData();
			}
		}
		
		public override System.Collections.Hashtable ReadMethods {
			get {
				if ((this.readMethods == null)) {
					System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
					// The key is the full type name followed by "::", and the value names the
					// reader method to call.
					_tmp[@"LostEmpire.LoadSave.DataElements.PlayerData::"] = @"Read19_PlayerData";
					// The table is filled before it is assigned, so a caller never sees it half
					// built, and one that is already set is kept.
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
					_tmp[@"LostEmpire.LoadSave.DataElements.PlayerData::"] = @"Write19_PlayerData";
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
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.PlayerData::", new PlayerDataSerializer());
					if ((this.typedSerializers == null)) {
						this.typedSerializers = _tmp;
					}
				}
				return this.typedSerializers;
			}
		}
		
		/// <summary>
		/// Only an exact type match counts, so a subclass of PlayerData returns false.
		/// </summary>
		public override bool CanSerialize(System.Type type) {
			if ((type == typeof(LostEmpire.LoadSave.DataElements.PlayerData))) {
				return true;
			}
			return false;
		}
		
		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
			if ((type == typeof(LostEmpire.LoadSave.DataElements.PlayerData))) {
				return new PlayerDataSerializer();
			}
			// Any other type gets null, matching CanSerialize.
			return null;
		}
	}
}
