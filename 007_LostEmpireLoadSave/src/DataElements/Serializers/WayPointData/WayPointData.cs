/*
 * Writes and reads a WayPointData as XML: a WayPointData root holding a position element, with X,
 * Y and Z children, and a canReachDestination flag. WayPointDataSerializer sends saving to
 * Write4_WayPointData, which writes the waypoint and then its Vector3. It sends loading to
 * Read4_WayPointData, which creates both objects through reflection and fills fields from child
 * elements in any order. Names are matched by reference against strings that InitIDs adds to the
 * reader's name table. XmlSerializerContract registers the serializer under the WayPointData type
 * key.
 */
using System;
using XGenPlus.SerializerLib;

namespace LostEmpire.LoadSave.DataElements.Serializers.WayPointData
{

	public class XmlSerializationWriterWayPointData : System.Xml.Serialization.XmlSerializationWriter
	{

		public void Write4_WayPointData(object o)
		{
			WriteStartDocument();
			// A null waypoint becomes an empty WayPointData element, which reads back as a newly
			// created WayPointData rather than null.
			if (o == null)
			{
				WriteEmptyTag("WayPointData", "");
				return;
			}
			Write3_WayPointData("WayPointData", "", ((global::LostEmpire.LoadSave.DataElements.WayPointData)o), false);
		}

		/// <summary>
		/// There is no null check here, so o must not be null; Write4_WayPointData deals with null
		/// before calling. With needType false, any type other than exactly WayPointData throws.
		/// </summary>
		void Write3_WayPointData(string n, string ns, global::LostEmpire.LoadSave.DataElements.WayPointData o, bool needType)
		{
			if (!needType)
			{
				System.Type t = o.GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.WayPointData))
					throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType("WayPointData", "");
			// The vector is written as its own position element with nested X, Y and Z elements,
			// not as attributes.
			Write2_Vector3("position", "", ((global::Microsoft.DirectX.Vector3)o.@position), false);
			WriteElementStringRaw("canReachDestination", "", System.Xml.XmlConvert.ToString((bool)o.@canReachDestination));
			WriteEndElement(o);
		}

		void Write2_Vector3(string n, string ns, global::Microsoft.DirectX.Vector3 o, bool needType)
		{
			if (!needType)
			{
				System.Type t = o.GetType();
				if (t != typeof(global::Microsoft.DirectX.Vector3))
					throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType("Vector3", "");
			// XmlConvert formats each float in the invariant culture and writes infinities as INF
			// and -INF. For example, a position of 1.5, -2, 0 becomes X 1.5, Y -2, Z 0, which
			// XmlConvert.ToSingle reads back unchanged.
			WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString((float)o.@X));
			WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString((float)o.@Y));
			WriteElementStringRaw("Z", "", System.Xml.XmlConvert.ToString((float)o.@Z));
			WriteEndElement(o);
		}

		protected override void InitCallbacks()
		{
		}
	}

	public class XmlSerializationReaderWayPointData : System.Xml.Serialization.XmlSerializationReader
	{

		public object Read4_WayPointData()
		{
			object o = null;
			Reader.MoveToContent();
			if (Reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				if (((object)Reader.LocalName == (object)id1_WayPointData) && ((object)Reader.NamespaceURI == (object)id2_Item))
				{
					// ReadNull is never called on this path, so an xsi:nil attribute does not
					// produce null. The result is null only when no element is present at all.
					o = Read3_WayPointData(true);
				}
				else
				{
					throw CreateUnknownNodeException();
				}
			}
			else
			{
				UnknownNode(null, ":WayPointData");
			}
			return (object)o;
		}

		global::LostEmpire.LoadSave.DataElements.WayPointData Read3_WayPointData(bool checkType)
		{
			System.Xml.XmlQualifiedName t = checkType ? GetXsiType() : null;

			if (checkType)
			{
				// Passes when xsi:type is absent or names WayPointData in the empty namespace;
				// anything else throws.
				if (t == null || ((object)t.Name == (object)id1_WayPointData && (object)t.Namespace == (object)id2_Item))
				{
				}
				else
					throw CreateUnknownTypeException(t);
			}

			global::LostEmpire.LoadSave.DataElements.WayPointData o;
			try
			{
				// The NonPublic flag lets a private or internal parameterless constructor be used.
				// The catches turn a missing constructor or a security failure into serialization
				// exceptions that name the type.
				o = (global::LostEmpire.LoadSave.DataElements.WayPointData)System.Activator.CreateInstance(typeof(global::LostEmpire.LoadSave.DataElements.WayPointData), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
			}
			catch (System.MissingMethodException)
			{
				throw CreateInaccessibleConstructorException(@"global::LostEmpire.LoadSave.DataElements.WayPointData");
			}
			catch (System.Security.SecurityException)
			{
				throw CreateCtorHasSecurityException(@"global::LostEmpire.LoadSave.DataElements.WayPointData");
			}
			// Flags for position and canReachDestination; a repeated child after the first goes to
			// UnknownNode rather than overwriting.
			bool[] paramsRead = new bool[2];
			while (Reader.MoveToNextAttribute())
			{
				if (!IsXmlnsAttribute(Reader.Name))
				{
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			// An empty WayPointData element returns the object as created, with position and
			// canReachDestination left at their initial values.
			if (Reader.IsEmptyElement)
			{
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations0 = 0;
			int readerCount0 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && ((object)Reader.LocalName == (object)id3_position) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						// Read2_Vector3 builds the vector on its own, and the result is assigned
						// to position as a whole.
						o.@position = Read2_Vector3(true);
						paramsRead[0] = true;
					}
					else
					if (!paramsRead[1] && ((object)Reader.LocalName == (object)id4_canReachDestination) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						// ReadElementString reads the text and moves past the element.
						// XmlConvert.ToBoolean throws a FormatException for text other than true,
						// false, 1 or 0.
						o.@canReachDestination = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					else
					{
						UnknownNode((object)o, ":position, :canReachDestination");
					}
				}
				else
				{
					UnknownNode((object)o, ":position, :canReachDestination");
				}
				Reader.MoveToContent();
				// CheckReaderCount lets the base class detect a loop in which the reader has
				// stopped advancing past unknown nodes.
				CheckReaderCount(ref whileIterations0, ref readerCount0);
			}
			ReadEndElement();
			return o;
		}

		global::Microsoft.DirectX.Vector3 Read2_Vector3(bool checkType)
		{
			System.Xml.XmlQualifiedName t = checkType ? GetXsiType() : null;

			if (checkType)
			{
				if (t == null || ((object)t.Name == (object)id5_Vector3 && (object)t.Namespace == (object)id2_Item))
				{
				}
				else
					throw CreateUnknownTypeException(t);
			}

			global::Microsoft.DirectX.Vector3 o;
			try
			{
				// Vector3 is created the same way as WayPointData, so each coordinate keeps the
				// value it was created with until its element is read.
				o = (global::Microsoft.DirectX.Vector3)System.Activator.CreateInstance(typeof(global::Microsoft.DirectX.Vector3), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null, new object[0], null);
			}
			catch (System.MissingMethodException)
			{
				throw CreateInaccessibleConstructorException(@"global::Microsoft.DirectX.Vector3");
			}
			catch (System.Security.SecurityException)
			{
				throw CreateCtorHasSecurityException(@"global::Microsoft.DirectX.Vector3");
			}
			bool[] paramsRead = new bool[3];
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
			// Children may come in any order, and any of them may be missing. For example, X 1 and
			// Z 2 with no Y gives X 1 and Z 2, with Y left at its created value.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None)
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					if (!paramsRead[0] && ((object)Reader.LocalName == (object)id6_X) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						// ToSingle parses invariant-culture text and accepts INF and -INF; text
						// that is not a number throws a FormatException.
						o.@X = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
						paramsRead[0] = true;
					}
					else
					if (!paramsRead[1] && ((object)Reader.LocalName == (object)id7_Y) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						o.@Y = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					else
					if (!paramsRead[2] && ((object)Reader.LocalName == (object)id8_Z) && ((object)Reader.NamespaceURI == (object)id2_Item))
					{
						o.@Z = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
						paramsRead[2] = true;
					}
					else
					{
						UnknownNode((object)o, ":X, :Y, :Z");
					}
				}
				else
				{
					UnknownNode((object)o, ":X, :Y, :Z");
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
		/// Each Add returns the name table's single instance for that string, so the reference
		/// comparisons above work. id2_Item is the empty namespace that every element here uses.
		/// </summary>
		protected override void InitIDs()
		{
			id3_position = Reader.NameTable.Add(@"position");
			id1_WayPointData = Reader.NameTable.Add(@"WayPointData");
			id5_Vector3 = Reader.NameTable.Add(@"Vector3");
			id2_Item = Reader.NameTable.Add(@"");
			id4_canReachDestination = Reader.NameTable.Add(@"canReachDestination");
			id6_X = Reader.NameTable.Add(@"X");
			id7_Y = Reader.NameTable.Add(@"Y");
			id8_Z = Reader.NameTable.Add(@"Z");
		}
		string id3_position;
		string id1_WayPointData;
		string id5_Vector3;
		string id2_Item;
		string id4_canReachDestination;
		string id6_X;
		string id7_Y;
		string id8_Z;
	}

	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
	{
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
		{
			return new XmlSerializationReaderWayPointData();
		}
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
		{
			return new XmlSerializationWriterWayPointData();
		}
	}

	public sealed class WayPointDataSerializer : XmlSerializer1
	{

		public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
		{
			// Checks only that the next start element is WayPointData in the empty namespace.
			return xmlReader.IsStartElement("WayPointData", "");
		}

		/// <summary>
		/// The cast assumes the writer came from CreateWriter in XmlSerializer1.
		/// </summary>
		protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
		{
			((XmlSerializationWriterWayPointData)writer).Write4_WayPointData(objectToSerialize);
		}

		protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
		{
			return ((XmlSerializationReaderWayPointData)reader).Read4_WayPointData();
		}
	}

	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		System.Collections.Hashtable readMethods = null;
		System.Collections.Hashtable writeMethods = null;
		System.Collections.Hashtable typedSerializers = null;

		/// <summary>
		/// Returns a new reader or writer on every read, unlike the tables below, which are built
		/// once and reused.
		/// </summary>
		public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderWayPointData(); } }
		public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterWayPointData(); } }
		public override global::System.Collections.Hashtable ReadMethods
		{
			get
			{
				if (readMethods == null)
				{
					global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
					_tmp[@"LostEmpire.LoadSave.DataElements.WayPointData::"] = @"Read4_WayPointData";
					// Filled in a local variable and stored only if the field is still null, so
					// once set the field keeps the same table.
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
					_tmp[@"LostEmpire.LoadSave.DataElements.WayPointData::"] = @"Write4_WayPointData";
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
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.WayPointData::", new global::LostEmpire.LoadSave.DataElements.Serializers.WayPointData.WayPointDataSerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers;
			}
		}

		/// <summary>
		/// Exact type match only: a subclass of WayPointData gets false here and null from
		/// GetSerializer.
		/// </summary>
		public override System.Boolean CanSerialize(System.Type type)
		{
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.WayPointData)) return true;
			return false;
		}

		public override global::System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.WayPointData)) return new global::LostEmpire.LoadSave.DataElements.Serializers.WayPointData.WayPointDataSerializer();
			return null;
		}

	}
}
