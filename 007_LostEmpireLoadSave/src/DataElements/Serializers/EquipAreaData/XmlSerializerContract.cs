/*
 * Connects the EquipAreaData reader and writer to the XmlSerializer machinery. XmlSerializer1
 * supplies fresh reader and writer instances, and EquipAreaDataSerializer routes Serialize and
 * Deserialize to their entry methods. XmlSerializerContract tells callers which type is handled
 * and where its read method, write method and serializer are found. Only the exact EquipAreaData
 * type is accepted; any other type gets false or null.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.EquipAreaData
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections;
    
    
    /// <summary>
    /// <para>Provides methods to serialize a type.</para>
    /// </summary>
    /// <remarks>
    /// <para>Auto-generated for serialization code. Do not modify.</para>
    /// </remarks>
    /// <internalonly/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
    {
        /// <summary>
        /// Creates a new reader on each call, so no reading state carries over between
        /// deserializations.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderEquipAreaData();
        }
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterEquipAreaData();
        }
    }
    
    /// <summary>
    /// <para>Serializes the XmlSerializer class to a specific type.</para>
    /// </summary>
    /// <remarks>
    /// <para>Auto-generated for serialization code. Do not modify.</para>
    /// </remarks>
    /// <internalonly/>
    public sealed class EquipAreaDataSerializer : XmlSerializer1
    {
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            // Only the name and namespace of the next start element are checked; its content is
            // not examined until Deserialize runs.
            return xmlReader.IsStartElement(@"EquipAreaData", @"");
        }
        /// <summary>
        /// Passes the object unchecked to Write3_EquipAreaData. The writer must be the
        /// XmlSerializationWriterEquipAreaData made by CreateWriter, or the cast throws
        /// InvalidCastException.
        /// </summary>
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterEquipAreaData)writer).Write3_EquipAreaData(objectToSerialize);
        }
        /// <summary>
        /// Returns whatever Read3_EquipAreaData produces, which is null when the document has no
        /// element to read.
        /// </summary>
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            return ((XmlSerializationReaderEquipAreaData)reader).Read3_EquipAreaData();
        }
    }
    
    /// <summary>
    /// <para>Generates a sealed class that inherits from System.Xml.Serialization.XmlSerializerImplementation.</para>
    /// </summary>
    /// <remarks>
    /// <para>Auto-generated for serialization code. Do not modify.</para>
    /// </remarks>
    /// <internalonly/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
    {
        /// <summary>
        /// Lookup tables built on first access by the matching properties and kept afterwards.
        /// </summary>
        System.Collections.Hashtable readMethods = null;
        System.Collections.Hashtable writeMethods = null;
        System.Collections.Hashtable typedSerializers = null;
        /// <summary>
        /// Each get returns a new instance rather than a shared one.
        /// </summary>
        public override System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderEquipAreaData(); } }
        public override System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterEquipAreaData(); } }
        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                if (readMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The key is the type's full name followed by "::"; the value names the reader
                    // method that handles it.
                    _tmp[@"LostEmpire.LoadSave.DataElements.EquipAreaData::"] = @"Read3_EquipAreaData";
                    // The table is filled completely before being stored, so the field never holds
                    // a partially built table.
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }
        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if (writeMethods == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.EquipAreaData::"] = @"Write3_EquipAreaData";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }
        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if (typedSerializers == null) {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add cannot hit a duplicate key here because the table was just created.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.EquipAreaData::", new EquipAreaDataSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }
        public override System.Boolean CanSerialize(System.Type type)
        {
            // Uses an exact type comparison, so a class derived from EquipAreaData is reported as
            // not serializable.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.EquipAreaData)) return true;
            return false;
        }
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            // Returns a new serializer on each call, and null for any other type.
            if (type == typeof(global::LostEmpire.LoadSave.DataElements.EquipAreaData)) return new EquipAreaDataSerializer();
            return null;
        }
    }
}
