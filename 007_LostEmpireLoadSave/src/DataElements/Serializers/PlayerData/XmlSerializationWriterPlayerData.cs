/*
 * Turns a PlayerData object graph into XML as a subclass of XmlSerializationWriter.
 * Write19_PlayerData is the public entry point. It opens the document and passes the root to
 * Write18_PlayerData, which writes scalar fields and then calls one private writer per nested
 * type, and those writers call further ones down to Vector3, int lists and bool arrays. Most
 * object writers follow one shape: handle null, reject any runtime type other than the exact
 * declared one, open an element, write members in a fixed order, then close it. Collections get a
 * wrapper element named after the member with one child per item, and a null collection writes
 * nothing. All output state lives in the base class's writer, so start and end calls must nest
 * strictly.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LostEmpire.GameLogic.Stories;
using LostEmpire.LoadSave.DataElements;
using System.Collections.Generic;
namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerData {
	/// <summary>
	/// Adds no fields of its own, so the output depends only on the object passed in and on the
	/// fixed call order in these methods.
	/// </summary>
	public class XmlSerializationWriterPlayerData : System.Xml.Serialization.XmlSerializationWriter {
		/// <summary>
		/// Writes one complete document. A null argument still produces output: a single PlayerData
		/// element marked xsi:nil, so a reader sees an explicit null rather than an empty file.
		/// </summary>
		public void Write19_PlayerData(object o) {
			// Opens the document before any element is written, since nothing may precede the root
			// element's declaration.
			WriteStartDocument();
			if (o == null) {
				WriteNullTagLiteral(@"PlayerData", @"");
				return;
			}
			// Marks the next element as the document root so the base class attaches its namespace
			// declarations there; it must come before the Write18 call that opens that element.
			TopLevelElement();
			// isNullable true lets a null reach the nil path in Write18 too, and needType false
			// demands the exact PlayerData type, so a derived instance throws instead of being
			// written.
			Write18_PlayerData(@"PlayerData", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)o), true, false);
		}
		
		/// <summary>
		/// Writes a PlayerData as an element named n in this order: scalar fields, the two lists,
		/// government and diplomacy, the Knows flags, two state strings, the knowledge base, the
		/// Sci arrays, and finally stories and contact messages. The order of the calls here fixes
		/// the order of child elements in the file.
		/// </summary>
		void Write18_PlayerData(string n, string ns, LostEmpire.LoadSave.DataElements.PlayerData o, bool isNullable, bool needType) {
			// The object cast makes this a plain reference comparison, unaffected by any equality
			// operator the type might define.
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			// The runtime type is read even when needType is true, but it is only compared when
			// needType is false.
			System.Type s = o.GetType();
			if (!needType) {
				// The comparison is exact, not an is-check, so a subclass of PlayerData fails
				// here; the base class builds the exception and this line throws it.
				if (s != typeof(LostEmpire.LoadSave.DataElements.PlayerData)) throw CreateUnknownTypeException(o);
			}
			// Passing o ties the opened element to this object; it is closed by WriteEndElement(o)
			// at the end of the method.
			WriteStartElement(n, ns, o);
			// xsi:type is added only on request, and every call in this class passes needType
			// false, so this attribute never appears in this writer's output.
			if (needType) WriteXsiType(@"PlayerData", @"");
			
			// Numbers go through XmlConvert, which formats with the invariant culture, so 1500 is
			// written as "1500" on any machine. The raw write skips escaping, which XmlConvert's
			// numeric and boolean text does not need.
			WriteElementStringRaw(@"FleetIdCounter", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.FleetIdCounter)));
			// Name is free text, so it goes through the escaping WriteElementString; a name such
			// as "A&B" is stored as "A&amp;B".
			WriteElementString(@"Name", @"", ((System.String)o.Name));
			// XmlConvert writes booleans as lowercase "true" or "false", the XML Schema form.
			WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((bool)((System.Boolean)o.Active)));
			WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.ID)));
			WriteElementStringRaw(@"Difficulty", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.Difficulty)));
			WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.Race)));
			WriteElementStringRaw(@"HomePlanet", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.HomePlanet)));
			WriteElementStringRaw(@"PlayerColor", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.PlayerColor)));
			WriteElementStringRaw(@"weaponFocus", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.weaponFocus)));
			WriteElementStringRaw(@"newFleetIndex", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.newFleetIndex)));
			// Floats also use XmlConvert: 12.5f becomes "12.5" regardless of the current culture,
			// and infinities and NaN become "INF", "-INF" and "NaN".
			WriteElementStringRaw(@"FoodStock", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.FoodStock)));
			WriteElementStringRaw(@"MineralStock", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.MineralStock)));
			WriteElementStringRaw(@"CreditsStock", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.CreditsStock)));
			WriteElementStringRaw(@"ScienceTurnBonus", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.ScienceTurnBonus)));
			WriteElementStringRaw(@"FoodDistribution", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.FoodDistribution)));
			WriteElementStringRaw(@"MineralDistribution", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.MineralDistribution)));
			WriteElementStringRaw(@"CreditDistribution", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.CreditDistribution)));
			WriteElementStringRaw(@"CombatMorale", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.CombatMorale)));
			
			// A null list omits the hullDesigns element entirely, while an empty list writes an
			// empty hullDesigns element, so the two cases stay distinguishable in the file.
			System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a7 = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)o.hullDesigns;
			if(((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)a7) != null) {
				{
					// The wrapper is opened with no object attached, which is why it is closed by
					// the parameterless WriteEndElement after the loop.
					WriteStartElement(@"hullDesigns", @"", null, false);
					for (int ia9 = 0; ia9 < ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)a7).Count; ia9++) {
						// Entries are nullable: a null design at index 2 is written as a nil
						// HullDesignData element, so later entries keep their positions.
						Write4_HullDesignData(@"HullDesignData", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)a7[ia9]), true, false);
					}
					WriteEndElement();
				}
			}
			// Uses the same wrapper pattern; each child is named BuildQueueItemData after the item
			// type, not after the member.
			System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> aa9 = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)o.ItemsInTransit;
			if(((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)aa9) != null) {
				{
					WriteStartElement(@"ItemsInTransit", @"", null, false);
					for (int iab = 0; iab < ((System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)aa9).Count; iab++) {
						Write6_BuildQueueItemData(@"BuildQueueItemData", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)aa9[iab]), true, false);
					}
					WriteEndElement();
				}
			}
			
			// Written with isNullable false, so a null Government leaves no Government element at
			// all rather than a nil marker.
			Write8_GovernmentData(@"Government", @"", ((LostEmpire.LoadSave.DataElements.GovernmentData)o.Government), false, false);
			
			// A null Diplomacy also disappears. The element is named Diplomacy even though the
			// type is Diplomaci_Data.
			Write11_Diplomaci_Data(@"Diplomacy", @"", ((LostEmpire.LoadSave.DataElements.Diplomaci_Data)o.Diplomacy), false, false);
			
			// Each flag becomes a boolean child, so [true, false] yields two boolean elements
			// holding "true" and "false" in array order.
			bool[] a133 = (bool[])o.Knows;
			if(((bool[])a133) != null) {
				{
					WriteStartElement(@"Knows", @"", null, false);
					for (int ia135 = 0; ia135 < ((bool[])a133).Length; ia135++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool[])a133)[ia135]));
					}
					WriteEndElement();
				}
			}
			// Both state strings are escaped the same way as Name.
			WriteElementString(@"WarState", @"", ((System.String)o.WarState));
			WriteElementString(@"StrategicState", @"", ((System.String)o.StrategicState));
			
			// Like the other nested objects in this method, a null KnowledgeBase leaves no element
			// behind.
			Write12_KnowledgeBaseData(@"KnowledgeBase", @"", ((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o.KnowledgeBase), false, false);
			
			// Every Sci array from here on has the same shape: a wrapper named after the member,
			// then one ScienceData child per slot, with a nil element for a null slot. They all
			// share Write13_ScienceData, so changing that method changes every one of them.
			LostEmpire.LoadSave.DataElements.ScienceData[] a214 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciSystems;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a214) != null) {
				{
					WriteStartElement(@"SciSystems", @"", null, false);
					for (int ia216 = 0; ia216 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a214).Length; ia216++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a214[ia216]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a240 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciLeaders;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a240) != null) {
				{
					WriteStartElement(@"SciLeaders", @"", null, false);
					for (int ia242 = 0; ia242 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a240).Length; ia242++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a240[ia242]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a266 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlanetaryDefense;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a266) != null) {
				{
					WriteStartElement(@"SciPlanetaryDefense", @"", null, false);
					for (int ia268 = 0; ia268 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a266).Length; ia268++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a266[ia268]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a292 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciHullEquip;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a292) != null) {
				{
					WriteStartElement(@"SciHullEquip", @"", null, false);
					for (int ia294 = 0; ia294 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a292).Length; ia294++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a292[ia294]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a318 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciHullTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a318) != null) {
				{
					WriteStartElement(@"SciHullTechs", @"", null, false);
					for (int ia320 = 0; ia320 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a318).Length; ia320++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a318[ia320]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a344 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEngines;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a344) != null) {
				{
					WriteStartElement(@"SciEngines", @"", null, false);
					for (int ia346 = 0; ia346 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a344).Length; ia346++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a344[ia346]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a370 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEngineTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a370) != null) {
				{
					WriteStartElement(@"SciEngineTechs", @"", null, false);
					for (int ia372 = 0; ia372 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a370).Length; ia372++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a370[ia372]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a396 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciElectronics;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a396) != null) {
				{
					WriteStartElement(@"SciElectronics", @"", null, false);
					for (int ia398 = 0; ia398 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a396).Length; ia398++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a396[ia398]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a422 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciShields;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a422) != null) {
				{
					WriteStartElement(@"SciShields", @"", null, false);
					for (int ia424 = 0; ia424 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a422).Length; ia424++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a422[ia424]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a448 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciShieldTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a448) != null) {
				{
					WriteStartElement(@"SciShieldTechs", @"", null, false);
					for (int ia450 = 0; ia450 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a448).Length; ia450++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a448[ia450]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a474 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEnergyWeapons;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a474) != null) {
				{
					WriteStartElement(@"SciEnergyWeapons", @"", null, false);
					for (int ia476 = 0; ia476 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a474).Length; ia476++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a474[ia476]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a500 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEngergyTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a500) != null) {
				{
					WriteStartElement(@"SciEngergyTechs", @"", null, false);
					for (int ia502 = 0; ia502 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a500).Length; ia502++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a500[ia502]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a526 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlasmaWeapons;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a526) != null) {
				{
					WriteStartElement(@"SciPlasmaWeapons", @"", null, false);
					for (int ia528 = 0; ia528 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a526).Length; ia528++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a526[ia528]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a552 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlasmaTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a552) != null) {
				{
					WriteStartElement(@"SciPlasmaTechs", @"", null, false);
					for (int ia554 = 0; ia554 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a552).Length; ia554++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a552[ia554]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a578 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciAntimatterWeapons;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a578) != null) {
				{
					WriteStartElement(@"SciAntimatterWeapons", @"", null, false);
					for (int ia580 = 0; ia580 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a578).Length; ia580++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a578[ia580]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a604 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciAntimatterTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a604) != null) {
				{
					WriteStartElement(@"SciAntimatterTechs", @"", null, false);
					for (int ia606 = 0; ia606 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a604).Length; ia606++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a604[ia606]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a630 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciMissileWeapons;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a630) != null) {
				{
					WriteStartElement(@"SciMissileWeapons", @"", null, false);
					for (int ia632 = 0; ia632 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a630).Length; ia632++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a630[ia632]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a656 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciMissileTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a656) != null) {
				{
					WriteStartElement(@"SciMissileTechs", @"", null, false);
					for (int ia658 = 0; ia658 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a656).Length; ia658++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a656[ia658]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a682 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlanetaryWeapons;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a682) != null) {
				{
					WriteStartElement(@"SciPlanetaryWeapons", @"", null, false);
					for (int ia684 = 0; ia684 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a682).Length; ia684++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a682[ia684]), true, false);
					}
					WriteEndElement();
				}
			}
			LostEmpire.LoadSave.DataElements.ScienceData[] a708 = (LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlanetaryTechs;
			if(((LostEmpire.LoadSave.DataElements.ScienceData[])a708) != null) {
				{
					WriteStartElement(@"SciPlanetaryTechs", @"", null, false);
					for (int ia710 = 0; ia710 < ((LostEmpire.LoadSave.DataElements.ScienceData[])a708).Length; ia710++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a708[ia710]), true, false);
					}
					WriteEndElement();
				}
			}
			// Stories and contact messages are written last, both with isNullable false, so a null
			// container is simply left out.
			Write16_PlayerStoriesContainer(@"playerStoriesContainer", @"", ((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o.playerStoriesContainer), false, false);
			Write17_ContactMessageConatiner(@"ContactMessages", @"", ((LostEmpire.LoadSave.DataElements.ContactMessageConatiner)o.ContactMessages), false, false);
			// Closes the element opened at the top of the method with WriteStartElement(n, ns, o).
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes the three message holders through their own IXmlSerializable code, so their inner
		/// layout is set by those types, not by this class.
		/// </summary>
		void Write17_ContactMessageConatiner(string n, string ns, LostEmpire.LoadSave.DataElements.ContactMessageConatiner o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			// Here the runtime type is read only inside the check; the behaviour is the same as in
			// the writers that read it first.
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(LostEmpire.LoadSave.DataElements.ContactMessageConatiner)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"ContactMessageConatiner", @"");
			// isNullable false skips a null holder, and wrapped true places the holder's own
			// WriteXml output inside a DiplomaticMessages element that this call opens and closes.
			WriteSerializable(((System.Xml.Serialization.IXmlSerializable)o.DiplomaticMessages), @"DiplomaticMessages", @"", false, true);
			WriteSerializable(((System.Xml.Serialization.IXmlSerializable)o.MinorRaceMessages), @"MinorRaceMessages", @"", false, true);
			WriteSerializable(((System.Xml.Serialization.IXmlSerializable)o.MissionMessages), @"MissionMessages", @"", false, true);
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes the four story lists in a fixed order, followed by storyPoints and playerID. Each
		/// list is omitted when null and empty-wrapped when empty.
		/// </summary>
		void Write16_PlayerStoriesContainer(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStoriesContainer o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"PlayerStoriesContainer", @"");
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a745 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories;
			if(((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a745) != null) {
				{
					WriteStartElement(@"minorArtifactStories", @"", null, false);
					for (int ia747 = 0; ia747 < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a745).Count; ia747++) {
						// Story entries go to a writer that takes no isNullable argument, unlike
						// the hull and science entries elsewhere in this class.
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a745[ia747]), false);
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a771 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories;
			if(((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a771) != null) {
				{
					WriteStartElement(@"majorArtifactStories", @"", null, false);
					for (int ia773 = 0; ia773 < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a771).Count; ia773++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a771[ia773]), false);
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a797 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories;
			if(((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a797) != null) {
				{
					WriteStartElement(@"immortalsStories", @"", null, false);
					for (int ia799 = 0; ia799 < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a797).Count; ia799++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a797[ia799]), false);
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a823 = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories;
			if(((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a823) != null) {
				{
					WriteStartElement(@"raceStories", @"", null, false);
					for (int ia825 = 0; ia825 < ((System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)a823).Count; ia825++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a823[ia825]), false);
					}
					WriteEndElement();
				}
			}
			// storyPoints and playerID follow the lists, so they come last inside the container
			// element.
			WriteElementStringRaw(@"storyPoints", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.storyPoints)));
			WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.playerID)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes one story as storyID, systemID and a type name. There is no isNullable parameter;
		/// after the exact-type check it opens the element directly.
		/// </summary>
		void Write15_PlayerStory(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStory o, bool needType) {
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(LostEmpire.GameLogic.Stories.PlayerStory)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"PlayerStory", @"");
			WriteElementStringRaw(@"storyID", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.storyID)));
			WriteElementStringRaw(@"systemID", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.systemID)));
			// The enum is written by name through Write14_storyTypes rather than as a number, and
			// the name is escaped like any other text.
			WriteElementString(@"type", @"", Write14_storyTypes(((LostEmpire.GameLogic.Stories.storyTypes)o.type)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Maps each of the five named storyTypes members to its own spelling, so race is written
		/// as "race" and minorArtifacst keeps exactly that spelling. Any other numeric value, for
		/// example (storyTypes)9, throws.
		/// </summary>
		string Write14_storyTypes(LostEmpire.GameLogic.Stories.storyTypes v) {
			string s = null;
			switch (v) {
				case LostEmpire.GameLogic.Stories.storyTypes.none: s = @"none"; break;
				case LostEmpire.GameLogic.Stories.storyTypes.immortals: s = @"immortals"; break;
				case LostEmpire.GameLogic.Stories.storyTypes.race: s = @"race"; break;
				case LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts: s = @"majorArtifacts"; break;
				case LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst: s = @"minorArtifacst"; break;
				// The value is widened to Int64 and printed with the invariant culture, so
				// (storyTypes)9 puts "9" into the exception along with the enum's full type name.
				default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Stories.storyTypes");
			}
			return s;
		}
		
		/// <summary>
		/// Writes one science entry as Level, Progress, Active and Locked, in that order. Every Sci
		/// array in PlayerData is written through this method.
		/// </summary>
		void Write13_ScienceData(string n, string ns, LostEmpire.LoadSave.DataElements.ScienceData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(LostEmpire.LoadSave.DataElements.ScienceData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"ScienceData", @"");
			// Level and Progress are plain ints in invariant form, for example 3 and 120 become
			// "3" and "120".
			WriteElementStringRaw(@"Level", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.Level)));
			WriteElementStringRaw(@"Progress", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.Progress)));
			WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((bool)((System.Boolean)o.Active)));
			WriteElementStringRaw(@"Locked", @"", System.Xml.XmlConvert.ToString((bool)((System.Boolean)o.Locked)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes six integer counters, then four int arrays, then turnsSinceWar, in that order.
		/// </summary>
		void Write12_KnowledgeBaseData(string n, string ns, LostEmpire.LoadSave.DataElements.KnowledgeBaseData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.KnowledgeBaseData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"KnowledgeBaseData", @"");
			WriteElementStringRaw(@"alertLevel", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.alertLevel)));
			WriteElementStringRaw(@"HullLevel", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.HullLevel)));
			WriteElementStringRaw(@"RsLevel", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.RsLevel)));
			WriteElementStringRaw(@"TurnToAllyImmortal", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.TurnToAllyImmortal)));
			WriteElementStringRaw(@"TurnsInPrepair", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.TurnsInPrepair)));
			WriteElementStringRaw(@"MaxTurnsBeforeAttack", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.MaxTurnsBeforeAttack)));
			
			// Each int array becomes a wrapper with int children, so homeFleets {4, 7} gives two
			// int elements, "4" then "7". A null array omits the wrapper.
			int[] a935 = (int[])o.homeFleets;
			if(((int[])a935) != null) {
				{
					WriteStartElement(@"homeFleets", @"", null, false);
					for (int ia937 = 0; ia937 < ((int[])a935).Length; ia937++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a935)[ia937]));
					}
					WriteEndElement();
				}
			}
			
			int[] a949 = (int[])o.atEnemyFleets;
			if(((int[])a949) != null) {
				{
					WriteStartElement(@"atEnemyFleets", @"", null, false);
					for (int ia951 = 0; ia951 < ((int[])a949).Length; ia951++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a949)[ia951]));
					}
					WriteEndElement();
				}
			}
			
			int[] a963 = (int[])o.contactedRace;
			if(((int[])a963) != null) {
				{
					WriteStartElement(@"contactedRace", @"", null, false);
					for (int ia965 = 0; ia965 < ((int[])a963).Length; ia965++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a963)[ia965]));
					}
					WriteEndElement();
				}
			}
			
			int[] a977 = (int[])o.warRace;
			if(((int[])a977) != null) {
				{
					WriteStartElement(@"warRace", @"", null, false);
					for (int ia979 = 0; ia979 < ((int[])a977).Length; ia979++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a977)[ia979]));
					}
					WriteEndElement();
				}
			}
			// turnsSinceWar comes after all four arrays, so it is the last child of the knowledge
			// base element.
			WriteElementStringRaw(@"turnsSinceWar", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.turnsSinceWar)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes History, DeptToPlayers, HasEmassy, Influence and scienceInformation in that
		/// order. Each is an array that is omitted when null.
		/// </summary>
		void Write11_Diplomaci_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Diplomaci_Data o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Data)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"Diplomaci_Data", @"");
			
			LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a1005 = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])o.History;
			if(((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])a1005) != null) {
				{
					WriteStartElement(@"History", @"", null, false);
					for (int ia1007 = 0; ia1007 < ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])a1005).Length; ia1007++) {
						// History slots are nullable, so a null entry becomes a nil
						// DiplomaticHistory_Data element and the indexes of the following entries
						// are kept.
						Write9_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)a1005[ia1007]), true, false);
					}
					WriteEndElement();
				}
			}
			
			int[] a1031 = (int[])o.DeptToPlayers;
			if(((int[])a1031) != null) {
				{
					WriteStartElement(@"DeptToPlayers", @"", null, false);
					for (int ia1033 = 0; ia1033 < ((int[])a1031).Length; ia1033++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a1031)[ia1033]));
					}
					WriteEndElement();
				}
			}
			
			bool[] a1045 = (bool[])o.HasEmassy;
			if(((bool[])a1045) != null) {
				{
					WriteStartElement(@"HasEmassy", @"", null, false);
					for (int ia1047 = 0; ia1047 < ((bool[])a1045).Length; ia1047++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool[])a1045)[ia1047]));
					}
					WriteEndElement();
				}
			}
			
			int[] a1059 = (int[])o.Influence;
			if(((int[])a1059) != null) {
				{
					WriteStartElement(@"Influence", @"", null, false);
					for (int ia1061 = 0; ia1061 < ((int[])a1059).Length; ia1061++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a1059)[ia1061]));
					}
					WriteEndElement();
				}
			}
			
			// scienceInformation holds ArrayHolder objects that each wrap a bool array, which
			// gives a nested array-of-arrays layout in the file.
			LostEmpire.LoadSave.DataElements.ArrayHolder[] a1075 = (LostEmpire.LoadSave.DataElements.ArrayHolder[])o.scienceInformation;
			if(((LostEmpire.LoadSave.DataElements.ArrayHolder[])a1075) != null) {
				{
					WriteStartElement(@"scienceInformation", @"", null, false);
					for (int ia1077 = 0; ia1077 < ((LostEmpire.LoadSave.DataElements.ArrayHolder[])a1075).Length; ia1077++) {
						// ArrayHolder entries are passed without an isNullable argument, the same
						// way as story entries.
						Write10_ArrayHolder(@"ArrayHolder", @"", ((LostEmpire.LoadSave.DataElements.ArrayHolder)a1075[ia1077]), false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes an ArrayHolder's flags as boolean children inside a data element. A null data
		/// array leaves the ArrayHolder element empty.
		/// </summary>
		void Write10_ArrayHolder(string n, string ns, LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType) {
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.ArrayHolder)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"ArrayHolder", @"");
			
			bool[] a1113 = (bool[])o.data;
			if(((bool[])a1113) != null) {
				{
					WriteStartElement(@"data", @"", null, false);
					for (int ia1115 = 0; ia1115 < ((bool[])a1113).Length; ia1115++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool[])a1113)[ia1115]));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes only the Modifiers floats. A null array gives an empty DiplomaticHistory_Data
		/// element, which differs from the nil element written for a null entry.
		/// </summary>
		void Write9_DiplomaticHistory_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"DiplomaticHistory_Data", @"");
			
			float[] a1137 = (float[])o.Modifiers;
			if(((float[])a1137) != null) {
				{
					WriteStartElement(@"Modifiers", @"", null, false);
					for (int ia1139 = 0; ia1139 < ((float[])a1137).Length; ia1139++) {
						// Each modifier uses XmlConvert's invariant float form, for example 0.25f
						// is written as "0.25".
						WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString((float)((float[])a1137)[ia1139]));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes the current and wanted government numbers, then the stats array, whose
		/// GovernmentStatData entries are nullable.
		/// </summary>
		void Write8_GovernmentData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.GovernmentData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"GovernmentData", @"");
			WriteElementStringRaw(@"currentGovernment", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.currentGovernment)));
			WriteElementStringRaw(@"wantedGovernment", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.wantedGovernment)));
			
			LostEmpire.LoadSave.DataElements.GovernmentStatData[] a1226 = (LostEmpire.LoadSave.DataElements.GovernmentStatData[])o.stats;
			if(((LostEmpire.LoadSave.DataElements.GovernmentStatData[])a1226) != null) {
				{
					WriteStartElement(@"stats", @"", null, false);
					for (int ia1228 = 0; ia1228 < ((LostEmpire.LoadSave.DataElements.GovernmentStatData[])a1226).Length; ia1228++) {
						// A null stat slot becomes a nil GovernmentStatData element, so the
						// positions of the other stats are preserved.
						Write7_GovernmentStatData(@"GovernmentStatData", @"", ((LostEmpire.LoadSave.DataElements.GovernmentStatData)a1226[ia1228]), true, false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes statType as an int and currentValue as an invariant float, for example 2 and 0.5f
		/// become "2" and "0.5".
		/// </summary>
		void Write7_GovernmentStatData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentStatData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"GovernmentStatData", @"");
			WriteElementStringRaw(@"statType", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.statType)));
			WriteElementStringRaw(@"currentValue", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.currentValue)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes the build item's four ints and ConstructionDone, then its position as a nested
		/// element.
		/// </summary>
		void Write6_BuildQueueItemData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"BuildQueueItemData", @"");
			WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.HullDesignIndex)));
			WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.HullClass)));
			WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.OwnerID)));
			WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.DestinationFleet)));
			WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString((bool)((System.Boolean)o.ConstructionDone)));
			
			// position is passed by value with no null handling, so every build item gets a
			// position element holding X, Y and Z.
			Write5_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)o.position), false);
			WriteEndElement(o);
		}
		
		/// <summary>
		/// The value is boxed for GetType, and the result can only be Vector3, so with needType
		/// false the check passes for any input.
		/// </summary>
		void Write5_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(Microsoft.DirectX.Vector3)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"Vector3", @"");
			// Each component is written in invariant float form, so (1, -2.5, 0) gives "1", "-2.5"
			// and "0".
			WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.X)));
			WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.Y)));
			WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString((float)((System.Single)o.Z)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes the designer data first, then the scalar fields, then nine equipment areas under
		/// their own element names. The call order fixes the element order in the file.
		/// </summary>
		void Write4_HullDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.HullDesignData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type s = o.GetType();
				if (s != typeof(LostEmpire.LoadSave.DataElements.HullDesignData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"HullDesignData", @"");
			
			// The designer data is non-nullable here, so a null value produces no hullDesignerData
			// element.
			Write2_HullDesignerData(@"hullDesignerData", @"", ((LostEmpire.LoadSave.DataElements.HullDesignerData)o.hullDesignerData), false, false);
			WriteElementStringRaw(@"Touched", @"", System.Xml.XmlConvert.ToString((bool)((System.Boolean)o.Touched)));
			WriteElementStringRaw(@"ownerID", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.ownerID)));
			WriteElementStringRaw(@"index", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.index)));
			WriteElementString(@"Name", @"", ((System.String)o.Name));
			WriteElementStringRaw(@"buildCost", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.buildCost)));
			WriteElementStringRaw(@"engineType", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.engineType)));
			WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.HullClass)));
			WriteElementStringRaw(@"HasUpkeep", @"", System.Xml.XmlConvert.ToString((bool)((System.Boolean)o.HasUpkeep)));
			WriteElementStringRaw(@"RenderOption", @"", System.Xml.XmlConvert.ToString((int)((System.Int32)o.RenderOption)));
			
			// All nine areas share Write3_EquipAreaData. Only the element name passed in tells
			// them apart; the inside of each follows the same EquipAreaData layout.
			Write3_EquipAreaData(@"HullEquipment", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.HullEquipment), false, false);
			
			Write3_EquipAreaData(@"Engines", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.Engines), false, false);
			
			Write3_EquipAreaData(@"Electronics", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.Electronics), false, false);
			
			Write3_EquipAreaData(@"Shields", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.Shields), false, false);
			
			Write3_EquipAreaData(@"EnergyWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.EnergyWeapons), false, false);
			
			Write3_EquipAreaData(@"PlasmaWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.PlasmaWeapons), false, false);
			
			Write3_EquipAreaData(@"AntimatterWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.AntimatterWeapons), false, false);
			
			Write3_EquipAreaData(@"MissileWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.MissileWeapons), false, false);
			
			Write3_EquipAreaData(@"PlanetaryWeapons", @"", ((LostEmpire.LoadSave.DataElements.EquipAreaData)o.PlanetaryWeapons), false, false);
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes the EquipCount int array. If it is null the array is omitted and the area element
		/// is left empty.
		/// </summary>
		void Write3_EquipAreaData(string n, string ns, LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.EquipAreaData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"EquipAreaData", @"");
			
			int[] a1557 = (int[])o.EquipCount;
			if(((int[])a1557) != null) {
				{
					WriteStartElement(@"EquipCount", @"", null, false);
					for (int ia1559 = 0; ia1559 < ((int[])a1557).Length; ia1559++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int[])a1557)[ia1559]));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes nine int lists of component IDs, each as a wrapper with int children. A null list
		/// is omitted; an empty list leaves an empty wrapper.
		/// </summary>
		void Write2_HullDesignerData(string n, string ns, LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type s = o.GetType();
			if (!needType) {
				if (s != typeof(LostEmpire.LoadSave.DataElements.HullDesignerData)) throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o);
			if (needType) WriteXsiType(@"HullDesignerData", @"");
			
			System.Collections.Generic.List<System.Int32> a1599 = (System.Collections.Generic.List<System.Int32>)o.hullEquipmentIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1599) != null) {
				{
					WriteStartElement(@"hullEquipmentIDs", @"", null, false);
					for (int ia1601 = 0; ia1601 < ((System.Collections.Generic.List<System.Int32>)a1599).Count; ia1601++) {
						// Entries are read by index and written in list order, and duplicates are
						// kept, so [3, 3] writes two int elements that both hold "3".
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1599)[ia1601]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1613 = (System.Collections.Generic.List<System.Int32>)o.engineIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1613) != null) {
				{
					WriteStartElement(@"engineIDs", @"", null, false);
					for (int ia1615 = 0; ia1615 < ((System.Collections.Generic.List<System.Int32>)a1613).Count; ia1615++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1613)[ia1615]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1627 = (System.Collections.Generic.List<System.Int32>)o.electronicsIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1627) != null) {
				{
					WriteStartElement(@"electronicsIDs", @"", null, false);
					for (int ia1629 = 0; ia1629 < ((System.Collections.Generic.List<System.Int32>)a1627).Count; ia1629++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1627)[ia1629]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1641 = (System.Collections.Generic.List<System.Int32>)o.hullArmorIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1641) != null) {
				{
					WriteStartElement(@"hullArmorIDs", @"", null, false);
					for (int ia1643 = 0; ia1643 < ((System.Collections.Generic.List<System.Int32>)a1641).Count; ia1643++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1641)[ia1643]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1655 = (System.Collections.Generic.List<System.Int32>)o.hullSizeIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1655) != null) {
				{
					WriteStartElement(@"hullSizeIDs", @"", null, false);
					for (int ia1657 = 0; ia1657 < ((System.Collections.Generic.List<System.Int32>)a1655).Count; ia1657++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1655)[ia1657]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1669 = (System.Collections.Generic.List<System.Int32>)o.largeWeaponsIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1669) != null) {
				{
					WriteStartElement(@"largeWeaponsIDs", @"", null, false);
					for (int ia1671 = 0; ia1671 < ((System.Collections.Generic.List<System.Int32>)a1669).Count; ia1671++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1669)[ia1671]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1683 = (System.Collections.Generic.List<System.Int32>)o.mediumWeaponsIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1683) != null) {
				{
					WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
					for (int ia1685 = 0; ia1685 < ((System.Collections.Generic.List<System.Int32>)a1683).Count; ia1685++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1683)[ia1685]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1697 = (System.Collections.Generic.List<System.Int32>)o.pointWeaponsIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1697) != null) {
				{
					WriteStartElement(@"pointWeaponsIDs", @"", null, false);
					for (int ia1699 = 0; ia1699 < ((System.Collections.Generic.List<System.Int32>)a1697).Count; ia1699++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1697)[ia1699]));
					}
					WriteEndElement();
				}
			}
			
			System.Collections.Generic.List<System.Int32> a1711 = (System.Collections.Generic.List<System.Int32>)o.smallWeaponsIDs;
			if(((System.Collections.Generic.List<System.Int32>)a1711) != null) {
				{
					WriteStartElement(@"smallWeaponsIDs", @"", null, false);
					for (int ia1713 = 0; ia1713 < ((System.Collections.Generic.List<System.Int32>)a1711).Count; ia1713++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((System.Collections.Generic.List<System.Int32>)a1711)[ia1713]));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}
		
		/// <summary>
		/// The base class declares this member abstract, so an override must exist. Leaving it
		/// empty registers no type callbacks, and no writer in this class calls for any.
		/// </summary>
		protected override void InitCallbacks() {
		}
	}
}
