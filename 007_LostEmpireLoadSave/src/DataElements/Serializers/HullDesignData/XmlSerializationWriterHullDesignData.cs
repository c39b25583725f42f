/*
 * Turns a HullDesignData object into XML using the element-writing helpers of
 * XmlSerializationWriter. Write5 is the public entry point. It starts the document and writes a
 * nil root for null; otherwise it hands the object to Write4 under a root named HullDesignData.
 * Write4 writes the scalar fields as text elements, passes the nested designer data to Write2, and
 * passes each of nine equipment areas to Write3. Write2 and Write3 write int lists and arrays as a
 * wrapper element with one int child per entry, and the order of the calls fixes the element order
 * in the output.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using LostEmpire.LoadSave.DataElements;

namespace LostEmpire.LoadSave.DataElements.Serializers.HullDesignData {
    
    /// <summary>
    /// Adds only type-specific traversal on top of XmlSerializationWriter, whose protected helpers
    /// (WriteStartElement, WriteElementStringRaw, WriteNullTagLiteral, WriteEndElement) emit all
    /// output through the writer the base class holds.
    /// </summary>
    public class XmlSerializationWriterHullDesignData : System.Xml.Serialization.XmlSerializationWriter {
        
        /// <summary>
        /// Takes a plain object. A null writes a nil HullDesignData element and returns. A non-null
        /// object that is not exactly HullDesignData makes Write4 throw, because needType is passed
        /// as false.
        /// </summary>
        public void Write5_HullDesignData(object o) {
            WriteStartDocument();
            if ((object)(o) == null) {
                WriteNullTagLiteral(@"HullDesignData", @"");
                return;
            }
            // Flags the next start element as the top-level one, so the base class writes the
            // document's namespace declarations on the root element.
            TopLevelElement();
            // isNullable is true here, so only the root can become a nil element; every nested
            // call below passes false.
            Write4_HullDesignData(@"HullDesignData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignData)o), true, false);
        }
        
        /// <summary>
        /// Write4, Write3 and Write2 share one pattern. A null object writes a nil tag when
        /// isNullable is true and nothing at all otherwise. needType false demands the exact
        /// runtime type, and needType true adds an xsi:type attribute instead.
        /// </summary>
        void Write4_HullDesignData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            // The comparison is by exact Type identity, so an instance of a subclass throws
            // through CreateUnknownTypeException instead of being written as its base type.
            if ((bool)!needType) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(global::LostEmpire.LoadSave.DataElements.HullDesignData))) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"HullDesignData", @"");
            // The nested element is written before the scalar fields. Because isNullable is false,
            // a null hullDesignerData produces no element rather than a nil one.
            Write2_HullDesignerData(@"hullDesignerData", @"", ((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o.hullDesignerData), false, false);
            // The Raw variant writes the text without escaping, which suits XmlConvert's
            // culture-invariant output for numbers and booleans. For example, -5 becomes -5 and a
            // true HasUpkeep becomes lowercase true.
            WriteElementStringRaw(@"Touched", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.Touched)));
            WriteElementStringRaw(@"ownerID", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.ownerID)));
            WriteElementStringRaw(@"index", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.index)));
            // Name goes through the escaping variant, since a string can hold markup characters.
            // For example, A&B is written as A&amp;B.
            WriteElementString(@"Name", @"", ((global::System.String)o.Name));
            WriteElementStringRaw(@"buildCost", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.buildCost)));
            WriteElementStringRaw(@"engineType", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.engineType)));
            WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32)o.HullClass)));
            WriteElementStringRaw(@"HasUpkeep", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((global::System.Boolean)o.HasUpkeep)));
            // RenderOption is cast to float first, so the element holds XmlConvert's invariant
            // float text, with a period as decimal separator whatever the current culture.
            WriteElementStringRaw(@"RenderOption", @"", System.Xml.XmlConvert.ToString((global::System.Single)((global::System.Single)o.RenderOption)));
            // All nine equipment areas use the same helper under different element names.
            // isNullable is false, so a null area is left out of the output instead of written as
            // nil.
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
        /// Writes one equipment area as an element whose only child is the EquipCount wrapper. Null
        /// and type checks follow the same rules as Write4.
        /// </summary>
        void Write3_EquipAreaData(string n, string ns, global::LostEmpire.LoadSave.DataElements.EquipAreaData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((bool)!needType) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(global::LostEmpire.LoadSave.DataElements.EquipAreaData))) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"EquipAreaData", @"");
            {
                // A null EquipCount array writes no wrapper. An empty array writes an empty
                // EquipCount element. For example, {2, 0, 1} becomes an EquipCount element with
                // three int children holding 2, 0 and 1 in array order.
                System.Int32[] a = (System.Int32[])((global::LostEmpire.LoadSave.DataElements.EquipAreaData)o).EquipCount;
                if (a != null) {
                    // The wrapper is opened without an owning object and closed by the
                    // argument-less WriteEndElement. The area element itself is closed with
                    // WriteEndElement(o) because it was opened with o.
                    WriteStartElement(@"EquipCount", @"", null, false);
                    for (int ia = 0; ia < ((System.Int32[])a).Length; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Int32[])a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the designer data as an element holding up to nine int-list wrappers. Their order
        /// here, from hullEquipmentIDs to smallWeaponsIDs, is the order they take in the XML.
        /// </summary>
        void Write2_HullDesignerData(string n, string ns, global::LostEmpire.LoadSave.DataElements.HullDesignerData o, bool isNullable, bool needType) {
            if ((object)(o) == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((bool)!needType) {
                System.Type t = o.GetType();
                if ((object)(t) != (object)(typeof(global::LostEmpire.LoadSave.DataElements.HullDesignerData))) throw CreateUnknownTypeException(o);
            }
            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"HullDesignerData", @"");
            {
                // Each list block is independent. A null list is skipped entirely, while an empty
                // list still yields an empty wrapper element, so the two cases can be told apart
                // in the output.
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).hullEquipmentIDs;
                if (a != null) {
                    WriteStartElement(@"hullEquipmentIDs", @"", null, false);
                    // The count is read through ICollection and entries are written by index in
                    // list order. Duplicate IDs are each written, so a list of 7, 7 gives two int
                    // children with value 7.
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).engineIDs;
                if (a != null) {
                    WriteStartElement(@"engineIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).electronicsIDs;
                if (a != null) {
                    WriteStartElement(@"electronicsIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).hullArmorIDs;
                if (a != null) {
                    WriteStartElement(@"hullArmorIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).hullSizeIDs;
                if (a != null) {
                    WriteStartElement(@"hullSizeIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).largeWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"largeWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).mediumWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"mediumWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).pointWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"pointWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            {
                global::System.Collections.Generic.List<System.Int32> a = (global::System.Collections.Generic.List<System.Int32>)((global::LostEmpire.LoadSave.DataElements.HullDesignerData)o).smallWeaponsIDs;
                if (a != null) {
                    WriteStartElement(@"smallWeaponsIDs", @"", null, false);
                    for (int ia = 0; ia < ((global::System.Collections.ICollection)a).Count; ia++) {
                        WriteElementStringRaw(@"int", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((global::System.Collections.Generic.List<System.Int32>)a)[ia]));
                    }
                    WriteEndElement();
                }
            }
            // Closes the hullDesignerData element after all nine list blocks. Write4 then
            // continues with the Touched element.
            WriteEndElement(o);
        }
        
        /// <summary>
        /// The base class declares this method abstract, so it must be overridden. No callbacks are
        /// registered, which fits a writer that handles only concrete, non-polymorphic types.
        /// </summary>
        protected override void InitCallbacks() {
        }
    }
    
}
