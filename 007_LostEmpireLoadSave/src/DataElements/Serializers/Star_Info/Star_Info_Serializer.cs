/*
 * Links the Star_Info type to the XmlSerializerImplementation contract. The contract hands out
 * reader and writer objects and maps the Star_Info key to read and write method names and to a
 * Star_InfoSerializer. That serializer casts the reader or writer it is given to the
 * Star_Info-specific classes and calls Read10_Star_Info or Write10_Star_Info.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using CustomSerializer.Utility;

namespace LostEmpire.LoadSave.DataElements.Serializers.Star_Info
{
	public sealed class Star_InfoSerializer: XmlSerializer1
	{
		public override bool CanDeserialize(System.Xml.XmlReader xmlReader)
		{
			// True only for a Star_Info element in the empty namespace; the same name in any other
			// namespace gives false.
			return xmlReader.IsStartElement(@"Star_Info", @"");
		}

		protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
		{
			((XmlSerializationWriterStar_Info)writer).Write10_Star_Info(objectToSerialize);
		}

		protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
		{
			return ((XmlSerializationReaderStar_Info)reader).Read10_Star_Info();
		}
	}

	public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
	{
		private Hashtable readMethods = null;
		public override System.Xml.Serialization.XmlSerializationReader Reader
		{
			get
			{
				// Each read of this property returns a new reader, so no reader state is shared
				// between calls.
				return new XmlSerializationReaderStar_Info();
			}
		}

		private Hashtable writeMethods = null;
		public override System.Xml.Serialization.XmlSerializationWriter Writer
		{
			get
			{
				return new XmlSerializationWriterStar_Info();
			}
		}

		public override System.Collections.Hashtable ReadMethods
		{
			get
			{
				if (readMethods == null)
				{
					Hashtable _tmp = new Hashtable();
					_tmp[@"LostEmpire.LoadSave.DataElements.Star_Info::"] = @"Read10_Star_Info";
					// The table is filled in a local and stored only if the field is still null,
					// so callers never see it half-filled.
					if (readMethods == null) readMethods = _tmp;
				}
				return readMethods;
			}
		}

		public override System.Collections.Hashtable WriteMethods
		{
			get
			{
				if (writeMethods == null)
				{
					Hashtable _tmp = new Hashtable();
					_tmp[@"LostEmpire.LoadSave.DataElements.Star_Info::"] = @"Write10_Star_Info";
					if (writeMethods == null) writeMethods = _tmp;
				}
				return writeMethods;
			}
		}

		private Hashtable typedSerializers = null;
		public override System.Collections.Hashtable TypedSerializers
		{
			get
			{
				if (typedSerializers == null)
				{
					Hashtable _tmp = new Hashtable();
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.Star_Info::", new Star_InfoSerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers;
			}
		}

		public override System.Boolean CanSerialize(System.Type type)
		{
			// Only an exact type match counts; a subclass of Star_Info gives false.
			if (type == typeof(LostEmpire.LoadSave.DataElements.Star_Info)) return true;
			return false;
		}

		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if (type == typeof(LostEmpire.LoadSave.DataElements.Star_Info)) return new Star_InfoSerializer();
			// Any type other than Star_Info gets null, in line with CanSerialize.
			return null;
		}
	}
}
