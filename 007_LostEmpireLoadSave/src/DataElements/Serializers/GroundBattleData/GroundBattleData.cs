/*
 * Turns an XML document whose root element is GroundBattleData back into a
 * LostEmpire.LoadSave.DataElements.GroundBattleData object, with nested PlayerInfoData, ArmyData
 * and ArmyInfoData children read by one method each. Read6_GroundBattleData is the entry point: it
 * checks the root element and hands off to Read5, which walks the child elements and calls Read2,
 * Read3 and Read4 for nested objects. Every name check compares string references against the id
 * fields, so InitIDs must fill those fields from the reader's name table before any read.
 * GroundBattleDataSerializer and XmlSerializerContract plug this reader into the XmlSerializer
 * machinery and pair it with a writer class for the same type.
 */
#pragma warning disable 1591

namespace LostEmpire.LoadSave.DataElements.Serializers.GroundBattleData {
	using System;
	using System.Xml.Serialization;
	using System.Xml;
	using System.Collections;
	
	
	/// <remarks/>
	public class XmlSerializationReaderGroundBattleData : System.Xml.Serialization.XmlSerializationReader {
		
		/// <remarks/>
		public object Read6_GroundBattleData() {
			// Stays null, and is returned as null, when the reader is not positioned on an
			// element.
			object o = null;
			// Skips whitespace, comments and the XML declaration so that NodeType reflects the
			// first real node.
			Reader.MoveToContent(); 
			if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
				// Reference equality works here instead of string equality because LocalName and
				// the id fields both come from the same atomized Reader.NameTable. A root element
				// with any other name or namespace throws rather than being skipped.
				if (((object) Reader.LocalName == (object)id1_GroundBattleData) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
					// The root element may carry xsi:nil, which yields null, and xsi:type, which
					// is checked against GroundBattleData.
					o = Read5_GroundBattleData(true, true);
				}
				else
					throw CreateUnknownNodeException();
			}
			else {
				// Hands a non-element node to the base class's unknown-node handling; o stays
				// null.
				UnknownNode(null, ":GroundBattleData");
			}
			return (object)o;
		}
		
		/// <summary>
		/// Reads one GroundBattleData element. isNullable lets xsi:nil produce null, and checkType
		/// rejects any xsi:type other than GroundBattleData in the id2_Item namespace.
		/// </summary>
		LostEmpire.LoadSave.DataElements.GroundBattleData Read5_GroundBattleData(bool isNullable, bool checkType) {
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) isNull = ReadNull();
			if (checkType) { 
			// An absent xsi:type passes. The empty braces mean the type is accepted; every other
			// type falls through to the throw.
			if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id1_GroundBattleData && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
			}
			else
				throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
			}
			// A nil element returns before any object is built, so callers must handle null.
			if (isNull) return null;
			LostEmpire.LoadSave.DataElements.GroundBattleData o;
			o = new LostEmpire.LoadSave.DataElements.GroundBattleData();
			// Holds one flag per member slot, 10 in all. Once a flag is set, a second element with
			// that name is treated as unknown instead of overwriting the first. Slots 5 and 6
			// correspond to the two array members, which are never flagged.
			bool[] paramsRead = new bool[10];
			// GroundBattleData has no attribute members, so every attribute except namespace
			// declarations is reported as unknown.
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			// An empty element such as <GroundBattleData/> returns an object holding only its
			// constructor defaults.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations0 = 0;
			// whileIterations0 and readerCount0 feed CheckReaderCount, which detects a pass
			// through the loop that did not move the reader. A stuck reader therefore ends in an
			// exception instead of an endless loop.
			int readerCount0 = ReaderCount;
			// Children may arrive in any order; the loop runs until the closing tag of this
			// element or the end of input.
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id3_Active) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// XmlConvert.ToBoolean accepts "true", "false", "1" and "0" after trimming
						// whitespace; any other text throws a FormatException.
						o.Active = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
						paramsRead[0] = true;
					}
					else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id4_Attacker) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// isNullable is false, so xsi:nil on this child is not honored as null; an
						// empty element gives a default PlayerInfoData.
						o.Attacker = Read2_PlayerInfoData(false, true);
						paramsRead[1] = true;
					}
					else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id5_Defender) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.Defender = Read2_PlayerInfoData(false, true);
						paramsRead[2] = true;
					}
					else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id6_AttackersWon) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.AttackersWon = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
						paramsRead[3] = true;
					}
					else if (!paramsRead[4] && ((object) Reader.LocalName == (object)id7_AttackingArmy) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.AttackingArmy = Read3_ArmyData(false, true);
						paramsRead[4] = true;
					}
					else if (((object) Reader.LocalName == (object)id8_AttackingArmyInfo) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// With xsi:nil, the property is left as the constructor set it.
						if (!ReadNull()) {
						LostEmpire.LoadSave.DataElements.ArmyInfoData[] a_0 = null;
						// ca_0 counts the items stored so far, and a_0 is grown on demand.
						int ca_0 = 0;												
						if (Reader.IsEmptyElement) {
							Reader.Skip();
						}
						else {
							Reader.ReadStartElement();
						Reader.MoveToContent();
						int whileIterations1 = 0;
						int readerCount1 = ReaderCount;
						while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
							if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
									if (((object) Reader.LocalName == (object)id9_ArmyInfoData) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
										// EnsureArrayIndex returns a larger copy when index ca_0
										// is past the end; the item is then stored and the count
										// advanced. Items are read as nullable, so a nil
										// ArmyInfoData becomes a null entry.
										a_0 = (LostEmpire.LoadSave.DataElements.ArmyInfoData[])EnsureArrayIndex(a_0, ca_0, typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData)); a_0[ca_0++] = Read4_ArmyInfoData(true, true);
									}
									else {
									// Any child other than ArmyInfoData inside the wrapper is
									// reported and skipped, not added.
									UnknownNode(null, ":ArmyInfoData");
									}
								}
								else {
									UnknownNode(null, ":ArmyInfoData");
								}
								Reader.MoveToContent();
								CheckReaderCount(ref whileIterations1, ref readerCount1);
							}
						// Consumes the wrapper's closing tag. The empty-element branch above has
						// already moved past the wrapper via Skip.
						ReadEndElement();													
						}
						// ShrinkArray trims the buffer to exactly ca_0 items; for example, three
						// ArmyInfoData children leave a length-3 array even if the buffer grew
						// larger.
						o.AttackingArmyInfo = (LostEmpire.LoadSave.DataElements.ArmyInfoData[])ShrinkArray(a_0, ca_0, typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData), false);
						}
					}
					else if (((object) Reader.LocalName == (object)id10_DefendingArmyInfo) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						if (!ReadNull()) {
						LostEmpire.LoadSave.DataElements.ArmyInfoData[] a_1 = null;
						int ca_1 = 0;													
						if (Reader.IsEmptyElement) {
							Reader.Skip();
						}
						else {
							Reader.ReadStartElement();
						Reader.MoveToContent();
						int whileIterations2 = 0;
						int readerCount2 = ReaderCount;
						while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
							if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
									if (((object) Reader.LocalName == (object)id9_ArmyInfoData) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
										a_1 = (LostEmpire.LoadSave.DataElements.ArmyInfoData[])EnsureArrayIndex(a_1, ca_1, typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData)); a_1[ca_1++] = Read4_ArmyInfoData(true, true);
									}
									else {
									UnknownNode(null, ":ArmyInfoData");
									}
								}
								else {
									UnknownNode(null, ":ArmyInfoData");
								}
								Reader.MoveToContent();
								CheckReaderCount(ref whileIterations2, ref readerCount2);
							}
						ReadEndElement();													
						}
						o.DefendingArmyInfo = (LostEmpire.LoadSave.DataElements.ArmyInfoData[])ShrinkArray(a_1, ca_1, typeof(LostEmpire.LoadSave.DataElements.ArmyInfoData), false);
						}
					}
					else if (!paramsRead[7] && ((object) Reader.LocalName == (object)id11_System) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// ToInt32 throws an OverflowException for values outside the Int32 range
						// and a FormatException for non-numeric text.
						o.System = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[7] = true;
					}
					else if (!paramsRead[8] && ((object) Reader.LocalName == (object)id12_SystemName) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// Taken as plain text; an empty <SystemName/> yields an empty string.
						o.SystemName = Reader.ReadElementString();
						paramsRead[8] = true;
					}
					else if (!paramsRead[9] && ((object) Reader.LocalName == (object)id13_Year) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.Year = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[9] = true;
					}
					else {
						// Unknown or duplicate child elements go to UnknownNode together with the
						// list of expected names, and reading then continues.
						UnknownNode((object)o, ":Active, :Attacker, :Defender, :AttackersWon, :AttackingArmy, :AttackingArmyInfo, :DefendingArmyInfo, :System, :SystemName, :Year");
					}
				}
				else {
					// Non-element content, such as text between children, is also handed to
					// UnknownNode.
					UnknownNode((object)o, ":Active, :Attacker, :Defender, :AttackersWon, :AttackingArmy, :AttackingArmyInfo, :DefendingArmyInfo, :System, :SystemName, :Year");
				}
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations0, ref readerCount0);
			}
			// Consumes the closing tag so the caller's reader sits after this element.
			ReadEndElement();
			return o;
		}
		
		/// <summary>
		/// Reads one ArmyInfoData element. The array loops call it with isNullable true, so nil
		/// items return null here.
		/// </summary>
		LostEmpire.LoadSave.DataElements.ArmyInfoData Read4_ArmyInfoData(bool isNullable, bool checkType) {
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) isNull = ReadNull();
			if (checkType) { 
			if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id9_ArmyInfoData && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
			}
			else
				throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
			}
			if (isNull) return null;
			LostEmpire.LoadSave.DataElements.ArmyInfoData o;
			o = new LostEmpire.LoadSave.DataElements.ArmyInfoData();
			// Three flags, one each for Strength, BatalltionsLost and Size, so each is accepted
			// only once.
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations3 = 0;
			int readerCount3 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id14_Strength) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// ToSingle parses xsd:float text, including INF, -INF and NaN.
						o.Strength = System.Xml.XmlConvert.ToSingle(Reader.ReadElementString());
						paramsRead[0] = true;
					}
					else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id15_BatalltionsLost) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.BatalltionsLost = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id16_Size) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.Size = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[2] = true;
					}
					else {
						UnknownNode((object)o, ":Strength, :BatalltionsLost, :Size");
					}
				}
				else {
					UnknownNode((object)o, ":Strength, :BatalltionsLost, :Size");
				}
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations3, ref readerCount3);
			}
			ReadEndElement();
			return o;
		}
		
		/// <summary>
		/// Reads an ArmyData element with four integer members; only the AttackingArmy child
		/// reaches this method.
		/// </summary>
		LostEmpire.LoadSave.DataElements.ArmyData Read3_ArmyData(bool isNullable, bool checkType) {
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) isNull = ReadNull();
			if (checkType) { 
			if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id17_ArmyData && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
			}
			else
				throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
			}
			if (isNull) return null;
			LostEmpire.LoadSave.DataElements.ArmyData o;
			o = new LostEmpire.LoadSave.DataElements.ArmyData();
			// Four flags, one per integer member, in the order of the checks below.
			bool[] paramsRead = new bool[4];
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations4 = 0;
			int readerCount4 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id18_ArmySize) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.ArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[0] = true;
					}
					else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id19_OwnerID) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[1] = true;
					}
					else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id20_positionID) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.positionID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[2] = true;
					}
					else if (!paramsRead[3] && ((object) Reader.LocalName == (object)id21_positionType) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.positionType = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[3] = true;
					}
					else {
						UnknownNode((object)o, ":ArmySize, :OwnerID, :positionID, :positionType");
					}
				}
				else {
					UnknownNode((object)o, ":ArmySize, :OwnerID, :positionID, :positionType");
				}
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations4, ref readerCount4);
			}
			ReadEndElement();
			return o;
		}
		
		/// <summary>
		/// Reads a PlayerInfoData element: the integer ID and Race plus the Name string.
		/// </summary>
		LostEmpire.LoadSave.DataElements.PlayerInfoData Read2_PlayerInfoData(bool isNullable, bool checkType) {
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) isNull = ReadNull();
			if (checkType) { 
			if (xsiType == null || ((object) ((System.Xml.XmlQualifiedName)(xsiType)).Name == (object)id22_PlayerInfoData && (object) ((System.Xml.XmlQualifiedName)(xsiType)).Namespace == (object)id2_Item)) {
			}
			else
				throw CreateUnknownTypeException(((System.Xml.XmlQualifiedName)(xsiType)));
			}
			if (isNull) return null;
			LostEmpire.LoadSave.DataElements.PlayerInfoData o;
			o = new LostEmpire.LoadSave.DataElements.PlayerInfoData();
			bool[] paramsRead = new bool[3];
			while (Reader.MoveToNextAttribute()) {
				if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode((object)o);
				}
			}
			Reader.MoveToElement();
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return o;
			}
			Reader.ReadStartElement();
			Reader.MoveToContent();
			int whileIterations5 = 0;
			int readerCount5 = ReaderCount;
			while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
				if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (!paramsRead[0] && ((object) Reader.LocalName == (object)id23_ID) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.ID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[0] = true;
					}
					else if (!paramsRead[1] && ((object) Reader.LocalName == (object)id24_Name) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						// Name is read as plain text; if the element is missing, the constructor
						// default remains.
						o.Name = Reader.ReadElementString();
						paramsRead[1] = true;
					}
					else if (!paramsRead[2] && ((object) Reader.LocalName == (object)id25_Race) && ((object) Reader.NamespaceURI == (object)id2_Item)) {
						o.Race = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
						paramsRead[2] = true;
					}
					else {
						UnknownNode((object)o, ":ID, :Name, :Race");
					}
				}
				else {
					UnknownNode((object)o, ":ID, :Name, :Race");
				}
				Reader.MoveToContent();
				CheckReaderCount(ref whileIterations5, ref readerCount5);
			}
			ReadEndElement();
			return o;
		}
		
		/// <summary>
		/// No callback handlers are registered, so there is no id/href fixup for this type.
		/// </summary>
		protected override void InitCallbacks() {
		}

		/// <summary>
		/// Atomizes each element name in the reader's name table and keeps the returned instance.
		/// Every reference comparison in the Read methods depends on these fields coming from the
		/// same table the reader uses.
		/// </summary>
		protected override void InitIDs() {
			id20_positionID = Reader.NameTable.Add(@"positionID");
			id24_Name = Reader.NameTable.Add(@"Name");
			id4_Attacker = Reader.NameTable.Add(@"Attacker");
			id16_Size = Reader.NameTable.Add(@"Size");
			id14_Strength = Reader.NameTable.Add(@"Strength");
			id11_System = Reader.NameTable.Add(@"System");
			id19_OwnerID = Reader.NameTable.Add(@"OwnerID");
			id1_GroundBattleData = Reader.NameTable.Add(@"GroundBattleData");
			id8_AttackingArmyInfo = Reader.NameTable.Add(@"AttackingArmyInfo");
			id12_SystemName = Reader.NameTable.Add(@"SystemName");
			id5_Defender = Reader.NameTable.Add(@"Defender");
			id10_DefendingArmyInfo = Reader.NameTable.Add(@"DefendingArmyInfo");
			// id2_Item is the namespace that every child name and type name is compared against.
			id2_Item = Reader.NameTable.Add(@"");
			id18_ArmySize = Reader.NameTable.Add(@"ArmySize");
			id22_PlayerInfoData = Reader.NameTable.Add(@"PlayerInfoData");
			id17_ArmyData = Reader.NameTable.Add(@"ArmyData");
			id13_Year = Reader.NameTable.Add(@"Year");
			id15_BatalltionsLost = Reader.NameTable.Add(@"BatalltionsLost");
			id3_Active = Reader.NameTable.Add(@"Active");
			id21_positionType = Reader.NameTable.Add(@"positionType");
			id9_ArmyInfoData = Reader.NameTable.Add(@"ArmyInfoData");
			id6_AttackersWon = Reader.NameTable.Add(@"AttackersWon");
			id7_AttackingArmy = Reader.NameTable.Add(@"AttackingArmy");
			id25_Race = Reader.NameTable.Add(@"Race");
			id23_ID = Reader.NameTable.Add(@"ID");
		}
		
		/// <summary>
		/// The id fields below hold the atomized names; they stay null until InitIDs runs.
		/// </summary>
		string id20_positionID;

		string id24_Name;

		string id4_Attacker;

		string id16_Size;

		string id14_Strength;

		string id11_System;

		string id19_OwnerID;

		string id1_GroundBattleData;

		string id8_AttackingArmyInfo;

		string id12_SystemName;

		string id5_Defender;

		string id10_DefendingArmyInfo;

		string id2_Item;

		string id18_ArmySize;

		string id22_PlayerInfoData;

		string id17_ArmyData;

		string id13_Year;

		string id15_BatalltionsLost;

		string id3_Active;

		string id21_positionType;

		string id9_ArmyInfoData;

		string id6_AttackersWon;

		string id7_AttackingArmy;

		string id25_Race;

		string id23_ID;
	}
	
	/// <remarks/>
	public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer {
		/// <remarks/>
		protected override System.Xml.Serialization.XmlSerializationReader CreateReader() {
			// Each serializer built on this base gets a fresh reader instance.
			return new XmlSerializationReaderGroundBattleData();
		}
		/// <remarks/>
		protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter() {
			// Writing goes through XmlSerializationWriterGroundBattleData, the counterpart of the
			// reader above.
			return new XmlSerializationWriterGroundBattleData();
		}
	}
	
	/// <remarks/>
	public sealed class GroundBattleDataSerializer : XmlSerializer1 {
		
		/// <remarks/>
		public override bool CanDeserialize(System.Xml.XmlReader xmlReader) {
			// Checks only the name and namespace of the current start element; the body is not
			// examined until Deserialize runs.
			return xmlReader.IsStartElement(@"GroundBattleData", @"");
		}
		
		/// <remarks/>
		protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
			((XmlSerializationWriterGroundBattleData)writer).Write6_GroundBattleData(objectToSerialize);
		}
		
		/// <remarks/>
		protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
			// The cast holds because CreateReader always yields this reader type.
			return ((XmlSerializationReaderGroundBattleData)reader).Read6_GroundBattleData();
		}
	}
	

	/// <remarks/>
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation {
		/// <remarks/>
		public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderGroundBattleData(); } } 
		/// <remarks/>
		public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterGroundBattleData(); } }

		/// <summary>
		/// Filled on first access. The table is built in _tmp and only then assigned, so another
		/// caller sees either null or a complete table.
		/// </summary>
		Hashtable readMethods = null;
		/// <remarks/>
		public override System.Collections.Hashtable ReadMethods {
			get {
				if (readMethods == null) {
					Hashtable _tmp = new Hashtable();
					// Keys take the form "FullTypeName::" and map to the name of the top-level
					// read method.
					_tmp[@"LostEmpire.LoadSave.DataElements.GroundBattleData::"] = @"Read6_GroundBattleData";
				// Re-checks the field so that a table stored by a concurrent caller in the
				// meantime is kept.
				if (readMethods == null) readMethods = _tmp;
				}
				return readMethods;
			}
		}

		Hashtable writeMethods = null;
		/// <remarks/>
		public override System.Collections.Hashtable WriteMethods {
			get {
				if (writeMethods == null) {
					Hashtable _tmp = new Hashtable();
					// Maps the same type key to the name of its top-level write method.
					_tmp[@"LostEmpire.LoadSave.DataElements.GroundBattleData::"] = @"Write6_GroundBattleData";
				if (writeMethods == null) writeMethods = _tmp;
				}
				return writeMethods;
			}
		}

		Hashtable typedSerializers = null;
		/// <remarks/>
		public override global::System.Collections.Hashtable TypedSerializers {
			get {
				if (typedSerializers == null) {
					Hashtable _tmp = new Hashtable();
					// The serializer instance is cached inside the table and shared by every
					// caller that reads this table.
					_tmp.Add(@"LostEmpire.LoadSave.DataElements.GroundBattleData::", new GroundBattleDataSerializer());
				if (typedSerializers == null) typedSerializers = _tmp;
				}
				return typedSerializers;
			}
		}

		/// <remarks/>
		public override bool CanSerialize(global::System.Type type) {
			// Only the exact GroundBattleData type is supported; derived types return false.
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.GroundBattleData)) return true;
			return false;
		}

		/// <remarks/>
		public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type) {
			// Returns a new serializer on each call; any other type gets null.
			if (type == typeof(global::LostEmpire.LoadSave.DataElements.GroundBattleData)) return new GroundBattleDataSerializer();
			return null;
		}
	}

}

#pragma warning restore 1591
