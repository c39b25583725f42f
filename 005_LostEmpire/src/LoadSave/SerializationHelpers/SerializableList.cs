/*
 * Wraps a generic list so it can be written to XML and read back in a fixed layout: a list element
 * holding one value element per item. Booleans, other primitives and strings are stored as the
 * text of the value element. Enums and other types are run through an XmlSerializer for the
 * element type, and the resulting XML sits inside the value element. ReadXml expects exactly the
 * layout WriteXml produces, so any change to one must be matched in the other.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.IO;

namespace LostEmpire.LoadSave.SerializationHelpers
{
    public class SerializableList<Type> : List<Type>, IXmlSerializable
    {
        private XmlSerializer serializer;
        private XmlSerializerNamespaces xmlns;

        public SerializableList()
            : base()
        {
            Initialize();
        }

        public SerializableList(List<Type> list)
            : base(list)
        {
            Initialize();
        }

        private void Initialize()
        {
            // One serializer for the element type, created by both constructors. It handles the
            // items that are neither primitives nor strings, including enums.
            serializer = new XmlSerializer(typeof(Type));
            xmlns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps the serializer from adding
            // namespace declarations to each item.
            xmlns.Add("", "");
        }


        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            Boolean wasEmpty = true;
            // Moves past the start tag of the enclosing element so the reader lands on the list
            // element.
            reader.Read();
            reader.ReadStartElement("list");
            // The loop ends at the end tag of the list. A self-closed list element, which
            // XmlWriter produces for an empty list, is consumed entirely by ReadStartElement, so
            // the loop never runs.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                wasEmpty = false;
                Type newItem;
                if (typeof(Type).IsEnum)
                {
                    reader.ReadStartElement("value");
                    // The serializer writes an enum as an element named after the type, so the
                    // text of that element is parsed back with Enum.Parse.
                    newItem = (Type)Enum.Parse(typeof(Type), reader.ReadElementString(typeof(Type).Name));
                    reader.ReadEndElement();
                }
                //primitive
                else if (typeof(Type).IsPrimitive || typeof(Type) == typeof(string))
                {
                    //calls read element
                    newItem = (Type)reader.ReadElementContentAs(typeof(Type), null);
                }
                else
                {
                    reader.ReadStartElement("value");
                    // Reads the item's whole element, tags included, and advances past it, so the
                    // serializer can deserialize it as a standalone document.
                    string outerXML = reader.ReadOuterXml();

                    StringReader sr = new StringReader(outerXML);
                    newItem = (Type)serializer.Deserialize(sr);

                    reader.ReadEndElement();
                }

                this.Add(newItem);
            }

            // The list's end tag exists only when items were read. In the empty case the next end
            // tag belongs to the enclosing element, which the final call consumes.
            if (!wasEmpty)
            {
                reader.ReadEndElement();
            }

            reader.ReadEndElement();

        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("list");

            foreach (Type item in this)
            {
                //primitive
                if (typeof(Type).IsPrimitive || typeof(Type) == typeof(string))
                {
                    if (typeof(Type) == typeof(bool))
                    {
                        item.ToString().ToLower();
                        // bool.ToString gives capitalised text, but typed XML content reading
                        // expects the lower-case forms, so the value is lowered.
                        writer.WriteElementString("value", item.ToString().ToLower());
                    }
                    else
                    {
                        writer.WriteElementString("value", item.ToString());
                    }
                }
                else
                {
                    //First convert to string(avoid stupid xml formatting errors messing up load)
                    StringWriter sw = new StringWriter();
                    serializer.Serialize(sw, item, this.xmlns);

                    writer.WriteStartElement("value");

                    //remove the default xml stuff that messes up load
                    string output = sw.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");

                    //put the string in, we can't serialize it because of encoding errors messing up the load
                    writer.WriteRaw(output + "\n");

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();

        }
    }
}
