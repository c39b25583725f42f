/*
 * Registers the VictoryData serializer with the XML serialization framework. Three lookup tables
 * share one type key and map it to a reader method name, a writer method name and a
 * VictoryDataSerializer instance. CanSerialize and GetSerializer answer for that single type. Each
 * table is built on first read and then reused, while Reader and Writer return a fresh object on
 * every call.
 */
using System;
using XGenPlus.SerializerLib;

namespace LostEmpire.LoadSave.DataElements.Serializers.VictoryData
{
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		/// <summary>
		/// Null until the matching property getter is first read; after that, the getter returns
		/// the same table instance.
		/// </summary>
		System.Collections.Hashtable readMethods = null;
		System.Collections.Hashtable writeMethods = null;
		System.Collections.Hashtable typedSerializers = null;

		public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderVictoryData(); } }
		public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterVictoryData(); } }
		public override global::System.Collections.Hashtable ReadMethods
		{
			get
			{
				if (readMethods == null)
				{
					global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
					_tmp[@"LostEmpire.LoadSave.DataElements.VictoryData::"] = @"Read3_VictoryData";
					// The table is filled in a local variable and stored only if the field is
					// still null, so once set the field keeps pointing at the same complete table.
					if (readMethods == null) readMethods = _tmp;
				}
				return readMethods;
			}
		}

		public override global::System.Collections.Hashtable WriteMethods
		{
			get
			{
				if (writeMethods == null)
				{
					global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
					_tmp[@"LostEmpire.LoadSave.DataElements.VictoryData::"] = @"Write3_VictoryData";
					if (writeMethods == null) writeMethods = _tmp;
				}
				return writeMethods;
			}
		}

		public override global::System.Collections.Hashtable TypedSerializers
		{
			get
			{
				if (typedSerializers == null)
				{
					global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.VictoryData::", new global::LostEmpire.LoadSave.DataElements.Serializers.VictoryData.VictoryDataSerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers;
			}
		}

		public override System.Boolean CanSerialize(System.Type type)
		{
			// Matches the exact type only, so a subclass of VictoryData gets false here and null
			// from GetSerializer.
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.VictoryData)) return true;
			return false;
		}

		public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.VictoryData)) return new global::LostEmpire.LoadSave.DataElements.Serializers.VictoryData.VictoryDataSerializer();
			return null;
		}

	}
}
