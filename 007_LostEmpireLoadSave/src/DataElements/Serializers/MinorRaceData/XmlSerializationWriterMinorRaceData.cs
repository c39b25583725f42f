/*
 * Turns a MinorRaceData object graph into XML by walking it depth first with the write helpers of
 * System.Xml.Serialization.XmlSerializationWriter. The public entry Write23_MinorRaceData opens
 * the document and hands the root to Write22_MinorRaceData. From there each private WriteNN method
 * writes one data type and calls the method for each nested type: player data, ship designs, fleet
 * management, government, diplomacy, knowledge base, science, stories and contact messages. The
 * shared state is the base class's underlying XmlWriter, so the order of the calls is the order of
 * the elements in the output. A null member drops its element, a null array element becomes an
 * xsi:nil element, and an object whose runtime type differs from the declared type stops the write
 * with an exception.
 */
using System;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.DataElements.Serializers.MinorRaceData
{
	/// <summary>
	/// Holds no fields of its own; everything it writes goes through the XmlWriter and helper
	/// methods inherited from XmlSerializationWriter. The base writer must be initialised with an
	/// output writer before Write23_MinorRaceData is called. Every call this class makes to its own
	/// WriteNN methods passes needType as false, so no xsi:type attributes are emitted and an
	/// instance of any subclass is rejected rather than written.
	/// </summary>
	public class XmlSerializationWriterMinorRaceData : System.Xml.Serialization.XmlSerializationWriter
	{
		/// <summary>
		/// Public entry point taking the root as object; a non-null argument that is not a
		/// MinorRaceData fails at the cast with an InvalidCastException before any element is
		/// opened, while a subclass instance passes the cast and is then rejected inside
		/// Write22_MinorRaceData.
		/// </summary>
		public void Write23_MinorRaceData(object o)
		{
			// Begins the document before any element, so the root element is the first node after
			// the document start.
			WriteStartDocument();
			// A null root still produces a well-formed document: a single empty MinorRaceData
			// element marked xsi:nil="true", and nothing else is written.
			if (o == null) {
				WriteNullTagLiteral(@"MinorRaceData", @"");
				return;
			}
			// Reached only on the non-null path; it prepares the base writer for a new top-level
			// element before the object graph below it is walked.
			TopLevelElement();
			// isNullable is true here because the root itself was already checked for null, and
			// needType is false, so the root element carries no xsi:type attribute.
			Write22_MinorRaceData(@"MinorRaceData", @"", ((global::LostEmpire.LoadSave.DataElements.MinorRaceData)o), true, false);
		}

		/// <summary>
		/// Writes one MinorRaceData as an element named n in namespace ns, with its children in
		/// fixed order: playerData, standing, tradeTreaties, lastDemandAtTurn, partsInReserve,
		/// ShipDesigns and FleetManagement. The same shape (null check, exact-type check, open,
		/// optional xsi:type, children, close) repeats in every WriteNN method that takes
		/// isNullable, so a change to the pattern belongs in all of them.
		/// </summary>
		void Write22_MinorRaceData(string n, string ns, global::LostEmpire.LoadSave.DataElements.MinorRaceData o, bool isNullable, bool needType)
		{
			// With isNullable false a null object leaves no trace in the output at all; with
			// isNullable true it leaves an empty element with xsi:nil="true", which keeps a
			// position in a list occupied.
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			// The runtime type is compared by exact equality, not assignability, so a class
			// derived from MinorRaceData fails here with the base class's unknown-type exception
			// unless the caller asked for xsi:type output.
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.MinorRaceData)) throw CreateUnknownTypeException((object)o);
			}
			// Opening with the object reference ties this element to o; it is closed by
			// WriteEndElement(o) at the end of the method, and the two calls must stay paired
			// around all child writes.
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"MinorRaceData", @"");
			// The nested player data is written before any of the race's own fields; passing
			// isNullable false means a null playerData produces no playerData element rather than
			// a nil one.
			Write18_PlayerData(@"playerData", @"", ((global::LostEmpire.LoadSave.DataElements.PlayerData)o.@playerData), false, false);
			{
				// Array blocks follow one rule: a null array writes no wrapper element, while an
				// empty array writes an empty wrapper, so the two stay distinguishable in the
				// output. For standing = {3, -1} the output is a standing element holding two int
				// children with the texts 3 and -1.
				int[] a = (int[])o.@standing;
				if (a != null) {
					WriteStartElement(@"standing", @"", null, false);
					// Values are written in index order, one child per element, so the child count
					// always equals the array length.
					for (int ia = 0; ia < a.Length; ia++) {
						// XmlConvert.ToString formats with the invariant culture, so the text does
						// not depend on the machine's regional settings; the raw write is
						// acceptable because digits and a minus sign need no escaping.
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				// Booleans are written through XmlConvert as the lowercase XML Schema forms true
				// and false, one boolean child per array entry.
				bool[] a = (bool[])o.@tradeTreaties;
				if (a != null) {
					WriteStartElement(@"tradeTreaties", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])o.@lastDemandAtTurn;
				if (a != null) {
					WriteStartElement(@"lastDemandAtTurn", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			// partsInReserve is a value-type field, so unlike the reference members around it, it
			// is always present in the output.
			WriteElementStringRaw(@"partsInReserve", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@partsInReserve)));
			// Ship designs come before fleet management; both are required-shape members written
			// with isNullable false, so a null value simply omits the element.
			Write20_MRShipDesignContainerData(@"ShipDesigns", @"", ((global::LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)o.@ShipDesigns), false, false);
			Write21_MRFleetManagementData(@"FleetManagement", @"", ((global::LostEmpire.LoadSave.DataElements.MRFleetManagementData)o.@FleetManagement), false, false);
			// Closes the element opened with o above; closing without the object would leave the
			// base writer's pairing with the opening call unmatched.
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes fleet management data: OwnerID, then the FleetControllers member, which handles
		/// its own XML, then the two counters NextToBuildID and NextToGetShip.
		/// </summary>
		void Write21_MRFleetManagementData(string n, string ns, global::LostEmpire.LoadSave.DataElements.MRFleetManagementData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.MRFleetManagementData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"MRFleetManagementData", @"");
			WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@OwnerID)));
			// FleetControllers is cast to IXmlSerializable, so its content comes from that
			// object's own WriteXml inside a FleetControllers wrapper element (wrapped is true);
			// with isNullable false a null value writes nothing. The element therefore contains
			// whatever that type chooses to emit, outside this class's control.
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::System.Xml.Serialization.IXmlSerializable)o.@FleetControllers), @"FleetControllers", @"", false, true);
			WriteElementStringRaw(@"NextToBuildID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@NextToBuildID)));
			WriteElementStringRaw(@"NextToGetShip", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@NextToGetShip)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a ship design container: the NextID counter first, then the AllDesigns array,
		/// with each design nested as an MRShipDesignData element.
		/// </summary>
		void Write20_MRShipDesignContainerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.MRShipDesignContainerData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"MRShipDesignContainerData", @"");
			// Written before the designs, so NextID appears in the output ahead of the IDs it
			// relates to.
			WriteElementStringRaw(@"NextID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@NextID)));
			{
				global::LostEmpire.LoadSave.DataElements.MRShipDesignData[] a = (global::LostEmpire.LoadSave.DataElements.MRShipDesignData[])o.@AllDesigns;
				if (a != null) {
					WriteStartElement(@"AllDesigns", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						// Array elements are passed with isNullable true, so a null slot becomes
						// an empty nil MRShipDesignData element instead of disappearing; for
						// AllDesigns = {d0, null, d2} three children are written and the middle
						// one is nil.
						Write19_MRShipDesignData(@"MRShipDesignData", @"", ((global::LostEmpire.LoadSave.DataElements.MRShipDesignData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a single ship design as seven flat child elements; there is no nested data, so
		/// this method is a leaf of the walk.
		/// </summary>
		void Write19_MRShipDesignData(string n, string ns, global::LostEmpire.LoadSave.DataElements.MRShipDesignData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.MRShipDesignData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"MRShipDesignData", @"");
			WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@OwnerID)));
			// HullClass, PrefferedRole and ShipRole are passed straight to the XmlConvert.ToString
			// overload that matches their declared types, without the Int32 casts used for the
			// other fields.
			WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(o.@HullClass));
			WriteElementStringRaw(@"HullDesignID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@HullDesignID)));
			WriteElementStringRaw(@"PrefferedRole", @"", System.Xml.XmlConvert.ToString(o.@PrefferedRole));
			WriteElementStringRaw(@"ShipRole", @"", System.Xml.XmlConvert.ToString(o.@ShipRole));
			// A float goes through XmlConvert's Single formatting: culture-invariant and
			// round-trippable, with infinities written as INF and -INF, so 0.5f is written as 0.5
			// whatever the system locale.
			WriteElementStringRaw(@"RoleRating", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@RoleRating)));
			WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@ID)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the largest node of the graph: scalar stocks and rates, the hull design and
		/// in-transit lists, government, diplomacy, the Knows flags, two state strings, the
		/// knowledge base, twenty ScienceData arrays, stories and contact messages, in that fixed
		/// order. Each nested type has its own WriteNN method below, and the child element names
		/// used here are the names the output carries.
		/// </summary>
		void Write18_PlayerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.PlayerData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.PlayerData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"PlayerData", @"");
			WriteElementStringRaw(@"FleetIdCounter", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@FleetIdCounter)));
			// Strings use WriteElementString, which escapes markup characters, rather than the raw
			// variant used for numbers; a null Name writes no Name element at all.
			WriteElementString(@"Name", @"", ((System.String)o.@Name));
			WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Active)));
			WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@ID)));
			// Difficulty, Race, HomePlanet and weaponFocus go through the XmlConvert.ToString
			// overload for their declared types, without the explicit Int32 casts applied to the
			// neighbouring fields.
			WriteElementStringRaw(@"Difficulty", @"", System.Xml.XmlConvert.ToString(o.@Difficulty));
			WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString(o.@Race));
			WriteElementStringRaw(@"HomePlanet", @"", System.Xml.XmlConvert.ToString(o.@HomePlanet));
			WriteElementStringRaw(@"PlayerColor", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@PlayerColor)));
			WriteElementStringRaw(@"weaponFocus", @"", System.Xml.XmlConvert.ToString(o.@weaponFocus));
			WriteElementStringRaw(@"newFleetIndex", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@newFleetIndex)));
			WriteElementStringRaw(@"FoodStock", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@FoodStock)));
			WriteElementStringRaw(@"MineralStock", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@MineralStock)));
			WriteElementStringRaw(@"CreditsStock", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@CreditsStock)));
			WriteElementStringRaw(@"ScienceTurnBonus", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@ScienceTurnBonus)));
			WriteElementStringRaw(@"FoodDistribution", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@FoodDistribution)));
			WriteElementStringRaw(@"MineralDistribution", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@MineralDistribution)));
			WriteElementStringRaw(@"CreditDistribution", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@CreditDistribution)));
			WriteElementStringRaw(@"CombatMorale", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@CombatMorale)));
			{
				// List members follow the same rule as arrays, iterating by Count: a null list
				// omits the hullDesigns wrapper, an empty list writes it empty, and null entries
				// become nil HullDesignData elements.
				System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.HullDesignData> a = (System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.HullDesignData>)o.@hullDesigns;
				if (a != null) {
					WriteStartElement(@"hullDesigns", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						Write4_HullDesignData(@"HullDesignData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// Items in transit are written as BuildQueueItemData children in list order, each
				// with its own position vector.
				System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData> a = (System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData>)o.@ItemsInTransit;
				if (a != null) {
					WriteStartElement(@"ItemsInTransit", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						Write6_BuildQueueItemData(@"BuildQueueItemData", @"", ((global::LostEmpire.LoadSave.DataElements.BuildQueueItemData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Government and diplomacy are single nested objects with isNullable false, so either
			// one being null removes its element from the output rather than writing a nil marker.
			Write8_GovernmentData(@"Government", @"", ((global::LostEmpire.LoadSave.DataElements.GovernmentData)o.@Government), false, false);
			Write11_Diplomaci_Data(@"Diplomacy", @"", ((global::LostEmpire.LoadSave.DataElements.Diplomaci_Data)o.@Diplomacy), false, false);
			{
				// Knows is a plain bool array written as boolean children; the element text for
				// each entry is true or false.
				bool[] a = (bool[])o.@Knows;
				if (a != null) {
					WriteStartElement(@"Knows", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool)a[ia])));
					}
					WriteEndElement();
				}
			}
			// WarState and StrategicState are strings, so they are escaped and, when null, left
			// out entirely.
			WriteElementString(@"WarState", @"", ((System.String)o.@WarState));
			WriteElementString(@"StrategicState", @"", ((System.String)o.@StrategicState));
			// The knowledge base is written before the science arrays; it holds counters and four
			// int arrays of its own.
			Write12_KnowledgeBaseData(@"KnowledgeBase", @"", ((global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o.@KnowledgeBase), false, false);
			{
				// The twenty science blocks below differ only in the source field and wrapper
				// name; each element inside every wrapper is named ScienceData, so the wrapper
				// name alone tells the categories apart. Adding a category means adding one more
				// block with its own wrapper name.
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciSystems;
				if (a != null) {
					WriteStartElement(@"SciSystems", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciLeaders;
				if (a != null) {
					WriteStartElement(@"SciLeaders", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciPlanetaryDefense;
				if (a != null) {
					WriteStartElement(@"SciPlanetaryDefense", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciHullEquip;
				if (a != null) {
					WriteStartElement(@"SciHullEquip", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciHullTechs;
				if (a != null) {
					WriteStartElement(@"SciHullTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciEngines;
				if (a != null) {
					WriteStartElement(@"SciEngines", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciEngineTechs;
				if (a != null) {
					WriteStartElement(@"SciEngineTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciElectronics;
				if (a != null) {
					WriteStartElement(@"SciElectronics", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciShields;
				if (a != null) {
					WriteStartElement(@"SciShields", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciShieldTechs;
				if (a != null) {
					WriteStartElement(@"SciShieldTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciEnergyWeapons;
				if (a != null) {
					WriteStartElement(@"SciEnergyWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				// The wrapper name is taken from the field name exactly as written, including its
				// spelling, so the output element is SciEngergyTechs.
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciEngergyTechs;
				if (a != null) {
					WriteStartElement(@"SciEngergyTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciPlasmaWeapons;
				if (a != null) {
					WriteStartElement(@"SciPlasmaWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciPlasmaTechs;
				if (a != null) {
					WriteStartElement(@"SciPlasmaTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciAntimatterWeapons;
				if (a != null) {
					WriteStartElement(@"SciAntimatterWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciAntimatterTechs;
				if (a != null) {
					WriteStartElement(@"SciAntimatterTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciMissileWeapons;
				if (a != null) {
					WriteStartElement(@"SciMissileWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciMissileTechs;
				if (a != null) {
					WriteStartElement(@"SciMissileTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciPlanetaryWeapons;
				if (a != null) {
					WriteStartElement(@"SciPlanetaryWeapons", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.@SciPlanetaryTechs;
				if (a != null) {
					WriteStartElement(@"SciPlanetaryTechs", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Stories come from a type in the game logic namespace, yet they are written by the
			// same pattern as the save-data types, just before the contact messages that close the
			// player element.
			Write16_PlayerStoriesContainer(@"playerStoriesContainer", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o.@playerStoriesContainer), false, false);
			Write17_ContactMessageConatiner(@"ContactMessages", @"", ((global::LostEmpire.LoadSave.DataElements.ContactMessageConatiner)o.@ContactMessages), false, false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the contact message container as three IXmlSerializable members, each wrapped in
		/// its own element and each responsible for its own content.
		/// </summary>
		void Write17_ContactMessageConatiner(string n, string ns, global::LostEmpire.LoadSave.DataElements.ContactMessageConatiner o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.ContactMessageConatiner)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"ContactMessageConatiner", @"");
			// The three message members are written in this order: diplomatic, minor race, then
			// mission; a null member writes nothing because isNullable is false.
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::System.Xml.Serialization.IXmlSerializable)o.@DiplomaticMessages), @"DiplomaticMessages", @"", false, true);
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::System.Xml.Serialization.IXmlSerializable)o.@MinorRaceMessages), @"MinorRaceMessages", @"", false, true);
			WriteSerializable((System.Xml.Serialization.IXmlSerializable)((global::System.Xml.Serialization.IXmlSerializable)o.@MissionMessages), @"MissionMessages", @"", false, true);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes four story lists and then two counters. Each list uses Write15_PlayerStory for
		/// its entries, which takes no isNullable argument, unlike the other list writers in this
		/// class.
		/// </summary>
		void Write16_PlayerStoriesContainer(string n, string ns, global::LostEmpire.GameLogic.Stories.PlayerStoriesContainer o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"PlayerStoriesContainer", @"");
			{
				System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.@minorArtifactStories;
				if (a != null) {
					WriteStartElement(@"minorArtifactStories", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						// Only needType is passed here; Write15_PlayerStory has no null branch, so
						// entries go straight to its GetType call.
						Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.@majorArtifactStories;
				if (a != null) {
					WriteStartElement(@"majorArtifactStories", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.@immortalsStories;
				if (a != null) {
					WriteStartElement(@"immortalsStories", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.@raceStories;
				if (a != null) {
					WriteStartElement(@"raceStories", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			// storyPoints and playerID are written after all four lists, so in the output they
			// follow the list wrappers.
			WriteElementStringRaw(@"storyPoints", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@storyPoints)));
			WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@playerID)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one story as storyID, systemID and a type element whose text comes from
		/// Write14_storyTypes. It starts straight with GetType and has no null branch of its own.
		/// </summary>
		void Write15_PlayerStory(string n, string ns, global::LostEmpire.GameLogic.Stories.PlayerStory o, bool needType)
		{
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.GameLogic.Stories.PlayerStory)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"PlayerStory", @"");
			WriteElementStringRaw(@"storyID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@storyID)));
			WriteElementStringRaw(@"systemID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@systemID)));
			// The enum is converted to its member name first and then written as an escaped string
			// element, so the type element text is a word such as race, not a number.
			WriteElementString(@"type", @"", Write14_storyTypes(((global::LostEmpire.GameLogic.Stories.storyTypes)o.@type)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Maps each storyTypes member to its name text through an explicit switch, without using
		/// Enum.ToString. For storyTypes.race the result is race. A value outside the five listed
		/// members, such as a cast number or a combination of flags, reaches the default branch.
		/// </summary>
		string Write14_storyTypes(global::LostEmpire.GameLogic.Stories.storyTypes v)
		{
			string s = null;
			switch (v) {
				case global::LostEmpire.GameLogic.Stories.storyTypes.none: s = @"none"; break;
				case global::LostEmpire.GameLogic.Stories.storyTypes.immortals: s = @"immortals"; break;
				case global::LostEmpire.GameLogic.Stories.storyTypes.race: s = @"race"; break;
				case global::LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts: s = @"majorArtifacts"; break;
				case global::LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst: s = @"minorArtifacst"; break;
				// The exception message carries the numeric value of the enum, formatted with the
				// invariant culture after widening to Int64; for (storyTypes)42 the text 42 is
				// reported together with the enum's full type name.
				default: throw CreateInvalidEnumValueException(((System.Int64)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Stories.storyTypes");
			}
			return s;
		}

		/// <summary>
		/// Writes one science entry as four scalar children: Level, Progress, Active and Locked.
		/// All of them are value types, so every written ScienceData element has all four.
		/// </summary>
		void Write13_ScienceData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ScienceData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.ScienceData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"ScienceData", @"");
			WriteElementStringRaw(@"Level", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@Level)));
			WriteElementStringRaw(@"Progress", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@Progress)));
			WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Active)));
			WriteElementStringRaw(@"Locked", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Locked)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the knowledge base: six int counters, four int arrays (homeFleets, atEnemyFleets,
		/// contactedRace, warRace) and turnsSinceWar last.
		/// </summary>
		void Write12_KnowledgeBaseData(string n, string ns, global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"KnowledgeBaseData", @"");
			WriteElementStringRaw(@"alertLevel", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@alertLevel)));
			WriteElementStringRaw(@"HullLevel", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@HullLevel)));
			WriteElementStringRaw(@"RsLevel", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@RsLevel)));
			WriteElementStringRaw(@"TurnToAllyImmortal", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@TurnToAllyImmortal)));
			WriteElementStringRaw(@"TurnsInPrepair", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@TurnsInPrepair)));
			WriteElementStringRaw(@"MaxTurnsBeforeAttack", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@MaxTurnsBeforeAttack)));
			{
				// A null homeFleets array leaves out the whole wrapper, while an empty one writes
				// an empty homeFleets element; the three arrays below follow the same rule.
				int[] a = (int[])o.@homeFleets;
				if (a != null) {
					WriteStartElement(@"homeFleets", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])o.@atEnemyFleets;
				if (a != null) {
					WriteStartElement(@"atEnemyFleets", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])o.@contactedRace;
				if (a != null) {
					WriteStartElement(@"contactedRace", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])o.@warRace;
				if (a != null) {
					WriteStartElement(@"warRace", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			WriteElementStringRaw(@"turnsSinceWar", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@turnsSinceWar)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes diplomacy data: the History array of DiplomaticHistory_Data, three per-entry
		/// arrays (DeptToPlayers, HasEmassy, Influence), and scienceInformation, an array of
		/// ArrayHolder objects each wrapping a bool array.
		/// </summary>
		void Write11_Diplomaci_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.Diplomaci_Data o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.Diplomaci_Data)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"Diplomaci_Data", @"");
			{
				global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a = (global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])o.@History;
				if (a != null) {
					WriteStartElement(@"History", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						// History entries are written with isNullable true, so null slots become
						// nil DiplomaticHistory_Data elements and keep their index positions.
						Write9_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])o.@DeptToPlayers;
				if (a != null) {
					WriteStartElement(@"DeptToPlayers", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				bool[] a = (bool[])o.@HasEmassy;
				if (a != null) {
					WriteStartElement(@"HasEmassy", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				int[] a = (int[])o.@Influence;
				if (a != null) {
					WriteStartElement(@"Influence", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ArrayHolder[] a = (global::LostEmpire.LoadSave.DataElements.ArrayHolder[])o.@scienceInformation;
				if (a != null) {
					WriteStartElement(@"scienceInformation", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						// Write10_ArrayHolder takes no isNullable argument, so the entries of this
						// array are handed over without a null branch.
						Write10_ArrayHolder(@"ArrayHolder", @"", ((global::LostEmpire.LoadSave.DataElements.ArrayHolder)a[ia]), false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one ArrayHolder as an element holding its data bool array; this adds one level of
		/// nesting, so the result is an array of arrays in the output.
		/// </summary>
		void Write10_ArrayHolder(string n, string ns, global::LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType)
		{
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.ArrayHolder)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"ArrayHolder", @"");
			{
				bool[] a = (bool[])o.@data;
				if (a != null) {
					WriteStartElement(@"data", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool)a[ia])));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one history entry whose only content is the Modifiers float array.
		/// </summary>
		void Write9_DiplomaticHistory_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"DiplomaticHistory_Data", @"");
			{
				float[] a = (float[])o.@Modifiers;
				if (a != null) {
					WriteStartElement(@"Modifiers", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						// Each modifier is written as a float element using XmlConvert's invariant
						// Single formatting, so a value of 1.25f becomes the text 1.25.
						WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString((float)((float)a[ia])));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes government data: currentGovernment and wantedGovernment first, then the stats
		/// array of GovernmentStatData entries.
		/// </summary>
		void Write8_GovernmentData(string n, string ns, global::LostEmpire.LoadSave.DataElements.GovernmentData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.GovernmentData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"GovernmentData", @"");
			// These two values go through the XmlConvert.ToString overload for their declared
			// types.
			WriteElementStringRaw(@"currentGovernment", @"", System.Xml.XmlConvert.ToString(o.@currentGovernment));
			WriteElementStringRaw(@"wantedGovernment", @"", System.Xml.XmlConvert.ToString(o.@wantedGovernment));
			{
				global::LostEmpire.LoadSave.DataElements.GovernmentStatData[] a = (global::LostEmpire.LoadSave.DataElements.GovernmentStatData[])o.@stats;
				if (a != null) {
					WriteStartElement(@"stats", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						// A null stats entry is kept in place as a nil GovernmentStatData element
						// because isNullable is true here.
						Write7_GovernmentStatData(@"GovernmentStatData", @"", ((global::LostEmpire.LoadSave.DataElements.GovernmentStatData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one government stat as statType and a float currentValue.
		/// </summary>
		void Write7_GovernmentStatData(string n, string ns, global::LostEmpire.LoadSave.DataElements.GovernmentStatData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.GovernmentStatData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"GovernmentStatData", @"");
			WriteElementStringRaw(@"statType", @"", System.Xml.XmlConvert.ToString(o.@statType));
			WriteElementStringRaw(@"currentValue", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@currentValue)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one build queue item: five scalar fields, then its position vector as a nested
		/// element.
		/// </summary>
		void Write6_BuildQueueItemData(string n, string ns, global::LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.BuildQueueItemData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"BuildQueueItemData", @"");
			WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@HullDesignIndex)));
			WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(o.@HullClass));
			WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@OwnerID)));
			WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@DestinationFleet)));
			WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@ConstructionDone)));
			// Vector3 is a value type, so no null check is possible or needed; Write5_Vector3
			// always writes a position element with X, Y and Z.
			Write5_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)o.@position), false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a DirectX Vector3 as three float children. The struct is boxed when GetType is
		/// called and when it is passed as the element's object.
		/// </summary>
		void Write5_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType)
		{
			// The exact-type check can only pass here, because a struct cannot have a derived
			// type; the check keeps the shape of the other writers.
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(Microsoft.DirectX.Vector3)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"Vector3", @"");
			WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@X)));
			WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@Y)));
			WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString((System.Single)((System.Single)o.@Z)));
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes a hull design: the designer data first, then the scalar fields, then nine
		/// equipment areas that share one writer and differ only by element name.
		/// </summary>
		void Write4_HullDesignData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.HullDesignData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"HullDesignData", @"");
			// hullDesignerData is written before Touched and the other scalars, so in the output
			// it is the first child of each HullDesignData element.
			Write2_HullDesignerData(@"hullDesignerData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o.@hullDesignerData), false, false);
			WriteElementStringRaw(@"Touched", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@Touched)));
			WriteElementStringRaw(@"ownerID", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@ownerID)));
			WriteElementStringRaw(@"index", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@index)));
			WriteElementString(@"Name", @"", ((System.String)o.@Name));
			WriteElementStringRaw(@"buildCost", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@buildCost)));
			WriteElementStringRaw(@"engineType", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)o.@engineType)));
			WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(o.@HullClass));
			WriteElementStringRaw(@"HasUpkeep", @"", System.Xml.XmlConvert.ToString((System.Boolean)((System.Boolean)o.@HasUpkeep)));
			// RenderOption, like HullClass above, goes through the XmlConvert.ToString overload
			// for its declared type.
			WriteElementStringRaw(@"RenderOption", @"", System.Xml.XmlConvert.ToString(o.@RenderOption));
			// All nine areas call Write3_EquipAreaData with a different element name, so the name,
			// not the type, tells the areas apart; a null area removes only its own element.
			Write3_EquipAreaData(@"HullEquipment", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@HullEquipment), false, false);
			Write3_EquipAreaData(@"Engines", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@Engines), false, false);
			Write3_EquipAreaData(@"Electronics", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@Electronics), false, false);
			Write3_EquipAreaData(@"Shields", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@Shields), false, false);
			Write3_EquipAreaData(@"EnergyWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@EnergyWeapons), false, false);
			Write3_EquipAreaData(@"PlasmaWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@PlasmaWeapons), false, false);
			Write3_EquipAreaData(@"AntimatterWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@AntimatterWeapons), false, false);
			Write3_EquipAreaData(@"MissileWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@MissileWeapons), false, false);
			Write3_EquipAreaData(@"PlanetaryWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.@PlanetaryWeapons), false, false);
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes one equipment area as its EquipCount int array; a null array leaves the area
		/// element present but empty.
		/// </summary>
		void Write3_EquipAreaData(string n, string ns, global::LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.EquipAreaData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"EquipAreaData", @"");
			{
				int[] a = (int[])o.@EquipCount;
				if (a != null) {
					WriteStartElement(@"EquipCount", @"", null, false);
					for (int ia = 0; ia < a.Length; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Writes the designer's nine List&lt;int&gt; ID collections in a fixed order, each as a
		/// wrapper of int children; a null list omits its wrapper, an empty one writes it empty.
		/// </summary>
		void Write2_HullDesignerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType)
		{
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t = o.GetType();
			if (!needType) {
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.HullDesignerData)) throw CreateUnknownTypeException((object)o);
			}
			WriteStartElement(n, ns, (object)o, false, null);
			if (needType) WriteXsiType(@"HullDesignerData", @"");
			{
				// Entries are written in list order with Count as the bound, so for
				// hullEquipmentIDs = [4, 7] the wrapper holds two int elements with the texts 4
				// and 7.
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@hullEquipmentIDs;
				if (a != null) {
					WriteStartElement(@"hullEquipmentIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@engineIDs;
				if (a != null) {
					WriteStartElement(@"engineIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@electronicsIDs;
				if (a != null) {
					WriteStartElement(@"electronicsIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@hullArmorIDs;
				if (a != null) {
					WriteStartElement(@"hullArmorIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@hullSizeIDs;
				if (a != null) {
					WriteStartElement(@"hullSizeIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@largeWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"largeWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@mediumWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@pointWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"pointWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			{
				System.Collections.Generic.List<System.Int32> a = (System.Collections.Generic.List<System.Int32>)o.@smallWeaponsIDs;
				if (a != null) {
					WriteStartElement(@"smallWeaponsIDs", @"", null, false);
					for (int ia = 0; ia < a.Count; ia++) {
						WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((System.Int32)((System.Int32)a[ia])));
					}
					WriteEndElement();
				}
			}
			WriteEndElement(o);
		}

		/// <summary>
		/// Overrides the base class's abstract callback hook with an empty body, so no callbacks
		/// are registered before writing.
		/// </summary>
		protected override void InitCallbacks()
		{
		}
	}
}
