/*
 * Reads an EquipAreaData object back from XML, building its EquipCount integer array from nested
 * int elements. Read3_EquipAreaData is the entry point: it checks the root element's name and
 * namespace against the strings InitIDs stores, then hands off to Read2_EquipAreaData, which
 * builds the object and walks its children. Unrecognized attributes, child elements and other
 * nodes are passed to UnknownNode rather than failing reading. A wrong root element or a
 * mismatched xsi:type throws.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.EquipAreaData
{
    using System.Xml;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationReaderEquipAreaData : System.Xml.Serialization.XmlSerializationReader
    {
        
        /// <summary>
        /// Element and namespace names compared during reading. InitIDs fills all four from the
        /// reader's name table, and they stay null until then.
        /// </summary>
        private string id1_EquipAreaData;
        
        private string id3_EquipCount;
        
        private string id2_Item;
        
        private string id4_int;
        
        public object Read3_EquipAreaData()
        {
            // Stays null when the first content node is not an element, so the caller then gets
            // null back.
            object o = null;
            Reader.MoveToContent();
            if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                if (((Reader.LocalName == id1_EquipAreaData) 
                            && (Reader.NamespaceURI == id2_Item)))
                {
                    o = Read2_EquipAreaData(true, true);
                }
                else
                {
                    // A root element with another name or namespace is rejected outright, unlike
                    // unknown children further down, which are only reported.
                    throw CreateUnknownNodeException();
                }
            }
            else
            {
                UnknownNode(null, ":EquipAreaData");
            }
            return ((object)(o));
        }
        
        private global::LostEmpire.LoadSave.DataElements.EquipAreaData Read2_EquipAreaData(bool isNullable, bool checkType)
        {
            // The xsi:type attribute is optional. When present it must name EquipAreaData in the
            // expected namespace or reading throws. When absent, the element is read as
            // EquipAreaData.
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType)
            {
                        if (((object)(xsiType) == null))
                        {
                        }
                        else if (((xsiType.Name != id1_EquipAreaData) 
                                    || (xsiType.Namespace != id2_Item)))
                        {
                            throw CreateUnknownTypeException(xsiType);
                        }
            }
            // An element marked xsi:nil yields null instead of an object.
            if ((isNull == true))
            {
                return null;
            }
            global::LostEmpire.LoadSave.DataElements.EquipAreaData o;
            o = new global::LostEmpire.LoadSave.DataElements.EquipAreaData();
            // Every attribute except namespace declarations is reported as unknown, and none of
            // them sets a field.
            while (Reader.MoveToNextAttribute())
            {
                if (!IsXmlnsAttribute(Reader.Name))
                {
                    UnknownNode(((object)(o)));
                }
            }
            Reader.MoveToElement();
            // A self-closing EquipAreaData element yields an object whose EquipCount is never
            // assigned here.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return o;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations0 = 0;
            int readerCount0 = ReaderCount;
            // Children are read until the closing tag. Each EquipCount element replaces
            // o.EquipCount, so with duplicates the last one wins.
            while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (Reader.NodeType != System.Xml.XmlNodeType.None)))
            {
                if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if (((Reader.LocalName == id3_EquipCount) 
                                && (Reader.NamespaceURI == id2_Item)))
                    {
                        // An EquipCount element marked nil leaves the property untouched.
                        if (!ReadNull())
                        {
                            int[] a_0 = null;
                            int ca_0 = 0;
                            if (Reader.IsEmptyElement)
                            {
                                Reader.Skip();
                            }
                            else
                            {
                                Reader.ReadStartElement();
                                Reader.MoveToContent();
                                int whileIterations1 = 0;
                                int readerCount1 = ReaderCount;
                                while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (Reader.NodeType != System.Xml.XmlNodeType.None)))
                                {
                                    if ((Reader.NodeType == System.Xml.XmlNodeType.Element))
                                    {
                                        if (((Reader.LocalName == id4_int) 
                                                    && (Reader.NamespaceURI == id2_Item)))
                                        {
                                            // EnsureArrayIndex grows the buffer when ca_0 reaches
                                            // its length, so the buffer may be longer than the
                                            // number of values read.
                                            a_0 = ((int[])(EnsureArrayIndex(a_0, ca_0, typeof(int))));
                                            // XmlConvert.ToInt32 throws on text that is not an
                                            // integer or lies outside the int range.
                                            a_0[ca_0++] = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                                        }
                                        else
                                        {
                                            UnknownNode(null, ":int");
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null, ":int");
                                    }
                                    Reader.MoveToContent();
                                    // Guards the loop against a reader that stops advancing.
                                    CheckReaderCount(ref whileIterations1, ref readerCount1);
                                }
                                ReadEndElement();
                            }
                            // ShrinkArray trims the buffer to the ca_0 values actually read. For
                            // example, children int 4, int 0, int 7 give ca_0 = 3 and EquipCount =
                            // {4, 0, 7}, in document order.
                            o.EquipCount = ((int[])(ShrinkArray(a_0, ca_0, typeof(int), false)));
                        }
                    }
                    else
                    {
                        UnknownNode(((object)(o)), ":EquipCount");
                    }
                }
                else
                {
                    UnknownNode(((object)(o)), ":EquipCount");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations0, ref readerCount0);
            }
            ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks()
        {
        }
        
        protected override void InitIDs()
        {
            // These names must be set before either read method runs, since every name check in
            // them compares against these fields.
            id1_EquipAreaData = Reader.NameTable.Add("EquipAreaData");
            id3_EquipCount = Reader.NameTable.Add("EquipCount");
            id2_Item = Reader.NameTable.Add("");
            id4_int = Reader.NameTable.Add("int");
        }
    }
}
