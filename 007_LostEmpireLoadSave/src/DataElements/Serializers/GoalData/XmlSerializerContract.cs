/*
 * Tells the XmlSerializer machinery how to handle GoalData. Three lazily built tables share one
 * key string and name the read method, the write method and the typed serializer. Reader and
 * Writer supply the GoalData-specific reader and writer. CanSerialize and GetSerializer accept
 * only the exact GoalData type.
 */
using LostEmpire.LoadSave.DataElements;
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace LostEmpire.LoadSave.DataElements.Serializers.GoalData
{
    public class XmlSerializerContract : XmlSerializerImplementation
    {

        /// <summary>
        /// Built on the first read of ReadMethods; the same key string is used in WriteMethods and
        /// TypedSerializers, so lookups line up across the three tables.
        /// </summary>
        Hashtable readMethods = null;
        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                if (readMethods == null)
                {
                    // The table is filled in a local before being stored, so the field never holds
                    // a half-filled table; if the field was set in the meantime, the stored table
                    // is kept.
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.GoalData::"] = @"Read3_GoalData";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }

        Hashtable writeMethods = null;
        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if (writeMethods == null)
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.GoalData::"] = @"Write3_GoalData";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }

        Hashtable typedSerializers = null;
        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if (typedSerializers == null)
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Unlike the indexer used in the other two tables, Add throws on a repeated
                    // key, but this fresh table only ever receives this one entry.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.GoalData::", new LostEmpire.LoadSave.DataElements.Serializers.GoalData.GoalDataSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }

                return typedSerializers;
            }
        }

        //Sets what reader gets used for deserialization.
        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                // A new reader is created on every access, so no reader state carries over between
                // uses.
                return new XmlSerializationReaderGoalData();
            }
        }

        //Sets what writer gets used for the serialization method.
        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterGoalData();
            }
        }

        public override bool CanSerialize(System.Type type)
        {
            if (type == typeof(LostEmpire.LoadSave.DataElements.GoalData)) return true;
            return false;
        }


        //Gets the serializer for the given type
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            // Each call returns a new GoalDataSerializer; any other type, including a type derived
            // from GoalData, gets null because the check is exact equality.
            if (type == typeof(LostEmpire.LoadSave.DataElements.GoalData)) return new LostEmpire.LoadSave.DataElements.Serializers.GoalData.GoalDataSerializer();
            return null;
        }

    }
}
