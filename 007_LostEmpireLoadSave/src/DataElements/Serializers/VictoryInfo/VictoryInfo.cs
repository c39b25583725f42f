/*
 * Writes and reads a VictoryInfo as XML: a VictoryInfo root holding one data element, which holds
 * a victoryConditions dictionary and a victoryConditionsDisabled flag. Saving goes from
 * VictoryInfoSerializer.Serialize into Write4_VictoryInfo, which descends through Write3 and
 * Write2. Loading goes from Deserialize into Read4_VictoryInfo, which descends through Read3 and
 * Read2. The reader compares names by reference against strings that InitIDs places in the
 * reader's name table, so those id fields must be set before any read. XmlSerializerContract
 * registers the pair under the VictoryInfo type key.
 */
using System;
using LostEmpire.LoadSave.SerializationHelpers;
using XGenPlus.SerializerLib;

namespace LostEmpire.LoadSave.DataElements.Serializers.VictoryInfo
{

	public class XmlSerializationWriterVictoryInfo : System.Xml.Serialization.XmlSerializationWriter
	{

		public void Write4_VictoryInfo(object o)
		{
			WriteStartDocument();
			// A null root is written as a VictoryInfo element marked nil, which Read3_VictoryInfo
			// turns back into null.
			if (o == null)
			{
				WriteNullTagLiteral("VictoryInfo", "");
				return;
			}
			TopLevelElement();
			Write3_VictoryInfo("VictoryInfo", "", ((global::LostEmpire.LoadSave.DataElements.VictoryInfo)o), true, false);
		}

		/// <summary>
		/// With needType false, the object must be exactly VictoryInfo, and any subclass throws
		/// before a tag is written. isNullable only matters for a null object: it chooses between
		/// writing a nil element and writing nothing.
		/// </summary>
		void Write3_VictoryInfo(string n, string ns, global::LostEmpire.LoadSave.DataElements.VictoryInfo o, bool isNullable, bool needType)
		{
			if ((object)o == null)
			{
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType)
			{
				System.Type t = o.GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.VictoryInfo))
					throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType("VictoryInfo", "");
			// Because isNullable is false, a null data field leaves the data element out entirely.
			// On reading, the field then keeps whatever the VictoryInfo constructor set.
			Write2_VictoryData("data", "", ((global::LostEmpire.LoadSave.DataElements.VictoryData)o.@data), false, false);
			WriteEndElement(o);
		}

		void Write2_VictoryData(string n, string ns, global::LostEmpire.LoadSave.DataElements.VictoryData o, bool isNullable, bool needType)
		{
			if ((object)o == null)
			{
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType)
			{
				System.Type t = o.GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.VictoryData))
					throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType("VictoryData", "");
			// The dictionary writes its own content through its IXmlSerializable implementation
			// inside a victoryConditions element. It is written before victoryConditionsDisabled,
			// but the reader accepts either order.
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)(global::LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)((global::LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)o.@victoryConditions), @"victoryConditions", "", false, true);
			// XmlConvert writes the flag as the invariant text true or false.
			WriteElementStringRaw("victoryConditionsDisabled", "", System.Xml.XmlConvert.ToString((bool)o.@victoryConditionsDisabled));
			WriteEndElement(o);
		}
		protected override void InitCallbacks()
		{
		}
	}


	public class XmlSerializationReaderVictoryInfo : System.Xml.Serialization.XmlSerializationReader
	{

		public object Read4_VictoryInfo()
		{
			object o = null;
			Reader.MoveToContent();
			if (Reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Reference comparison works because LocalName and the id fields come from the
				// same name table, which hands out one string instance per distinct name.
				if (((object)Reader.LocalName == (object)id1_VictoryInfo) && ((object)Reader.NamespaceURI == (object)id2_Item))
				{
					o = Read3_VictoryInfo(true, true);
				}
				else
				{
					// An element with any other name or namespace throws. Input with no element at
					// all reaches UnknownNode below, and the method returns null.
					throw CreateUnknownNodeException();
				}
			}
			else
			{
				UnknownNode(null, ":VictoryInfo");
			}
			return (object)o;
		}

		global::LostEmpire.LoadSave.DataElements.VictoryInfo Read3_VictoryInfo(bool isNullable, bool checkType)
		{
			// The xsi:type attribute is checked before the nil result is returned, so an xsi:type
			// naming anything other than VictoryInfo in the empty namespace throws even on a nil
			// element.
			System.Xml.XmlQualifiedName t = checkType ? GetXsiType() : null;
			bool wrappedNode = false;
			if (isNullable) wrappedNode = ReadNull();
			if (checkType)
			{
				if (t == null || ((object)t.Name == (object)id1_VictoryInfo && (object)t.Namespace == (object)id2_Item))
				{
				}
				else
					throw CreateUnknownTypeException(t);
			}

			if (wrappedNode)
			{
				return null;
			}
			global::LostEmpire.LoadSave.DataElements.VictoryInfo o;
			o = new global::LostEmpire.LoadSave.DataElements.VictoryInfo();
			// One flag per known child: once data has been read, a second data element goes to
			// UnknownNode instead of replacing the first.
			bool[] paramsRead = new bool[1];
			while (Reader.MoveToNextAttribute())
			{
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			// An empty VictoryInfo element yields a VictoryInfo that keeps its constructor
			// defaults.
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations0 = 0;
			int readerCount0 = ReaderCount;
			// Runs until the parent's end tag or the end of input. Text and other non-element
			// nodes go to UnknownNode, as unknown elements do.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_data) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						o.@data = Read2_VictoryData(false, true);
						paramsRead[0] = true;
					}
					else
					{
						UnknownNode((object)o, ":data");
					}
				}
				else
				{
					UnknownNode((object)o, ":data");
				}
				Reader.MoveToContent();
				// CheckReaderCount lets the base class detect a loop in which the reader has
				// stopped advancing.
				CheckReaderCount(ref whileIterations0, ref readerCount0);
			}
			ReadEndElement();
			return o;
		}

		global::LostEmpire.LoadSave.DataElements.VictoryData Read2_VictoryData(bool isNullable, bool checkType)
		{
			System.Xml.XmlQualifiedName t = checkType ? GetXsiType() : null;
			bool wrappedNode = false;
			// isNullable is false on the only call, so ReadNull is never called and a nil data
			// element is not read back as null.
			if (isNullable) wrappedNode = ReadNull();
			if (checkType)
			{
				if (t == null || ((object)t.Name == (object)id4_VictoryData && (object)t.Namespace == (object)id2_Item))
				{
				}
				else
					throw CreateUnknownTypeException(t);
			}

			if (wrappedNode)
			{
				return null;
			}
			global::LostEmpire.LoadSave.DataElements.VictoryData o;
			o = new global::LostEmpire.LoadSave.DataElements.VictoryData();
			bool[] paramsRead = new bool[2];
			while (Reader.MoveToNextAttribute())
			{
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations1 = 0;
			int readerCount1 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && ((object)Reader.LocalName == (object)id5_victoryConditions) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						// A fresh dictionary is passed to ReadSerializable, and its ReadXml fills
						// it from the element content. The result replaces whatever
						// victoryConditions the constructor set.
						o.@victoryConditions = (LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>)ReadSerializable((System.Xml.Serialization.IXmlSerializable)(new LostEmpire.LoadSave.SerializationHelpers.SerializableDictionary<int, int>()));
						paramsRead[0] = true;
					}
					else
					if (!paramsRead[1] && ((object)Reader.LocalName == (object)id6_victoryConditionsDisabled) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						// XmlConvert.ToBoolean accepts true, false, 1 or 0 with surrounding
						// whitespace; any other text throws a FormatException.
						o.@victoryConditionsDisabled = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					else
					{
						UnknownNode((object)o, ":victoryConditions, :victoryConditionsDisabled");
					}
				}
				else
				{
					UnknownNode((object)o, ":victoryConditions, :victoryConditionsDisabled");
				}
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations1, ref readerCount1);
			}
			ReadEndElement();
			return o;
		}
		protected override void InitCallbacks()
		{
		}
		/// <summary>
		/// Each Add returns the name table's shared instance for that string, which the reference
		/// comparisons above rely on. id2_Item holds the empty namespace.
		/// </summary>
		protected override void InitIDs()
		{
			id5_victoryConditions = Reader.NameTable.Add(@"victoryConditions");
			id1_VictoryInfo = Reader.NameTable.Add(@"VictoryInfo");
			id6_victoryConditionsDisabled = Reader.NameTable.Add(@"victoryConditionsDisabled");
			id4_VictoryData = Reader.NameTable.Add(@"VictoryData");
			id2_Item = Reader.NameTable.Add(@"");
			id3_data = Reader.NameTable.Add(@"data");
		}
		string id5_victoryConditions;
		string id1_VictoryInfo;
		string id6_victoryConditionsDisabled;
		string id4_VictoryData;
		string id2_Item;
		string id3_data;
	}

	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
	{
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
		{
			return new XmlSerializationReaderVictoryInfo();
		}
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
		{
			return new XmlSerializationWriterVictoryInfo();
		}
	}

	public sealed class VictoryInfoSerializer : XmlSerializer1
	{

		/// <summary>
		/// True only when the next start element is VictoryInfo in the empty namespace; the content
		/// is not inspected.
		/// </summary>
		public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
		{
			return xmlReader.IsStartElement("VictoryInfo", "");
		}

		/// <summary>
		/// The cast assumes the writer came from CreateWriter in XmlSerializer1; any other writer
		/// type throws InvalidCastException.
		/// </summary>
		protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
		{
			((XmlSerializationWriterVictoryInfo)writer).Write4_VictoryInfo(objectToSerialize);
		}

		protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
		{
			return ((XmlSerializationReaderVictoryInfo)reader).Read4_VictoryInfo();
		}
	}

	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		System.Collections.Hashtable readMethods = null;
		System.Collections.Hashtable writeMethods = null;
		System.Collections.Hashtable typedSerializers = null;

		/// <summary>
		/// Each read returns a new reader or writer, so no parsing state carries over between uses.
		/// </summary>
		public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderVictoryInfo(); } }
		public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterVictoryInfo(); } }
		public override global::System.Collections.Hashtable ReadMethods
		{
			get
			{
				if (readMethods == null)
				{
					global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
					// All three tables use the same key string, and the names stored here are the
					// public entry points Read4_VictoryInfo and Write4_VictoryInfo.
					_tmp[@"LostEmpire.LoadSave.DataElements.VictoryInfo::"] = @"Read4_VictoryInfo";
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
					_tmp[@"LostEmpire.LoadSave.DataElements.VictoryInfo::"] = @"Write4_VictoryInfo";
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
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.VictoryInfo::", new global::LostEmpire.LoadSave.DataElements.Serializers.VictoryInfo.VictoryInfoSerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers;
			}
		}

		public override System.Boolean CanSerialize(System.Type type)
		{
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.VictoryInfo)) return true;
			return false;
		}

		public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.VictoryInfo)) return new global::LostEmpire.LoadSave.DataElements.Serializers.VictoryInfo.VictoryInfoSerializer();
			return null;
		}

	}
}
