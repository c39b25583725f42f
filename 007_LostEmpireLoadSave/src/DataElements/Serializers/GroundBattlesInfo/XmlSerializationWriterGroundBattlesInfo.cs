/*
 * Writes a GroundBattlesInfo object as XML. Write7 starts the document and either emits a nil root
 * or passes the object to Write6, which wraps the groundBattles array in a groundBattles element
 * and writes each entry through Write5. Write5 emits one GroundBattleData's children in a fixed
 * order, delegating the nested player, army and army-info objects to Write2, Write3 and Write4.
 * Each write method accepts only its exact declared type and throws for subclasses, and none of
 * the calls here set needType, so no xsi:type attributes are written.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.GroundBattlesInfo {
	using System;
	using System.Xml.Serialization;
	using System.Xml;
	
	
	/// <remarks/>
	public class XmlSerializationWriterGroundBattlesInfo : System.Xml.Serialization.XmlSerializationWriter {
		
		/// <remarks/>
		public void Write7_GroundBattlesInfo(object o) {
			// Emits the XML declaration before the root element.
			WriteStartDocument();
			if (o == null) {
				// A null argument still produces a root element, marked with xsi:nil.
				WriteNullTagLiteral(@"GroundBattlesInfo", @"");
				return;
			}
			// Marks the next element as the document root.
			TopLevelElement();
			Write6_GroundBattlesInfo(@"GroundBattlesInfo", @"", ((global::LostEmpire.LoadSave.DataElements.GroundBattlesInfo)o), true, false);
		}
		
		/// <summary>
		/// isNullable decides whether null writes a nil tag or nothing; needType adds an xsi:type
		/// attribute.
		/// </summary>
		void Write6_GroundBattlesInfo(string n, string ns, global::LostEmpire.LoadSave.DataElements.GroundBattlesInfo o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t;
			if (!needType) {
				t = ((object)o).GetType();
				// Requires an exact type match, so an instance of a derived class throws instead
				// of being written as its base.
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.GroundBattlesInfo)) 
				throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"GroundBattlesInfo", @"");
			{
				global::LostEmpire.LoadSave.DataElements.GroundBattleData[] a = (global::LostEmpire.LoadSave.DataElements.GroundBattleData[])o.@groundBattles;
				// A null array writes no groundBattles element at all, while an empty array writes
				// an empty wrapper.
				if (a != null) {
					WriteStartElement(@"groundBattles", @"", null, false);
					for (int ia = 0;ia < a.Length; ia++) {
						// Items are written with isNullable true, so a null entry becomes a nil
						// GroundBattleData element and the array keeps its length.
						Write5_GroundBattleData(@"GroundBattleData", @"", ((global::LostEmpire.LoadSave.DataElements.GroundBattleData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Passing o lets the base writer close the element it opened for o.
			WriteEndElement(o);
		}
		
		void Write5_GroundBattleData(string n, string ns, global::LostEmpire.LoadSave.DataElements.GroundBattleData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			System.Type t;
			if (!needType) {
				t = ((object)o).GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.GroundBattleData)) 
				throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"GroundBattleData", @"");
			// Raw writing skips escaping, which works because XmlConvert output such as "true"
			// contains no markup characters.
			WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.@Active)));
			// Written with isNullable false, so a null PlayerInfoData leaves this element out
			// entirely.
			Write2_PlayerInfoData(@"Attacker", @"", ((global::LostEmpire.LoadSave.DataElements.PlayerInfoData)o.@Attacker), false, false);
			Write2_PlayerInfoData(@"Defender", @"", ((global::LostEmpire.LoadSave.DataElements.PlayerInfoData)o.@Defender), false, false);
			WriteElementStringRaw(@"AttackersWon", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.@AttackersWon)));
			Write3_ArmyData(@"AttackingArmy", @"", ((global::LostEmpire.LoadSave.DataElements.ArmyData)o.@AttackingArmy), false, false);
			{
				// AttackingArmyInfo and DefendingArmyInfo each get a wrapper element named after
				// the member, holding ArmyInfoData items.
				global::LostEmpire.LoadSave.DataElements.ArmyInfoData[] a = (global::LostEmpire.LoadSave.DataElements.ArmyInfoData[])o.@AttackingArmyInfo;
				if (a != null) {
					WriteStartElement(@"AttackingArmyInfo", @"", null, false);
					for (int ia = 0;ia < a.Length; ia++) {
						Write4_ArmyInfoData(@"ArmyInfoData", @"", ((global::LostEmpire.LoadSave.DataElements.ArmyInfoData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			{
				global::LostEmpire.LoadSave.DataElements.ArmyInfoData[] a = (global::LostEmpire.LoadSave.DataElements.ArmyInfoData[])o.@DefendingArmyInfo;
				if (a != null) {
					WriteStartElement(@"DefendingArmyInfo", @"", null, false);
					for (int ia = 0;ia < a.Length; ia++) {
						Write4_ArmyInfoData(@"ArmyInfoData", @"", ((global::LostEmpire.LoadSave.DataElements.ArmyInfoData)a[ia]), true, false);
					}
					WriteEndElement();
				}
			}
			// Element order here is fixed: Active, the two PlayerInfoData children, AttackersWon,
			// AttackingArmy, the two info arrays, System, SystemName and Year.
			WriteElementStringRaw(@"System", @"", System.Xml.XmlConvert.ToString((int)((int)o.@System)));
			// Uses the escaping variant because the name is free text; a null string writes no
			// element.
			WriteElementString(@"SystemName", @"", ((string)o.@SystemName));
			WriteElementStringRaw(@"Year", @"", System.Xml.XmlConvert.ToString((int)((int)o.@Year)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// Writes three scalar children and is reached only from the two info arrays.
		/// </summary>
		void Write4_ArmyInfoData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ArmyInfoData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = ((object)o).GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.ArmyInfoData)) 
				throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"ArmyInfoData", @"");
			// XmlConvert.ToString for float uses the round-trip "R" format, so the value reads
			// back exactly.
			WriteElementStringRaw(@"Strength", @"", System.Xml.XmlConvert.ToString((float)((float)o.@Strength)));
			WriteElementStringRaw(@"BatalltionsLost", @"", System.Xml.XmlConvert.ToString((int)((int)o.@BatalltionsLost)));
			WriteElementStringRaw(@"Size", @"", System.Xml.XmlConvert.ToString((int)((int)o.@Size)));
			WriteEndElement(o);
		}
		
		void Write3_ArmyData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ArmyData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = ((object)o).GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.ArmyData)) 
				throw CreateUnknownTypeException(o);
			}
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"ArmyData", @"");
			WriteElementStringRaw(@"ArmySize", @"", System.Xml.XmlConvert.ToString((int)((int)o.@ArmySize)));
			WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString((int)((int)o.@OwnerID)));
			// positionID and positionType keep the lower-case element names written here, which
			// the reader side matches exactly.
			WriteElementStringRaw(@"positionID", @"", System.Xml.XmlConvert.ToString((int)((int)o.@positionID)));
			WriteElementStringRaw(@"positionType", @"", System.Xml.XmlConvert.ToString((int)((int)o.@positionType)));
			WriteEndElement(o);
		}
		
		void Write2_PlayerInfoData(string n, string ns, global::LostEmpire.LoadSave.DataElements.PlayerInfoData o, bool isNullable, bool needType) {
			if ((object)o == null) {
				if (isNullable) WriteNullTagLiteral(n, ns);
				return;
			}
			if (!needType) {
				System.Type t = ((object)o).GetType();
				if (t != typeof(global::LostEmpire.LoadSave.DataElements.PlayerInfoData)) 
				throw CreateUnknownTypeException(o);
			}
			// Opens the element with the name supplied by the caller, such as the member name of
			// the owning object.
			WriteStartElement(n, ns, o, false, null);
			if (needType) WriteXsiType(@"PlayerInfoData", @"");
			WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((int)((int)o.@ID)));
			WriteElementString(@"Name", @"", ((string)o.@Name));
			WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString((int)((int)o.@Race)));
			WriteEndElement(o);
		}
		
		/// <summary>
		/// No callbacks are registered for custom handling.
		/// </summary>
		protected override void InitCallbacks() {
		}
	}


}

#pragma warning restore 1591
