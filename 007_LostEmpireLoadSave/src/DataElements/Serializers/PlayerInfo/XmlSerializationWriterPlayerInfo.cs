/*
 * Turns a PlayerInfo object graph into XML by walking it depth-first. The public entry point
 * writes the document start and the root, then each private WriteN_ method emits one type's
 * element and calls the method for each nested type. Control therefore follows the object tree
 * from PlayerInfo through players, minor races, immortals and diplomatic relations down to leaf
 * records such as ScienceData and Vector3. Each method follows one pattern: handle null, check the
 * runtime type is exactly the declared type, open the element, write members in a fixed order,
 * then close the element. The methods share no state of their own, only the writer and bookkeeping
 * inherited from XmlSerializationWriter, so start and end calls must stay paired for the output to
 * remain well-formed. Collections become a wrapper element with one child per item, and a null
 * collection leaves the wrapper out.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Globalization;

namespace LostEmpire.LoadSave.DataElements.Serializers.PlayerInfo
{
	/// <summary>
	/// Every helper used below comes from the XmlSerializationWriter base class and writes to the
	/// writer it holds: element writing, nil tags, IXmlSerializable wrapping and the exception
	/// factories.
	/// </summary>
	public class XmlSerializationWriterPlayerInfo : System.Xml.Serialization.XmlSerializationWriter
	{
		/// <summary>
		/// Public entry point for one PlayerInfo. It takes object rather than PlayerInfo and casts
		/// only after the null test, so passing any other non-null type fails with an
		/// InvalidCastException before the root element is opened.
		/// </summary>
		public void Write27_PlayerInfo(object o)
		{
			// Starts the document before anything else, so the null path and the normal path both
			// begin the output the same way.
			WriteStartDocument();
			// A null root is still written, as an empty PlayerInfo element marked nil, so the
			// output holds an explicit null rather than nothing.
			if (o == null) {
				WriteNullTagLiteral(@"PlayerInfo", @"");
				return;
			}
			// Resets the base class's record of objects currently being written. After this,
			// opening an element for an object that is already open throws, instead of recursing
			// without end on a cycle in the graph.
			TopLevelElement();
			// isNullable true matches the nil handling just above, and needType false makes
			// Write26_PlayerInfo insist that the object is exactly PlayerInfo.
			Write26_PlayerInfo(@"PlayerInfo", @"", ((LostEmpire.LoadSave.DataElements.PlayerInfo)o), true, false);
		}

		/// <summary>
		/// Writes one PlayerInfo element named n. Every writer here shares this parameter pattern.
		/// n and ns give the element name and namespace. isNullable decides whether a null becomes
		/// a nil tag or is skipped. needType is false in every call in this class and chooses
		/// between the exact-type check and an xsi:type attribute.
		/// </summary>
		void Write26_PlayerInfo(string n, string ns, LostEmpire.LoadSave.DataElements.PlayerInfo o, bool isNullable, bool needType)
		{
			// With isNullable true, a null gives an element carrying xsi:nil. With false, nothing
			// is written at all, so the two cases produce different XML.
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			// Rejects subclasses. A derived type reaching this point throws through
			// CreateUnknownTypeException, because this method only knows the fields of the exact
			// class and would otherwise drop a derived type's extra data without notice.
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.PlayerInfo)) throw CreateUnknownTypeException(o);
			}

			// Passing o registers it as in use until the matching WriteEndElement(o) at the end of
			// the method. This is how a cycle back to this object is detected, and every path past
			// this line must reach that closing call.
			WriteStartElement(n, ns, o, false, null);
			// When needType is true the element would carry xsi:type PlayerInfo. No call in this
			// class passes true, so this branch never fires.
			if (needType) WriteXsiType(@"PlayerInfo", @"");
			{
				// Each member is written in its own block, and the block order fixes the element
				// order in the output. A null array omits the players wrapper, an empty one writes
				// an empty players element, and a null entry writes a nil PlayerData element.
				// Null, empty and gaps therefore stay distinguishable.
				LostEmpire.LoadSave.DataElements.PlayerData[] a = (LostEmpire.LoadSave.DataElements.PlayerData[])((LostEmpire.LoadSave.DataElements.PlayerInfo)o).players;
				if (a != null) {
					WriteStartElement(@"players", @"", null, false);
					// Items keep array order, so index 0 is the first PlayerData child and
					// position alone carries the index.
					for (int ia = 0; ia < a.Length; ia++) {
						Write18_PlayerData(@"PlayerData", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// Minor races use the same wrapper-and-items shape; each item becomes a
				// MinorRaceData element that nests its own PlayerData.
				LostEmpire.LoadSave.DataElements.MinorRaceData[] a = (LostEmpire.LoadSave.DataElements.MinorRaceData[])((LostEmpire.LoadSave.DataElements.PlayerInfo)o).minorRaces;
				if (a != null) {
					WriteStartElement(@"minorRaces", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write22_MinorRaceData(@"MinorRaceData", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// Immortal races follow. Each ImmortalRaceData also nests a playerData element, so
				// one PlayerData writer serves major players, minor races and immortals alike.
				LostEmpire.LoadSave.DataElements.ImmortalRaceData[] a = (LostEmpire.LoadSave.DataElements.ImmortalRaceData[])((LostEmpire.LoadSave.DataElements.PlayerInfo)o).immortals;
				if (a != null) {
					WriteStartElement(@"immortals", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write23_ImmortalRaceData(@"ImmortalRaceData", @"", ((LostEmpire.LoadSave.DataElements.ImmortalRaceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// Diplomatic relations are a List rather than an array. The loop reads Count
				// through ICollection and indexes the list, so the list must not be changed by
				// other code while it is being written.
				System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data> a = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data>)((LostEmpire.LoadSave.DataElements.PlayerInfo)o).diplomaticRelations;
				if (a != null) {
					WriteStartElement(@"diplomaticRelations", @"", null, false);
					// Count is re-read on each pass, so the loop covers exactly the entries
					// present at each step; a list of 4 relations gives 4 DiplomacticRelation_Data
					// children.
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						Write25_DiplomacticRelation_Data(@"DiplomacticRelation_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Closes PlayerInfo and removes o from the in-use record opened by WriteStartElement.
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one relation between two owners: two flags, the optional Pacts array, then both
		/// owner IDs, in that order.
		/// </summary>
		void Write25_DiplomacticRelation_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"DiplomacticRelation_Data", @"");
			{
				// Booleans go through XmlConvert, which writes lowercase true or false in every
				// culture. WriteElementStringRaw skips escaping, which holds here because these
				// strings never contain markup characters.
				bool a = (bool)((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)o).AtWar;
				WriteElementStringRaw(@"AtWar", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)o).CurrentlyNegotiating;
				WriteElementStringRaw(@"CurrentlyNegotiating", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// A null Pacts array leaves out the Pacts element; null entries inside it become
				// nil Pact_Data elements.
				LostEmpire.LoadSave.DataElements.Pact_Data[] a = (LostEmpire.LoadSave.DataElements.Pact_Data[])((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)o).Pacts;
				if (a != null) {
					WriteStartElement(@"Pacts", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write24_Pact_Data(@"Pact_Data", @"", ((LostEmpire.LoadSave.DataElements.Pact_Data)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// Integers are written with XmlConvert in invariant form; for example 12000
				// becomes 12000, with no grouping separator in any culture.
				int a = (int)((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)o).OwnerID1;
				WriteElementStringRaw(@"OwnerID1", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.DiplomacticRelation_Data)o).OwnerID2;
				WriteElementStringRaw(@"OwnerID2", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Leaf writer for one pact: its Active flag and TurnsLeft.
		/// </summary>
		void Write24_Pact_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Pact_Data o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.Pact_Data)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"Pact_Data", @"");
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.Pact_Data)o).Active;
				WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// TurnsLeft goes straight to XmlConvert.ToString without a local copy, so the
				// overload for its declared type decides the text.
				WriteElementStringRaw(@"TurnsLeft", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.Pact_Data)o).TurnsLeft));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one immortal race. It covers three countdown integers and the goneMad flag, then
		/// three members written by their own IXmlSerializable code, then the nested player data.
		/// </summary>
		void Write23_ImmortalRaceData(string n, string ns, LostEmpire.LoadSave.DataElements.ImmortalRaceData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.ImmortalRaceData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"ImmortalRaceData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).turnsUntilReinforce;
				WriteElementStringRaw(@"turnsUntilReinforce", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).turnsUntilFleetCreation;
				WriteElementStringRaw(@"turnsUntilFleetCreation", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).turnsUntilAttack;
				WriteElementStringRaw(@"turnsUntilAttack", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).goneMad;
				WriteElementStringRaw(@"goneMad", @"", System.Xml.XmlConvert.ToString(a));
			}
			// These three members are cast to IXmlSerializable and passed to WriteSerializable. It
			// wraps each in an element of the given name and lets the object's own WriteXml write
			// the content. Because isNullable is false, a null member writes nothing.
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).currentStandings, @"currentStandings", @"", false, true);
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).hasAlliance, @"hasAlliance", @"", false, true);
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).isAtWar, @"isAtWar", @"", false, true);
			// playerData is passed with isNullable false, so an immortal without player data
			// simply has no playerData child.
			Write18_PlayerData(@"playerData", @"", ((LostEmpire.LoadSave.DataElements.ImmortalRaceData)o).playerData, false, false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the full state of one player, the largest writer here. Order: scalar stats, hull
		/// designs and items in transit, government and diplomacy, the Knows flags, two state
		/// strings, the knowledge base, twenty science arrays, and finally stories and contact
		/// messages.
		/// </summary>
		void Write18_PlayerData(string n, string ns, LostEmpire.LoadSave.DataElements.PlayerData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.PlayerData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"PlayerData", @"");
			{
				// The (int) cast means each of these values is written as a plain number, so a
				// reader must parse these elements as integers.
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).FleetIdCounter;
				WriteElementStringRaw(@"FleetIdCounter", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// Strings use WriteElementString, which escapes characters such as < and &, unlike
				// the Raw form used for numbers. A null Name leaves the Name element out.
				string a = (string)((LostEmpire.LoadSave.DataElements.PlayerData)o).Name;
				WriteElementString(@"Name", @"", a);
			}
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.PlayerData)o).Active;
				WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).ID;
				WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).Difficulty;
				WriteElementStringRaw(@"Difficulty", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).Race;
				WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).HomePlanet;
				WriteElementStringRaw(@"HomePlanet", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).PlayerColor;
				WriteElementStringRaw(@"PlayerColor", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).weaponFocus;
				WriteElementStringRaw(@"weaponFocus", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.PlayerData)o).newFleetIndex;
				WriteElementStringRaw(@"newFleetIndex", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// The four stock and bonus values have no local cast; their text comes from the
				// XmlConvert.ToString overload for each member's declared type.
				WriteElementStringRaw(@"FoodStock", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.PlayerData)o).FoodStock));
			}
			{
				WriteElementStringRaw(@"MineralStock", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.PlayerData)o).MineralStock));
			}
			{
				WriteElementStringRaw(@"CreditsStock", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.PlayerData)o).CreditsStock));
			}
			{
				WriteElementStringRaw(@"ScienceTurnBonus", @"", System.Xml.XmlConvert.ToString(((LostEmpire.LoadSave.DataElements.PlayerData)o).ScienceTurnBonus));
			}
			{
				// Floats are cast to Single before conversion. XmlConvert then writes round-trip
				// text independent of culture, and special values as INF, -INF or NaN.
				float a = (float)((LostEmpire.LoadSave.DataElements.PlayerData)o).FoodDistribution;
				WriteElementStringRaw(@"FoodDistribution", @"", System.Xml.XmlConvert.ToString((System.Single)a));
			}
			{
				float a = (float)((LostEmpire.LoadSave.DataElements.PlayerData)o).MineralDistribution;
				WriteElementStringRaw(@"MineralDistribution", @"", System.Xml.XmlConvert.ToString((System.Single)a));
			}
			{
				float a = (float)((LostEmpire.LoadSave.DataElements.PlayerData)o).CreditDistribution;
				WriteElementStringRaw(@"CreditDistribution", @"", System.Xml.XmlConvert.ToString((System.Single)a));
			}
			{
				float a = (float)((LostEmpire.LoadSave.DataElements.PlayerData)o).CombatMorale;
				WriteElementStringRaw(@"CombatMorale", @"", System.Xml.XmlConvert.ToString((System.Single)a));
			}
			{
				// Hull designs and items in transit are Lists written with the same wrapper rule:
				// a null list gives no wrapper, an empty list gives an empty wrapper.
				System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData> a = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.HullDesignData>)((LostEmpire.LoadSave.DataElements.PlayerData)o).hullDesigns;
				if (a != null) {
					WriteStartElement(@"hullDesigns", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						Write4_HullDesignData(@"HullDesignData", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// Each item in transit goes through Write6_BuildQueueItemData, which also writes
				// its position vector.
				System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData> a = (System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.BuildQueueItemData>)((LostEmpire.LoadSave.DataElements.PlayerData)o).ItemsInTransit;
				if (a != null) {
					WriteStartElement(@"ItemsInTransit", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						Write6_BuildQueueItemData(@"BuildQueueItemData", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Government and Diplomacy are single nested objects passed with isNullable false, so
			// a null one is skipped rather than written as nil.
			Write8_GovernmentData(@"Government", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)o).Government, false, false);
			Write11_Diplomaci_Data(@"Diplomacy", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)o).Diplomacy, false, false);
			{
				// Knows is a bool array, and each entry becomes a boolean child element. An array
				// of true, false, true gives three boolean elements in index order, with position
				// alone carrying the index.
				bool[] a = (bool[])((LostEmpire.LoadSave.DataElements.PlayerData)o).Knows;
				if (a != null) {
					WriteStartElement(@"Knows", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						bool ai = (bool)((bool)a[ia]);
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				// WarState and StrategicState are plain strings, escaped like Name and left out
				// when null.
				string a = (string)((LostEmpire.LoadSave.DataElements.PlayerData)o).WarState;
				WriteElementString(@"WarState", @"", a);
			}
			{
				string a = (string)((LostEmpire.LoadSave.DataElements.PlayerData)o).StrategicState;
				WriteElementString(@"StrategicState", @"", a);
			}
			// The knowledge base sits between the state strings and the science arrays; moving
			// this call would change the element order in the file.
			Write12_KnowledgeBaseData(@"KnowledgeBase", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)o).KnowledgeBase, false, false);
			{
				// Start of twenty ScienceData arrays, one per research area. Each has its own
				// wrapper name but the same ScienceData item name. A null array omits its wrapper,
				// and a null entry becomes a nil ScienceData.
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciSystems;
				if (a != null) {
					WriteStartElement(@"SciSystems", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciLeaders;
				if (a != null) {
					WriteStartElement(@"SciLeaders", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciPlanetaryDefense;
				if (a != null) {
					WriteStartElement(@"SciPlanetaryDefense", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciHullEquip;
				if (a != null) {
					WriteStartElement(@"SciHullEquip", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciHullTechs;
				if (a != null) {
					WriteStartElement(@"SciHullTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciEngines;
				if (a != null) {
					WriteStartElement(@"SciEngines", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciEngineTechs;
				if (a != null) {
					WriteStartElement(@"SciEngineTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciElectronics;
				if (a != null) {
					WriteStartElement(@"SciElectronics", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciShields;
				if (a != null) {
					WriteStartElement(@"SciShields", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciShieldTechs;
				if (a != null) {
					WriteStartElement(@"SciShieldTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciEnergyWeapons;
				if (a != null) {
					WriteStartElement(@"SciEnergyWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// This wrapper is named exactly as the member, SciEngergyTechs, so the element
				// name in the file matches that spelling.
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciEngergyTechs;
				if (a != null) {
					WriteStartElement(@"SciEngergyTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciPlasmaWeapons;
				if (a != null) {
					WriteStartElement(@"SciPlasmaWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciPlasmaTechs;
				if (a != null) {
					WriteStartElement(@"SciPlasmaTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciAntimatterWeapons;
				if (a != null) {
					WriteStartElement(@"SciAntimatterWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciAntimatterTechs;
				if (a != null) {
					WriteStartElement(@"SciAntimatterTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciMissileWeapons;
				if (a != null) {
					WriteStartElement(@"SciMissileWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciMissileTechs;
				if (a != null) {
					WriteStartElement(@"SciMissileTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciPlanetaryWeapons;
				if (a != null) {
					WriteStartElement(@"SciPlanetaryWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				LostEmpire.LoadSave.DataElements.ScienceData[] a = (LostEmpire.LoadSave.DataElements.ScienceData[])((LostEmpire.LoadSave.DataElements.PlayerData)o).SciPlanetaryTechs;
				if (a != null) {
					WriteStartElement(@"SciPlanetaryTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Stories and contact messages close the player element; both are skipped when null.
			Write16_PlayerStoriesContainer(@"playerStoriesContainer", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)o).playerStoriesContainer, false, false);
			Write17_ContactMessageConatiner(@"ContactMessages", @"", ((LostEmpire.LoadSave.DataElements.PlayerData)o).ContactMessages, false, false);
			// By this point each nested writer has closed its own element, so this closes the
			// player element and drops o from the in-use record.
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the contact message holder: three message collections, each handled by its own
		/// IXmlSerializable implementation.
		/// </summary>
		void Write17_ContactMessageConatiner(string n, string ns, LostEmpire.LoadSave.DataElements.ContactMessageConatiner o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.ContactMessageConatiner)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"ContactMessageConatiner", @"");
			// Each collection is wrapped in an element named after the member and left out when
			// null, since isNullable is false.
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.ContactMessageConatiner)o).DiplomaticMessages, @"DiplomaticMessages", @"", false, true);
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.ContactMessageConatiner)o).MinorRaceMessages, @"MinorRaceMessages", @"", false, true);
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.ContactMessageConatiner)o).MissionMessages, @"MissionMessages", @"", false, true);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a player's stories: four story lists, then the story point total and the owning
		/// player ID.
		/// </summary>
		void Write16_PlayerStoriesContainer(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStoriesContainer o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"PlayerStoriesContainer", @"");
			{
				// The wrapper is omitted when the whole list is null, while entries go to
				// Write15_PlayerStory, which takes no isNullable flag.
				System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o).minorArtifactStories;
				if (a != null) {
					WriteStartElement(@"minorArtifactStories", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						// Only needType is passed, and as false, so every story must be exactly
						// PlayerStory.
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o).majorArtifactStories;
				if (a != null) {
					WriteStartElement(@"majorArtifactStories", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o).immortalsStories;
				if (a != null) {
					WriteStartElement(@"immortalsStories", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<LostEmpire.GameLogic.Stories.PlayerStory>)((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o).raceStories;
				if (a != null) {
					WriteStartElement(@"raceStories", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				// storyPoints and playerID come after all four lists, which fixes their place at
				// the end of the element.
				int a = (int)((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o).storyPoints;
				WriteElementStringRaw(@"storyPoints", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o).playerID;
				WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one story: two IDs and its type as a name. It expects a non-null story, since it
		/// has no null branch and the type check calls o.GetType() first.
		/// </summary>
		void Write15_PlayerStory(string n, string ns, LostEmpire.GameLogic.Stories.PlayerStory o, bool needType)
		{
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.GameLogic.Stories.PlayerStory)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"PlayerStory", @"");
			{
				int a = (int)((LostEmpire.GameLogic.Stories.PlayerStory)o).storyID;
				WriteElementStringRaw(@"storyID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.GameLogic.Stories.PlayerStory)o).systemID;
				WriteElementStringRaw(@"systemID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				LostEmpire.GameLogic.Stories.storyTypes a = (LostEmpire.GameLogic.Stories.storyTypes)((LostEmpire.GameLogic.Stories.PlayerStory)o).type;
				// The enum goes through Write14_storyTypes, so the file holds the member name, not
				// its number; WriteElementString then escapes it.
				WriteElementString(@"type", @"", Write14_storyTypes(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Maps each storyTypes member to the exact name text written in the file, spelled as the
		/// member is spelled.
		/// </summary>
		string Write14_storyTypes(LostEmpire.GameLogic.Stories.storyTypes v)
		{
			// s starts null, but every case either assigns it or throws, so the method never
			// returns null.
			string s = null;
			switch ((LostEmpire.GameLogic.Stories.storyTypes)v) {
			case LostEmpire.GameLogic.Stories.storyTypes.none: s = @"none"; break;
			case LostEmpire.GameLogic.Stories.storyTypes.immortals: s = @"immortals"; break;
			case LostEmpire.GameLogic.Stories.storyTypes.race: s = @"race"; break;
			case LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts: s = @"majorArtifacts"; break;
			case LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst: s = @"minorArtifacst"; break;
			// Any value outside the five listed members throws, such as a storyTypes made by
			// casting 99. The number goes into the message in invariant culture, and no type text
			// is written for it.
			default: throw CreateInvalidEnumValueException(((long)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Stories.storyTypes");
			}
			return s;
		}

		/// <summary>
		/// Leaf writer shared by all twenty science arrays: Level, Progress, then the Active and
		/// Locked flags.
		/// </summary>
		void Write13_ScienceData(string n, string ns, LostEmpire.LoadSave.DataElements.ScienceData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.ScienceData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"ScienceData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.ScienceData)o).Level;
				WriteElementStringRaw(@"Level", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.ScienceData)o).Progress;
				WriteElementStringRaw(@"Progress", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.ScienceData)o).Active;
				WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.ScienceData)o).Locked;
				WriteElementStringRaw(@"Locked", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a player's knowledge base: six integers, four integer arrays with int items, then
		/// turnsSinceWar.
		/// </summary>
		void Write12_KnowledgeBaseData(string n, string ns, LostEmpire.LoadSave.DataElements.KnowledgeBaseData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.KnowledgeBaseData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"KnowledgeBaseData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).alertLevel;
				WriteElementStringRaw(@"alertLevel", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).HullLevel;
				WriteElementStringRaw(@"HullLevel", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).RsLevel;
				WriteElementStringRaw(@"RsLevel", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).TurnToAllyImmortal;
				WriteElementStringRaw(@"TurnToAllyImmortal", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).TurnsInPrepair;
				WriteElementStringRaw(@"TurnsInPrepair", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).MaxTurnsBeforeAttack;
				WriteElementStringRaw(@"MaxTurnsBeforeAttack", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// Integer arrays write each item as an int element. For example {4, 7} in
				// homeFleets gives two int children holding 4 and 7, and a null array leaves
				// homeFleets out.
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).homeFleets;
				if (a != null) {
					WriteStartElement(@"homeFleets", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).atEnemyFleets;
				if (a != null) {
					WriteStartElement(@"atEnemyFleets", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).contactedRace;
				if (a != null) {
					WriteStartElement(@"contactedRace", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).warRace;
				if (a != null) {
					WriteStartElement(@"warRace", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o).turnsSinceWar;
				WriteElementStringRaw(@"turnsSinceWar", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes diplomacy: the History array, three per-index arrays, and scienceInformation
		/// built from ArrayHolder items.
		/// </summary>
		void Write11_Diplomaci_Data(string n, string ns, LostEmpire.LoadSave.DataElements.Diplomaci_Data o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.Diplomaci_Data)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"Diplomaci_Data", @"");
			{
				// History entries are written nullable, so a gap in the array becomes a nil
				// DiplomaticHistory_Data element.
				LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a = (LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])((LostEmpire.LoadSave.DataElements.Diplomaci_Data)o).History;
				if (a != null) {
					WriteStartElement(@"History", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write9_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// DeptToPlayers, HasEmassy and Influence are each written at their own length,
				// using the int and boolean item names used elsewhere.
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.Diplomaci_Data)o).DeptToPlayers;
				if (a != null) {
					WriteStartElement(@"DeptToPlayers", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				bool[] a = (bool[])((LostEmpire.LoadSave.DataElements.Diplomaci_Data)o).HasEmassy;
				if (a != null) {
					WriteStartElement(@"HasEmassy", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						bool ai = (bool)((bool)a[ia]);
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.Diplomaci_Data)o).Influence;
				if (a != null) {
					WriteStartElement(@"Influence", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				// scienceInformation is an array of ArrayHolder, which is how an array of bool
				// arrays is written: one ArrayHolder per outer entry, each holding boolean
				// children.
				LostEmpire.LoadSave.DataElements.ArrayHolder[] a = (LostEmpire.LoadSave.DataElements.ArrayHolder[])((LostEmpire.LoadSave.DataElements.Diplomaci_Data)o).scienceInformation;
				if (a != null) {
					WriteStartElement(@"scienceInformation", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						// Entries must be non-null, because Write10_ArrayHolder takes no
						// isNullable flag and starts with o.GetType().
						Write10_ArrayHolder(@"ArrayHolder", @"", ((LostEmpire.LoadSave.DataElements.ArrayHolder)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one ArrayHolder as its data bool array. A holder whose data is null becomes an
		/// empty ArrayHolder element, while an empty array gives an empty data element inside it.
		/// </summary>
		void Write10_ArrayHolder(string n, string ns, LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType)
		{
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.ArrayHolder)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"ArrayHolder", @"");
			{
				bool[] a = (bool[])((LostEmpire.LoadSave.DataElements.ArrayHolder)o).data;
				if (a != null) {
					WriteStartElement(@"data", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						bool ai = (bool)((bool)a[ia]);
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one history record as its Modifiers float array, each item a float element
		/// written with Single formatting.
		/// </summary>
		void Write9_DiplomaticHistory_Data(string n, string ns, LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"DiplomaticHistory_Data", @"");
			{
				float[] a = (float[])((LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)o).Modifiers;
				if (a != null) {
					WriteStartElement(@"Modifiers", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						float ai = (float)((float)a[ia]);
						WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString((System.Single)ai));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the government: current and wanted government numbers, then the stats array of
		/// GovernmentStatData.
		/// </summary>
		void Write8_GovernmentData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.GovernmentData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"GovernmentData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.GovernmentData)o).currentGovernment;
				WriteElementStringRaw(@"currentGovernment", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.GovernmentData)o).wantedGovernment;
				WriteElementStringRaw(@"wantedGovernment", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// Stats entries are written nullable, so a null entry becomes a nil
				// GovernmentStatData rather than being dropped.
				LostEmpire.LoadSave.DataElements.GovernmentStatData[] a = (LostEmpire.LoadSave.DataElements.GovernmentStatData[])((LostEmpire.LoadSave.DataElements.GovernmentData)o).stats;
				if (a != null) {
					WriteStartElement(@"stats", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write7_GovernmentStatData(@"GovernmentStatData", @"", ((LostEmpire.LoadSave.DataElements.GovernmentStatData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Leaf writer for one government stat: its type number and its current float value.
		/// </summary>
		void Write7_GovernmentStatData(string n, string ns, LostEmpire.LoadSave.DataElements.GovernmentStatData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.GovernmentStatData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"GovernmentStatData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.GovernmentStatData)o).statType;
				WriteElementStringRaw(@"statType", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				float a = (float)((LostEmpire.LoadSave.DataElements.GovernmentStatData)o).currentValue;
				WriteElementStringRaw(@"currentValue", @"", System.Xml.XmlConvert.ToString((System.Single)a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one item in transit: five integers, including construction progress, followed by
		/// its position vector.
		/// </summary>
		void Write6_BuildQueueItemData(string n, string ns, LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.BuildQueueItemData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"BuildQueueItemData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.BuildQueueItemData)o).HullDesignIndex;
				WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.BuildQueueItemData)o).HullClass;
				WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.BuildQueueItemData)o).OwnerID;
				WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.BuildQueueItemData)o).DestinationFleet;
				WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.BuildQueueItemData)o).ConstructionDone;
				WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString(a));
			}
			// position is a struct, so it is never null and goes to a writer that has no
			// isNullable flag.
			Write5_Vector3(@"position", @"", ((LostEmpire.LoadSave.DataElements.BuildQueueItemData)o).position, false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a DirectX Vector3 as X, Y and Z child elements.
		/// </summary>
		void Write5_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType)
		{
			// This check always passes for a value typed as Vector3, since a struct value boxes to
			// exactly its own type.
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(Microsoft.DirectX.Vector3)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"Vector3", @"");
			{
				// Unlike other float members, these are passed without a Single cast, but a is
				// declared float, so the same XmlConvert overload runs.
				float a = (float)((Microsoft.DirectX.Vector3)o).X;
				WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				float a = (float)((Microsoft.DirectX.Vector3)o).Y;
				WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				float a = (float)((Microsoft.DirectX.Vector3)o).Z;
				WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one hull design: the designer data first, then its scalar fields, then nine
		/// EquipAreaData members in a fixed order.
		/// </summary>
		void Write4_HullDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.HullDesignData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.HullDesignData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"HullDesignData", @"");
			// hullDesignerData comes before the scalar fields; isNullable false means a null one
			// is omitted.
			Write2_HullDesignerData(@"hullDesignerData", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).hullDesignerData, false, false);
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.HullDesignData)o).Touched;
				WriteElementStringRaw(@"Touched", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.HullDesignData)o).ownerID;
				WriteElementStringRaw(@"ownerID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.HullDesignData)o).index;
				WriteElementStringRaw(@"index", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				string a = (string)((LostEmpire.LoadSave.DataElements.HullDesignData)o).Name;
				WriteElementString(@"Name", @"", a);
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.HullDesignData)o).buildCost;
				WriteElementStringRaw(@"buildCost", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.HullDesignData)o).engineType;
				WriteElementStringRaw(@"engineType", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.HullDesignData)o).HullClass;
				WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				bool a = (bool)((LostEmpire.LoadSave.DataElements.HullDesignData)o).HasUpkeep;
				WriteElementStringRaw(@"HasUpkeep", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.HullDesignData)o).RenderOption;
				WriteElementStringRaw(@"RenderOption", @"", System.Xml.XmlConvert.ToString(a));
			}
			// The nine equipment areas share one writer, each under its own element name, so the
			// same EquipCount layout appears under HullEquipment, Engines and the rest.
			Write3_EquipAreaData(@"HullEquipment", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).HullEquipment, false, false);
			Write3_EquipAreaData(@"Engines", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).Engines, false, false);
			Write3_EquipAreaData(@"Electronics", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).Electronics, false, false);
			Write3_EquipAreaData(@"Shields", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).Shields, false, false);
			Write3_EquipAreaData(@"EnergyWeapons", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).EnergyWeapons, false, false);
			Write3_EquipAreaData(@"PlasmaWeapons", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).PlasmaWeapons, false, false);
			Write3_EquipAreaData(@"AntimatterWeapons", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).AntimatterWeapons, false, false);
			Write3_EquipAreaData(@"MissileWeapons", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).MissileWeapons, false, false);
			Write3_EquipAreaData(@"PlanetaryWeapons", @"", ((LostEmpire.LoadSave.DataElements.HullDesignData)o).PlanetaryWeapons, false, false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one equipment area as its EquipCount int array; a null array gives an empty area
		/// element.
		/// </summary>
		void Write3_EquipAreaData(string n, string ns, LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.EquipAreaData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"EquipAreaData", @"");
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.EquipAreaData)o).EquipCount;
				if (a != null) {
					WriteStartElement(@"EquipCount", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the designer's nine integer ID lists in the order shown, each as a wrapper with
		/// int children.
		/// </summary>
		void Write2_HullDesignerData(string n, string ns, LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.HullDesignerData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"HullDesignerData", @"");
			{
				// Each List<int> is read by index through its ICollection Count; a null list omits
				// its wrapper, and an empty one writes an empty element.
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).hullEquipmentIDs;
				if (a != null) {
					WriteStartElement(@"hullEquipmentIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).engineIDs;
				if (a != null) {
					WriteStartElement(@"engineIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).electronicsIDs;
				if (a != null) {
					WriteStartElement(@"electronicsIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).hullArmorIDs;
				if (a != null) {
					WriteStartElement(@"hullArmorIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).hullSizeIDs;
				if (a != null) {
					WriteStartElement(@"hullSizeIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).largeWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"largeWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).mediumWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).pointWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"pointWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)((LostEmpire.LoadSave.DataElements.HullDesignerData)o).smallWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"smallWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a minor race. Order: nested player data, then the standing, tradeTreaties and
		/// lastDemandAtTurn arrays, partsInReserve, and finally ship design and fleet management
		/// data.
		/// </summary>
		void Write22_MinorRaceData(string n, string ns, LostEmpire.LoadSave.DataElements.MinorRaceData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.MinorRaceData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"MinorRaceData", @"");
			// Uses the same PlayerData writer as for major players, under the name playerData;
			// null is skipped.
			Write18_PlayerData(@"playerData", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceData)o).playerData, false, false);
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.MinorRaceData)o).standing;
				if (a != null) {
					WriteStartElement(@"standing", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				bool[] a = (bool[])((LostEmpire.LoadSave.DataElements.MinorRaceData)o).tradeTreaties;
				if (a != null) {
					WriteStartElement(@"tradeTreaties", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						bool ai = (bool)((bool)a[ia]);
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])((LostEmpire.LoadSave.DataElements.MinorRaceData)o).lastDemandAtTurn;
				if (a != null) {
					WriteStartElement(@"lastDemandAtTurn", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						int ai = (int)((int)a[ia]);
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString(ai));
					}
					WriteEndElement();
				}
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MinorRaceData)o).partsInReserve;
				WriteElementStringRaw(@"partsInReserve", @"", System.Xml.XmlConvert.ToString(a));
			}
			// ShipDesigns comes before FleetManagement, and both are skipped when null.
			Write20_MRShipDesignContainerData(@"ShipDesigns", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceData)o).ShipDesigns, false, false);
			Write21_MRFleetManagementData(@"FleetManagement", @"", ((LostEmpire.LoadSave.DataElements.MinorRaceData)o).FleetManagement, false, false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes minor race fleet management: OwnerID, then FleetControllers through its own
		/// IXmlSerializable code, then the two next-index counters.
		/// </summary>
		void Write21_MRFleetManagementData(string n, string ns, LostEmpire.LoadSave.DataElements.MRFleetManagementData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.MRFleetManagementData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"MRFleetManagementData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRFleetManagementData)o).OwnerID;
				WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(a));
			}
			// FleetControllers sits between OwnerID and NextToBuildID. WriteSerializable wraps its
			// output in a FleetControllers element and writes nothing when it is null.
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((LostEmpire.LoadSave.DataElements.MRFleetManagementData)o).FleetControllers, @"FleetControllers", @"", false, true);
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRFleetManagementData)o).NextToBuildID;
				WriteElementStringRaw(@"NextToBuildID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRFleetManagementData)o).NextToGetShip;
				WriteElementStringRaw(@"NextToGetShip", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the minor race design list: NextID, then the AllDesigns array.
		/// </summary>
		void Write20_MRShipDesignContainerData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignContainerData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"MRShipDesignContainerData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)o).NextID;
				WriteElementStringRaw(@"NextID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// AllDesigns items are written nullable, so a gap in the array becomes a nil
				// MRShipDesignData.
				LostEmpire.LoadSave.DataElements.MRShipDesignData[] a = (LostEmpire.LoadSave.DataElements.MRShipDesignData[])((LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)o).AllDesigns;
				if (a != null) {
					WriteStartElement(@"AllDesigns", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write19_MRShipDesignData(@"MRShipDesignData", @"", ((LostEmpire.LoadSave.DataElements.MRShipDesignData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Leaf writer for one minor race ship design: five integers, a float RoleRating, then the
		/// ID.
		/// </summary>
		void Write19_MRShipDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignData o, bool isNullable, bool needType)
		{
			if (o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = o.GetType();
				if (t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData)) throw CreateUnknownTypeException(o);
			}

			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"MRShipDesignData", @"");
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).OwnerID;
				WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).HullClass;
				WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).HullDesignID;
				WriteElementStringRaw(@"HullDesignID", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).PrefferedRole;
				WriteElementStringRaw(@"PrefferedRole", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).ShipRole;
				WriteElementStringRaw(@"ShipRole", @"", System.Xml.XmlConvert.ToString(a));
			}
			{
				// RoleRating is cast to Single, so it gets the same culture-independent float text
				// as the player distribution values.
				float a = (float)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).RoleRating;
				WriteElementStringRaw(@"RoleRating", @"", System.Xml.XmlConvert.ToString((System.Single)a));
			}
			{
				int a = (int)((LostEmpire.LoadSave.DataElements.MRShipDesignData)o).ID;
				WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString(a));
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Required override of the base class. It registers no callbacks, because each type in the
		/// graph is handled by its own Write method above.
		/// </summary>
		protected override void InitCallbacks()
		{
		}
	}
}
