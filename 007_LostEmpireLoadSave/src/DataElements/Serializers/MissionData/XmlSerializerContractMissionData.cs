/*
 * Connects the MissionData type to a dedicated XML reader and writer, so that XmlSerializer-based
 * loading and saving of mission data goes through them. The abstract base supplies the reader and
 * writer instances. The sealed serializer casts them and calls their MissionData entry methods.
 * The contract lets the framework find that serializer either by type or by a type-plus-namespace
 * key. Its lookup tables are built on first access and then kept, while reader, writer and
 * serializer objects are created fresh on every request.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MissionData {
	using System;
	using System.Xml;
	using System.Xml.Serialization;
	using System.Collections;

	#pragma warning disable 1591

	/// <summary>
	/// Base serializer class.
	/// </summary>
	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {

		/// <summary>
		/// The framework calls this before Deserialize, and the serializer below casts the result,
		/// so this must keep returning the MissionData reader type.
		/// </summary>
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
			return new XmlSerializationReaderMissionData();
		}
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
			return new XmlSerializationWriterMissionData();
		}
	}

	///<summary>
	/// MissionDataSerializer.
	///</summary>
	public sealed class MissionDataSerializer : XmlSerializer1 {

		/// <summary>
		/// Only a start element named MissionData in the empty namespace is accepted; an element
		/// with the same name in any other namespace returns false.
		/// </summary>
		public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader) {
			return xmlReader.IsStartElement(@"MissionData", @"");
		}

		protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
			((XmlSerializationWriterMissionData)writer).Write13_MissionData(objectToSerialize);
		}

		protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
			return ((XmlSerializationReaderMissionData)reader).Read13_MissionData();
		}
	}



	/// <summary>
	/// Provides version resilient serialization support implementation.
	/// </summary>
	public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation {
		public override System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderMissionData(); } }

		public override System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterMissionData(); } }

		System.Collections.Hashtable readMethods = null;
		public override System.Collections.Hashtable ReadMethods {
			get {
				if (readMethods == null) {
					// The table is filled in a local variable and published in one assignment, so
					// a concurrent caller sees either null or a complete table. The repeated null
					// check keeps whichever table was published first.
					System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
					// The key is the full type name, two colons and the empty namespace; the value
					// names the reader method to call for that type.
					_tmp[@"LostEmpire.LoadSave.DataElements.MissionData::"] = @"Read13_MissionData";
					if (readMethods == null) readMethods = _tmp;
				}
				return readMethods;
			}
		}

		System.Collections.Hashtable writeMethods = null;
		public override System.Collections.Hashtable WriteMethods {
			get {
				if (writeMethods == null) {
					System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
					_tmp[@"LostEmpire.LoadSave.DataElements.MissionData::"] = @"Write13_MissionData";
					if (writeMethods == null) writeMethods = _tmp;
				}
				return writeMethods;
			}
		}

		System.Collections.Hashtable typedSerializers = null;
		public override System.Collections.Hashtable TypedSerializers {
			get {
				if (typedSerializers == null) {
					System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.MissionData::", new MissionDataSerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers;
			}
		}

		public override System.Boolean CanSerialize(System.Type type) {
			// This is an exact type match, so a subclass of MissionData returns false.
			if (type == typeof(LostEmpire.LoadSave.DataElements.MissionData)) return true;
			return false;
		}

		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type) {
			if (type == typeof(LostEmpire.LoadSave.DataElements.MissionData)) return new MissionDataSerializer();
			return null;
		}
	}

	#pragma warning restore 1591
}
