/*
 * Connects the XmlSerializer machinery to the MissionManagerInfo reader and writer. XmlSerializer1
 * supplies a new reader or writer for each call. MissionManagerInfoSerializer recognizes a
 * MissionManagerInfo root and routes Serialize and Deserialize to the Write4 and Read4 entry
 * points. XmlSerializerContract exposes the same pieces through lookup tables keyed by type name,
 * builds each table once on first access, and accepts only MissionManagerInfo itself.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MissionManagerInfo
{
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
    {
        
        /// <summary>
        /// The base serializer asks for a new reader on each deserialize, so no parse state carries
        /// over between calls.
        /// </summary>
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderMissionManagerInfo();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterMissionManagerInfo();
        }
    }
    
    /// <remarks/>
    public sealed class MissionManagerInfoSerializer : XmlSerializer1
    {
        
        /// <summary>
        /// Checks only the name and namespace of the first start element; its content is not
        /// examined, so true does not promise that the rest will parse.
        /// </summary>
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement(@"MissionManagerInfo", @"");
        }
        
        /// <summary>
        /// The cast relies on the writer coming from CreateWriter above; a writer of any other type
        /// would throw InvalidCastException.
        /// </summary>
        protected override void Serialize(System.Object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterMissionManagerInfo)(writer)).Write4_MissionManagerInfo(objectToSerialize);
        }
        
        protected override System.Object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            return ((XmlSerializationReaderMissionManagerInfo)(reader)).Read4_MissionManagerInfo();
        }
    }
    
    /// <remarks/>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
    {
        
        /// <summary>
        /// Lazily filled caches behind the three table properties; null means the table has not
        /// been built yet.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        private System.Collections.Hashtable writeMethods = null;
        
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                return new XmlSerializationReaderMissionManagerInfo();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterMissionManagerInfo();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                if ((readMethods == null))
                {
                    // The table is filled in a local first and assigned only while the field is
                    // still null, so the field is never set to a half-filled table and a table
                    // already assigned is kept.
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Values are method names, not delegates; the key is the type's full name
                    // followed by ::.
                    _tmp[@"LostEmpire.LoadSave.DataElements.MissionManagerInfo::"] = @"Read4_MissionManagerInfo";
                    if ((readMethods == null))
                    {
                        readMethods = _tmp;
                    }
                }
                return readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if ((writeMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    _tmp[@"LostEmpire.LoadSave.DataElements.MissionManagerInfo::"] = @"Write4_MissionManagerInfo";
                    if ((writeMethods == null))
                    {
                        writeMethods = _tmp;
                    }
                }
                return writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if ((typedSerializers == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Unlike the method tables, this one holds serializer instances: one
                    // MissionManagerInfoSerializer shared by every lookup through this contract.
                    _tmp.Add(@"LostEmpire.LoadSave.DataElements.MissionManagerInfo::", new MissionManagerInfoSerializer());
                    if ((typedSerializers == null))
                    {
                        typedSerializers = _tmp;
                    }
                }
                return typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type)
        {
            // Exact type match only, so a subclass of MissionManagerInfo returns false here.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MissionManagerInfo)))
            {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            // Returns a new serializer on each call; any other type gets null rather than an
            // exception.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MissionManagerInfo)))
            {
                return new MissionManagerInfoSerializer();
            }
            return null;
        }
    }
}
