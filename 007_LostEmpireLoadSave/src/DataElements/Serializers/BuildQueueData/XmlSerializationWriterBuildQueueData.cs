/*
 * Writes a BuildQueueData object as an XML document. Write5_BuildQueueData starts the document and
 * handles null, Write4_BuildQueueData writes the queue fields, Write3_BuildQueueItemData writes
 * each queued item, and Write2_Vector3 writes an item's position. Every value is written as a
 * child element in a fixed order. Numbers go through XmlConvert, so their text does not depend on
 * the current culture.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.BuildQueueData {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.Collections.Generic;
    
    
    public class XmlSerializationWriterBuildQueueData : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write5_BuildQueueData(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteNullTagLiteral(@"BuildQueueData", @"");
                return;
            }
            TopLevelElement();
            Write4_BuildQueueData(@"BuildQueueData", @"", ((global::LostEmpire.LoadSave.DataElements.BuildQueueData)(o)), true, false);
        }
        
        private void Write4_BuildQueueData(string n, string ns, global::LostEmpire.LoadSave.DataElements.BuildQueueData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // needType is false on every call shown here, so this check demands the exact class,
            // and a subclass instance throws.
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.BuildQueueData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType(@"BuildQueueData", @"");
            }
            // A null QueuedItems list writes no QueuedItems element at all, while an empty list
            // writes an empty QueuedItems wrapper. Each entry becomes a BuildQueueItemData child,
            // and a null entry is written as a nil element because isNullable is passed as true.
            List<global::LostEmpire.LoadSave.DataElements.BuildQueueItemData> array1 = o.QueuedItems;
            if ((array1 != null)) {
                WriteStartElement(@"QueuedItems", @"", null, false);
                for (int ai1 = 0; (ai1 < array1.Count); ai1 = (ai1 + 1)) {
                    Write3_BuildQueueItemData(@"BuildQueueItemData", @"", array1[ai1], true, false);
                }
                WriteEndElement();
            }
            // These are written after the item list. For example, CurrentlyBuilding 2 becomes
            // <CurrentlyBuilding>2</CurrentlyBuilding>.
            WriteElementStringRaw(@"CurrentlyBuilding", @"", System.Xml.XmlConvert.ToString(((int)(o.CurrentlyBuilding))));
            WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            WriteElementStringRaw(@"SystemIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.SystemIndex))));
            WriteEndElement(o);
        }
        
        private void Write3_BuildQueueItemData(string n, string ns, global::LostEmpire.LoadSave.DataElements.BuildQueueItemData o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::LostEmpire.LoadSave.DataElements.BuildQueueItemData))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType(@"BuildQueueItemData", @"");
            }
            WriteElementStringRaw(@"HullDesignIndex", @"", System.Xml.XmlConvert.ToString(((int)(o.HullDesignIndex))));
            // Each value is cast to int before formatting, so HullClass is written as a number.
            WriteElementStringRaw(@"HullClass", @"", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            WriteElementStringRaw(@"OwnerID", @"", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            WriteElementStringRaw(@"DestinationFleet", @"", System.Xml.XmlConvert.ToString(((int)(o.DestinationFleet))));
            // ConstructionDone is formatted as a float, so 0.25 gives "0.25" and positive infinity
            // gives "INF".
            WriteElementStringRaw(@"ConstructionDone", @"", System.Xml.XmlConvert.ToString(((float)(o.ConstructionDone))));
            // Write2_Vector3 has no null branch, so every item gets a position element.
            Write2_Vector3(@"position", @"", o.position, false);
            WriteEndElement(o);
        }
        
        /// <summary>
        /// Writes the vector as X, Y and Z child elements. For example, (1, 0, -2.5) gives
        /// &lt;X&gt;1&lt;/X&gt;&lt;Y&gt;0&lt;/Y&gt;&lt;Z&gt;-2.5&lt;/Z&gt; inside the element named
        /// by n.
        /// </summary>
        private void Write2_Vector3(string n, string ns, global::Microsoft.DirectX.Vector3 o, bool needType) {
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Microsoft.DirectX.Vector3))) {
                    throw CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType(@"Vector3", @"");
            }
            WriteElementStringRaw(@"X", @"", System.Xml.XmlConvert.ToString(((float)(o.X))));
            WriteElementStringRaw(@"Y", @"", System.Xml.XmlConvert.ToString(((float)(o.Y))));
            WriteElementStringRaw(@"Z", @"", System.Xml.XmlConvert.ToString(((float)(o.Z))));
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}
