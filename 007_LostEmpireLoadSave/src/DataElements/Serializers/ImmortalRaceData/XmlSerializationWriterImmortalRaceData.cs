/*
 * Turns an ImmortalRaceData object graph into XML by walking it depth-first with the helpers of
 * System.Xml.Serialization.XmlSerializationWriter. Write20_ImmortalRaceData is the entry point. It
 * opens the document and hands the root to Write19, which writes four scalars, three
 * self-formatting members and then the nested player record through Write18. Write18 fans out into
 * one private writer per nested type: hull designs, build queue items, government, diplomacy,
 * knowledge base, science entries, stories and contact messages. Each writer opens its element,
 * writes its members in a fixed order and closes it, all on the base writer's single output and
 * element stack. Null nested objects are left out, null list items mostly become nil elements, and
 * an object whose runtime type differs from the declared one stops the write with an exception.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.ImmortalRaceData {
    /// <summary>
    /// Declares no fields of its own. The output writer, namespaces and open-element nesting all
    /// live in the XmlSerializationWriter base, so the base must already be attached to an
    /// XmlWriter before Write20_ImmortalRaceData is called.
    /// </summary>
    public class XmlSerializationWriterImmortalRaceData : System.Xml.Serialization.XmlSerializationWriter {
        /// <summary>
        /// Takes the root as object so callers need no typed reference. An argument of any other
        /// class fails at the cast on the last line with InvalidCastException, after the XML
        /// declaration has already been written.
        /// </summary>
        public void Write20_ImmortalRaceData(object o) {
            // The XML declaration must come before any element, so it is written ahead of the null
            // check. Even a null root therefore yields a document that has a declaration.
            WriteStartDocument();
            if (o == null) {
                // A null root becomes one empty ImmortalRaceData element in no namespace, marked
                // xsi:nil="true". Nothing else is written after it, and the early return skips the
                // root flag below.
                WriteNullTagLiteral(@"ImmortalRaceData", @"");
                return;
            }
            // Only reached when the root is non-null. The base writer is told that the element
            // about to open is the document's top-level one, right before Write19 opens it.
            TopLevelElement();
            // isNullable is true here, but it has no effect because null already returned above.
            // needType false means a subclass of ImmortalRaceData is rejected by the exact-type
            // check instead of being written with an xsi:type attribute.
            Write19_ImmortalRaceData(@"ImmortalRaceData", @"", ((global::LostEmpire.LoadSave.DataElements.ImmortalRaceData)o), true, false);
        }
        
        /// <summary>
        /// Writes one ImmortalRaceData as an element named n in namespace ns. The root call passes
        /// "ImmortalRaceData" and an empty namespace, and all children are written unqualified with
        /// an empty namespace as well.
        /// </summary>
        void Write19_ImmortalRaceData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ImmortalRaceData o, bool isNullable, bool needType) {
            // Null handling shared by every nullable writer in this class. With isNullable true, a
            // nil-marked element stands in for the object. With false, no element is written at
            // all, so the parent simply lacks that child.
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            // The exact-type check runs only when no xsi:type will be written. GetType() gives the
            // runtime class, so a derived object fails here even though it would pass an is-test,
            // because the output would have no way to record its real type.
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ImmortalRaceData)) throw CreateUnknownTypeException(o);
            }

            // The object is passed along with the name and paired with WriteEndElement(o) at the
            // end of the method. Every child writer called in between opens and closes its own
            // element, so the nesting stays balanced.
            WriteStartElement(n, ns, o, false, null);
            // Every call in this class passes needType false, so along the shown paths this
            // xsi:type attribute is never emitted, and the same holds for the matching lines in
            // the other writers.
            if (needType) WriteXsiType(@"ImmortalRaceData", @"");
            // Integers go through XmlConvert.ToString, which formats with invariant culture, so 3
            // is written as 3 and -1 as -1 whatever the machine's locale. The Raw variant skips
            // escaping because such digits never contain markup characters.
            WriteElementStringRaw(@"turnsUntilReinforce", @"", System.Xml.XmlConvert.ToString((int)((int)o.turnsUntilReinforce)));
            WriteElementStringRaw(@"turnsUntilFleetCreation", @"", System.Xml.XmlConvert.ToString((int)((int)o.turnsUntilFleetCreation)));
            WriteElementStringRaw(@"turnsUntilAttack", @"", System.Xml.XmlConvert.ToString((int)((int)o.turnsUntilAttack)));
            // Booleans are written in XML Schema form, so true becomes "true" rather than the
            // "True" that bool.ToString gives.
            WriteElementStringRaw(@"goneMad", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.goneMad)));
            // These three members format themselves. WriteSerializable wraps their own WriteXml
            // output in an element named after the member because wrapped is true, and with
            // isNullable false a null member writes nothing.
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.currentStandings)), @"currentStandings", @"", false, true);
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.hasAlliance)), @"hasAlliance", @"", false, true);
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.isAtWar)), @"isAtWar", @"", false, true);
            // The player record is written last inside ImmortalRaceData, after the three
            // self-formatting members. A null playerData is left out because isNullable is false
            // here.
            Write18_PlayerData(@"playerData", @"", ((global::LostEmpire.LoadSave.DataElements.PlayerData)o.playerData), false, false);
            // Closes the ImmortalRaceData element opened above. Every nested writer has already
            // closed its own element by this point.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the whole player state and calls most of the other writers in this class. A
        /// change to any nested type's writer therefore changes the contents of this element as
        /// well.
        /// </summary>
        void Write18_PlayerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.PlayerData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.PlayerData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlayerData", @"");
            // The order of these calls alone fixes the order of child elements in the output.
            // Moving a line moves its element relative to its siblings, and any consumer that
            // relies on element order will see the change.
            WriteElementStringRaw(@"FleetIdCounter", @"", System.Xml.XmlConvert.ToString((int)((int)o.FleetIdCounter)));
            // WriteElementString escapes characters such as & or < in the name. A null Name
            // produces no Name element at all rather than an empty one.
            WriteElementString(@"Name", @"", ((string)o.Name));
            WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.Active)));
            WriteElementStringRaw(@"ID", @"", System.Xml.XmlConvert.ToString((int)((int)o.ID)));
            // The (int) cast means the output holds only the numeric value, for example 2. No
            // name-based form of these values reaches the XML.
            WriteElementStringRaw(@"Difficulty", @"", System.Xml.XmlConvert.ToString((int)((int)o.Difficulty)));
            WriteElementStringRaw(@"Race", @"", System.Xml.XmlConvert.ToString((int)((int)o.Race)));
            WriteElementStringRaw(@"HomePlanet", @"", System.Xml.XmlConvert.ToString((int)((int)o.HomePlanet)));
            WriteElementStringRaw(@"PlayerColor", @"", System.Xml.XmlConvert.ToString((int)((int)o.PlayerColor)));
            WriteElementStringRaw(@"weaponFocus", @"", System.Xml.XmlConvert.ToString((int)((int)o.weaponFocus)));
            WriteElementStringRaw(@"newFleetIndex", @"", System.Xml.XmlConvert.ToString((int)((int)o.newFleetIndex)));
            WriteElementStringRaw(@"FoodStock", @"", System.Xml.XmlConvert.ToString((int)((int)o.FoodStock)));
            WriteElementStringRaw(@"MineralStock", @"", System.Xml.XmlConvert.ToString((int)((int)o.MineralStock)));
            WriteElementStringRaw(@"CreditsStock", @"", System.Xml.XmlConvert.ToString((int)((int)o.CreditsStock)));
            WriteElementStringRaw(@"ScienceTurnBonus", @"", System.Xml.XmlConvert.ToString((int)((int)o.ScienceTurnBonus)));
            // Floats use XmlConvert's round-trip formatting in invariant culture, so 0.25 is
            // written as 0.25, a decimal point is always a dot, and infinities appear as INF or
            // -INF.
            WriteElementStringRaw(@"FoodDistribution", @"", System.Xml.XmlConvert.ToString((float)((float)o.FoodDistribution)));
            WriteElementStringRaw(@"MineralDistribution", @"", System.Xml.XmlConvert.ToString((float)((float)o.MineralDistribution)));
            WriteElementStringRaw(@"CreditDistribution", @"", System.Xml.XmlConvert.ToString((float)((float)o.CreditDistribution)));
            // CombatMorale is the last scalar. The collections and nested objects that follow all
            // come after it inside PlayerData.
            WriteElementStringRaw(@"CombatMorale", @"", System.Xml.XmlConvert.ToString((float)((float)o.CombatMorale)));
            {
                // A list is written as a wrapper element named after the field, with one child per
                // item. A null list writes nothing, while an empty list still writes an empty
                // hullDesigns element, so the two cases stay distinguishable in the output.
                System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.HullDesignData> a = (System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.HullDesignData>)o.hullDesigns;
                if (a != null) {
                    WriteStartElement(@"hullDesigns", @"", null, false);
                    // The loop walks indices 0 through Count-1, with the count read through
                    // ICollection on each pass. A list of 3 designs yields three HullDesignData
                    // children in list order.
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        // Items pass isNullable true, so a null entry becomes a nil HullDesignData
                        // element. The entry keeps its place in the sequence instead of being
                        // dropped.
                        Write4_HullDesignData(@"HullDesignData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignData)a[ia]), true, false);
                    }
                    // Closes the wrapper. It was opened with a null object, which is why the
                    // parameterless overload is used here rather than WriteEndElement(o).
                    WriteEndElement();
                }
            }
            {
                // Follows the same wrapper pattern. Every child is named BuildQueueItemData
                // whatever the field, so only the ItemsInTransit wrapper tells which list the
                // items came from.
                System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData> a = (System.Collections.Generic.List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData>)o.ItemsInTransit;
                if (a != null) {
                    WriteStartElement(@"ItemsInTransit", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        Write6_BuildQueueItemData(@"BuildQueueItemData", @"", ((global::LostEmpire.LoadSave.DataElements.BuildQueueItemData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            // Government and Diplomacy are single nested objects, not lists. With isNullable
            // false, a null value leaves no element behind.
            Write8_GovernmentData(@"Government", @"", ((global::LostEmpire.LoadSave.DataElements.GovernmentData)o.Government), false, false);
            Write11_Diplomaci_Data(@"Diplomacy", @"", ((global::LostEmpire.LoadSave.DataElements.Diplomaci_Data)o.Diplomacy), false, false);
            {
                // Knows is an array but is counted through ICollection like the lists. For an
                // array that count equals Length, so three flags produce three boolean children.
                bool[] a = (bool[])o.Knows;
                if (a != null) {
                    WriteStartElement(@"Knows", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        // Each flag becomes its own element named boolean holding true or false.
                        // The position of the element matches the array index.
                        WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            // WarState and StrategicState are plain strings and are escaped. A null value skips
            // its element entirely.
            WriteElementString(@"WarState", @"", ((string)o.WarState));
            WriteElementString(@"StrategicState", @"", ((string)o.StrategicState));
            // The knowledge base sits between the state strings and the science arrays in the
            // output order, and it is omitted if null.
            Write12_KnowledgeBaseData(@"KnowledgeBase", @"", ((global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData)o.KnowledgeBase), false, false);
            {
                // The Sci* arrays from here through SciPlanetaryTechs all follow one pattern. The
                // wrapper takes the field's name and every entry is a ScienceData element, so only
                // the wrapper separates, say, engines from shields.
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciSystems;
                if (a != null) {
                    WriteStartElement(@"SciSystems", @"", null, false);
                    // Arrays are walked with Length. An array of 5 entries gives five ScienceData
                    // children in index order, and null entries are written as nil elements
                    // because isNullable is true.
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                // SciLeaders is written right after SciSystems. A null array here writes no
                // wrapper at all, so the output moves straight on to SciPlanetaryDefense.
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciLeaders;
                if (a != null) {
                    WriteStartElement(@"SciLeaders", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlanetaryDefense;
                if (a != null) {
                    WriteStartElement(@"SciPlanetaryDefense", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciHullEquip;
                if (a != null) {
                    WriteStartElement(@"SciHullEquip", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciHullTechs;
                if (a != null) {
                    WriteStartElement(@"SciHullTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                // SciEngines and SciEngineTechs are separate fields and produce two separate
                // wrappers. Their entries share the ScienceData writer and differ only in the
                // wrapper name.
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEngines;
                if (a != null) {
                    WriteStartElement(@"SciEngines", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEngineTechs;
                if (a != null) {
                    WriteStartElement(@"SciEngineTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciElectronics;
                if (a != null) {
                    WriteStartElement(@"SciElectronics", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciShields;
                if (a != null) {
                    WriteStartElement(@"SciShields", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciShieldTechs;
                if (a != null) {
                    WriteStartElement(@"SciShieldTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEnergyWeapons;
                if (a != null) {
                    WriteStartElement(@"SciEnergyWeapons", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                // The wrapper name is this field's name character for character. Renaming the
                // field without changing the string, or the reverse, makes the element name and
                // the field disagree.
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciEngergyTechs;
                if (a != null) {
                    WriteStartElement(@"SciEngergyTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlasmaWeapons;
                if (a != null) {
                    WriteStartElement(@"SciPlasmaWeapons", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlasmaTechs;
                if (a != null) {
                    WriteStartElement(@"SciPlasmaTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciAntimatterWeapons;
                if (a != null) {
                    WriteStartElement(@"SciAntimatterWeapons", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciAntimatterTechs;
                if (a != null) {
                    WriteStartElement(@"SciAntimatterTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciMissileWeapons;
                if (a != null) {
                    WriteStartElement(@"SciMissileWeapons", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciMissileTechs;
                if (a != null) {
                    WriteStartElement(@"SciMissileTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                // SciPlanetaryWeapons and SciPlanetaryTechs are the last science arrays. The story
                // and message containers follow them.
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlanetaryWeapons;
                if (a != null) {
                    WriteStartElement(@"SciPlanetaryWeapons", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                global::LostEmpire.LoadSave.DataElements.ScienceData[] a = (global::LostEmpire.LoadSave.DataElements.ScienceData[])o.SciPlanetaryTechs;
                if (a != null) {
                    WriteStartElement(@"SciPlanetaryTechs", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write13_ScienceData(@"ScienceData", @"", ((global::LostEmpire.LoadSave.DataElements.ScienceData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            // The story and message containers close out PlayerData. Each is omitted if null
            // because isNullable is false.
            Write16_PlayerStoriesContainer(@"playerStoriesContainer", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStoriesContainer)o.playerStoriesContainer), false, false);
            Write17_ContactMessageConatiner(@"ContactMessages", @"", ((global::LostEmpire.LoadSave.DataElements.ContactMessageConatiner)o.ContactMessages), false, false);
            // Closes PlayerData after every scalar, list and nested object above has been written
            // and closed.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes three message collections. Each one delegates to its own IXmlSerializable
        /// implementation inside a wrapper element named after the member, and a null member is
        /// left out.
        /// </summary>
        void Write17_ContactMessageConatiner(string n, string ns, global::LostEmpire.LoadSave.DataElements.ContactMessageConatiner o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ContactMessageConatiner)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ContactMessageConatiner", @"");
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.DiplomaticMessages)), @"DiplomaticMessages", @"", false, true);
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.MinorRaceMessages)), @"MinorRaceMessages", @"", false, true);
            WriteSerializable(((System.Xml.Serialization.IXmlSerializable)(o.MissionMessages)), @"MissionMessages", @"", false, true);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes four story lists followed by two counters. It is reached only through Write18's
        /// playerStoriesContainer call.
        /// </summary>
        void Write16_PlayerStoriesContainer(string n, string ns, global::LostEmpire.GameLogic.Stories.PlayerStoriesContainer o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.GameLogic.Stories.PlayerStoriesContainer)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlayerStoriesContainer", @"");
            {
                // The four story lists share one child name, PlayerStory, and differ only in their
                // wrapper element. A null list writes no wrapper, and an empty list writes an
                // empty one.
                System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.minorArtifactStories;
                if (a != null) {
                    WriteStartElement(@"minorArtifactStories", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        // Unlike the other item writers, Write15 takes no isNullable flag and has
                        // no null branch. Every entry in these lists must therefore be non-null,
                        // because a null one reaches o.GetType() and throws
                        // NullReferenceException.
                        Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.majorArtifactStories;
                if (a != null) {
                    WriteStartElement(@"majorArtifactStories", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.immortalsStories;
                if (a != null) {
                    WriteStartElement(@"immortalsStories", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory> a = (System.Collections.Generic.List<global::LostEmpire.GameLogic.Stories.PlayerStory>)o.raceStories;
                if (a != null) {
                    WriteStartElement(@"raceStories", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        Write15_PlayerStory(@"PlayerStory", @"", ((global::LostEmpire.GameLogic.Stories.PlayerStory)a[ia]), false);
                    }
                    WriteEndElement();
                }
            }
            // The counters come after all four story wrappers in the output, because they are
            // written after the lists.
            WriteElementStringRaw(@"storyPoints", @"", System.Xml.XmlConvert.ToString((int)((int)o.storyPoints)));
            WriteElementStringRaw(@"playerID", @"", System.Xml.XmlConvert.ToString((int)((int)o.playerID)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one story. The caller must pass a non-null object, since the first step calls
        /// GetType() on it without checking for null.
        /// </summary>
        void Write15_PlayerStory(string n, string ns, global::LostEmpire.GameLogic.Stories.PlayerStory o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.GameLogic.Stories.PlayerStory)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PlayerStory", @"");
            WriteElementStringRaw(@"storyID", @"", System.Xml.XmlConvert.ToString((int)((int)o.storyID)));
            WriteElementStringRaw(@"systemID", @"", System.Xml.XmlConvert.ToString((int)((int)o.systemID)));
            // The story type is written by name through Write14 rather than as a number. Write14
            // runs as an argument before this element is written, so an invalid value throws with
            // PlayerStory already open and storyID and systemID already written, leaving the
            // output partial.
            WriteElementString(@"type", @"", Write14_storyTypes(((global::LostEmpire.GameLogic.Stories.storyTypes)o.type)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Maps each storyTypes member to the exact text of its label. For example, storyTypes.race
        /// becomes "race", and each label string is written exactly as it appears in the enum.
        /// </summary>
        string Write14_storyTypes(global::LostEmpire.GameLogic.Stories.storyTypes v) {
            string s = null;
            switch (v) {
                case global::LostEmpire.GameLogic.Stories.storyTypes.none: s = @"none"; break;
                case global::LostEmpire.GameLogic.Stories.storyTypes.immortals: s = @"immortals"; break;
                case global::LostEmpire.GameLogic.Stories.storyTypes.race: s = @"race"; break;
                case global::LostEmpire.GameLogic.Stories.storyTypes.majorArtifacts: s = @"majorArtifacts"; break;
                case global::LostEmpire.GameLogic.Stories.storyTypes.minorArtifacst: s = @"minorArtifacst"; break;
                // Any value outside the five listed members, such as a value cast as
                // (storyTypes)9, is reported with its number formatted in invariant culture, "9",
                // along with the enum's full name, and the write stops.
                default: throw CreateInvalidEnumValueException(((long)v).ToString(System.Globalization.CultureInfo.InvariantCulture), @"LostEmpire.GameLogic.Stories.storyTypes");
            }
            return s;
        }
        
        /// <summary>
        /// Writes level, progress and two flags for one science entry. It is called for every item
        /// of every Sci* array, always with isNullable true from those loops.
        /// </summary>
        void Write13_ScienceData(string n, string ns, global::LostEmpire.LoadSave.DataElements.ScienceData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ScienceData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ScienceData", @"");
            // Level and Progress are plain integers, so a level of 4 with progress 120 becomes
            // Level 4 and Progress 120, with no scaling or unit applied.
            WriteElementStringRaw(@"Level", @"", System.Xml.XmlConvert.ToString((int)((int)o.Level)));
            WriteElementStringRaw(@"Progress", @"", System.Xml.XmlConvert.ToString((int)((int)o.Progress)));
            WriteElementStringRaw(@"Active", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.Active)));
            WriteElementStringRaw(@"Locked", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.Locked)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes six integer settings, four integer arrays and a final counter, all in that fixed
        /// order inside the KnowledgeBase element.
        /// </summary>
        void Write12_KnowledgeBaseData(string n, string ns, global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.KnowledgeBaseData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"KnowledgeBaseData", @"");
            WriteElementStringRaw(@"alertLevel", @"", System.Xml.XmlConvert.ToString((int)((int)o.alertLevel)));
            WriteElementStringRaw(@"HullLevel", @"", System.Xml.XmlConvert.ToString((int)((int)o.HullLevel)));
            WriteElementStringRaw(@"RsLevel", @"", System.Xml.XmlConvert.ToString((int)((int)o.RsLevel)));
            WriteElementStringRaw(@"TurnToAllyImmortal", @"", System.Xml.XmlConvert.ToString((int)((int)o.TurnToAllyImmortal)));
            WriteElementStringRaw(@"TurnsInPrepair", @"", System.Xml.XmlConvert.ToString((int)((int)o.TurnsInPrepair)));
            WriteElementStringRaw(@"MaxTurnsBeforeAttack", @"", System.Xml.XmlConvert.ToString((int)((int)o.MaxTurnsBeforeAttack)));
            {
                // The four int arrays use the wrapper pattern with children named int. For
                // example, homeFleets {4, 7} becomes a homeFleets element holding two int
                // elements, 4 and 7, while a null array writes no wrapper.
                int[] a = (int[])o.homeFleets;
                if (a != null) {
                    WriteStartElement(@"homeFleets", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.atEnemyFleets;
                if (a != null) {
                    WriteStartElement(@"atEnemyFleets", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.contactedRace;
                if (a != null) {
                    WriteStartElement(@"contactedRace", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.warRace;
                if (a != null) {
                    WriteStartElement(@"warRace", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            // turnsSinceWar follows all four arrays in the output, even though it is a scalar like
            // those written before them.
            WriteElementStringRaw(@"turnsSinceWar", @"", System.Xml.XmlConvert.ToString((int)((int)o.turnsSinceWar)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the diplomacy record as one history array, three per-player arrays and a nested
        /// array of holders. Null arrays are left out, and null history entries become nil
        /// elements.
        /// </summary>
        void Write11_Diplomaci_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.Diplomaci_Data o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.Diplomaci_Data)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Diplomaci_Data", @"");
            {
                // Each history entry is written by Write9 as a DiplomaticHistory_Data element with
                // isNullable true. A null slot keeps its index as a nil element.
                global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[] a = (global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data[])o.History;
                if (a != null) {
                    WriteStartElement(@"History", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write9_DiplomaticHistory_Data(@"DiplomaticHistory_Data", @"", ((global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.DeptToPlayers;
                if (a != null) {
                    WriteStartElement(@"DeptToPlayers", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                // Boolean arrays write one boolean element per index, so {true, false} gives
                // "true" then "false" inside HasEmassy.
                bool[] a = (bool[])o.HasEmassy;
                if (a != null) {
                    WriteStartElement(@"HasEmassy", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"boolean", @"", System.Xml.XmlConvert.ToString((bool)((bool)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                int[] a = (int[])o.Influence;
                if (a != null) {
                    WriteStartElement(@"Influence", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                // Each ArrayHolder wraps its own bool array, which gives two levels of nesting:
                // scienceInformation, then ArrayHolder, then data with boolean children.
                global::LostEmpire.LoadSave.DataElements.ArrayHolder[] a = (global::LostEmpire.LoadSave.DataElements.ArrayHolder[])o.scienceInformation;
                if (a != null) {
                    WriteStartElement(@"scienceInformation", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        // Write10 has no null branch, so every entry of scienceInformation must be
                        // non-null. A null entry throws at GetType().
                        Write10_ArrayHolder(@"ArrayHolder", @"", ((global::LostEmpire.LoadSave.DataElements.ArrayHolder)a[ia]), false);
                    }
                    WriteEndElement();
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes a single bool array under a data element. A holder whose array is null becomes an
        /// empty ArrayHolder element.
        /// </summary>
        void Write10_ArrayHolder(string n, string ns, global::LostEmpire.LoadSave.DataElements.ArrayHolder o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.ArrayHolder)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ArrayHolder", @"");
            {
                bool[] a = (bool[])o.data;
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
        /// Writes only the Modifiers float array. A null array leaves an empty
        /// DiplomaticHistory_Data element.
        /// </summary>
        void Write9_DiplomaticHistory_Data(string n, string ns, global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.DiplomaticHistory_Data)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"DiplomaticHistory_Data", @"");
            {
                float[] a = (float[])o.Modifiers;
                if (a != null) {
                    WriteStartElement(@"Modifiers", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        // Modifiers {0.5, -1} yields two float elements, 0.5 and -1, formatted in
                        // invariant culture.
                        WriteElementStringRaw(@"float", @"", System.Xml.XmlConvert.ToString((float)((float)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the current and wanted government as integers, then the stats array, whose null
        /// entries become nil GovernmentStatData elements.
        /// </summary>
        void Write8_GovernmentData(string n, string ns, global::LostEmpire.LoadSave.DataElements.GovernmentData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.GovernmentData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"GovernmentData", @"");
            WriteElementStringRaw(@"currentGovernment", @"", System.Xml.XmlConvert.ToString((int)((int)o.currentGovernment)));
            WriteElementStringRaw(@"wantedGovernment", @"", System.Xml.XmlConvert.ToString((int)((int)o.wantedGovernment)));
            {
                global::LostEmpire.LoadSave.DataElements.GovernmentStatData[] a = (global::LostEmpire.LoadSave.DataElements.GovernmentStatData[])o.stats;
                if (a != null) {
                    WriteStartElement(@"stats", @"", null, false);
                    for (int ia = 0; ia < a.Length; ia++) {
                        Write7_GovernmentStatData(@"GovernmentStatData", @"", ((global::LostEmpire.LoadSave.DataElements.GovernmentStatData)a[ia]), true, false);
                    }
                    WriteEndElement();
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one stat as an integer type followed by a float value. For example, type 2 with
        /// value 0.75 becomes statType 2 and currentValue 0.75.
        /// </summary>
        void Write7_GovernmentStatData(string n, string ns, global::LostEmpire.LoadSave.DataElements.GovernmentStatData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.GovernmentStatData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"GovernmentStatData", @"");
            WriteElementStringRaw(@"statType", @"", System.Xml.XmlConvert.ToString((int)((int)o.statType)));
            WriteElementStringRaw(@"currentValue", @"", System.Xml.XmlConvert.ToString((float)((float)o.currentValue)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes five integers and then the position, so the position element always comes last
        /// inside BuildQueueItemData.
        /// </summary>
        void Write6_BuildQueueItemData(string n, string ns, global::LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.BuildQueueItemData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"BuildQueueItemData", @"");
            WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString((int)((int)o.HullDesignIndex)));
            WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString((int)((int)o.HullClass)));
            WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString((int)((int)o.OwnerID)));
            WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString((int)((int)o.DestinationFleet)));
            WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString((int)((int)o.ConstructionDone)));
            // The position is passed by value with no null case, so it is always written as a
            // position element holding X, Y and Z.
            Write5_Vector3(@"position", @"", ((Microsoft.DirectX.Vector3)o.position), false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Vector3 is a value type, so GetType() on it always returns Vector3. The exact-type check
        /// therefore always passes, and no null branch is needed.
        /// </summary>
        void Write5_Vector3(string n, string ns, Microsoft.DirectX.Vector3 o, bool needType) {
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(Microsoft.DirectX.Vector3)) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"Vector3", @"");
            // Only the three coordinates are written, each as an invariant-culture float. For
            // example, (1, 2.5, -3) becomes X 1, Y 2.5 and Z -3.
            WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString((float)((float)o.X)));
            WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString((float)((float)o.Y)));
            WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString((float)((float)o.Z)));
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes one hull design. The designer's ID lists come first, then the scalar fields, then
        /// the nine equipment areas, all in that fixed order.
        /// </summary>
        void Write4_HullDesignData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.HullDesignData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"HullDesignData", @"");
            Write2_HullDesignerData(@"hullDesignerData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o.hullDesignerData), false, false);
            WriteElementStringRaw(@"Touched", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.Touched)));
            WriteElementStringRaw(@"ownerID", @"", System.Xml.XmlConvert.ToString((int)((int)o.ownerID)));
            WriteElementStringRaw(@"index", @"", System.Xml.XmlConvert.ToString((int)((int)o.index)));
            // The design name is escaped like the player name, and a null name leaves no Name
            // element.
            WriteElementString(@"Name", @"", ((string)o.Name));
            WriteElementStringRaw(@"buildCost", @"", System.Xml.XmlConvert.ToString((int)((int)o.buildCost)));
            WriteElementStringRaw(@"engineType", @"", System.Xml.XmlConvert.ToString((int)((int)o.engineType)));
            WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString((int)((int)o.HullClass)));
            WriteElementStringRaw(@"HasUpkeep", @"", System.Xml.XmlConvert.ToString((bool)((bool)o.HasUpkeep)));
            WriteElementStringRaw(@"RenderOption", @"", System.Xml.XmlConvert.ToString((int)((int)o.RenderOption)));
            // The nine equipment areas share one writer, and each is given its own element name
            // here. A null area is omitted rather than written as nil, because isNullable is
            // false.
            Write3_EquipAreaData(@"HullEquipment", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.HullEquipment), false, false);
            Write3_EquipAreaData(@"Engines", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.Engines), false, false);
            Write3_EquipAreaData(@"Electronics", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.Electronics), false, false);
            Write3_EquipAreaData(@"Shields", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.Shields), false, false);
            Write3_EquipAreaData(@"EnergyWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.EnergyWeapons), false, false);
            Write3_EquipAreaData(@"PlasmaWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.PlasmaWeapons), false, false);
            Write3_EquipAreaData(@"AntimatterWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.AntimatterWeapons), false, false);
            Write3_EquipAreaData(@"MissileWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.MissileWeapons), false, false);
            Write3_EquipAreaData(@"PlanetaryWeapons", @"", ((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o.PlanetaryWeapons), false, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes only the EquipCount array. An area whose array is null becomes an empty element
        /// bearing the name the caller passed.
        /// </summary>
        void Write3_EquipAreaData(string n, string ns, global::LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.EquipAreaData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"EquipAreaData", @"");
            {
                int[] a = (int[])o.EquipCount;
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
        /// Writes nine integer ID lists, each as a wrapper of int children. Null lists are omitted
        /// and empty ones give empty wrappers.
        /// </summary>
        void Write2_HullDesignerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType) {
            if ((object) o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return; 
            }
            if (!needType) {
                System.Type t = o.GetType();
                if (t != typeof(global::LostEmpire.LoadSave.DataElements.HullDesignerData)) throw CreateUnknownTypeException(o);
            }

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"HullDesignerData", @"");
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.hullEquipmentIDs;
                if (a != null) {
                    WriteStartElement(@"hullEquipmentIDs", @"", null, false);
                    // List order is kept, so IDs {10, 3, 10} produce three int elements in that
                    // order with the duplicate included. No sorting or de-duplication happens
                    // here.
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.engineIDs;
                if (a != null) {
                    WriteStartElement(@"engineIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.electronicsIDs;
                if (a != null) {
                    WriteStartElement(@"electronicsIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.hullArmorIDs;
                if (a != null) {
                    WriteStartElement(@"hullArmorIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.hullSizeIDs;
                if (a != null) {
                    WriteStartElement(@"hullSizeIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.largeWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"largeWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.mediumWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.pointWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"pointWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            {
                System.Collections.Generic.List<int> a = (System.Collections.Generic.List<int>)o.smallWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"smallWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((int)((int)a[ia])));
                    }
                    WriteEndElement();
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// The base class declares this method abstract, so it has to be overridden. No callbacks
        /// are registered, which leaves all output to the explicit Write methods above.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
}
