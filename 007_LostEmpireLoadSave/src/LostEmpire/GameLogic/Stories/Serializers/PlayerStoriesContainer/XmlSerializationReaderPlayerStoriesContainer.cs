/*
 * Rebuilds a PlayerStoriesContainer from XML and registers the matching serializer types.
 * Read5_PlayerStoriesContainer checks for a PlayerStoriesContainer root element.
 * Read4_PlayerStoriesContainer then fills four PlayerStory lists plus storyPoints and playerID.
 * Each list entry goes through Read3_PlayerStory, which maps its type text with Read1_storyTypes.
 * Names are matched by reference against strings interned by InitIDs, so that method must have run
 * against the reader's name table first. PlayerStoriesContainerSerializer and
 * XmlSerializerContract tie these read methods to the writer class in the same namespace.
 */
namespace LostEmpire.GameLogic.Stories.Serializers.PlayerStoriesContainer
{
	using System.Xml.Serialization;
	
	
	public class XmlSerializationReaderPlayerStoriesContainer : System.Xml.Serialization.XmlSerializationReader
	{
		
		/// <summary>
		/// The id fields hold interned element names set by InitIDs and compared by reference.
		/// id2_Item is the empty namespace used for every element.
		/// </summary>
		private string id11_systemID;
		
		private string id1_PlayerStoriesContainer;
		
		private string id12_type;
		
		private string id2_Item;
		
		private string id9_playerID;
		
		private string id8_storyPoints;
		
		private string id6_immortalsStories;
		
		private string id5_majorArtifactStories;
		
		private string id4_PlayerStory;
		
		private string id7_raceStories;
		
		private string id3_minorArtifactStories;
		
		private string id10_storyID;
		
		/// <summary>
		/// Returns null when the reader is not on an element. Throws when the root element has any
		/// other name or namespace.
		/// </summary>
		public object Read5_PlayerStoriesContainer()
		{
			object o = null;
			Reader.MoveToContent();
			if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				if (((object) (Reader.LocalName) == (object)(this.id1_PlayerStoriesContainer)) && ((object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
				{
					o = Read4_PlayerStoriesContainer(true, true);
				}
				
				else 
				{
					throw CreateUnknownNodeException();
				}
			}
			
			else 
			{
				UnknownNode(null, ":PlayerStoriesContainer");
			}
			
			return (object) o;
		}
	
		/// <summary>
		/// isNullable lets xsi:nil on the root produce null. checkType rejects any xsi:type other
		/// than PlayerStoriesContainer in the empty namespace.
		/// </summary>
		LostEmpire.GameLogic.Stories.PlayerStoriesContainer Read4_PlayerStoriesContainer(bool isNullable, bool checkType)
		{
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) 
			{
				isNull = ReadNull();
			}
			
			if (checkType) 
			{
				
				if ((!(xsiType == null) && ((object)(xsiType.Name) != (object)(this.id1_PlayerStoriesContainer) || (object)(xsiType.Namespace) != (object)(this.id2_Item)))) 
				{
					throw CreateUnknownTypeException(xsiType);
				}
			}
			
			if (isNull) return null;
			LostEmpire.GameLogic.Stories.PlayerStoriesContainer o;
			o = new LostEmpire.GameLogic.Stories.PlayerStoriesContainer();
			// A list is created up front only when the constructor left it null, so every list is
			// non-null after reading. That holds even if the XML omits the list element, leaves it
			// empty or marks it nil.
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories) == null) 
			{
				o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
			}
			
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories) == null) 
			{
				o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
			}
			
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories) == null) 
			{
				o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
			}
			
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories) == null) 
			{
				o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
			}
			
			// storyPoints and playerID are taken once each, through paramsRead[4] and
			// paramsRead[5]. List elements use no flag, so a repeated minorArtifactStories element
			// keeps appending to the same list.
			bool[] paramsRead = new bool[6];
			// Attributes on the root never set fields. Anything but a namespace declaration goes
			// to UnknownNode.
			while (Reader.MoveToNextAttribute()) 
			{
				if (!IsXmlnsAttribute(Reader.Name)) 
				{
					UnknownNode((object) o, null);
				}
			}
			
			Reader.MoveToElement();
			// An empty PlayerStoriesContainer element returns the object with its lists in place
			// and constructor defaults for storyPoints and playerID.
			if (Reader.IsEmptyElement) 
			{
				Reader.Skip();
				return o;
			}
			
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations = 0;
			int readerCount = ReaderCount;
			// Child elements may come in any order. The loop stops at the closing tag or at the
			// end of input.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
				{
					if (((object) (Reader.LocalName) == (object)(this.id3_minorArtifactStories) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// xsi:nil on a list element leaves the list as it was, which after the
						// setup above is at least an empty list.
						if (!ReadNull()) 
						{
							if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories) == null) 
							{
								o.minorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
							}
							
							System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a0 = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories);
							// An empty minorArtifactStories element adds nothing and is simply
							// stepped over.
							if (Reader.IsEmptyElement) 
							{
								Reader.Skip();
							}
							
							else 
							{
								Reader.ReadStartElement();
								Reader.MoveToContent();
								int whileIterations0 = 0;
								int readerCount0 = ReaderCount;
								while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
								{
									if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
									{
										// Only PlayerStory children are added, and entries keep
										// their document order. For example, three PlayerStory
										// elements become list items 0, 1 and 2.
										if (((object) (Reader.LocalName) == (object)(this.id4_PlayerStory) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
										{
											if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a0) == null) 
											{
												Reader.Skip();
											}
											
											else 
											{
												((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a0).Add(Read3_PlayerStory(true));
											}
										}
										
										else 
										{
											// An unexpected child of a list is reported with no
											// target object, so nothing on the container changes.
											UnknownNode(null, ":PlayerStory");
										}
									}
									
									else 
									{
										UnknownNode(null, ":PlayerStory");
									}
									
									Reader.MoveToContent();
									// This guards the inner loop against a pass that does not move
									// the reader.
									CheckReaderCount(ref whileIterations0, ref readerCount0);
								}
								
								// Consumes the list's closing tag so the outer loop resumes on the
								// next sibling.
								ReadEndElement();
							}
						}
					}
					
					else if (((object) (Reader.LocalName) == (object)(this.id5_majorArtifactStories) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// majorArtifactStories, immortalsStories and raceStories follow the same
						// steps as minorArtifactStories, each with its own loop counters and local
						// list.
						if (!ReadNull()) 
						{
							if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories) == null) 
							{
								o.majorArtifactStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
							}
							
							System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a1 = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories);
							if (Reader.IsEmptyElement) 
							{
								Reader.Skip();
							}
							
							else 
							{
								Reader.ReadStartElement();
								Reader.MoveToContent();
								int whileIterations1 = 0;
								int readerCount1 = ReaderCount;
								while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
								{
									if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
									{
										if (((object) (Reader.LocalName) == (object)(this.id4_PlayerStory) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
										{
											if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a1) == null) 
											{
												Reader.Skip();
											}
											
											else 
											{
												((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a1).Add(Read3_PlayerStory(true));
											}
										}
										
										else 
										{
											UnknownNode(null, ":PlayerStory");
										}
									}
									
									else 
									{
										UnknownNode(null, ":PlayerStory");
									}
									
									Reader.MoveToContent();
									CheckReaderCount(ref whileIterations1, ref readerCount1);
								}
								
								ReadEndElement();
							}
						}
					}
					
					else if (((object) (Reader.LocalName) == (object)(this.id6_immortalsStories) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// Reached only for an immortalsStories element in the empty namespace. Its
						// PlayerStory entries go to o.immortalsStories.
						if (!ReadNull()) 
						{
							if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories) == null) 
							{
								o.immortalsStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
							}
							
							System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a2 = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories);
							if (Reader.IsEmptyElement) 
							{
								Reader.Skip();
							}
							
							else 
							{
								Reader.ReadStartElement();
								Reader.MoveToContent();
								int whileIterations2 = 0;
								int readerCount2 = ReaderCount;
								while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
								{
									if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
									{
										if (((object) (Reader.LocalName) == (object)(this.id4_PlayerStory) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
										{
											if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a2) == null) 
											{
												Reader.Skip();
											}
											
											else 
											{
												((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a2).Add(Read3_PlayerStory(true));
											}
										}
										
										else 
										{
											UnknownNode(null, ":PlayerStory");
										}
									}
									
									else 
									{
										UnknownNode(null, ":PlayerStory");
									}
									
									Reader.MoveToContent();
									CheckReaderCount(ref whileIterations2, ref readerCount2);
								}
								
								ReadEndElement();
							}
						}
					}
					
					else if (((object) (Reader.LocalName) == (object)(this.id7_raceStories) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// Reached only for a raceStories element. Its PlayerStory entries go to
						// o.raceStories.
						if (!ReadNull()) 
						{
							if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories) == null) 
							{
								o.raceStories = new System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>();
							}
							
							System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a3 = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories);
							if (Reader.IsEmptyElement) 
							{
								Reader.Skip();
							}
							
							else 
							{
								Reader.ReadStartElement();
								Reader.MoveToContent();
								int whileIterations3 = 0;
								int readerCount3 = ReaderCount;
								while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
								{
									if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
									{
										if (((object) (Reader.LocalName) == (object)(this.id4_PlayerStory) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
										{
											if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a3) == null) 
											{
												Reader.Skip();
											}
											
											else 
											{
												((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a3).Add(Read3_PlayerStory(true));
											}
										}
										
										else 
										{
											UnknownNode(null, ":PlayerStory");
										}
									}
									
									else 
									{
										UnknownNode(null, ":PlayerStory");
									}
									
									Reader.MoveToContent();
									CheckReaderCount(ref whileIterations3, ref readerCount3);
								}
								
								ReadEndElement();
							}
						}
					}
					
					else if (!paramsRead[4] && ((object) (Reader.LocalName) == (object)(this.id8_storyPoints) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// XmlConvert.ToInt32 parses integers in invariant XML form. For example,
						// <storyPoints>250</storyPoints> gives 250, while 250.0 or 1,000 throws a
						// FormatException, and a value beyond the Int32 range throws an
						// OverflowException.
						o.storyPoints = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[4] = true;
					}
					
					else if (!paramsRead[5] && ((object) (Reader.LocalName) == (object)(this.id9_playerID) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// A second playerID element is not taken because paramsRead[5] is already
						// set. It reaches UnknownNode and the first value stays.
						o.playerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[5] = true;
					}
					
					else 
					{
						// The expected-names text lists the six child elements accepted here and
						// is used only in the unknown-node report.
						UnknownNode((object) o, ":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
					}
				}
				
				else 
				{
					UnknownNode((object) o, ":minorArtifactStories, :majorArtifactStories, :immortalsStories, :raceStories, :storyPoints, :playerID");
				}
				
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations, ref readerCount);
			}
			
			// Consumes the container's closing tag so the reader ends just past the root.
			ReadEndElement();
			return o;
		}
	
		/// <summary>
		/// Reads one PlayerStory. It takes no isNullable flag, so an entry is never read back as
		/// null.
		/// </summary>
		LostEmpire.GameLogic.Stories.PlayerStory Read3_PlayerStory(bool checkType)
		{
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			if (checkType) 
			{
				if (!((object)xsiType == null) && ((object) (xsiType.Name) != (object)(this.id4_PlayerStory) || (object) (xsiType.Namespace) != (object)(this.id2_Item))) 
				{
					throw CreateUnknownTypeException(xsiType);
				}
			}
			
			LostEmpire.GameLogic.Stories.PlayerStory o;
			try {
				// The instance is created through reflection with both public and non-public
				// instance flags. A non-public parameterless constructor is therefore enough, and
				// no arguments are passed.
				o = (LostEmpire.GameLogic.Stories.PlayerStory)System.Activator.CreateInstance(typeof(LostEmpire.GameLogic.Stories.PlayerStory), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.CreateInstance, null,  new object[0], null);
			}
			catch (System.MissingMethodException) {
				// A missing parameterless constructor surfaces as the serializer's
				// inaccessible-constructor error instead of a MissingMethodException.
				throw CreateInaccessibleConstructorException("global::LostEmpire.GameLogic.Stories.PlayerStory");
			}
			catch (System.Security.SecurityException) {
				throw CreateCtorHasSecurityException("global::LostEmpire.GameLogic.Stories.PlayerStory");
			}
			// Each of storyID, systemID and type is taken once. A repeat goes to UnknownNode and
			// the first value stays.
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute()) 
			{
				if (!IsXmlnsAttribute(Reader.Name)) 
				{
					UnknownNode((object) o, null);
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
			int whileIterations4 = 0;
			int readerCount4 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) 
			{
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) 
				{
					if (!paramsRead[0] && ((object) (Reader.LocalName) == (object)(this.id10_storyID) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						o.storyID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[0] = true;
					}
					
					else if (!paramsRead[1] && ((object) (Reader.LocalName) == (object)(this.id11_systemID) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						o.systemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					
					else if (!paramsRead[2] && ((object) (Reader.LocalName) == (object)(this.id12_type) && (object) (Reader.NamespaceURI) == (object)(this.id2_Item))) 
					{
						// The type text is converted by Read1_storyTypes, which throws on any name
						// it does not know.
						o.type = Read1_storyTypes(Reader.ReadElementString());
						paramsRead[2] = true;
					}
					
					else 
					{
						UnknownNode((object) o, ":storyID, :systemID, :type");
					}
				}
				
				else 
				{
					UnknownNode((object) o, ":storyID, :systemID, :type");
				}
				
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations4, ref readerCount4);
			}
			
			ReadEndElement();
			return o;
		}
		
		/// <summary>
		/// Matches the stored text exactly and case-sensitively against five names. For example,
		/// "race" gives storyTypes.race, while "Race" throws through
		/// CreateUnknownConstantException. These spellings must stay in step with Write1_storyTypes
		/// in the writer, or saved values will not read back.
		/// </summary>
		storyTypes Read1_storyTypes(string s) {
			switch (s) {
				case "none": return storyTypes.none;
				case "immortals": return storyTypes.immortals;
				case "race": return storyTypes.race;
				case "majorArtifacts": return storyTypes.majorArtifacts;
				case "minorArtifacst": return storyTypes.minorArtifacst;
				default: throw CreateUnknownConstantException(s, typeof(storyTypes));
			}
		}
		
		protected override void InitCallbacks()
		{
		}
		
		/// <summary>
		/// Interns every element name in the reader's name table. The Read methods depend on these
		/// instances for their reference comparisons.
		/// </summary>
		protected override void InitIDs()
		{
			this.id11_systemID = Reader.NameTable.Add("systemID");
			this.id1_PlayerStoriesContainer = Reader.NameTable.Add("PlayerStoriesContainer");
			this.id12_type = Reader.NameTable.Add("type");
			this.id2_Item = Reader.NameTable.Add("");
			this.id9_playerID = Reader.NameTable.Add("playerID");
			this.id8_storyPoints = Reader.NameTable.Add("storyPoints");
			this.id6_immortalsStories = Reader.NameTable.Add("immortalsStories");
			this.id5_majorArtifactStories = Reader.NameTable.Add("majorArtifactStories");
			this.id4_PlayerStory = Reader.NameTable.Add("PlayerStory");
			this.id7_raceStories = Reader.NameTable.Add("raceStories");
			this.id3_minorArtifactStories = Reader.NameTable.Add("minorArtifactStories");
			this.id10_storyID = Reader.NameTable.Add("storyID");
		}
	}

	/// <summary>
	/// This is the base for the typed serializer and pairs the PlayerStoriesContainer reader with
	/// its writer.
	/// </summary>
	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer 
	{

		protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
		{
			return new XmlSerializationReaderPlayerStoriesContainer();
		}
		
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
		{
			return new XmlSerializationWriterPlayerStoriesContainer();
		}
	}
	
	public sealed class PlayerStoriesContainerSerializer : XmlSerializer1 
	{
		
		public override bool CanDeserialize(System.Xml.XmlReader xmlReader)
		{
			// Accepts only a PlayerStoriesContainer start element in the empty namespace.
			return xmlReader.IsStartElement("PlayerStoriesContainer", "");
		}
		
		protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
		{
			((XmlSerializationWriterPlayerStoriesContainer)writer).Write5_PlayerStoriesContainer(objectToSerialize);
		}
		
		protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
		{
			return ((XmlSerializationReaderPlayerStoriesContainer)reader).Read5_PlayerStoriesContainer();
		}
	}

	/// <summary>
	/// Exposes the PlayerStoriesContainer reader, writer and serializer through
	/// XmlSerializerImplementation. Each access to Reader or Writer returns a new instance.
	/// </summary>
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderPlayerStoriesContainer(); } }
		
		public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterPlayerStoriesContainer(); } }

		System.Collections.Hashtable readMethods = null;
		
		public override System.Collections.Hashtable ReadMethods {
			get {
				// The table is filled in a local and stored only when complete, so a caller never
				// sees a partly built table.
				if (readMethods == null) {
					var _tmp = new System.Collections.Hashtable();
					// The key is the type's full name followed by two colons. The value names the
					// reader's entry method.
					_tmp["LostEmpire.GameLogic.Stories.PlayerStoriesContainer::"] = "Read5_PlayerStoriesContainer";
									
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
					var _tmp = new System.Collections.Hashtable();
					_tmp["LostEmpire.GameLogic.Stories.PlayerStoriesContainer::"] = "Write5_PlayerStoriesContainer";
										
					if (writeMethods == null) writeMethods = _tmp;
				}
				return writeMethods;
			}
		}
		
		System.Collections.Hashtable typedSerializers = null;

		public override System.Collections.Hashtable TypedSerializers {
			get {
				if (typedSerializers == null) {
					var _tmp = new global::System.Collections.Hashtable();
					_tmp.Add("LostEmpire.GameLogic.Stories.PlayerStoriesContainer::", new PlayerStoriesContainerSerializer());
					if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers; 
			}
		}
		
		/// <summary>
		/// This is an exact type match, so subclasses are not reported as serializable.
		/// </summary>
		public override System.Boolean CanSerialize(System.Type type)
		{
			if (type == typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) return true;
			return false;
		}
		
		/// <summary>
		/// Returns a new serializer on each call, and null for any other type.
		/// </summary>
		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if (type == typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) return new PlayerStoriesContainerSerializer();
			return null;
		}
	}
}
