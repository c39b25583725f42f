/*
 * Turns XML into a PlanetaryDefenseData object and its nested ArmyData by walking the element tree
 * by hand on top of XmlSerializationReader. Read4_PlanetaryDefenseData positions the reader on the
 * root, checks its name and hands off to Read3_PlanetaryDefenseData. Read3_PlanetaryDefenseData
 * fills the scalar fields from child elements and calls Read2_ArmyData for the DefendingArmy
 * child. Every name test compares strings by reference against atoms that InitIDs adds to the
 * reader's name table, so InitIDs has to run before any Read method. Unexpected attributes,
 * elements and text go to UnknownNode instead of stopping the read.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using LostEmpire.LoadSave.DataElements;
namespace LostEmpire.LoadSave.DataElements.Serializers.PlanetaryDefenseData {
    public class XmlSerializationReaderPlanetaryDefenseData : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Name-table atoms for the element, type and namespace names compared below. InitIDs sets
        /// each one, and until it runs they are null, so no reference comparison could match.
        /// </summary>
        private string id9_PlanetaryShieldGenerators;
        private string id3_DefendingArmy;
        private string id12_ArmyData;
        private string id16_positionType;
        private string id4_targetArmySize;
        private string id8_maximizeAntiShipWeapons;
        private string id10_currentShieldStrength;
        private string id11_owningSystemID;
        private string id14_OwnerID;
        /// <summary>
        /// Namespace atom that is paired with every LocalName and xsi:type name check in this
        /// reader.
        /// </summary>
        private string id2_Item;
        private string id7_TargetAntiShipWeapons;
        private string id15_positionID;
        private string id13_ArmySize;
        private string id6_AntiShipWeapons;
        private string id1_PlanetaryDefenseData;
        private string id5_maximizeArmy;
        
        /// <summary>
        /// Entry point. It returns the deserialized object typed as object, or null when the root
        /// element carries xsi:nil or when the first content node is not an element. Read3 is
        /// called with isNullable and checkType both true, so at the root both a nil marker and an
        /// xsi:type attribute are honored.
        /// </summary>
        public object Read4_PlanetaryDefenseData() {
            object o = null;
            // MoveToContent skips the XML declaration, whitespace, comments and processing
            // instructions, so the test below sees the first real node.
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                // Reference equality works because LocalName strings come from the same name table
                // the atoms were added to. A root with any other name or namespace is treated as
                // an error rather than skipped.
                if (((object)(Reader.LocalName) == (object)(id1_PlanetaryDefenseData) && (object)(Reader.NamespaceURI) == (object)(id2_Item))) {
                    o = Read3_PlanetaryDefenseData(true, true);
                }
                else {
                    throw CreateUnknownNodeException();
                }
            }
            else {
                // Non-element content at the top, such as the end of input, is reported through
                // UnknownNode, and the method falls through to return null.
                UnknownNode(null, ":PlanetaryDefenseData");
            }
            return (object)o;
        }
        
        /// <summary>
        /// Builds one PlanetaryDefenseData from the current element. With isNullable true, an
        /// xsi:nil element returns null. With checkType true, an xsi:type naming anything but
        /// PlanetaryDefenseData in the expected namespace throws, while a missing xsi:type is
        /// accepted.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.PlanetaryDefenseData Read3_PlanetaryDefenseData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            // The && binds tighter than ||, so the test reads: no xsi:type, or both its name and
            // its namespace match. The empty block is the accept case.
            if (xsiType == null || ((object)(xsiType.Name) == (object)(id1_PlanetaryDefenseData)) && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            // The type check runs before this nil return, so a nil element that carries a foreign
            // xsi:type still throws.
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.PlanetaryDefenseData o = new LostEmpire.LoadSave.DataElements.PlanetaryDefenseData();
            // Nine flags, one per child in branch order. Once a flag is set, a repeat of that
            // child no longer matches its branch and falls to UnknownNode, so the first occurrence
            // wins: two targetArmySize children holding 5 then 7 leave targetArmySize at 5.
            System.Boolean[] paramsRead = new System.Boolean[9];
            // Any attribute that is not a namespace declaration goes to UnknownNode. MoveToElement
            // then returns the reader from the attribute list to the element itself.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty element such as <PlanetaryDefenseData/> yields an object holding only its
            // constructor values. Skip moves past it, because there is no end tag to consume.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            // These counters feed CheckReaderCount at the bottom of the loop, which lets the base
            // reader detect an iteration that did not advance the reader.
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Children are consumed in any order until the closing tag. NodeType None means the
            // input ran out.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id3_DefendingArmy) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // DefendingArmy is read with isNullable false, so an xsi:nil on it is not
                        // treated as null. The nil attribute goes to UnknownNode and an ArmyData
                        // is still created.
                        o.DefendingArmy = Read2_ArmyData(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id4_targetArmySize) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // ReadElementString returns the text and moves past the end tag.
                        // XmlConvert.ToInt32 parses the invariant XML form, so "12" becomes 12,
                        // while "12.0" throws FormatException and a value beyond Int32 range
                        // throws OverflowException.
                        o.targetArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id5_maximizeArmy) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        // XmlConvert.ToBoolean accepts true, false, 1 and 0. Any other text throws
                        // FormatException.
                        o.maximizeArmy = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id6_AntiShipWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.AntiShipWeapons = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((!paramsRead[4] && ((object)(Reader.LocalName) == (object)(id7_TargetAntiShipWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.TargetAntiShipWeapons = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((!paramsRead[5] && ((object)(Reader.LocalName) == (object)(id8_maximizeAntiShipWeapons) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.maximizeAntiShipWeapons = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((!paramsRead[6] && ((object)(Reader.LocalName) == (object)(id9_PlanetaryShieldGenerators) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.PlanetaryShieldGenerators = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if ((!paramsRead[7] && ((object)(Reader.LocalName) == (object)(id10_currentShieldStrength) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.currentShieldStrength = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if ((!paramsRead[8] && ((object)(Reader.LocalName) == (object)(id11_owningSystemID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.owningSystemID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else {
                        // An element whose name matches no branch, or whose flag is already set,
                        // is reported with the list of expected names and consumed by UnknownNode.
                        UnknownNode((object)o, ":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                    }
                }
                else {
                    // Text, CDATA or other non-element content directly inside the element also
                    // goes to UnknownNode.
                    UnknownNode((object)o, ":DefendingArmy, :targetArmySize, :maximizeArmy, :AntiShipWeapons, :TargetAntiShipWeapons, :maximizeAntiShipWeapons, :PlanetaryShieldGenerators, :currentShieldStrength, :owningSystemID");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            // Consumes the closing tag, so the caller resumes on the node after this element.
            ReadEndElement(); 
            return o;
        }
        
        /// <summary>
        /// Follows the same pattern as Read3_PlanetaryDefenseData for the four integer fields of
        /// ArmyData. The DefendingArmy branch calls it with isNullable false, so the ReadNull step
        /// is skipped there.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.ArmyData Read2_ArmyData(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType) {
            if (xsiType == null || ((object)(xsiType.Name) == (object)(id12_ArmyData)) && ((object)(xsiType.Namespace) == (object)(id2_Item))) {
            }
            else
                throw CreateUnknownTypeException(xsiType);
            }
            if (isNull) return null;
            LostEmpire.LoadSave.DataElements.ArmyData o = new LostEmpire.LoadSave.DataElements.ArmyData();
            // Flags for ArmySize, OwnerID, positionID and positionType, in that order. A repeated
            // child after the first falls to UnknownNode.
            System.Boolean[] paramsRead = new System.Boolean[4];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode((object)o);
                }
            }
            Reader.MoveToElement();
            // An empty ArmyData element returns an object with constructor values in all four
            // fields.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = ReaderCount;
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    if ((!paramsRead[0] && ((object)(Reader.LocalName) == (object)(id13_ArmySize) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.ArmySize = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((!paramsRead[1] && ((object)(Reader.LocalName) == (object)(id14_OwnerID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((!paramsRead[2] && ((object)(Reader.LocalName) == (object)(id15_positionID) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
                        o.positionID = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((!paramsRead[3] && ((object)(Reader.LocalName) == (object)(id16_positionType) && (object)(Reader.NamespaceURI) == (object)(id2_Item)))) {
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
                CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            ReadEndElement(); 
            return o;
        }
        
        /// <summary>
        /// This reader registers no read callbacks.
        /// </summary>
        protected override void InitCallbacks() {
        }
        
        /// <summary>
        /// Adds each name to the reader's name table and keeps the returned atom. NameTable.Add
        /// hands back the instance already stored for a known name, which is what makes the
        /// by-reference comparisons in the Read methods valid.
        /// </summary>
        protected override void InitIDs() {
            id9_PlanetaryShieldGenerators = Reader.NameTable.Add("PlanetaryShieldGenerators");
            id3_DefendingArmy = Reader.NameTable.Add("DefendingArmy");
            id12_ArmyData = Reader.NameTable.Add("ArmyData");
            id16_positionType = Reader.NameTable.Add("positionType");
            id4_targetArmySize = Reader.NameTable.Add("targetArmySize");
            id8_maximizeAntiShipWeapons = Reader.NameTable.Add("maximizeAntiShipWeapons");
            id10_currentShieldStrength = Reader.NameTable.Add("currentShieldStrength");
            id11_owningSystemID = Reader.NameTable.Add("owningSystemID");
            id14_OwnerID = Reader.NameTable.Add("OwnerID");
            id2_Item = Reader.NameTable.Add("");
            id7_TargetAntiShipWeapons = Reader.NameTable.Add("TargetAntiShipWeapons");
            id15_positionID = Reader.NameTable.Add("positionID");
            id13_ArmySize = Reader.NameTable.Add("ArmySize");
            id6_AntiShipWeapons = Reader.NameTable.Add("AntiShipWeapons");
            id1_PlanetaryDefenseData = Reader.NameTable.Add("PlanetaryDefenseData");
            id5_maximizeArmy = Reader.NameTable.Add("maximizeArmy");
        }
    }
}
