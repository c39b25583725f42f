/*
 * Reads a MissionObjectiveDisplay back from XML whose root element is gq, and connects that
 * reader, along with a writer class, to the XmlSerializer machinery. Read3_gq checks the root
 * element and hands off to Read2_MissionObjectiveDisplay. That method fills description, completed
 * and isDonationObjective from the child elements a, b and c. MissionObjectiveDisplaySerializer
 * routes Serialize and Deserialize to these entry points, and XmlSerializerContract publishes the
 * same pairing through lookup tables keyed by type. Element names are compared by reference
 * against strings interned in InitIDs, so InitIDs must have run against the reader's name table
 * before any Read call.
 */
namespace LostEmpire.GameLogic.Missions.Serializers.MissionObjectiveDisplay
{
	using System.Xml.Serialization;
	
	
	public class XmlSerializationReaderMissionObjectiveDisplay : System.Xml.Serialization.XmlSerializationReader
	{
		
		/// <summary>
		/// The id fields hold name-table instances set by InitIDs. id2_Item is the empty namespace,
		/// and every element this reader accepts must be in it.
		/// </summary>
		private string id3_MissionObjectiveDisplay;
		
		private string id4_a;
		
		private string id1_gq;
		
		private string id6_c;
		
		private string id2_Item;
		
		private string id5_b;
		
		/// <summary>
		/// This is the deserialization entry point. It returns null when the reader is not
		/// positioned on an element, and it throws when the root element has any name or namespace
		/// other than gq in the empty namespace.
		/// </summary>
		public object Read3_gq()
		{
			object o = null;
			Reader.MoveToContent();
			if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				// Comparing references is enough here because LocalName and NamespaceURI come from
				// the same name table that InitIDs filled.
				if (((object) (Reader.LocalName) == (object)(this.id1_gq)) && ((object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
				{
					o = Read2_MissionObjectiveDisplay(true, true);
				}
				
				else 
				{
					throw CreateUnknownNodeException();
				}
			}
			
			else 
			{
				UnknownNode(null, ":gq");
			}
			
			return (object) o;
		}
	
		/// <summary>
		/// isNullable lets an xsi:nil root come back as null. checkType rejects an xsi:type that
		/// names anything other than MissionObjectiveDisplay in the empty namespace.
		/// </summary>
		LostEmpire.GameLogic.Missions.MissionObjectiveDisplay Read2_MissionObjectiveDisplay(bool isNullable, bool checkType)
		{
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) 
			{
				isNull = ReadNull();
			}
			
			if (checkType) 
			{
				
				if ((!(xsiType == null) && ((object)(xsiType.Name) != (object)(this.id3_MissionObjectiveDisplay) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) 
				{
					throw CreateUnknownTypeException(xsiType);
				}
			}
			
			if (isNull) return null;
			LostEmpire.GameLogic.Missions.MissionObjectiveDisplay o;
			o = new LostEmpire.GameLogic.Missions.MissionObjectiveDisplay();
			// There is one flag per field, so each of a, b and c is taken only once. A second a
			// element falls through to UnknownNode instead of overwriting description.
			bool[] paramsRead = new bool[3];
			// Any attribute other than a namespace declaration is passed to UnknownNode.
			// Attributes never set fields.
			while (Reader.MoveToNextAttribute()) 
			{
				if (!IsXmlnsAttribute(Reader.Name)) 
				{
					UnknownNode((object) o, null);
				}
			}
			
			Reader.MoveToElement();
			// An empty gq element yields an object that keeps its constructor defaults for all
			// three fields.
			if (Reader.IsEmptyElement) 
			{
				Reader.Skip();
				return o;
			}
			
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations0 = 0;
			int readerCount0 = ReaderCount;
			// Children may arrive in any order. The loop ends at the parent's closing tag or at
			// the end of input.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
				{
					if (!paramsRead[0] && ((object) (Reader.LocalName) == (object)(this.id4_a) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						o.description = Reader.ReadElementString();
						paramsRead[0] = true;
					}
					
					else if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)(this.id5_b) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// XmlConvert.ToBoolean accepts true, false, 1 and 0. For example, <b>1</b>
						// sets completed to true, while <b>yes</b> throws a FormatException.
						o.completed = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					
					else if (!paramsRead[2] && ((object) (Reader.LocalName) == (object)(this.id6_c) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						o.isDonationObjective = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
						paramsRead[2] = true;
					}
					
					else 
					{
						UnknownNode((object) o, ":a, :b, :c");
					}
				}
				
				else 
				{
					UnknownNode((object) o, ":a, :b, :c");
				}
				
				Reader.MoveToContent();
				// This guards the loop against a pass that leaves the reader where it was, so an
				// unconsumed node cannot spin the loop forever.
				CheckReaderCount(ref whileIterations0, ref readerCount0);
			}
			
			ReadEndElement();
			return o;
		}
		
		protected override void InitCallbacks()
		{
		}
		
		/// <summary>
		/// Each name is added to the reader's name table and the returned instance is kept. That is
		/// what makes the reference comparisons in the Read methods valid.
		/// </summary>
		protected override void InitIDs()
		{
			this.id3_MissionObjectiveDisplay = Reader.NameTable.Add("MissionObjectiveDisplay");
			this.id4_a = Reader.NameTable.Add("a");
			this.id1_gq = Reader.NameTable.Add("gq");
			this.id6_c = Reader.NameTable.Add("c");
			this.id2_Item = Reader.NameTable.Add("");
			this.id5_b = Reader.NameTable.Add("b");
		}
	}

	/// <summary>
	/// This is the base for the typed serializer. It supplies a fresh reader and writer pair for
	/// MissionObjectiveDisplay on each call.
	/// </summary>
	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer 
	{
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
		{
			return new XmlSerializationReaderMissionObjectiveDisplay();
		}
		
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
		{
			return new XmlSerializationWriterMissionObjectiveDisplay();
		}
	}
	
	public sealed class MissionObjectiveDisplaySerializer : XmlSerializer1 
	{
		
		/// <summary>
		/// Only a gq start element in the empty namespace is accepted. A root named
		/// MissionObjectiveDisplay is not.
		/// </summary>
		public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
		{
			return xmlReader.IsStartElement("gq", "");
		}
		
		protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
		{
			((XmlSerializationWriterMissionObjectiveDisplay)writer).Write3_gq(objectToSerialize);
		}
		
		protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
		{
			return ((XmlSerializationReaderMissionObjectiveDisplay)reader).Read3_gq();
		}
	}

	/// <summary>
	/// Publishes the reader, writer and serializer for MissionObjectiveDisplay through
	/// XmlSerializerImplementation. Each access to Reader or Writer returns a new instance.
	/// </summary>
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		public override XmlSerializationReader Reader { get { return new XmlSerializationReaderMissionObjectiveDisplay(); } }
		
		public override XmlSerializationWriter Writer { get { return new XmlSerializationWriterMissionObjectiveDisplay(); } }
		
		System.Collections.Hashtable readMethods = null;
		public override System.Collections.Hashtable ReadMethods
		{
			get
			{
				// The table is built in a local and stored only once it is complete, so a caller
				// never sees a half-filled table.
				if (readMethods == null) {
					System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
					// The key joins the type's full name with the root name gq. The value names
					// the entry method on the reader.
					_tmp["LostEmpire.GameLogic.Missions.MissionObjectiveDisplay::gq:True:"] = "Read3_gq";
					
					if (readMethods == null) readMethods = _tmp;
				}
				return readMethods;
			}
		}
		
		System.Collections.Hashtable writeMethods = null;
		public override System.Collections.Hashtable WriteMethods
		{
			get
			{
				if (writeMethods == null) {
					System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
					_tmp["LostEmpire.GameLogic.Missions.MissionObjectiveDisplay::gq:True:"] = "Write3_gq";
					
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
					_tmp.Add("LostEmpire.GameLogic.Missions.MissionObjectiveDisplay::gq:True:", new MissionObjectiveDisplaySerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers; 
			}
		}
		
		/// <summary>
		/// This is an exact type match, so subclasses of MissionObjectiveDisplay are not reported
		/// as serializable.
		/// </summary>
		public override System.Boolean CanSerialize(System.Type type)
		{
			if (type == typeof(LostEmpire.GameLogic.Missions.MissionObjectiveDisplay)) return true;
			return false;
		}
		
		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if (type == typeof(LostEmpire.GameLogic.Missions.MissionObjectiveDisplay)) return new MissionObjectiveDisplaySerializer();
			return null;
		}
	}
}
