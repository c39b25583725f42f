using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using System.IO;

namespace LostEmpire.LoadSave.SerializationHelpers
{
    /// <summary>
    /// Distionary die Serialiserbar ist.
    /// </summary>
    /// <typeparam name="KeyType">SchlüsselDatenTyp</typeparam>
    /// <typeparam name="ValueType">WertDatenTyp</typeparam>
    [Serializable]
    public class SerializableDictionary<KeyType, ValueType> : Dictionary<KeyType, ValueType>, IXmlSerializable, ISerializable
    {
        XmlSerializer keySerializer;
        XmlSerializer valueSerializer;
        XmlSerializerNamespaces xmlns;
        
        /// <summary>
        /// new SerializableDictionary
        /// </summary>
        public SerializableDictionary()
        {
            Initialize();
        }

        /// <summary>
        /// new SerializableDictionary
        /// </summary>
        public SerializableDictionary(Dictionary<KeyType, ValueType> dictionary) : base(dictionary)
        {
            Initialize();
        }

        /// <summary>
        /// ISerializable Constructor Implementation
        /// </summary>
        public SerializableDictionary(SerializationInfo info, StreamingContext context)
        {
            Initialize();
            int itemCount = info.GetInt32("count");
            for (int i = 0; i < itemCount; i++)
            {
                KeyType key = (KeyType)info.GetValue("key" + i, typeof(KeyType));
                ValueType value = (ValueType)info.GetValue("value" + i, typeof(ValueType));
                Add(key, value);
            }
        }
        #region ISerializable Members

        /// <summary>
        /// ISerializable Method
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info,
                                         StreamingContext context)
        {
            int index = 0;
            info.AddValue("count", this.Count);
            foreach (KeyType key in this.Keys)
            {
                // The key is stored as a string, so the constructor's cast to KeyType only works
                // when KeyType is string.
                info.AddValue("key" + index, key.ToString());
                var value = this[key];
                info.AddValue("value" + index, value);
                index++;
            }
        }
        #endregion

        /// <summary>
        /// Initialisiert umwandelnde weitere Serializer.
        /// ! Nur für Dictionarys verwenden wenn notwendig.
        /// </summary>
        private void Initialize()
        {
            // Constructing an XmlSerializer generates code for the type, which is costly. This
            // runs once for every dictionary created.
            keySerializer = new XmlSerializer(typeof(KeyType));
            valueSerializer = new XmlSerializer(typeof(ValueType));

            xmlns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace keeps the xsi and xsd attributes out of
            // the nested elements.
            xmlns.Add("", "");
        }

        #region IXmlSerializable Members

        /// <summary>
        /// IXmlSerializable Method, liefert kein Schema.
        /// </summary>
        /// <returns></returns>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// IXmlSerializable Method
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            bool wasEmpty = true;

            // The first Read steps past the wrapper element the outer serializer is positioned on,
            // before the "dictionary" element.
            reader.Read();

            reader.ReadStartElement("dictionary");
            // The enum branch reads a "key" wrapper containing the type-named element. WriteXml
            // never writes that shape, so enum keys only load from XML produced elsewhere.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                wasEmpty = false;

                // key has Enum type
                KeyType key;
                if (typeof(KeyType).IsEnum)
                {
                    reader.ReadStartElement("key");
                    key = (KeyType)Enum.Parse(typeof(KeyType), reader.ReadElementString(typeof(KeyType).Name));
                    reader.ReadEndElement(); // </key>
                }
                // key is primitive or string
                else if (typeof(KeyType).IsPrimitive || typeof(KeyType) == typeof(string))
                {
                    // key="true" when key type is bool, otherwise key="1" for example
                    key = (KeyType)reader.ReadElementContentAs(typeof(KeyType), null);
                }
                else
                {
                    throw new SystemException("serialization of keys that are neither primitive, string, nor enums is not supported.");
                }

                // value has primitive type or string
                ValueType value;
                if (typeof(ValueType).IsPrimitive || typeof(ValueType) == typeof(string))
                {
                    // value="true" when value type is bool, otherwise value="1" for example
                    value = (ValueType)reader.ReadElementContentAs(typeof(ValueType), null);
                }
                // otherwise proceed as if value has XmlSerializable type
                else
                {
                    reader.ReadStartElement("value");
                    // read complete XML structure including tag into a string
                    var valueXml = reader.ReadOuterXml();

                    // read value from string
                    var stringReader = new StringReader(valueXml);
                    // The value XML is cut out with ReadOuterXml and deserialized alone, so the
                    // value serializer never sees the outer reader.
                    value = (ValueType)valueSerializer.Deserialize(stringReader);

                    reader.ReadEndElement(); // </value>
                }
                this.Add(key, value);
            }
            // An empty dictionary element leaves no separate end tag to consume, so only one end
            // element is read in that case.
            if (!wasEmpty)
            {
                reader.ReadEndElement();
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// IXmlSerializable Method
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("dictionary");
            foreach (KeyType key in this.Keys)
            {
                // key has primitive or string type
                if (typeof(KeyType).IsPrimitive || typeof(KeyType) == typeof(string))
                {
                    // key="true" when key type is bool
                    if (typeof(KeyType) == typeof(bool))
                    {
                        // Booleans are written in lower case, because XmlConvert only accepts
                        // "true" and "false".
                        writer.WriteElementString("key", key.ToString().ToLower());
                    }
                    else
                    {
                        writer.WriteElementString("key", key.ToString());
                    }
                }
                // key is XmlSerializable but not primitive or string
                else
                {
                    StringWriter sw = new StringWriter();
                    keySerializer.Serialize(sw, key, xmlns);
                    writer.WriteStartElement("key");
                    // Strips the XML declaration that StringWriter produces, since it is not
                    // allowed inside the outer document.
                    string keyString = sw.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
                    writer.WriteRaw(keyString + "\n");
                    writer.WriteEndElement();
                }
                var value = this[key];

                // value has primitive or string type
                if (typeof(ValueType).IsPrimitive || typeof(ValueType) == typeof(string))
                {
                    // value="true" when value type is bool
                    if (typeof(ValueType) == typeof(bool))
                    {
                        writer.WriteElementString("value", value.ToString().ToLower());
                    }
                    else
                    {
                        writer.WriteElementString("value", value.ToString());
                    }
                }
                // value is XmlSerializable but not primitive or string
                else
                {
                    StringWriter sw = new StringWriter();
                    valueSerializer.Serialize(sw, value, xmlns);
                    writer.WriteStartElement("value");
                    string valueString = sw.ToString().Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", "");
                    writer.WriteRaw(valueString + "\n");
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
