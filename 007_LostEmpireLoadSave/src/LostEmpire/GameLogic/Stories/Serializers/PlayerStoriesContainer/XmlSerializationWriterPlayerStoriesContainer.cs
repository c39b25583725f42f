/*
 * Writes a PlayerStoriesContainer to XML in the shape that
 * XmlSerializationReaderPlayerStoriesContainer reads back. Write5_PlayerStoriesContainer opens the
 * document and writes the root element. Write4_PlayerStoriesContainer emits the four PlayerStory
 * lists followed by storyPoints and playerID, Write3_PlayerStory writes each entry, and
 * Write1_storyTypes turns the enum into text. Element names and enum spellings here must match the
 * reader's for saved data to load.
 */
namespace LostEmpire.GameLogic.Stories.Serializers.PlayerStoriesContainer
{
	using System.Xml.Serialization;
	
	
	public class XmlSerializationWriterPlayerStoriesContainer : System.Xml.Serialization.XmlSerializationWriter
	{
		
		/// <summary>
		/// This is the entry point called by PlayerStoriesContainerSerializer.Serialize. A null
		/// object becomes a nil PlayerStoriesContainer element, which the reader turns back into
		/// null.
		/// </summary>
		public void Write5_PlayerStoriesContainer(object o)
		{
			WriteStartDocument();
			if (o == null) 
			{
				WriteNullTagLiteral("PlayerStoriesContainer", "");
				return;
			}
			
			TopLevelElement();
			Write4_PlayerStoriesContainer("PlayerStoriesContainer", "", ((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o), true, false);
		}
		
		void Write4_PlayerStoriesContainer(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStoriesContainer o, bool isNullable, bool needType)
		{
			if ((object)o == null) 
			{
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			
			// With needType false, only the exact type is allowed. An instance of a subclass
			// throws rather than being written as its base type.
			if (!needType) 
			{
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) 
				{
					throw CreateUnknownTypeException(o);
				}
			}
			
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType("PlayerStoriesContainer", "");
			// A null list writes nothing, while an empty list writes an empty element. Both read
			// back as an empty list, because the reader creates any list that is missing.
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories);
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a) != null) 
			{
				WriteStartElement("minorArtifactStories", "", null, false);
				for (int ia = 0; ia < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a).Count; ia++) 
				{
					// Each entry becomes a PlayerStory element in list order, which is the only
					// child name the reader accepts inside a list.
					Write3_PlayerStory("PlayerStory", "", ((LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
				}
				
				WriteEndElement();
			}
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> b = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories);
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)b) != null) 
			{
				WriteStartElement("majorArtifactStories", "", null, false);
				for (int ib = 0; ib < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)b).Count; ib++) 
				{
					Write3_PlayerStory("PlayerStory", "", ((LostEmpire.GameLogic.Stories.PlayerStory)b[ib]), false);
				}
				
				WriteEndElement();
			}
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> c = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories);
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)c) != null) 
			{
				WriteStartElement("immortalsStories", "", null, false);
				for (int ic = 0; ic < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)c).Count; ic++) 
				{
					Write3_PlayerStory("PlayerStory", "", ((LostEmpire.GameLogic.Stories.PlayerStory)c[ic]), false);
				}
				
				WriteEndElement();
			}
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> d = ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories);
			if (((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)d) != null) 
			{
				WriteStartElement("raceStories", "", null, false);
				for (int id = 0; id < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)d).Count; id++) 
				{
					Write3_PlayerStory("PlayerStory", "", ((LostEmpire.GameLogic.Stories.PlayerStory)d[id]), false);
				}
				
				WriteEndElement();
			}
			
			// Numbers are written through XmlConvert in invariant form. For example, 1500 is
			// written as 1500 with no grouping, and the reader's XmlConvert.ToInt32 parses it
			// back.
			WriteElementStringRaw("storyPoints", "", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.storyPoints)));
			WriteElementStringRaw("playerID", "", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.playerID)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes storyID, systemID and type as child elements in that order. The reader accepts
		/// them in any order.
		/// </summary>
		void Write3_PlayerStory(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStory o, bool needType)
		{
			if (!needType) 
			{
				System.Type t = o.GetType();
			    if (t != typeof(LostEmpire.GameLogic.Stories.PlayerStory)) 
				{
					throw CreateUnknownTypeException(o);
				}
			}
			
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType("PlayerStory", "");
			WriteElementStringRaw("storyID", "", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.storyID)));
			WriteElementStringRaw("systemID", "", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.systemID)));
			WriteElementString("type", "", Write1_storyTypes(((storyTypes)o.type)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Maps each storyTypes member to its stored name. A value outside the five members, such
		/// as (storyTypes)9, throws with "9" in the message rather than being written as a number.
		/// </summary>
		string Write1_storyTypes(storyTypes v)
		{
			string s = null;
			switch (v) {
				case storyTypes.none: s = "none"; break;
				case storyTypes.immortals: s = "immortals"; break;
				case storyTypes.race: s = "race"; break;
				case storyTypes.majorArtifacts: s = "majorArtifacts"; break;
				case storyTypes.minorArtifacst: s = "minorArtifacst"; break;
				default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), "LostEmpire.GameLogic.Stories.storyTypes");
			}
			
			return s;
		}
		
		protected override void InitCallbacks()
		{
		}
	}
}
