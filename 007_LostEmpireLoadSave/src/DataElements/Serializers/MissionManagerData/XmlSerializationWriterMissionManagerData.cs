/*
 * Writes a MissionManagerData object as an XML element named MissionManagerData in the empty
 * namespace. The public entry starts the document and handles a null root, then hands off to a
 * private method. That method checks the exact type and emits each child element in a fixed order.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MissionManagerData {
	using System;
	using System.Xml;
	using System.Xml.Serialization;

	#pragma warning disable 1591

	///<summary>
	///Serializes objects into XML documents.
	///</summary>
	public class XmlSerializationWriterMissionManagerData : System.Xml.Serialization.XmlSerializationWriter {

		public void Write3_MissionManagerData(System.Object o) {
			WriteStartDocument();
			// A null root still produces a MissionManagerData element, marked as nil, so the
			// document always has a root.
			if (o == null) {
				WriteNullTagLiteral(@"MissionManagerData", @"");
				return;
			}
			TopLevelElement();
			Write2_MissionManagerData(@"MissionManagerData", @"", ((LostEmpire.LoadSave.DataElements.MissionManagerData)o), true, false);
		}

		void Write2_MissionManagerData(System.String n, System.String ns, LostEmpire.LoadSave.DataElements.MissionManagerData o, System.Boolean isNullable, System.Boolean needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				// needType is false from the entry point, so any subclass of MissionManagerData
				// throws here instead of being written under the base element name.
				if (t != typeof(LostEmpire.LoadSave.DataElements.MissionManagerData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"MissionManagerData", @"");
			// Both mission collections must implement IXmlSerializable, or the cast throws. Each
			// writes its own content inside a wrapper element, and neither is written as nil.
			WriteSerializable(((System.Xml.Serialization.IXmlSerializable)o.allEnaisMission), @"allEnaisMission", @"", false, true);
			WriteSerializable(((System.Xml.Serialization.IXmlSerializable)o.allBythosMission), @"allBythosMission", @"", false, true);
			// Integers are written with invariant formatting. For example, a level of 3 becomes
			// <currentEnaisQuestLevel>3</currentEnaisQuestLevel>. The boolean further down becomes
			// true or false.
			WriteElementStringRaw(@"currentEnaisQuestLevel", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.currentEnaisQuestLevel)));
			WriteElementStringRaw(@"currentBythosQuestLevel", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.currentBythosQuestLevel)));
			WriteElementStringRaw(@"noOfTurnsTilNextEnaisMission", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.noOfTurnsTilNextEnaisMission)));
			WriteElementStringRaw(@"noOfTurnsTilNextBythosMission", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.noOfTurnsTilNextBythosMission)));
			WriteElementStringRaw(@"turnUntilOtherImmortalGetsPissed", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.turnUntilOtherImmortalGetsPissed)));
			WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.playerID)));
			WriteElementStringRaw(@"currentMissionID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.currentMissionID)));
			WriteElementStringRaw(@"presentedMissionID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.presentedMissionID)));
			WriteElementStringRaw(@"proposalActive", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.proposalActive)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Registers no type-specific write callbacks, so only the types written explicitly above
		/// are handled.
		/// </summary>
		protected override void InitCallbacks() {
		}
	}

	#pragma warning restore 1591
}
