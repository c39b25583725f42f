/*
 * Saves and loads the game's MRShipDesignContainerData, MRShipDesignData, News and NewsItemData
 * objects as XML through System.Xml.Serialization. For each type, a writer class walks the object
 * and emits one child element per property in a fixed order, and a reader class rebuilds a fresh
 * object from those children, accepting them in any order. A serializer class routes
 * XmlSerializer's Serialize and Deserialize calls to the matching top-level writer and reader
 * methods. An XmlSerializerContract in each namespace tells the XmlSerializer infrastructure which
 * type it handles, which method names read and write it, and which serializer to create. News
 * nests NewsItemData elements inside a NewsItems wrapper, and its per-item output must stay
 * identical to the standalone NewsItemData writer.
 */
namespace LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignContainerData
{
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using System.Xml.Schema;
    
    
    /// <summary>
    /// Maps MRShipDesignContainerData to its reader, writer and serializer for XmlSerializer. Every
    /// table and type check here uses the same type-name key or type, so they must be changed
    /// together if the type is renamed or moved.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
    {
        /// <summary>
        /// Cached table from type key to read-method name. It stays null until ReadMethods is first
        /// read, then is filled once and reused.
        /// </summary>
        private System.Collections.Hashtable readMethods = null;
        
        /// <summary>
        /// Cached table from type key to write-method name. It is filled lazily by WriteMethods in
        /// the same way as readMethods.
        /// </summary>
        private System.Collections.Hashtable writeMethods = null;
        
        /// <summary>
        /// Cached table from type key to serializer instance. It is filled lazily by
        /// TypedSerializers.
        /// </summary>
        private System.Collections.Hashtable typedSerializers = null;
        
        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                // A new reader is created on every access, so two loads never share parsing state.
                return new XmlSerializationReaderMRShipDesignContainerData();
            }
        }
        
        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                // A new writer is created on every access, so two saves never share output state.
                return new XmlSerializationWriterMRShipDesignContainerData();
            }
        }
        
        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                // The table is built in a local and stored only if the field is still null. Once a
                // table has been stored, every later call returns that same instance.
                if ((this.readMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value is the name of the reader's top-level method. It is held as plain
                    // text, so it must match that method's name exactly.
                    _tmp["LostEmpire.LoadSave.DataElements.MRShipDesignContainerData::"] = "Read4_MRShipDesignContainerData";
                    if ((this.readMethods == null))
                    {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }
        
        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if ((this.writeMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value must match the writer's top-level method name exactly, for the
                    // same reason as the read table.
                    _tmp["LostEmpire.LoadSave.DataElements.MRShipDesignContainerData::"] = "Write4_MRShipDesignContainerData";
                    if ((this.writeMethods == null))
                    {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }
        
        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if ((this.typedSerializers == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Add throws on a duplicate key, unlike the indexer used by the other two
                    // tables. The single entry added here cannot collide.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.MRShipDesignContainerData::", new LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignContainerData.MRShipDesignContainerDataSerializer());
                    if ((this.typedSerializers == null))
                    {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }
        
        public override System.Boolean CanSerialize(System.Type type)
        {
            // Only the exact MRShipDesignContainerData type matches; a derived type or any other
            // type returns false.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)))
            {
                return true;
            }
            return false;
        }
        
        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRShipDesignContainerData)))
            {
                return new LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignContainerData.MRShipDesignContainerDataSerializer();
            }
            // Null tells the caller this contract has no serializer for the type. Callers should
            // test CanSerialize first or handle the null.
            return null;
        }
    }
}
namespace LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignData
{
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using System.Xml.Schema;
    
    
    /// <summary>
    /// Turns an MRShipDesignData into one element with seven children written in this fixed order:
    /// OwnerID, HullClass, HullDesignID, PrefferedRole, ShipRole, RoleRating, ID.
    /// </summary>
    public class XmlSerializationWriterMRShipDesignData : System.Xml.Serialization.XmlSerializationWriter
    {
        /// <summary>
        /// Entry point for saving. It starts the document, then either writes a nil root tag for
        /// null input or passes the object to Write2_MRShipDesignData as the root element.
        /// </summary>
        public void Write3_MRShipDesignData(object o)
        {
            this.WriteStartDocument();
            if ((o == null))
            {
                // A null object still produces a document: a single MRShipDesignData element
                // marked nil, which Read3_MRShipDesignData turns back into null.
                this.WriteNullTagLiteral("MRShipDesignData", "");
                return;
            }
            this.TopLevelElement();
            // isNullable is true and needType is false here, so the exact-type check below applies
            // and no xsi:type attribute is written.
            this.Write2_MRShipDesignData("MRShipDesignData", "", ((LostEmpire.LoadSave.DataElements.MRShipDesignData)(o)), true, false);
        }
        
        /// <summary>
        /// n and ns name the element. isNullable decides whether a null object leaves a nil tag or
        /// nothing at all. needType chooses between an exact type check and writing an xsi:type
        /// attribute.
        /// </summary>
        private void Write2_MRShipDesignData(string n, string ns, LostEmpire.LoadSave.DataElements.MRShipDesignData o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable)
                {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // When no type attribute is requested, only the exact class can be written. An
            // instance of a subclass throws here instead of being saved without its extra data.
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData)))
                {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            // The object is passed in so that the closing WriteEndElement(o) call below pairs with
            // this opening call.
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                this.WriteXsiType("MRShipDesignData", "");
            }
            // Integers are formatted with XmlConvert, which ignores the current culture, so an
            // OwnerID of -3 is written as -3 on every machine.
            this.WriteElementStringRaw("OwnerID", "", System.Xml.XmlConvert.ToString(((int)(o.OwnerID))));
            this.WriteElementStringRaw("HullClass", "", System.Xml.XmlConvert.ToString(((int)(o.HullClass))));
            this.WriteElementStringRaw("HullDesignID", "", System.Xml.XmlConvert.ToString(((int)(o.HullDesignID))));
            this.WriteElementStringRaw("PrefferedRole", "", System.Xml.XmlConvert.ToString(((int)(o.PrefferedRole))));
            this.WriteElementStringRaw("ShipRole", "", System.Xml.XmlConvert.ToString(((int)(o.ShipRole))));
            // RoleRating uses the float overload. A value of 0.75 is written as 0.75 even under a
            // culture that would show 0,75, and XmlConvert.ToSingle in the reader parses it back.
            this.WriteElementStringRaw("RoleRating", "", System.Xml.XmlConvert.ToString(((float)(o.RoleRating))));
            this.WriteElementStringRaw("ID", "", System.Xml.XmlConvert.ToString(((int)(o.ID))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// No type callbacks are registered. Every object this writer meets is handled by the
        /// methods above.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
    }
    
    /// <summary>
    /// Rebuilds an MRShipDesignData from the element the writer above produces. The id fields hold
    /// the element names and namespace interned by InitIDs, and each node the reader visits is
    /// compared against them.
    /// </summary>
    public class XmlSerializationReaderMRShipDesignData : System.Xml.Serialization.XmlSerializationReader
    {
        private string id4_HullClass;
        private string id6_PrefferedRole;
        private string id3_OwnerID;
        private string id9_ID;
        private string id1_MRShipDesignData;
        /// <summary>
        /// The namespace string that every element name in this reader is paired with. It is the
        /// same value the writer passes as ns.
        /// </summary>
        private string id2_Item;
        private string id5_HullDesignID;
        private string id8_RoleRating;
        private string id7_ShipRole;
        
        /// <summary>
        /// Top-level read. It skips to the first content node, accepts only an MRShipDesignData
        /// element, and returns null when that element is marked nil.
        /// </summary>
        public object Read3_MRShipDesignData()
        {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                if (((this.Reader.LocalName == this.id1_MRShipDesignData) 
                            && (this.Reader.NamespaceURI == this.id2_Item)))
                {
                    o = this.Read2_MRShipDesignData(true, true);
                }
                else
                {
                    // A root element with another name or namespace is treated as an error, not
                    // skipped, so loading the wrong kind of document fails at once.
                    throw this.CreateUnknownNodeException();
                }
            }
            else
            {
                // Reached when no element is found at the current position, for example at the end
                // of input. The node is reported as unknown and null is returned.
                this.UnknownNode(null, ":MRShipDesignData");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.MRShipDesignData Read2_MRShipDesignData(bool isNullable, bool checkType)
        {
            // GetXsiType reads an xsi:type attribute if one is present. A type name other than
            // MRShipDesignData throws below; a missing attribute is accepted.
            System.Xml.XmlQualifiedName xsiType = (checkType ? this.GetXsiType() : null);
            bool isNull = false;
            if (isNullable)
            {
                // ReadNull looks for xsi:nil on the element. A nil element produces null without
                // creating an object.
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null)))
            {
                if (((xsiType.Name != this.id1_MRShipDesignData) 
                            || (xsiType.Namespace != this.id2_Item)))
                {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true))
            {
                return null;
            }
            LostEmpire.LoadSave.DataElements.MRShipDesignData o = new LostEmpire.LoadSave.DataElements.MRShipDesignData();
            // One flag per property, in the order OwnerID, HullClass, HullDesignID, PrefferedRole,
            // ShipRole, RoleRating, ID. Each property is assigned at most once.
            bool[] paramsRead = new bool[7];
            // Attributes are not part of this format. Any attribute other than a namespace
            // declaration is reported as unknown, and the loop moves on.
            while (this.Reader.MoveToNextAttribute())
            {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false))
                {
                    this.UnknownNode(((object)(o)));
                }
            }
            // Returns from the attributes to the element itself so that IsEmptyElement and
            // ReadStartElement act on the element node.
            this.Reader.MoveToElement();
            // A self-closing element produces an object holding only what its constructor set,
            // because there are no child elements to read.
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            // These two counters feed CheckReaderCount at the bottom of the loop, which uses them
            // to notice passes in which the reader has not moved forward.
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None)))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    // Children are matched by name, not position, so they may appear in any order.
                    // For example, ID first and OwnerID last still fills both properties.
                    if ((((paramsRead[0] == false) 
                                && (this.Reader.LocalName == this.id3_OwnerID)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        // XmlConvert.ToInt32 throws FormatException on text that is not an
                        // integer, such as 12.5 or an empty element, and this aborts the whole
                        // load.
                        o.OwnerID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if ((((paramsRead[1] == false) 
                                && (this.Reader.LocalName == this.id4_HullClass)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.HullClass = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[1] = true;
                    }
                    else if ((((paramsRead[2] == false) 
                                && (this.Reader.LocalName == this.id5_HullDesignID)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.HullDesignID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if ((((paramsRead[3] == false) 
                                && (this.Reader.LocalName == this.id6_PrefferedRole)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.PrefferedRole = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[3] = true;
                    }
                    else if ((((paramsRead[4] == false) 
                                && (this.Reader.LocalName == this.id7_ShipRole)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.ShipRole = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((((paramsRead[5] == false) 
                                && (this.Reader.LocalName == this.id8_RoleRating)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        // Parses the culture-independent text written by the writer. A value
                        // written as 0.75 comes back as 0.75f.
                        o.RoleRating = System.Xml.XmlConvert.ToSingle(this.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((((paramsRead[6] == false) 
                                && (this.Reader.LocalName == this.id9_ID)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.ID = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else
                    {
                        // A repeated child lands here and goes to UnknownNode instead of
                        // overwriting the first value; for example, a second OwnerID once
                        // paramsRead[0] is true. Children with unknown names land here too.
                        this.UnknownNode(((object)(o)), ":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                    }
                }
                else
                {
                    // Text, comments and other non-element nodes between the children are also
                    // handed to UnknownNode.
                    this.UnknownNode(((object)(o)), ":OwnerID, :HullClass, :HullDesignID, :PrefferedRole, :ShipRole, :RoleRating, :ID");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the closing MRShipDesignData tag so that the caller's reader sits just past
            // this element.
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks()
        {
        }
        
        /// <summary>
        /// Interns each element name and the namespace in the reader's NameTable and keeps the
        /// returned strings. Every id field must be set here, because the read methods compare
        /// nodes against them.
        /// </summary>
        protected override void InitIDs()
        {
            this.id4_HullClass = this.Reader.NameTable.Add("HullClass");
            this.id6_PrefferedRole = this.Reader.NameTable.Add("PrefferedRole");
            this.id3_OwnerID = this.Reader.NameTable.Add("OwnerID");
            this.id9_ID = this.Reader.NameTable.Add("ID");
            this.id1_MRShipDesignData = this.Reader.NameTable.Add("MRShipDesignData");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id5_HullDesignID = this.Reader.NameTable.Add("HullDesignID");
            this.id8_RoleRating = this.Reader.NameTable.Add("RoleRating");
            this.id7_ShipRole = this.Reader.NameTable.Add("ShipRole");
        }
    }
    
    /// <summary>
    /// Shared base that connects XmlSerializer's reader and writer factory methods to the
    /// MRShipDesignData reader and writer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
    {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderMRShipDesignData();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterMRShipDesignData();
        }
    }
    
    /// <summary>
    /// Serializer for MRShipDesignData. Serialize and Deserialize cast the writer or reader they
    /// receive to the types created by XmlSerializer1.
    /// </summary>
    public sealed class MRShipDesignDataSerializer : XmlSerializer1
    {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            // Checks only the root element's name and namespace, not its content. A document with
            // a matching root but bad children still fails later, in Deserialize.
            return xmlReader.IsStartElement("MRShipDesignData", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterMRShipDesignData)(writer)).Write3_MRShipDesignData(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            // Returns null when the root element is marked nil.
            return ((XmlSerializationReaderMRShipDesignData)(reader)).Read3_MRShipDesignData();
        }
    }

    /// <summary>
    /// Plays the same role for MRShipDesignData that the first contract plays for
    /// MRShipDesignContainerData. Its own namespace keeps the repeated class name from colliding.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
    {
        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                return new XmlSerializationReaderMRShipDesignData();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterMRShipDesignData();
            }
        }

        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                // Same publish-once pattern as the other tables: the table is built locally and
                // stored only if the field is still null.
                if ((this.readMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value must exactly match the public entry method of
                    // XmlSerializationReaderMRShipDesignData, since it is stored as text.
                    _tmp["LostEmpire.LoadSave.DataElements.MRShipDesignData::"] = "Read3_MRShipDesignData";
                    if ((this.readMethods == null))
                    {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }

        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if ((this.writeMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The value must exactly match Write3_MRShipDesignData in the writer.
                    _tmp["LostEmpire.LoadSave.DataElements.MRShipDesignData::"] = "Write3_MRShipDesignData";
                    if ((this.writeMethods == null))
                    {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }

        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if ((this.typedSerializers == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The serializer stored here is the same class that GetSerializer creates, so
                    // both lookups give equivalent results.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.MRShipDesignData::", new LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignData.MRShipDesignDataSerializer());
                    if ((this.typedSerializers == null))
                    {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override System.Boolean CanSerialize(System.Type type)
        {
            // Only the exact MRShipDesignData type matches; derived types return false.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData)))
            {
                return true;
            }
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.MRShipDesignData)))
            {
                return new LostEmpire.LoadSave.DataElements.Serializers.MRShipDesignData.MRShipDesignDataSerializer();
            }
            // Null for any type other than MRShipDesignData.
            return null;
        }
    }
}
namespace LostEmpire.LoadSave.DataElements.Serializers.News
{
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using System.Xml.Schema;
    
    
    /// <summary>
    /// Writes a News object as a News element whose only child is a NewsItems wrapper, with one
    /// NewsItemData element per list entry.
    /// </summary>
    public class XmlSerializationWriterNews : System.Xml.Serialization.XmlSerializationWriter
    {
        /// <summary>
        /// Entry point for saving. Null input becomes a nil News root; otherwise the object is
        /// written as the root element, with the exact-type check.
        /// </summary>
        public void Write4_News(object o)
        {
            this.WriteStartDocument();
            if ((o == null))
            {
                this.WriteNullTagLiteral("News", "");
                return;
            }
            this.TopLevelElement();
            this.Write3_News("News", "", ((LostEmpire.LoadSave.DataElements.News)(o)), true, false);
        }

        private void Write3_News(string n, string ns, LostEmpire.LoadSave.DataElements.News o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable)
                {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.News)))
                {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                this.WriteXsiType("News", "");
            }
            // A null list writes no wrapper at all. The reader always creates an empty list, so a
            // null NewsItems loads back as an empty list rather than null.
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData> a = o.NewsItems;
            if ((a != null))
            {
                this.WriteStartElement("NewsItems", "", null, false);
                // Entries are written in list order, and a null entry becomes a nil NewsItemData
                // tag because isNullable is true. For example, [itemA, null] writes two
                // NewsItemData elements with the second marked nil, and reading adds null back as
                // the second entry.
                for (int ia = 0; (ia < a.Count); ia = (ia + 1))
                {
                    this.Write2_NewsItemData("NewsItemData", "", a[ia], true, false);
                }
                this.WriteEndElement();
            }
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// Its output must match the writer in the NewsItemData namespace, so that an item reads
        /// the same whether it was saved alone or inside News.
        /// </summary>
        private void Write2_NewsItemData(string n, string ns, LostEmpire.LoadSave.DataElements.NewsItemData o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable)
                {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.NewsItemData)))
                {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                this.WriteXsiType("NewsItemData", "");
            }
            // Text properties go through WriteElementString, which escapes markup characters in
            // the text. Numbers and the flag use the raw variant, because their XmlConvert text
            // contains nothing to escape.
            this.WriteElementString("Caption", "", o.Caption);
            this.WriteElementString("CaptionVariable", "", o.CaptionVariable);
            this.WriteElementString("Body", "", o.Body);
            this.WriteElementString("ImageLocation", "", o.ImageLocation);
            this.WriteElementStringRaw("NewsType", "", System.Xml.XmlConvert.ToString(((int)(o.NewsType))));
            this.WriteElementStringRaw("Player", "", System.Xml.XmlConvert.ToString(((int)(o.Player))));
            this.WriteElementStringRaw("TurnNo", "", System.Xml.XmlConvert.ToString(((int)(o.TurnNo))));
            // X and Y are saved even when HasLocation is false, and the reader restores all three
            // independently.
            this.WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((int)(o.X))));
            this.WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((int)(o.Y))));
            // XmlConvert writes the flag as true or false. XmlConvert.ToBoolean in the reader also
            // accepts 1 and 0.
            this.WriteElementStringRaw("HasLocation", "", System.Xml.XmlConvert.ToString(((bool)(o.HasLocation))));
            this.WriteEndElement(o);
        }
        
        protected override void InitCallbacks()
        {
        }
    }
    
    /// <summary>
    /// Rebuilds a News object, its NewsItems list and each NewsItemData from the element the News
    /// writer produces. The id fields are filled by InitIDs before any read.
    /// </summary>
    public class XmlSerializationReaderNews : System.Xml.Serialization.XmlSerializationReader
    {
        private string id13_Y;
        private string id11_TurnNo;
        private string id4_NewsItemData;
        private string id9_NewsType;
        private string id10_Player;
        private string id14_HasLocation;
        private string id7_Body;
        private string id2_Item;
        private string id1_News;
        private string id8_ImageLocation;
        private string id6_CaptionVariable;
        private string id12_X;
        private string id5_Caption;
        private string id3_NewsItems;
        
        /// <summary>
        /// Top-level read. It accepts only a News root and returns null for a nil root or when no
        /// element is found.
        /// </summary>
        public object Read4_News()
        {
            object o = null;
            this.Reader.MoveToContent();
            if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
            {
                if (((this.Reader.LocalName == this.id1_News) 
                            && (this.Reader.NamespaceURI == this.id2_Item)))
                {
                    o = this.Read3_News(true, true);
                }
                else
                {
                    // A root with any other name or namespace throws, so a document of a different
                    // kind is rejected rather than read as an empty News.
                    throw this.CreateUnknownNodeException();
                }
            }
            else
            {
                this.UnknownNode(null, ":News");
            }
            return ((object)(o));
        }
        
        private LostEmpire.LoadSave.DataElements.News Read3_News(bool isNullable, bool checkType)
        {
            // Same xsi:type and xsi:nil handling as the other readers: a foreign type name throws,
            // and a nil element returns null.
            System.Xml.XmlQualifiedName xsiType = (checkType ? this.GetXsiType() : null);
            bool isNull = false;
            if (isNullable)
            {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null)))
            {
                if (((xsiType.Name != this.id1_News) 
                            || (xsiType.Namespace != this.id2_Item)))
                {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true))
            {
                return null;
            }
            // The list is created before any child is read, so a News element with no NewsItems
            // child, or a self-closing News element, still yields a non-null empty list.
            LostEmpire.LoadSave.DataElements.News o = new LostEmpire.LoadSave.DataElements.News();
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData> a_2_0 = o.NewsItems;
            if ((a_2_0 == null))
            {
                a_2_0 = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData>();
                o.NewsItems = a_2_0;
            }
            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData> a = a_2_0;
            while (this.Reader.MoveToNextAttribute())
            {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false))
                {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            // Steps inside the News element. The loop below reads children until the matching end
            // tag or the end of input.
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None)))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    // NewsItems is not tracked by a paramsRead flag, so a repeated wrapper appends
                    // to the same list. Wrappers holding 2 and 3 items give a list of 5.
                    if (((this.Reader.LocalName == this.id3_NewsItems) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        // A nil NewsItems wrapper is skipped without reading any items, and the
                        // list created earlier is left as it is.
                        if ((this.ReadNull() == false))
                        {
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData> a_4_0 = o.NewsItems;
                            if ((a_4_0 == null))
                            {
                                a_4_0 = new System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData>();
                                o.NewsItems = a_4_0;
                            }
                            System.Collections.Generic.List<LostEmpire.LoadSave.DataElements.NewsItemData> a_3 = a_4_0;
                            // A self-closing wrapper adds nothing and leaves the list as it was.
                            if (this.Reader.IsEmptyElement)
                            {
                                this.Reader.Skip();
                            }
                            else
                            {
                                this.Reader.ReadStartElement();
                                this.Reader.MoveToContent();
                                int whileIterations0 = 0;
                                int readerCount0 = this.ReaderCount;
                                // Inner loop over the wrapper's children. It has its own counters
                                // so that progress checks for the two loops do not interfere.
                                while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                                            && (this.Reader.NodeType != System.Xml.XmlNodeType.None)))
                                {
                                    if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                                    {
                                        if (((this.Reader.LocalName == this.id4_NewsItemData) 
                                                    && (this.Reader.NamespaceURI == this.id2_Item)))
                                        {
                                            if ((a_3 == null))
                                            {
                                                this.Reader.Skip();
                                            }
                                            else
                                            {
                                                // Each item is read with isNullable and checkType
                                                // set to true, so a nil item adds a null entry and a
                                                // mismatched xsi:type throws.
                                                a_3.Add(this.Read2_NewsItemData(true, true));
                                            }
                                        }
                                        else
                                        {
                                            // Any element other than NewsItemData inside the
                                            // wrapper is reported and skipped, and the list gets
                                            // no entry for it.
                                            this.UnknownNode(((object)(null)), ":NewsItemData");
                                        }
                                    }
                                    else
                                    {
                                        this.UnknownNode(((object)(null)), ":NewsItemData");
                                    }
                                    this.Reader.MoveToContent();
                                    this.CheckReaderCount(ref whileIterations0, ref readerCount0);
                                }
                                // Closes the NewsItems wrapper. The outer loop then continues with
                                // the next child of News.
                                this.ReadEndElement();
                            }
                        }
                    }
                    else
                    {
                        // Any other child of News is reported and skipped; only NewsItems carries
                        // data.
                        this.UnknownNode(((object)(o)), ":NewsItems");
                    }
                }
                else
                {
                    this.UnknownNode(((object)(o)), ":NewsItems");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            // Consumes the closing News tag, leaving the reader just past the element.
            this.ReadEndElement();
            return o;
        }
        
        /// <summary>
        /// Reads one NewsItemData, filling ten properties from child elements in any order and
        /// setting each property at most once.
        /// </summary>
        private LostEmpire.LoadSave.DataElements.NewsItemData Read2_NewsItemData(bool isNullable, bool checkType)
        {
            System.Xml.XmlQualifiedName xsiType = (checkType ? this.GetXsiType() : null);
            bool isNull = false;
            if (isNullable)
            {
                isNull = this.ReadNull();
            }
            if (((checkType == true) 
                        && (xsiType != null)))
            {
                if (((xsiType.Name != this.id4_NewsItemData) 
                            || (xsiType.Namespace != this.id2_Item)))
                {
                    throw this.CreateUnknownTypeException(xsiType);
                }
            }
            if ((isNull == true))
            {
                return null;
            }
            LostEmpire.LoadSave.DataElements.NewsItemData o = new LostEmpire.LoadSave.DataElements.NewsItemData();
            // Flags follow the order Caption, CaptionVariable, Body, ImageLocation, NewsType,
            // Player, TurnNo, X, Y, HasLocation, matching the branches below.
            bool[] paramsRead = new bool[10];
            while (this.Reader.MoveToNextAttribute())
            {
                if ((this.IsXmlnsAttribute(this.Reader.Name) == false))
                {
                    this.UnknownNode(((object)(o)));
                }
            }
            this.Reader.MoveToElement();
            // A self-closing item yields an object with only its constructor's values, for example
            // an entry read from an empty NewsItemData element.
            if (this.Reader.IsEmptyElement)
            {
                this.Reader.Skip();
                return o;
            }
            this.Reader.ReadStartElement();
            this.Reader.MoveToContent();
            int whileIterations1 = 0;
            int readerCount1 = this.ReaderCount;
            while (((this.Reader.NodeType != System.Xml.XmlNodeType.EndElement) 
                        && (this.Reader.NodeType != System.Xml.XmlNodeType.None)))
            {
                if ((this.Reader.NodeType == System.Xml.XmlNodeType.Element))
                {
                    if ((((paramsRead[0] == false) 
                                && (this.Reader.LocalName == this.id5_Caption)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        // ReadElementString returns the element's text, so an empty Caption
                        // element gives an empty string. A missing Caption element leaves whatever
                        // the constructor set.
                        o.Caption = this.Reader.ReadElementString();
                        paramsRead[0] = true;
                    }
                    else if ((((paramsRead[1] == false) 
                                && (this.Reader.LocalName == this.id6_CaptionVariable)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.CaptionVariable = this.Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if ((((paramsRead[2] == false) 
                                && (this.Reader.LocalName == this.id7_Body)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.Body = this.Reader.ReadElementString();
                        paramsRead[2] = true;
                    }
                    else if ((((paramsRead[3] == false) 
                                && (this.Reader.LocalName == this.id8_ImageLocation)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.ImageLocation = this.Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if ((((paramsRead[4] == false) 
                                && (this.Reader.LocalName == this.id9_NewsType)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        // All integer fields follow the same rule: text that is not an integer
                        // throws FormatException and stops the load.
                        o.NewsType = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[4] = true;
                    }
                    else if ((((paramsRead[5] == false) 
                                && (this.Reader.LocalName == this.id10_Player)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.Player = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if ((((paramsRead[6] == false) 
                                && (this.Reader.LocalName == this.id11_TurnNo)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.TurnNo = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[6] = true;
                    }
                    else if ((((paramsRead[7] == false) 
                                && (this.Reader.LocalName == this.id12_X)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.X = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[7] = true;
                    }
                    else if ((((paramsRead[8] == false) 
                                && (this.Reader.LocalName == this.id13_Y)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        o.Y = System.Xml.XmlConvert.ToInt32(this.Reader.ReadElementString());
                        paramsRead[8] = true;
                    }
                    else if ((((paramsRead[9] == false) 
                                && (this.Reader.LocalName == this.id14_HasLocation)) 
                                && (this.Reader.NamespaceURI == this.id2_Item)))
                    {
                        // Accepts true, false, 1 or 0. Any other text throws FormatException.
                        o.HasLocation = System.Xml.XmlConvert.ToBoolean(this.Reader.ReadElementString());
                        paramsRead[9] = true;
                    }
                    else
                    {
                        // Handles a repeated or unknown child. Because the first value is kept, a
                        // second Caption element does not replace the first.
                        this.UnknownNode(((object)(o)), ":Caption, :CaptionVariable, :Body, :ImageLocation, :NewsType, :Player, :TurnNo, :X, :Y" +
                                ", :HasLocation");
                    }
                }
                else
                {
                    this.UnknownNode(((object)(o)), ":Caption, :CaptionVariable, :Body, :ImageLocation, :NewsType, :Player, :TurnNo, :X, :Y" +
                            ", :HasLocation");
                }
                this.Reader.MoveToContent();
                this.CheckReaderCount(ref whileIterations1, ref readerCount1);
            }
            this.ReadEndElement();
            return o;
        }
        
        protected override void InitCallbacks()
        {
        }
        
        /// <summary>
        /// Interns all fourteen names used by the News and NewsItemData read methods. Adding a
        /// property means adding its id field and its entry here.
        /// </summary>
        protected override void InitIDs()
        {
            this.id13_Y = this.Reader.NameTable.Add("Y");
            this.id11_TurnNo = this.Reader.NameTable.Add("TurnNo");
            this.id4_NewsItemData = this.Reader.NameTable.Add("NewsItemData");
            this.id9_NewsType = this.Reader.NameTable.Add("NewsType");
            this.id10_Player = this.Reader.NameTable.Add("Player");
            this.id14_HasLocation = this.Reader.NameTable.Add("HasLocation");
            this.id7_Body = this.Reader.NameTable.Add("Body");
            this.id2_Item = this.Reader.NameTable.Add("");
            this.id1_News = this.Reader.NameTable.Add("News");
            this.id8_ImageLocation = this.Reader.NameTable.Add("ImageLocation");
            this.id6_CaptionVariable = this.Reader.NameTable.Add("CaptionVariable");
            this.id12_X = this.Reader.NameTable.Add("X");
            this.id5_Caption = this.Reader.NameTable.Add("Caption");
            this.id3_NewsItems = this.Reader.NameTable.Add("NewsItems");
        }
    }
    
    /// <summary>
    /// Shared base that connects XmlSerializer's reader and writer factory methods to the News
    /// reader and writer.
    /// </summary>
    public abstract class XmlSerializer1 : System.Xml.Serialization.XmlSerializer
    {
        protected override System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderNews();
        }
        
        protected override System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterNews();
        }
    }
    
    /// <summary>
    /// Serializer for News. Serialize and Deserialize cast the writer or reader they receive to the
    /// News types created by XmlSerializer1.
    /// </summary>
    public sealed class NewsSerializer : XmlSerializer1
    {
        
        public override System.Boolean CanDeserialize(System.Xml.XmlReader xmlReader)
        {
            // Checks only that the root is a News element in the expected namespace; the content
            // is checked later, during Deserialize.
            return xmlReader.IsStartElement("News", "");
        }
        
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterNews)(writer)).Write4_News(objectToSerialize);
        }
        
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            // Returns null when the root element is marked nil.
            return ((XmlSerializationReaderNews)(reader)).Read4_News();
        }
    }

    /// <summary>
    /// Registers News with the XmlSerializer infrastructure, mapping its type key to Read4_News,
    /// Write4_News and NewsSerializer.
    /// </summary>
    public class XmlSerializerContract : System.Xml.Serialization.XmlSerializerImplementation
    {
        private System.Collections.Hashtable readMethods = null;

        private System.Collections.Hashtable writeMethods = null;

        private System.Collections.Hashtable typedSerializers = null;

        public override System.Xml.Serialization.XmlSerializationReader Reader
        {
            get
            {
                return new XmlSerializationReaderNews();
            }
        }

        public override System.Xml.Serialization.XmlSerializationWriter Writer
        {
            get
            {
                return new XmlSerializationWriterNews();
            }
        }

        public override System.Collections.Hashtable ReadMethods
        {
            get
            {
                // Built locally and stored only if the field is still null, so later calls return
                // the stored table.
                if ((this.readMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Must name Read4_News exactly, since the method name is held as text.
                    _tmp["LostEmpire.LoadSave.DataElements.News::"] = "Read4_News";
                    if ((this.readMethods == null))
                    {
                        this.readMethods = _tmp;
                    }
                }
                return this.readMethods;
            }
        }

        public override System.Collections.Hashtable WriteMethods
        {
            get
            {
                if ((this.writeMethods == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // Must name Write4_News exactly.
                    _tmp["LostEmpire.LoadSave.DataElements.News::"] = "Write4_News";
                    if ((this.writeMethods == null))
                    {
                        this.writeMethods = _tmp;
                    }
                }
                return this.writeMethods;
            }
        }

        public override System.Collections.Hashtable TypedSerializers
        {
            get
            {
                if ((this.typedSerializers == null))
                {
                    System.Collections.Hashtable _tmp = new System.Collections.Hashtable();
                    // The same serializer class that GetSerializer returns for News.
                    _tmp.Add("LostEmpire.LoadSave.DataElements.News::", new LostEmpire.LoadSave.DataElements.Serializers.News.NewsSerializer());
                    if ((this.typedSerializers == null))
                    {
                        this.typedSerializers = _tmp;
                    }
                }
                return this.typedSerializers;
            }
        }

        public override System.Boolean CanSerialize(System.Type type)
        {
            // Only the exact News type matches. NewsItemData has its own namespace and contract
            // and is not accepted here.
            if ((type == typeof(LostEmpire.LoadSave.DataElements.News)))
            {
                return true;
            }
            return false;
        }

        public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
        {
            if ((type == typeof(LostEmpire.LoadSave.DataElements.News)))
            {
                return new LostEmpire.LoadSave.DataElements.Serializers.News.NewsSerializer();
            }
            // Null for any type other than News.
            return null;
        }
    }
}
namespace LostEmpire.LoadSave.DataElements.Serializers.NewsItemData
{
    using System.Xml.Serialization;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    using System.Xml.Schema;
    
    
    /// <summary>
    /// Writes a NewsItemData on its own as the document root. It uses the same ten children, in the
    /// same order, that the News writer uses for each list entry.
    /// </summary>
    public class XmlSerializationWriterNewsItemData : System.Xml.Serialization.XmlSerializationWriter
    {
        /// <summary>
        /// Entry point for saving. A null item becomes a nil NewsItemData root; otherwise the item
        /// is written as the root, with the exact-type check.
        /// </summary>
        public void Write3_NewsItemData(object o)
        {
            this.WriteStartDocument();
            if ((o == null))
            {
                // The document still contains a root element, marked nil, so a reader sees an
                // explicit null rather than empty input.
                this.WriteNullTagLiteral("NewsItemData", "");
                return;
            }
            this.TopLevelElement();
            // isNullable is true and needType is false, so a subclass instance throws instead of
            // being written.
            this.Write2_NewsItemData("NewsItemData", "", ((LostEmpire.LoadSave.DataElements.NewsItemData)(o)), true, false);
        }
        
        /// <summary>
        /// Must stay identical in output to Write2_NewsItemData in the News writer, so that items
        /// saved either way read back the same.
        /// </summary>
        private void Write2_NewsItemData(string n, string ns, LostEmpire.LoadSave.DataElements.NewsItemData o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable)
                {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            // With no type attribute requested, only the exact NewsItemData class can be written.
            if ((needType == false))
            {
                System.Type t = o.GetType();
                if ((t != typeof(LostEmpire.LoadSave.DataElements.NewsItemData)))
                {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            this.WriteStartElement(n, ns, o, false, null);
            if ((needType == true))
            {
                this.WriteXsiType("NewsItemData", "");
            }
            // Text properties are escaped by WriteElementString, while the integer and flag values
            // below go through XmlConvert and the raw variant.
            this.WriteElementString("Caption", "", o.Caption);
            this.WriteElementString("CaptionVariable", "", o.CaptionVariable);
            this.WriteElementString("Body", "", o.Body);
            this.WriteElementString("ImageLocation", "", o.ImageLocation);
            this.WriteElementStringRaw("NewsType", "", System.Xml.XmlConvert.ToString(((int)(o.NewsType))));
            this.WriteElementStringRaw("Player", "", System.Xml.XmlConvert.ToString(((int)(o.Player))));
            this.WriteElementStringRaw("TurnNo", "", System.Xml.XmlConvert.ToString(((int)(o.TurnNo))));
            this.WriteElementStringRaw("X", "", System.Xml.XmlConvert.ToString(((int)(o.X))));
            this.WriteElementStringRaw("Y", "", System.Xml.XmlConvert.ToString(((int)(o.Y))));
            // Written as true or false, whatever the current culture.
            this.WriteElementStringRaw("HasLocation", "", System.Xml.XmlConvert.ToString(((bool)(o.HasLocation))));
            this.WriteEndElement(o);
        }
        
        /// <summary>
        /// No type callbacks are registered; the methods above cover every object this writer
        /// handles.
        /// </summary>
        protected override void InitCallbacks()
        {
        }
    }
}
